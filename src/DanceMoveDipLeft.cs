/*
 * A dip on row 3 that shakes the camera and defeats the linked thug if it is threatening.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveDipLeft : DanceMove
{
    public ThreatThugLeft thug;

    public override void Dance(float progress)
    {
	var pose = (int) (Mathf.Floor(progress * 16) % 16);
	
	if(frameRenderer)
	    frameRenderer.SetFrame(pose, 3);

	// Pose 9 lasts from progress 9/16 to 10/16; shake ignores the repeat calls made during it.
	if(pose == 9)
	{
	    cameraMan.shake();
	    
	    // The thug link is optional; without it the move only shakes the camera.
	    if(thug == null) return;
	    
	    if(thug.state == Threat.STATE_THREATENING)
		thug.newState = Threat.STATE_DEFEATED;
	}
    }
}
