/*
 * Takes one energy from the player for each live stake entering this trigger once
 * endbossStart.firstTime is false, and kills every such stake.
 */
using UnityEngine;

public class StakeIn : MonoBehaviour {

	public GameObject playerTrigger;
	EndbossStart endbossStart;

	// Use this for initialization
	void Start () {
		endbossStart=playerTrigger.GetComponent<EndbossStart>();
	}
	
	void OnTriggerEnter (Collider collision) {
		

		if (collision.gameObject.layer ==LayerMask.NameToLayer("Stake") && !endbossStart.firstTime )
		{
			Stake stake=collision.gameObject.GetComponent<Stake>();
			
				if(!stake.killed){
					endbossStart.player.energy--;
				}
			stake.kill();
		}
		
	}
}
