/*
 * Scrolls a mist texture sideways from a random starting offset.
 */
using System;
using UnityEngine;
[Serializable]
public class Mist : MonoBehaviour
{
    private float offset;
    public float flowSpeed;

    public Mist()
    {
    }

    public void Start()
    {
	offset = UnityEngine.Random.value;
	transform.renderer.material.mainTextureOffset = new Vector2(offset, 0);
    }
    
    public void Update()
    {
	// Scrolls at 0.125 × flowSpeed texture widths per second.
	offset += Time.deltaTime * 0.125f * flowSpeed;
	transform.renderer.material.mainTextureOffset = new Vector2(offset, 0);
    }
}
