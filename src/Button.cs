/*
 * One on-screen toggle button in a bottom row, selected by a click or by its key. On each
 * selection it sends ButtonHit up the hierarchy, so a parent ButtonManager can clear the other
 * buttons and later consume the choice.
 */
using System;
using UnityEngine;
[Serializable]
public class Button : MonoBehaviour
{
    public int slot;
    public string keyCode;
    public Texture2D upGraphic;
    public Texture2D downGraphic;
    public bool selected;

    public void OnGUI()
    {
	// 483 is half of 7 × 138, so slots 0 to 6 form a row of 138-pixel steps centred on the screen.
	var x = (int) (Screen.width * 0.5f - 483f + slot * 138);
	var y = Screen.height - 128 - 10;
	
	// An invisible 122-pixel GUI button inset 3 pixels into the 128-pixel graphic catches clicks;
	// the texture is drawn afterwards on top of it.
	if(GUI.Button(new Rect(x+3,y+3,122,122), " "))
	{
	    selected = !selected;
	    this.SendMessageUpwards("ButtonHit", keyCode);
	}

	if(selected)
	    GUI.DrawTexture(new Rect(x,y,128,128), downGraphic);
	else
	    GUI.DrawTexture(new Rect(x,y,128,128), upGraphic);
    }

    public void Update()
    {
	// Holding the key cannot toggle a selected button back off; only a click can.
	if(selected) return;
	
	if(Input.GetKey(keyCode))
	{
	    selected = !selected;
	    this.SendMessageUpwards("ButtonHit", keyCode);
	}
    }
}
