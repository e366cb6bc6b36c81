/*
 * Pit trap that flickers for up to 10 s while threatening and then returns to docile. Once it has
 * threatened for 2.5 s, the base alignment test can activate it. Activation destroys Tango, plays
 * the open sound and runs the pit animation, with a splat sound on frame 8.
 */
using UnityEngine;

[System.Serializable]
public class ThreatPitTrap : Threat{
	private float ramp;
	private float whenBeganThreatening;
	
	public AudioClip openSound;
	public AudioClip splatSound;
	
	public override void BackToDocile(){
		frameRenderer.SetFrame(0,1);
	}
	
	public override void Docile(){
		
	}
	
	public override void BeginThreatening(){
		ramp= Time.timeSinceLevelLoad;
		frameRenderer.SetFrame(1,2);
		whenBeganThreatening= Time.timeSinceLevelLoad;
	}
	
	public override void Threaten(){
		if (Random.value < 0.05f){
			// Each frame there is a 5% chance of showing a random frame from 0 to 2; the int form
			// of Range excludes its upper bound.
			frameRenderer.SetFrame(Random.Range(0,3), 0);
		}
		
		float age= Time.timeSinceLevelLoad - ramp;
		if (age > 10){
			newState= STATE_DOCILE;
		}
	}
	
	public override void Spring(){
		ramp= Time.timeSinceLevelLoad;
		
		Destroy(tango.gameObject);
		audio.PlayOneShot(openSound);
	}
	
	public override void Activate(){
		float age= (Time.timeSinceLevelLoad-ramp)*0.5f;
		// Frames 3 to 15 at 16 per second: frame 8 comes at about 0.31 s, and the last frame is
		// held from 0.75 s.
		int frameIndex= (int)(Mathf.Floor(age*32)+3);
		
		if (frameIndex == 8 && splatSound != null){
			audio.PlayOneShot(splatSound);
			splatSound= null;
		}
		
		if (frameIndex > 15) frameIndex= 15;
		
		frameRenderer.SetFrame(frameIndex, 1);
	}
	
	public override void TestForActivation(){
		if (tango.killed) return;
		if (state != STATE_THREATENING) return;
		if ((Time.timeSinceLevelLoad-whenBeganThreatening) < 2.5f) return;
		
		base.TestForActivation();
	}
}
