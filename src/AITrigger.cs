/*
 * Sets kikoentered while an object tagged Player enters this trigger and clears it when one
 * leaves.
 */
using UnityEngine;

public class AITrigger : MonoBehaviour {

	public bool kikoentered=false;
	
	void OnTriggerEnter(Collider collision) {

		if (collision.gameObject.tag == "Player")
		{	
			kikoentered=true;
			
		}
	}
	
	void OnTriggerExit(Collider collisionInfo) {
		if (collisionInfo.gameObject.tag == "Player")
		{
			kikoentered=false;
		}
	}
}
