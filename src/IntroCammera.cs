/*
 * Smoothly moves the camera towards a point that sits distanceUp above target, with the gap
 * measured in Start. While firstMove is true that point stays where target was at Start; otherwise
 * it follows target.
 */
using UnityEngine;

public class IntroCammera : MonoBehaviour {
	
	public Transform target;
	public float damping=5;
	public bool firstMove=true;
	private float distanceUp;

	private float innerDamping;
	private Vector3 wantedPosition;
	private CameraFade fate;
	// Use this for initialization
	void Start () {
		distanceUp=transform.position.y-target.position.y;
		wantedPosition = new Vector3 (target.position.x, target.position.y+distanceUp , target.position.z);
		innerDamping=damping;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (firstMove) {

		}
		else
		{
			wantedPosition = new Vector3 (target.position.x, target.position.y+distanceUp, target.position.z);
		}

		// Each frame covers deltaTime times damping of the remaining gap, e.g. 0.02 × 5 = 10%.
		transform.position=Vector3.Lerp (transform.position,wantedPosition, Time.deltaTime * innerDamping);
	}
}
