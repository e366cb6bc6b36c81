/*
 * Spins on row 2 while moving the dancer one whole ballroom position to the right over the move.
 * It releases one heart at mid-move, and GameManager also drives it during the opening waltz.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveSpinRight : DanceMove
{
    private bool canMakeHeart;
    private float startingBallroomPosition;
    
    public DanceMoveSpinRight()
    {
	canMakeHeart = true;
    }
    
    public override void BeginDanceMove()
    {
	// Snaps the start to the nearest whole position, so moves always run between integers.
	startingBallroomPosition = Mathf.Round(tango.GetBallroomPosition());
    }
    
    public override void Dance(float progress)
    {
	// Progress 0.5 from a start of 1 sets position 1.5.
	tango.SetBallroomPosition(startingBallroomPosition + progress);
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

    /// <summary>
    /// Refuses the move at position 2 or higher, so 2 is the rightmost position a spin can reach.
    /// </summary>
    public override bool CanSelect()
    {
	return tango.GetBallroomPosition() <= 1.5f;
    }
}
