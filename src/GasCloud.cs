/*
 * Hits the Player once. The first Update starts a wait of secondsToWait, after which
 * attackStrength is taken from PlayerGUI energy, but only if the Player is still inside the
 * trigger.
 */
using UnityEngine;
using System.Collections;

public class GasCloud : MonoBehaviour {

	PlayerGUI gui;
	public int attackStrength = 1;
	
	public int secondsToWait=1;
	
	bool firstTime=true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(firstTime){
			firstTime=false;
			StartCoroutine(waitForHit());
		}
		
	}
	
	void OnTriggerEnter(Collider collision) {

		if (collision.gameObject.tag == "Player")
		{	
			// Held only while the Player is inside; OnTriggerExit clears it.
			gui=collision.gameObject.GetComponent<PlayerGUI>();
            
			
		}
	}
	
	void OnTriggerExit(Collider collision) {

		
		
		if (collision.gameObject.tag == "Player")
		{		
			
			gui=null;
		}
	}
	
	IEnumerator waitForHit(){

		 yield return new WaitForSeconds(secondsToWait);
			if(gui!=null){
				gui.energy-=attackStrength;
			}
	}
}
