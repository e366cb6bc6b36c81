/*
 * A heart that counts itself on creation, then drifts upward with a sideways sway.
 */
using System;
using UnityEngine;
[Serializable]
public class Heart : MonoBehaviour
{
    private bool initialized;
    private float x;
    private float vx;
    private float vy;

    public void Start()
    {
	initialized = false;
	// Starting velocities are random in the range −1 to 1 on each axis.
	vx = UnityEngine.Random.value * 2 - 1;
	vy = UnityEngine.Random.value * 2 - 1;
	// Each heart adds one to the counter when it starts; needs an object named HeartCounter.
	GameObject.Find("HeartCounter").SendMessage("AddHeart");
    }

    public void Update()
    {
	// The base x is captured on the first Update, after the spawner has set the position.
	if(!initialized)
	{
	    initialized = true;
	    x = transform.position.x;
	}

	// Velocities decay by the factor (1 − deltaTime) each frame.
	vx *= 1 - Time.deltaTime;
	x += vx * Time.deltaTime;
	vy *= 1 - Time.deltaTime;
	// Rises at 0.25 units per second plus the decaying vertical drift.
	transform.position = new Vector3(transform.position.x, transform.position.y + (Time.deltaTime * 0.25f + vy * Time.deltaTime), transform.position.z);
	
	// Sways ±0.1 around the drifting base x; the phase includes x, so hearts do not move in step.
	transform.position = new Vector3(x + Mathf.Sin(Time.timeSinceLevelLoad * 2 + x) * 0.1f, transform.position.y, transform.position.z);
    }
}
