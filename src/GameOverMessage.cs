/*
 * Waits for the dancer to be gone, then slides the game-over message into place and lets space
 * return to the title screen with the score reset.
 */
using System;
using UnityEngine;
[Serializable]
public class GameOverMessage : MonoBehaviour
{
    public TangoMover tango;
    public bool animatingIn;

    public void Start()
    {
    }
    
    public void Update()
    {
	// A destroyed dancer compares equal to null, which starts the message.
	if(tango == null)
	    animatingIn = true;
	if(!animatingIn) return;

	if (Input.GetKeyDown("space")) {
	    HeartCounter.globalScore = 0;
	    Application.LoadLevel("TitleScreen");
	}
	
	float y;
	// Moves y 5% closer to 1 each frame, e.g. y = 11 becomes 10.5.
	y = (this.transform.position.y-1)*0.95f + 1;
	transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }
}
