/*
 * Plays the frames of a spawned attack effect at 8 per second from load of its own start time,
 * holds the last frame 24, and removes this component when that frame is reached about 3 s in.
 */
using UnityEngine;

[System.Serializable]
public class ThugLeftAttack : MonoBehaviour{
	private FrameRenderer frameRenderer;
	private float startTime;
	
	public virtual void Start(){
		frameRenderer= transform.GetComponent<FrameRenderer>();
		frameRenderer.SetFrame(0,0);
		startTime= Time.timeSinceLevelLoad;
	}

	public virtual void Update(){
		float age= Time.timeSinceLevelLoad-startTime;
		int frameIndex= (int)(Mathf.Floor(age*8) % 32);
		
		if (frameIndex > 24){
			frameIndex= 24;
		}
		
		frameRenderer.SetFrame(frameIndex,0);
		
		if (frameIndex == 24){
			Destroy(this);
		}
	}
}
