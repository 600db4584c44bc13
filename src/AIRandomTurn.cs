using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Stands in place and turns by random angles after random waits, over and over. A turndTime of
/// zero means a new turn may be planned. waitForTurn then allows turning after the wait, and turn
/// rotates a step per frame until the planned angle is reached, then clears turndTime again.
/// </summary>
public class AIRandomTurn : AI {

	public int waitTurnTime = 1;
	public int randomWaitTurnTime = 2;
    


	public float maxTurnAngel = 90;
	public float minTurnAngel = 45;
	
	float desiredAngel =0;
	float turndAngel = 0;
	int turndTime = 0;
	bool turnAlowed = false;

	// Use this for initialization
	void Start () {
		base.Start ();
		gizmo="find_player.png";
	}
	
	// Update is called once per frame
	protected override void UpdateAI() {	

		if(turndTime == 0){
			// Integer Range excludes its upper bound, so the defaults 1 and 2 give a wait of 1 or
			// 2 seconds.
			turndTime = UnityEngine.Random.Range(waitTurnTime,waitTurnTime+randomWaitTurnTime);	
			desiredAngel = UnityEngine.Random.Range(minTurnAngel,maxTurnAngel);

			//wether turn to left or right
			if(UnityEngine.Random.Range(0,2)==0){
				desiredAngel=-desiredAngel;
			}

			StartCoroutine(waitForTurn());
		}
			
		if(turnAlowed){
			turn();
		}

		if(walking){
			animation.Play("walk");
		}else{
			animation.Play("idle");
		}
		
		
		
	}
	
	public void turn(){
		walking=true;
		float dTime=0;
		
		if(desiredAngel<0){
			// Here movingSpeed is degrees per second: 50 at 0.02 s frames turns 1 degree per
			// frame, and the last step is cut to the remainder, so 60 degrees takes 60 frames.
			dTime=-movingSpeed*Time.deltaTime;
			if(-(desiredAngel-turndAngel) <= -dTime){
				dTime=desiredAngel-turndAngel;
			}
				
		}else{
			dTime=movingSpeed*Time.deltaTime;
			if(desiredAngel-turndAngel <= dTime){
				dTime=desiredAngel-turndAngel;
			}
		}
		turndAngel+=dTime;
		transform.RotateAround(transform.position, Vector3.up,dTime);


        
		if(desiredAngel==turndAngel){
			turnAlowed=false;
			turndTime = 0;
			walking=false;
		}
	}
	
	IEnumerator waitForTurn(){
		yield return new WaitForSeconds(turndTime);
		turnAlowed = true;
		turndAngel=0;
	}

	void OnCollisionEnter(Collision collision) {
        Bullet bull = collision.gameObject.GetComponent<Bullet>();
        if(bull!=null)
        transform.LookAt(new Vector3(collision.transform.position.x, transform.position.y,collision.transform.position.z));
        
	}
}
