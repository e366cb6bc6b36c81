/*
 * Spins the blade at a randomised speed from a random starting angle.
 */
using System;
using UnityEngine;
[Serializable]
public class FanBlade : MonoBehaviour
{
    private float rotationSpeed;

    public FanBlade()
    {
	rotationSpeed = 1f;
    }

    public void Start()
    {
	// The offset is from −5 to 5, so the blade turns at 25 to 35 degrees per second.
	rotationSpeed = UnityEngine.Random.value * 10 - 5;
	transform.Rotate(0,0,UnityEngine.Random.value * 360);
    }

    public void Update()
    {
	transform.Rotate(0,0,Time.deltaTime * (30f+rotationSpeed));
    }
}
