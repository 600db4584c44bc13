/*
 * Draws the gizmo icon at this path point in the Scene view.
 */
using UnityEngine;

public class PahtNote : MonoBehaviour {

	public string gizmo;
	void OnDrawGizmos() {
		Gizmos.DrawIcon(transform.position,gizmo);
	}
	
}
