/*
 * A dip on row 5 that, at pose 9, shakes the camera and defeats a low, threatening ninja standing
 * one unit to the dancer's right. It finds candidates by the Ninjas tag.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveDipUpperRight : DanceMove
{
    public override void Dance(float progress)
    {
	var pose = (int) (Mathf.Floor(progress * 16) % 16);

	
	if(frameRenderer)
	    frameRenderer.SetFrame(pose, 5);
	
	if(pose == 9)
	{
	    cameraMan.shake();
	    
	    var ninjas = GameObject.FindGameObjectsWithTag("Ninjas");
	    foreach(var ninjaObject in ninjas)
	    {
		var ninja = ninjaObject.transform.GetComponent<ThreatNinja>();
		
		if(ninja == null) continue;
		// Ninjas higher than 2.5 are out of reach.
		if(ninja.transform.position.y > 2.5f) continue;
		if(ninja.state != Threat.STATE_THREATENING) continue;
		// Skips ninjas already marked for defeat this frame or earlier.
		if(ninja.newState == Threat.STATE_DEFEATED) continue;
		// This is ninja.x − dancer.x − 1, so it passes only for a ninja within 0.1 of one unit
		// right, e.g. dancer at 0 and ninja at 1.05.
		if(Mathf.Abs(ninja.transform.position.x - transform.position.x-1) > 0.1f) continue;
		
		ninja.newState = Threat.STATE_DEFEATED;
	    }
	}
    }
}
