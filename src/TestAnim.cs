/*
 * Plays a texture list forward, then backward mirrored horizontally, looping at ten frames per
 * second.
 */
using System;
using UnityEngine;
[Serializable]
public class TestAnim : MonoBehaviour
{
    public Texture2D[] textures;
    private bool flip;

    public TestAnim()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
	// The counter runs over twice the list length; the second half plays in reverse.
	var frame = (int) (Time.timeSinceLevelLoad*10 % (textures.Length * 2));
	
	if(frame >= textures.Length)
	{
	    // With 4 textures, counter 5 gives frame 4 − 1 − 1 = 2.
	    frame = textures.Length - (frame-textures.Length) - 1;
	    flip = true;
	    // A scale of −1 with an offset of 1 mirrors the texture horizontally.
	    gameObject.transform.renderer.material.mainTextureScale = new Vector2(-1,1);
	    gameObject.transform.renderer.material.mainTextureOffset = new Vector2(1,0);
	}
	else
	{
	    flip = false;
	    gameObject.transform.renderer.material.mainTextureScale = new Vector2(1,1);
	    gameObject.transform.renderer.material.mainTextureOffset = new Vector2(0,0);
	}
	
	gameObject.transform.renderer.material.mainTexture = textures[frame];
    }

    public void SetFrame(object i)
    {
    }
}
