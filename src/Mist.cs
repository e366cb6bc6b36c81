using System;
using UnityEngine;
[Serializable]
public class Mist : MonoBehaviour
{
    private float oSet;
    public float flowSpeed;

    public Mist()
    {
    }

    public void Start()
    {
	oSet = UnityEngine.Random.value;
	transform.renderer.material.mainTextureOffset = new Vector2(oSet, 0);
    }
    
    public void Update()
    {
	// Drifts 0.125 texture widths per second for each unit of flowSpeed.
	oSet += Time.deltaTime * 0.125f * flowSpeed;
	transform.renderer.material.mainTextureOffset = new Vector2(oSet, 0);
    }
}
