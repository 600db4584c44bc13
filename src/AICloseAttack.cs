using UnityEngine;

/// <summary>
/// Chases the target given by setTarget. When it touches the Player while alive, it takes
/// attackStrength from PlayerGUI energy, plays the attack animation and backs off.
/// </summary>
public class AICloseAttack : AI {

	public Transform target;

	public int attackStrength = 1;
	
	// Use this for initialization
	void Start () {
		base.Start ();
		// With zero, walkTo keeps moving until the enemy sits exactly on the target position.
		minimalDistance = 0;
		gizmo="attack_player.png";
	}
	
	public override void setTarget(Transform target) {
		this.target=target;
		
	}
	
	protected override void UpdateAI() {
		walking = false;
		
		// Steering pauses while attack or hit plays, so the back-off velocity from walkAway is
		// kept until the animation ends.
		if(!animation.IsPlaying("attack") && !animation.IsPlaying("hit")){
			rotateTo(target.position);
			walkTo(target.position);
			
			
			
			if(walking){
				animation.Play("run");
			}else{
                audio.Stop();
				animation.Play("idle");
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {

        if (!GetComponent<Enemy>().death && collision.gameObject.tag == "Player") {
            audio.Stop();
			PlayerGUI gui=collision.gameObject.GetComponent<PlayerGUI>();
			gui.energy-=attackStrength;

            animation.Play("attack");

           walkAway(collision.transform.position,40);
		}
	}


	
}
