/*
 * After a 3 s lockout, any key press or a held left mouse button resets the static score,
 * difficulty and backdrop, and then loads PlayScene.
 */
using UnityEngine;

[System.Serializable]
public class TitleScreenManager : MonoBehaviour{

	public virtual void Update(){
		if(Time.timeSinceLevelLoad >= 3){
			if(Input.anyKeyDown || Input.GetMouseButton(0)){
				HeartCounter.globalScore= 0;
				ThreatManager.difficulty= 1;
				BackdropManager.backdrop= 0;
				Application.LoadLevel("PlayScene");
			}
		}
	}
}
