/*
 * Chases the target like the melee enemy, but instead of direct damage it spawns spawnPrefap at
 * its own position while touching the Player.
 */
using UnityEngine;

public class AIGasAttack : AI {

	public Transform target;
	public GameObject spawnPrefap;
	
	// Use this for initialization
	void Start () {
		base.Start ();
		minimalDistance = 0;
		gizmo="attack_player.png";
	}
	
	public override void setTarget(Transform target) {
		this.target=target;
		
	}
	
	protected override void UpdateAI() {
		walking = false;
		
		if(!animation.IsPlaying("attack")  && !animation.IsPlaying("hit")){
			rotateTo(target.position);
			walkTo(target.position);
			
			
			
			if(walking){
				animation.Play("walk");
			}else{
				animation.Play("idle");
			}
		}
	}
	
	void OnCollisionStay(Collision collision) {

      
        // OnCollisionStay fires on every physics step of contact; the animation check limits
        // spawning to one prefab per attack animation.
        if (!GetComponent<Enemy>().death && !animation.IsPlaying("attack") && !animation.IsPlaying("hit") && collision.gameObject.tag == "Player")
        {
            audio.Stop();
            animation.Play("attack");
            
			Instantiate(spawnPrefap, transform.position, transform.rotation);
		}
	}


	
}
