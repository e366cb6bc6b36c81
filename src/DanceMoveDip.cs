/*
 * Plays the dip animation on row 8 of the sprite sheet and releases a heart four times per move.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveDip : DanceMove
{
    private bool canMakeHeart;

    public DanceMoveDip()
    {
	canMakeHeart = true;
    }

    public override void Dance(float progress)
    {
	// Sixteen frames over one progress cycle, e.g. progress 0.3 gives pose 4.
	var pose = (int) (Mathf.Floor(progress * 16) % 16);
	
	if(frameRenderer)
	    frameRenderer.SetFrame(pose, 8);
	
	// A heart appears at poses 1, 5, 9 and 13, once each; poses 0, 4, 8 and 12 re-arm the flag.
	if(pose % 4 == 1 && canMakeHeart)
	{
	    canMakeHeart = false;
	    Instantiate(Resources.Load("Heart"), transform.position + new Vector3(0,0,-1), Quaternion.identity);
	}
	
	if(pose % 4 == 0)
	    canMakeHeart = true;
    }
}
