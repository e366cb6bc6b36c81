/*
 * Loads one of four city backdrop prefabs when the scene wakes, then fades that city's title image
 * in and out over the first four seconds. The static index is kept across scene reloads, and other
 * code advances it between stages, so each stage cycles to the next city.
 */
using System;
using UnityEngine;
[Serializable]
public class BackdropManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value when the scene is reloaded; only its value modulo 4 is used.
    /// </summary>
    public static int backdrop;

    public Texture2D[] cityTitles;

    public void Awake()
    {
	// This local hides the static field inside Awake; e.g. a stored value of 5 selects 5 % 4 = 1.
	var backdrop = BackdropManager.backdrop %4;
	
	if(backdrop == 0)
	    GameObject.Instantiate(Resources.Load("Calcutta"));
	
	else if(backdrop == 1)
	    GameObject.Instantiate(Resources.Load("Cairo"));
	
	else if(backdrop == 2)
	    GameObject.Instantiate(Resources.Load("Odawara"));

	else if(backdrop == 3)
	    GameObject.Instantiate(Resources.Load("Moscow"));
    }

    public void OnGUI()
    {
	// After four seconds nothing is drawn again until the level is reloaded.
	if(Time.timeSinceLevelLoad > 4f) return;
	
	// Alpha rises from 0 to 1 during the first second; between 1 and 3 seconds GUI.color is left
	// untouched.
	if(Time.timeSinceLevelLoad < 1f)
	{
	    var a = Time.timeSinceLevelLoad;
	    Color tempcolor = GUI.color; tempcolor.a = a; GUI.color = tempcolor;
	}
	
	// Alpha falls from 1 to 0 between 3 and 4 seconds, e.g. 3.25 s gives alpha 0.75.
	if(Time.timeSinceLevelLoad > 3f)
	{
	    var a = 4f - Time.timeSinceLevelLoad;
	    Color tempcolor = GUI.color; tempcolor.a = a; GUI.color = tempcolor;
	}

	// Centre of a 512 × 64 title placed horizontally mid-screen at 70% of the screen height.
	var x = Screen.width * 0.5f;
	var y = Screen.height * 0.7f;

	var w = 512;
	var h = 64;

	GUI.DrawTexture(
	    new Rect(x - w * 0.5f, y - h * 0.5f, w, h),
	    cityTitles[backdrop % 4]);
    }
}
