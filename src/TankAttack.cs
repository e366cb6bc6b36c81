/*
 * Plays an eight-frame attack on sprite row 2 once, then stops animating.
 */
using System;
using UnityEngine;
[Serializable]
public class TankAttack : MonoBehaviour
{
    private FrameRenderer frameRenderer;

    private float startTime;

    public TankAttack()
    {
    }

    public void Start()
    {
	frameRenderer = transform.GetComponent<FrameRenderer>();
	frameRenderer.SetFrame(0, 0);
	startTime = Time.timeSinceLevelLoad;
    }
    
    public void Update()
    {
	var age = Time.timeSinceLevelLoad - startTime;
	// Eight frames per second, so the run lasts about one second.
	var frame = (int) (Mathf.Floor(age*8) % 8);
	frameRenderer.SetFrame(frame, 2);
	 
	// Destroy(this) removes only this component, so the object stays showing frame 7.
	if(frame == 7)
	    Destroy(this);
    }
}
