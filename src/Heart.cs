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
	// Random start velocity in -1..1 on both axes, damped over time.
	vx = UnityEngine.Random.value * 2 - 1;
	vy = UnityEngine.Random.value * 2 - 1;
	// Each spawned heart is counted once, through an object named "HeartCounter".
	GameObject.Find("HeartCounter").SendMessage("AddHeart");
    }

    public void Update()
    {
	// The base x is read on the first Update, after the spawn position has been set.
	if(!initialized)
	{
	    initialized = true;
	    x = transform.position.x;
	}

	vx *= 1 - Time.deltaTime;
	x += vx * Time.deltaTime;
	vy *= 1 - Time.deltaTime;
	float _y;
	// Rises at 0.25 per second plus the damped vertical velocity.
	_y = transform.position.y + (Time.deltaTime * 0.25f + vy * Time.deltaTime); transform.position = new Vector3(transform.position.x, _y, transform.position.z);
	
	float _x;
	// Sways 0.1 around the drifting base x.
	_x = x + Mathf.Sin(Time.timeSinceLevelLoad * 2 + x) * 0.1f; transform.position = new Vector3(_x, transform.position.y, transform.position.z);
    }
}
