/*
 * Shows one cell of a sprite sheet laid out as a grid of framesX columns by framesY rows. Start
 * must scale the texture to one cell before SetFrame offsets it.
 */
using System;
using UnityEngine;
[Serializable]
public class FrameRenderer : MonoBehaviour
{
    public CameraMan cameraMan;
    private bool flip;

    public int framesX;
    public int framesY;

    public FrameRenderer()
    {
	framesX = 16;
	framesY = 16;
    }

    public void Start()
    {
	// Shrinks the texture to one cell, e.g. 1/16 by 1/16 for the default grid.
	transform.renderer.material.mainTextureScale = new Vector2(1f/framesX, 1f/framesY);
    }

    public void Update()
    {
    }

    /// <summary>
    /// x is the column and y is the row; with a 16 × 16 grid, (3, 2) gives an offset of (0.1875,
    /// 0.125).
    /// </summary>
    public void SetFrame(int x,int y)
    {
	// Returns without change when there is no renderer or material.
	if(transform == null) return;
	if(transform.renderer == null) return;
	if(transform.renderer.material == null) return;
	
	transform.renderer.material.mainTextureOffset = new Vector2(x*1f / framesX, y*1f / framesY);
    }
}
