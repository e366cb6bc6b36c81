/*
 * Tank that rolls in from x 3.5 to 2.5 while threatening. After 3.5 s of threatening it activates
 * wherever Tango stands, since it does not use the base position test. Activation spawns
 * TankAttack at Tango, destroys Tango and cycles firing frames. On the first of those frames the
 * tankBlast object is shown; the rest of the time it is parked at y -1000. Defeat plays a 16 fps
 * animation and then returns the tank to docile.
 */
using UnityEngine;

[System.Serializable]
public class ThreatTank : Threat{
	public AudioClip fireSound;
	
	private float ramp;
	private float whenBeganThreatening;
	
	public GameObject tankBlast;
	
	public override void Start(){
		base.Start();
		
		// Parks the blast object far below the view until a firing frame needs it.
		tankBlast.transform.position= new Vector3(0, -1000, -2);
	}
	
	public override void BackToDocile(){
		Vector3 p= transform.position;
		p.x= 3.5f;
		transform.position= p;
		frameRenderer.SetFrame(0,0);
	}
	
	public override void Docile(){
		
	}
	
	public override void BeginThreatening(){
		whenBeganThreatening= Time.timeSinceLevelLoad;
	}
	
	public override void Threaten(){
		// Once the tank reaches 2.5 it stops moving and its frame freezes; the small tolerance
		// covers float error from the clamp below.
		if (transform.position.x < 2.500001f){
			return;
		}
		
		float age= Time.timeSinceLevelLoad-whenBeganThreatening;
		age= Mathf.Floor(age*16);
		// With n ticks at 16 per second, n/2 mod 2 plus 1 truncates to 1,1,2,2,1 for n from 0 to
		// 4, so frames 1 and 2 alternate every eighth of a second.
		age= age/2;
		age= age%2;
		age= age+1;
		
		frameRenderer.SetFrame((int)age, 0);
		
		Vector3 p= transform.position;
		p.x= Mathf.Max(2.5f, transform.position.x - Time.deltaTime*.5f);
		// The tank moves left at 0.5 units per second and is clamped at 2.5, so the trip takes 2
		// s.
		transform.position= p;
	}
	
	public override void Spring(){
		ramp= Time.timeSinceLevelLoad;
		
		Instantiate(Resources.Load("TankAttack"), tango.transform.position, Quaternion.identity);
		Destroy(tango.gameObject);
		audio.PlayOneShot(fireSound);
	}
	
	public override void Activate(){
		float age= Time.timeSinceLevelLoad-ramp;
		age= Mathf.Floor(age*8);
		// Cycles frames 3 to 7 at 8 per second; the blast is visible only during frame 3.
		age= age%5;
		age= age+3;
		
		frameRenderer.SetFrame((int)age, 0);
		
		if (age == 3){
			tankBlast.transform.position= new Vector3(0, 0, -2);
		}else{
			tankBlast.transform.position= new Vector3(0, -1000, -2);
		}
		
		if (age == 7){
			// Destroy on this removes only the script component, so its Update and its state
			// machine stop running.
			Destroy(this);
		}
	}
	
	public override void BeginDefeat(){
		ramp= Time.timeSinceLevelLoad;
		for(int i= 1; i < 5; i++){
			Instantiate(Resources.Load("Heart"), tango.transform.position + new Vector3(0,0,-1), Quaternion.identity);
		}
	}
	
	public override void Defeat(){
		float age= Time.timeSinceLevelLoad-ramp;
		// Sixteen frames per second on layer 1; the return to docile is requested at frame 7,
		// about 0.44 s.
		age= Mathf.Floor(age*16);
		frameRenderer.SetFrame((int)age, 1);
		
		if (age == 7){
			newState= STATE_DOCILE;
		}
	}
	
	public override void TestForActivation(){
		if (tango.killed) return;
		if (state != STATE_THREATENING) return;
		if ((Time.timeSinceLevelLoad-whenBeganThreatening) < 3.5f) return;
		if (tango == null) return;
		
		newState= STATE_ACTIVATED;
		tango.killed= true;
	}
}
