/*
 * One digit shown from sprite row 0, where columns 0 to 9 are digits and column 10 is blank.
 */
using System;
using UnityEngine;
[Serializable]
public class NumberDisplay : MonoBehaviour
{
    private FrameRenderer frameRenderer;

    public NumberDisplay()
    {
    }

    public void Start()
    {
	frameRenderer = this.gameObject.GetComponent<FrameRenderer>();
	// Starts blank until a digit is set.
	frameRenderer.SetFrame(10, 0);
    }
    
    public void SetDigit(int d)
    {
	// The modulo keeps the column within 0 to 9 for inputs of 10 or more.
	frameRenderer.SetFrame(d%10, 0);
    }
    
    public void HideDigit()
    {
	frameRenderer.SetFrame(10, 0);
    }
}
