/*
 * Slowly turns turretpan toward a Player-tagged collider while it stays in this trigger, and stops
 * when that collider leaves.
 */
using UnityEngine;

public class lookattag : MonoBehaviour {
private Transform mytarget1;
public Transform turretpan;

void  Update (){
if (mytarget1)	{
		Quaternion tarRotation1 = Quaternion.LookRotation (mytarget1.position - turretpan.position);
		turretpan.rotation = Quaternion.Slerp (turretpan.rotation, tarRotation1, Time.deltaTime * 0.4f);
		
		}


	}
	
void  OnTriggerEnter ( Collider other  ){
			if(other.gameObject.tag == "Player"){
			mytarget1 = other.gameObject.transform;
			}
	}
	
	void  OnTriggerStay (Collider other ){
				if(other.gameObject.tag == "Player"){
				mytarget1 = other.gameObject.transform;
				}
	}
	
	void  OnTriggerExit (Collider other  ){
		// Only the tracked target's exit clears it; with several players, the last one reported in
		// OnTriggerStay is tracked.
		if(other.gameObject.transform == mytarget1){
		mytarget1 = null;
		}
	}
}
