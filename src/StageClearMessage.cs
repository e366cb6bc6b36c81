/*
 * Slides the stage-clear message toward y = 1 once GameManager sets animatingIn.
 */
using System;
using UnityEngine;
[Serializable]
public class StageClearMessage : MonoBehaviour
{
    public bool animatingIn;

    public void Start()
    {
    }
    
    public void Update()
    {
	if(!animatingIn) return;
	
	float y;
	// Moves y 5% closer to 1 each frame, e.g. y = 5 becomes 4.8.
	y = (this.transform.position.y-1)*0.95f + 1;
	transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }
}
