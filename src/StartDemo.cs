/*
 * Waits doration seconds from Start, then sets the static NextScene.demoSwitch flag and runs the
 * Runable on runable.
 */
using UnityEngine;
using System.Collections;

public class StartDemo : MonoBehaviour {

	public GameObject runable;
	private Runable run;
	public float doration=10;

	// Use this for initialization
	void Start () {
		run = (Runable)runable.GetComponent (typeof(Runable));
		StartCoroutine(pauseM(doration));


	
	}

	protected IEnumerator pauseM (float seconds)
	{
		
		yield return new WaitForSeconds(seconds);
		// Other scripts read this flag to choose their demo behaviour.
		NextScene.demoSwitch = true;
		Debug.Log ("Setting demo switch to true");
		run.run();
	}

	void OnDrawGizmos() {
		
		Gizmos.DrawIcon(transform.position, "demo.png");
		
		
		
	}
}
