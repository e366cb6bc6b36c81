/*
 * Skips the first three seconds of the object's audio clip when it starts.
 */
using System;
using UnityEngine;
[Serializable]
public class StartMusicSooner : MonoBehaviour
{
    public StartMusicSooner()
    {
    }

    public void Start()
    {
	audio.time = 3.0f;
    }
    
    public void Update()
    {
    }
}
