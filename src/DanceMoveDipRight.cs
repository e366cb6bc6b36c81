/*
 * A dip on row 4 that shakes the camera and defeats the linked tank if it is threatening.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveDipRight : DanceMove
{
    public ThreatTank tank;

    public override void Dance(float progress)
    {
	var pose = (int) (Mathf.Floor(progress * 16) % 16);

	if(frameRenderer)
	    frameRenderer.SetFrame(pose, 4);
	
	// Pose 9 lasts from progress 9/16 to 10/16; shake ignores the repeat calls made during it.
	if(pose == 9)
	{
	    cameraMan.shake();
	    
	    // The tank link is optional; without it the move only shakes the camera.
	    if(tank == null) return;
	    
	    if(tank.state == Threat.STATE_THREATENING)
		tank.newState = Threat.STATE_DEFEATED;
	}
    }
}
