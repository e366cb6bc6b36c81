/*
 * Picks docile threats at random and moves them to threatening while shouldEmitThreats is set. The
 * chance of a pick rises with the time since the last one. A pick is blocked while any threat is
 * activated, or while the number threatening has reached the static difficulty. A pit trap is
 * never started at difficulty 1, nor while another pit trap is threatening.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ThreatManager : MonoBehaviour{
	[System.NonSerialized]
	static public int difficulty= 1;
	
	public Threat[] threats;
	
	private float timeSinceLastThreat;
	
	public bool shouldEmitThreats= false;
	
	
	/// <summary>
	/// Counts only threats in the threatening state; activated and defeated ones are not included.
	/// </summary>
	public virtual int ActiveCount(){
		int count= 0;
		foreach(Threat threat in threats){
			if(threat.state == Threat.STATE_THREATENING){
				count++;
			}
		}
		return count;
	}
	
	public virtual void Update(){
		// deactivate completly if frozen
		if(!shouldEmitThreats){
			return;
		}
		
		timeSinceLastThreat+= Time.deltaTime;
		// Random.value lies between 0 and 1, so after 0.1 s the chance is about 0.4 per frame, and
		// from 0.25 s on a pick is certain.
		if(Random.value <= (timeSinceLastThreat * 4)){
			List<Threat> docileThreats= new List<Threat>();
			List<Threat> threateningThreats= new List<Threat>();
			bool isThreatInterfering= false;
			bool isTrapInterfering= false;
			foreach(Threat threat in threats){
				if(threat.state == Threat.STATE_DOCILE){
					docileThreats.Add(threat);
				}else if(threat.state == Threat.STATE_THREATENING){
					threateningThreats.Add(threat);
					if(threat.GetType() == typeof(ThreatPitTrap)){
						isTrapInterfering= true;
					}
				}else if(threat.state == Threat.STATE_ACTIVATED){
					isThreatInterfering= true;
				}
			}
			
			if(isThreatInterfering){
				// don't let two attacks get started at once
				return;
			}
			// With difficulty 1 at most one threat can be threatening at a time.
			if(threateningThreats.Count >= difficulty){
				return;
			}
			if(docileThreats.Count < 1){
				return;
			}
			
			// The timer is reset before the pit-trap rejections below, so a rejected pick still
			// restarts the wait.
			timeSinceLastThreat= 0;
			Threat selected= docileThreats[Random.Range(0, docileThreats.Count)];
			if(selected.GetType() == typeof(ThreatPitTrap)){
				// don't let two attack types go on screen at once
				if(isTrapInterfering){
					return;
				}
			}
			
			if(selected.GetType() == typeof(ThreatPitTrap) && difficulty == 1){
				return;
			}
			selected.newState= Threat.STATE_THREATENING;
		}
	}
}
