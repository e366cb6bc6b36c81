/*
 * Spins in place on row 2 and releases one heart per move.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveSpin : DanceMove
{
    private bool canMakeHeart;

    public DanceMoveSpin()
    {
	canMakeHeart = true;
    }

    public override void Dance(float progress)
    {
	var pose = (int) (Mathf.Floor(progress * 16) % 16);
	
	if(frameRenderer)
	    frameRenderer.SetFrame(pose, 2);
	
	// The heart appears at pose 8, the middle of the move, and only once.
	if(pose == 8 && canMakeHeart)
	{
	    canMakeHeart = false;
	    Instantiate(Resources.Load("Heart"), transform.position + new Vector3(0,0,-1), Quaternion.identity);
	}
	
	// Pose 1 re-arms the flag for the next move.
	if(pose == 1)
	    canMakeHeart = true;
    }
}
