/*
 * Walks toward an Inspector-assigned target each frame and plays walk or idle; setTarget is not
 * overridden, so AIManager cannot change that target.
 */
using UnityEngine;

public class AIFollower : AI {

	public Transform target;
	
	// Use this for initialization
	void Start () {	
		base.Start ();
		
	}
	
	protected override void UpdateAI() {
		walking = false;
		
		rotateTo(target.position);
		walkTo(target.position);
		
		if(walking){
			animation.Play("walk");
		}else{
			animation.Play("idle");
		}
	}
}
