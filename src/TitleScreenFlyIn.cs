/*
 * After delay seconds since level load, moves the object's y toward targetY at speed units per
 * second from either side. The Min and Max clamps stop the object exactly on the target instead of
 * overshooting it.
 */
using UnityEngine;

[System.Serializable]
public class TitleScreenFlyIn : MonoBehaviour{
	public float delay;
	public float speed;
	public float targetY;
	
	
	public virtual void Update(){
		if(Time.timeSinceLevelLoad >= delay){
			if(transform.position.y < targetY){
				float y= Mathf.Min(targetY, transform.position.y + (Time.deltaTime) * speed);
				Vector3 p= transform.position;
				p.y= y;
				transform.position= p;
			}else{
				float y= Mathf.Max(targetY, transform.position.y - (Time.deltaTime) * speed);
				Vector3 p= transform.position;
				p.y= y;
				transform.position= p;
			}
		}
	}
}
