/*
 * Loops a 16-frame floor animation on sprite row 1.
 */
using System;
using UnityEngine;
[Serializable]
public class Floor : MonoBehaviour
{
    private float accrual;
    private FrameRenderer frameRenderer;

    public void Start()
    {
	frameRenderer = this.gameObject.GetComponent<FrameRenderer>();
    }

    public void Update()
    {
	accrual += Time.deltaTime*0.5f;
	// accrual grows at half real time, and times 32 that gives 16 frames per second, wrapping
	// every second.
	var pose = (int) (Mathf.Floor(accrual * 32) % 16);
	Debug.Log("pose : " + pose);
	frameRenderer.SetFrame(pose, 1);
    }
}
