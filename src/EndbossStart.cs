/*
 * Trigger zone that starts the boss encounter when the player enters: the camera looks up, the
 * stake spawn point runs and the arrow hides. All of this is reversed when the player leaves.
 */
using UnityEngine;

public class EndbossStart : MonoBehaviour {

[HideInInspector]
public PlayerGUI player;

public GameObject arrow;

[HideInInspector]
public bool firstTime = true;

	private void OnTriggerEnter(Collider collision) {
		// firstTime blocks repeat starts until an exit sets it back to true.
		if (collision.gameObject.tag == "Player" && firstTime) {
            player = collision.GetComponent<PlayerGUI>();
			firstTime = false;
			
			SmoothFollow camscript = Camera.mainCamera.GetComponent<SmoothFollow>();
			camscript.lookUp = true;
						
			((Runable)StakeSpownpoint.Instance).run();
			arrow.SetActive(false);
		}
	}
	
	private void OnTriggerExit(Collider col) {
		if(col.gameObject.tag == "Player") {
			firstTime = true;
			
			((ResetAble)StakeSpownpoint.Instance).reset();
			
			SmoothFollow camscript = Camera.mainCamera.GetComponent<SmoothFollow>();
			camscript.lookUp = false;
			arrow.SetActive(true);
		}
	}
	
	private void OnDrawGizmos() {
		Gizmos.DrawIcon(transform.position, "boss.png");
	}
}
