/*
 * While the player is inside this trigger, it is parented to parant (by default this object's
 * parent) so it moves with that object. Leaving the trigger detaches it to the scene root.
 */
using UnityEngine;

public class SubordinateParent : MonoBehaviour {

	public GameObject parant;
	private bool haveplayer=false;

	void Start()
	{
		if (parant == null) {
			parant=gameObject.transform.parent.gameObject;
		}
	}

	void OnTriggerEnter(Collider collision)
	{

		// haveplayer stops a second enter from reparenting the player.
		if (collision.gameObject.CompareTag("Player") && !haveplayer) {
			collision.transform.parent=parant.transform;
			haveplayer=true;
		}
	}
	void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.CompareTag("Player")) {
			collision.transform.parent=null;
			haveplayer=false;
		}
	}

}
