/*
 * Logs a message, then forwards run to the Runable component on mover.
 */
using UnityEngine;

public class RunMover : MonoBehaviour,Runable {
	public GameObject mover;

	void Runable.run (){
		Debug.Log ("run mover");
		Runable r = (Runable) mover.GetComponent (typeof(Runable));
		r.run();
	}

}
