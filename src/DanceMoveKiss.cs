/*
 * The closing kiss on row 10. It runs on its own clock rather than on progress and scatters up to
 * fifty hearts.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMoveKiss : DanceMove
{
    private int heartsToMake;
    private float kissTime;
    private int finalKissPose;

    public DanceMoveKiss()
    {
	heartsToMake = 50;
	// The held pose after the animation ends; it starts at 8.
	finalKissPose = 8;
    }

    public override void Dance(float progress)
    {
	// About 2% of frames pick a new held pose; Range with integers excludes the top, so 8, 9 or
	// 10.
	if(UnityEngine.Random.value < 0.02f)
	    finalKissPose = UnityEngine.Random.Range(8,11);
	
	kissTime += Time.deltaTime;
	// Eight poses per second from the field's own timer, which keeps counting across calls, e.g.
	// 0.6 s gives pose 4.
	var pose = (int) Mathf.Floor(kissTime*8);
	
	// After pose 8, the random held pose is shown instead.
	if(pose > 8) pose = finalKissPose;
	
	if(frameRenderer)
	    frameRenderer.SetFrame(pose,10);
	
	// Each frame has a 20% chance to make a heart until the budget of 50 runs out.
	if(heartsToMake > 0 && UnityEngine.Random.value < 0.2f)
	{
	    Instantiate(Resources.Load("Heart"), transform.position + new Vector3(0,0,-1), Quaternion.identity);
	    heartsToMake--;
	}
    }
}
