/*
 * Base for the dancer's moves. TangoMover calls BeginDanceMove, then Dance every frame with
 * progress from 0 to 1, then EndDanceMove, and uses CanSelect and keyToActivate to choose the next
 * move.
 */
using System;
using UnityEngine;
[Serializable]
public class DanceMove : MonoBehaviour
{
    /// <summary>
    /// Length of the move in whole seconds; the progress passed to Dance is elapsed time divided by
    /// it.
    /// </summary>
    public int duration;
    private bool hasBegun;
    public String keyToActivate;
    
    protected TangoMover tango;
    
    protected FrameRenderer frameRenderer;
    
    protected CameraMan cameraMan;

    public DanceMove()
    {
	duration = 1;
	keyToActivate = "space";
    }

    public void Start()
    {
	tango = this.gameObject.GetComponent<TangoMover>();
	frameRenderer = this.gameObject.GetComponent<FrameRenderer>();
	// Needs an object named CameraMan in the scene carrying a CameraMan component.
	cameraMan = GameObject.Find("CameraMan").GetComponent<CameraMan>();
    }
    
    public virtual void BeginDanceMove() { }

    public virtual void EndDanceMove() { }

    public virtual void Dance(float progress) { }
    
    public virtual bool CanSelect() {
	return true;
    }
}
