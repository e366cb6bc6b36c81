/*
 * Keeps at most one button selected and hands the chosen key to the dancer once.
 */
using System;
using UnityEngine;
[Serializable]
public class ButtonManager : MonoBehaviour
{
    public Button[] buttons;

    /// <summary>
    /// Returns the key of the first selected button and clears it, so each choice is used only
    /// once; returns an empty string when nothing is selected.
    /// </summary>
    public String ConsumeButtonHit()
    {
	for(var i = 0; i < buttons.Length; i++)
	    if(buttons[i].selected)
	    {
		buttons[i].selected = false;
		return buttons[i].keyCode;
	    }
	
	return String.Empty;
    }

    /// <summary>
    /// Receives the message sent by Button and deselects every button with a different key.
    /// </summary>
    public void ButtonHit(String keyCode)
    {
	for(var i = 0; i < buttons.Length; i++)
	    if(buttons[i].keyCode != keyCode)
		buttons[i].selected = false;
    }
}
