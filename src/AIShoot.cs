/*
 * Turns to face the target each frame. Once it faces the target, it fires a projectile every
 * shootDelay seconds for as long as it keeps facing it and stays alive. onShooting allows one
 * firing coroutine at a time, and the first shot comes only after a full delay.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof(CapsuleCollider))]
public class AIShoot : AI {

	public Transform target;
	public GameObject spawnPrefap;
	
	public int shootDelay=3;
	public float projectileSpeed=20;
	
	private bool playerInSight=false;
    private bool onShooting = false;
	
	// Use this for initialization
	void Start () {
		base.Start ();
		gizmo="attack_player.png";
	}
	
	public override void setTarget(Transform target) {
		this.target=target;
		
	}
	
	protected override void UpdateAI() {	
		
		playerInSight=rotateTo(target.position);

		if(!onShooting && playerInSight){
			StartCoroutine(waitForShoot());
		}
		
		
		if(!animation.IsPlaying("attack") && !animation.IsPlaying("hit")){
			if(playerInSight){
				animation.Play("idle");
			}else{
				animation.Play("walk");
			}
		}
		
	}
	
	IEnumerator waitForShoot(){
		
		onShooting=true;
		 yield return new WaitForSeconds(shootDelay);
        while (playerInSight && !GetComponent<Enemy>().death)
        {
            animation.Play("attack");
			
			// The shot spawns at half the capsule height above the pivot and ignores this enemy's
			// collider, so it is not stopped at launch.
			Vector3 spownPoint=new Vector3(transform.position.x,transform.position.y+((CapsuleCollider)collider).height/2,transform.position.z);
			Rigidbody bullet=((GameObject)Instantiate(spawnPrefap,spownPoint,transform.rotation)).rigidbody;
			Physics.IgnoreCollision(gameObject.collider,bullet.collider);
			bullet.transform.LookAt(target.position+Vector3.up/2);
			bullet.velocity=bullet.transform.TransformDirection(new Vector3(0,0,projectileSpeed));
			Destroy(bullet.gameObject,10.0f);
            yield return new WaitForSeconds(shootDelay);
         }
        onShooting = false;
	}
	
	void OnDisable(){
		// UpdateAI does not run while disabled, so clearing the flag ends the firing loop after
		// its current wait.
		playerInSight=false;
	}
	
}
