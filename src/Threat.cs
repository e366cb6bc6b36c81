/*
 * Shared state machine for on-screen hazards. Each Update runs TestForActivation at most once per
 * whole second since level load, then applies any pending change of newState. A change calls the
 * matching entry hook once, and after that the hook for the current state runs every frame.
 * Subclasses override these hooks, and other code asks for a transition by writing newState. The
 * base activation test fires when the threat is threatening and Tango's x is within 0.01 of its
 * own, and it also marks Tango as killed.
 */
using UnityEngine;

[System.Serializable]
public class Threat : MonoBehaviour{
	[System.NonSerialized]
	static public int STATE_DOCILE=0;
	[System.NonSerialized]
	static public int STATE_THREATENING=1;
	[System.NonSerialized]
	static public int STATE_ACTIVATED=2;
	[System.NonSerialized]
	static public int STATE_DEFEATED=3;
	
	public int state;
	public int newState;
	
	protected FrameRenderer frameRenderer;
	
	protected TangoMover tango;
	
	protected int beat= -1;
	
	
	public Threat(){
		// State starts at -1 so that it differs from newState, which makes the first Update call
		// BackToDocile once as an entry hook.
		state= -1;
		newState= STATE_DOCILE;
		beat= -1;
	}

	public virtual void Start(){
		tango= GameObject.Find("Tango").GetComponent<TangoMover>();
		frameRenderer= gameObject.GetComponent<FrameRenderer>();
	}
	
	public virtual void Update(){
		// Whole seconds since load: at 2.3 s the beat becomes 2, so the next test runs only once
		// the time reaches 3.0.
		float thisBeat= Mathf.Floor(Time.timeSinceLevelLoad);
		if(thisBeat > beat){
			beat= (int)thisBeat;
			this.TestForActivation();
		}
					
		// An activation set by the test above is applied in this same frame, and its entry hook
		// runs before the per-state hook.
		if(state != newState){
			state= newState;
			if(state == STATE_DOCILE){
				BackToDocile();
			}else if(state == STATE_THREATENING){
				BeginThreatening();
			}else if(state == STATE_ACTIVATED){
				Spring();
			}else if(state == STATE_DEFEATED){
				BeginDefeat();
			}
		}
		
		if(state == STATE_DOCILE){
			Docile();
		}else if(state == STATE_THREATENING){
			Threaten();
		}else if(state == STATE_ACTIVATED){
			Activate();
		}else if(state == STATE_DEFEATED){
			Defeat();
		}
	}
	
	public virtual void BackToDocile(){}
	public virtual void Docile(){}
	public virtual void BeginThreatening(){}
	public virtual void Threaten(){}
	public virtual void Spring(){}
	public virtual void Activate(){}
	public virtual void BeginDefeat(){}
	public virtual void Defeat(){}
	
	public virtual void TestForActivation(){
		if(state != STATE_THREATENING){
			return;
		}
		
		if(tango == null){
			return;
		}
		// Only horizontal distance is compared, so height and depth play no part in the trigger.
		float dx= Mathf.Abs(tango.gameObject.transform.position.x - transform.position.x);
		if(dx < 0.01f){
			newState= STATE_ACTIVATED;
			tango.killed= true;
		}
	}
}
