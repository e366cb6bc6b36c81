/*
 * Ninja that hovers with a slight bob and drops to height 1.5 while threatening. Pressing R while
 * it threatens defeats it. Once it has threatened for 3.5 s, the base alignment test can activate
 * it, which destroys Tango and plays a sword animation. Defeat spawns hearts and plays a short
 * animation, then puts the ninja back at height 3.5 with ninjaFalling set and returns it to
 * docile. When docile with that flag set, it drops toward 1.5 while a falling animation plays, and
 * then it rises back toward 3.5.
 */
using UnityEngine;

[System.Serializable]
public class ThreatNinja : Threat{
	
	/// <summary>
	/// Base height that eases toward a target at 1 unit per second; Defeat resets it to 3.5.
	/// </summary>
	private float descent= 3.5f;
	private bool ninjaFalling;
	private float ramp;
	private float whenBeganThreatening;
	
	public AudioClip swordSound;
	
	public virtual void descendTowards(float targetHeight){
		if (descent < targetHeight){
			descent= Mathf.Min(targetHeight, descent+Time.deltaTime);
		}
		
		if (descent > targetHeight){
			descent= Mathf.Max(targetHeight, descent-Time.deltaTime);
		}
		
		// A sine bob of amplitude 0.1 is added to the eased height.
		float y= descent + Mathf.Sin(Time.timeSinceLevelLoad) * 0.1f;
		Vector3 p= transform.position;
		p.y= y;
		transform.position= p;
	}
	
	public override void BackToDocile(){
		ramp= Time.timeSinceLevelLoad;
	}
	
	public override void Docile(){
		if (ninjaFalling){
			this.descendTowards(1.5f);
			
			// The animation runs at 16 frames per real second, starting from frame 1. For example,
			// 0.25 s after docile begins, age is 0.125 and the frame is 4+1=5. The frame passes 6
			// at 0.375 s.
			float age= (Time.timeSinceLevelLoad-ramp)*0.5f;
			int frameIndex= (int)(Mathf.Floor(age*32)+1);
			
			if (frameIndex > 6){
				frameRenderer.SetFrame(0, 0);
				ninjaFalling= false;
			}else{
				frameRenderer.SetFrame(frameIndex, 1);
			}
		}else{
			this.descendTowards(3.5f);
		}
	}
	
	public override void BeginThreatening(){
		frameRenderer.SetFrame(0, 0);
		whenBeganThreatening= Time.timeSinceLevelLoad;
	}
	
	public override void Threaten(){
		this.descendTowards(1.5f);
		
		// GetKeyDown is true only on the frame the key goes down.
		if (Input.GetKeyDown("r")){
			newState= STATE_DEFEATED;
		}
	}
	
	public override void Spring(){
		ramp= Time.timeSinceLevelLoad;
		Destroy(tango.gameObject);
	}
	
	public override void Activate(){
		transform.position= new Vector3(transform.position.x, 1.5f, transform.position.z);
		
		float age= (Time.timeSinceLevelLoad-ramp)*1;
		// Eight frames per second, held on frame 7 from 1 s on. The sword clip plays at frame 3
		// and is then cleared, so this component plays it only once.
		int frameIndex= (int)Mathf.Floor(age*8);
		
		if (frameIndex == 3 && swordSound != null){
			audio.PlayOneShot(swordSound);
			swordSound= null;
		}
		
		if (frameIndex > 7) frameIndex= 7;
		
		frameRenderer.SetFrame(frameIndex, 1);
	}
	
	public override void TestForActivation(){
		if (tango == null) return;
		if (tango.killed) return;
		if (state != STATE_THREATENING) return;
		// A 3.5 s grace period after the threat starts, before the position test in the base class
		// is allowed to run.
		if ((Time.timeSinceLevelLoad-whenBeganThreatening) < 3.5f) return;
		
		base.TestForActivation();
	}
	
	public override void BeginDefeat(){
		ramp= Time.timeSinceLevelLoad;
		// The loop runs for i from 1 to 4, so four hearts spawn just in front of Tango at z offset
		// -1.
		for(int i= 1; i < 5; i++){
			Instantiate(Resources.Load("Heart"), tango.transform.position + new Vector3(0,0,-1), Quaternion.identity);
		}
	}
	
	public override void Defeat(){
		transform.position= new Vector3(transform.position.x, 1.5f, transform.position.z);
		
		float age= (Time.timeSinceLevelLoad-ramp)*1;
		// Sixteen frames per second starting at frame 1; the frame passes 7 at 0.4375 s, which
		// ends the defeat.
		int frameIndex= (int)(Mathf.Floor(age*16)+1);
		
		if (frameIndex > 7){
			frameRenderer.SetFrame(0, 0);
			ninjaFalling= true;
			transform.position= new Vector3(transform.position.x, 3.5f, transform.position.z);
			descent= 3.5f;
			// The entry hook for docile records the start time that the falling animation in
			// Docile uses.
			newState= STATE_DOCILE;
		}else{
			frameRenderer.SetFrame(frameIndex, 0);
		}
	}
}
