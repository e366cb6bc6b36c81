/*
 * Thug on the left that animates while threatening. After 3.5 s of threatening it activates
 * wherever Tango stands. Activation spawns a KnifeAttack object at Tango, destroys Tango and plays
 * a stab animation with two one-shot knife sounds. Defeat spawns hearts, plays frames on layer 2
 * and then returns the thug to docile.
 */
using UnityEngine;

[System.Serializable]
public class ThreatThugLeft : Threat{
	public AudioClip knifeSound1;
	public AudioClip knifeSound2;
	private float ramp;
	private float whenBeganThreatening;
	
	public override void BackToDocile(){
		frameRenderer.SetFrame(0,0);
	}
	
	public override void Docile(){
		
	}
	
	public override void BeginThreatening(){
		whenBeganThreatening= Time.timeSinceLevelLoad;
	}
	
	public override void Threaten(){
		float age= Time.timeSinceLevelLoad-whenBeganThreatening;
		age= Mathf.Floor(age*8);
		// Frames 0 to 6 play once at 8 per second. After that, the frame alternates between 5 and
		// 6: ticks 7, 8, 9 and 10 give 6, 5, 5 and 6.
		if (age > 6){
			age= age/2;
			age= age%2;
			age= age+5;
		}
		
		frameRenderer.SetFrame((int)age, 0);
	}
	
	public override void Spring(){
		ramp= Time.timeSinceLevelLoad;
		
		Instantiate(Resources.Load("KnifeAttack"), tango.transform.position, Quaternion.identity);
		Destroy(tango.gameObject);
	}
	
	public override void Activate(){
		float age= Time.timeSinceLevelLoad-ramp;
		age= Mathf.Floor(age*8);
		
		int layer= 1;
		// For the first 16 ticks (2 s), frames 0 to 7 loop twice on layer 1. After that, frames 5
		// and 6 alternate on layer 0 in the same way as in Threaten.
		float frameIndex= age%8;
		
		if (age > 15){
			frameIndex= age/2;
			frameIndex= frameIndex%2;
			frameIndex= frameIndex+5;
			
			layer= 0;
		}
		
		// The sounds fire at tick 4 (0.5 s) and tick 12 (1.5 s), and each clip is cleared after it
		// plays.
		if (age == 4 && knifeSound1 != null){
			audio.PlayOneShot(knifeSound1);
			knifeSound1= null;
		}
		
		if (age == 12 && knifeSound2 != null){
			audio.PlayOneShot(knifeSound2);
			knifeSound2= null;
		}
		
		frameRenderer.SetFrame((int)frameIndex, layer);
	}
	
	public override void BeginDefeat(){
		ramp= Time.timeSinceLevelLoad;
		for(int i= 1; i < 5; i++){
			Instantiate(Resources.Load("Heart"), tango.transform.position + new Vector3(0,0,-1), Quaternion.identity);
		}
	}
	
	public override void Defeat(){
		float age= Time.timeSinceLevelLoad-ramp;
		age= Mathf.Floor(age*8);
		
		// Eight frames per second on layer 2; the return to docile is requested at frame 7, about
		// 0.875 s.
		frameRenderer.SetFrame((int)age, 2);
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
