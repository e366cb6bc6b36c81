/*
 * Runs the stage as a state machine: a scripted waltz-in, player-controlled fighting, a kiss once
 * enough hearts are collected, then a reload into the next stage. It switches player control and
 * threat emission on TangoMover and ThreatManager, and carries difficulty and backdrop forward
 * through their static fields.
 */
using System;
using UnityEngine;
[Serializable]
public class GameManager : MonoBehaviour
{
    private int gameState;
    public ThreatManager threatManager;
    public TangoMover tangoMover;
    public HeartCounter heartCounter;
    public DanceMoveSpinRight danceMoveSpinRight;
    public DanceMoveKiss danceMoveKiss;
    public StageClearMessage stageClearMessage;
    /// <summary>
    /// Never assigned, so it stays 0, the state set in Start.
    /// </summary>
    private int WALTZ_IN;
    private int FIGHTING;
    private int KISSING;
    private int GAMEOVER;
    private float secondsWithNoEnemies;
    /// <summary>
    /// The last whole second already handled; −1 lets second 0 trigger at once.
    /// </summary>
    private int waltzIn;

    public GameManager()
    {
	FIGHTING = 1;
	KISSING = 2;
	GAMEOVER = 3;
	waltzIn = -1;
    }

    public void Start()
    {
	gameState = WALTZ_IN;
	// Places the dancer at x = −3, matching TangoMover's starting ballroom position of −3.
	tangoMover.transform.position = new Vector3(-3f, tangoMover.transform.position.y, tangoMover.transform.position.z);
    }

    public void Update()
    {
	if(gameState == WALTZ_IN)
	    doWaltzIn();
	else if(gameState == FIGHTING)
	    doFighting();

	else if(gameState == KISSING)
	    doKissing();

	else if(gameState == GAMEOVER)
	    doGameOver();
    }

    /// <summary>
    /// At each new second from 0 to 2 the spin-right move restarts, stepping the dancer from −3 to
    /// 0 over three seconds. At second 3 control passes to the player and threats start.
    /// </summary>
    public void doWaltzIn()
    {
	var time = Time.timeSinceLevelLoad;
	var floor = Mathf.Floor(time);
	var remainder = time - floor;
	
	if(floor > waltzIn)
	{
	    if(floor == 3)
	    {
		tangoMover.shouldLetPlayerControl = true;
		threatManager.shouldEmitThreats = true;
		gameState = FIGHTING;
		return;
	    }
	    else
	    {
		danceMoveSpinRight.EndDanceMove();
		danceMoveSpinRight.BeginDanceMove();
	    }
	    waltzIn = (int) floor;
	}
	// remainder is the fraction of the current second and serves as progress, e.g. 1.25 s gives
	// 0.25.
	danceMoveSpinRight.Dance(remainder);
    }

    /// <summary>
    /// Over 50 hearts stops new threats; after more than one unbroken second with none active, the
    /// kiss begins.
    /// </summary>
    public void doFighting()
    {
	if(heartCounter.hearts > 50)
	{
	    threatManager.shouldEmitThreats = false;
	    
	    if(threatManager.ActiveCount() == 0)
	    {
		secondsWithNoEnemies += Time.deltaTime;
		if(secondsWithNoEnemies > 1)
		{
		    tangoMover.shouldLetPlayerControl = false;
		    gameState = KISSING;
		}
	    }
	    else
		secondsWithNoEnemies = 0;
	}
    }

    public void doKissing()
    {
	// Set every frame; StageClearMessage eases in while it is true.
	stageClearMessage.animatingIn = true;
	
	var time = Time.timeSinceLevelLoad;
	var floor = Mathf.Floor(time);
	var remainder = time - floor;
	
	// Restarts the kiss move at each new whole second, using the same counter as the waltz-in.
	if(floor > waltzIn)
	{
	    danceMoveKiss.EndDanceMove();
	    danceMoveKiss.BeginDanceMove();
	    waltzIn = (int) floor;
	}
	
	danceMoveKiss.Dance(remainder);
	
	if(Input.GetKeyDown("space"))
	{
	    // Difficulty rises by one per stage up to 4, and the next city is chosen before the scene
	    // reloads.
	    ThreatManager.difficulty++;
	    if(ThreatManager.difficulty > 4)
		ThreatManager.difficulty = 4;
	    
	    BackdropManager.backdrop++;
	    Application.LoadLevel("PlayScene");
	    
	}
    }
    
    public void doGameOver()
    {
	
    }
}
