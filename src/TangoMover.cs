/*
 * Drives the player's dancer. At each whole-second boundary it ends the current move, takes the
 * button choice and picks a matching move or the default, then feeds the move its progress every
 * frame. It also turns a fractional ballroom position into an eased screen x.
 */
using System;
using UnityEngine;
[Serializable]
public class TangoMover : MonoBehaviour
{
    public DanceMove currentDanceMove;
    public DanceMove[] danceMoves;
    public DanceMove defaultDanceMove;
    public float ballroomPosition;
    
    public float ballroomAreaWidth;
    /// <summary>
    /// Whole second at which the current move began.
    /// </summary>
    private int danceMoveBegan;
    
    public bool shouldLetPlayerControl;
    public ButtonManager buttonManager;
    
    public bool killed;
    
    public TangoMover()
    {
	ballroomPosition = -3f;
	ballroomAreaWidth = 1f;
    }

    public void Start()
    {
	// Collects every DanceMove on this object, the default included.
	danceMoves = this.gameObject.GetComponents<DanceMove>();
	currentDanceMove = defaultDanceMove;
    }
    
    public void Update()
    {
	// Until GameManager grants control, the waltz-in drives the moves instead.
	if(!shouldLetPlayerControl) return;

	var time = Time.timeSinceLevelLoad;
	var floor = Mathf.Floor(time);
	
	// The first check after control starts at second 3 passes at once, because danceMoveBegan is
	// still 0.
	if(floor >= (danceMoveBegan + currentDanceMove.duration))
	{
	    currentDanceMove.EndDanceMove();
	    danceMoveBegan = (int) floor;
	    currentDanceMove = defaultDanceMove;
	    
	    var keyHit = buttonManager.ConsumeButtonHit();
	    
	    // The last move in the array that matches the key and allows selection wins; without a
	    // match the default stays.
	    for(int i = 0; i < danceMoves.Length; i++)
	    {
		var dm = danceMoves[i];
		if(dm.keyToActivate != String.Empty && dm.keyToActivate == keyHit && dm.CanSelect())
		    currentDanceMove = dm;
	    }
	    
	    currentDanceMove.BeginDanceMove();
	}
	
	// Progress runs from 0 to 1 across the move's duration, e.g. 2.5 s into a 2-second move gives
	// 0.25.
	currentDanceMove.Dance((time - danceMoveBegan) / currentDanceMove.duration);
    }
    
    public float GetBallroomPosition() {
	return ballroomPosition;
    }
    
    /// <summary>
    /// Eases between whole positions with a half cosine: 2.25 gives b ≈ 0.146 and x = 2.146 ×
    /// width, while 2.5 gives exactly 2.5 × width.
    /// </summary>
    public void SetBallroomPosition(float newPosition) {
	ballroomPosition = newPosition;
	var f = newPosition - Mathf.Floor(newPosition);
	var a = f * Mathf.PI;
	var c = Mathf.Cos(a);
	var b = (1-c) * 0.5f;
	var realX = (Mathf.Floor(newPosition) + b) * ballroomAreaWidth;
	
	transform.position = new Vector3(realX, transform.position.y, transform.position.z);
    }
}
