/*
 * Shakes the camera for ten physics steps and plays a gunshot when a shake begins.
 */
using System;
using UnityEngine;
[Serializable]
public class CameraMan : MonoBehaviour
{
    private int shakeCount;

    public AudioClip gunshot;
    
    public void Start()
    {
    }

    public void FixedUpdate()
    {
	// Zero means no shake is running, and the position is left alone.
	if(shakeCount == 0) return;

	// The sound plays only on the first step of a shake.
	if(shakeCount == 10)
	    audio.PlayOneShot(gunshot);
	
	shakeCount--;
	
	// The offsets shrink as the count falls; on the last step, with the count at 0, x becomes 0
	// and y becomes -0.3.
	transform.position = new Vector3(UnityEngine.Random.value * shakeCount * 0.2f * 0.2f, transform.position.y, transform.position.z);
	transform.position = new Vector3(transform.position.x, UnityEngine.Random.value * shakeCount * 0.2f * 0.2f - 0.3f, transform.position.z);
	
    }

    public void shake()
    {
	// A shake already running is not restarted, so repeated calls while it lasts have no effect.
	if(shakeCount > 0) return;
	
	shakeCount = 10;
    }
}
