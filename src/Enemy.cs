using UnityEngine;

public class Enemy : MonoBehaviour {

	public int energy=3;
	/// <summary>
	/// Seconds the dead body stays, so it can still settle on the ground.
	/// </summary>
	public float destroyDelay=3;
	[HideInInspector]
	public bool death=false;

	void OnCollisionEnter(Collision collision) {
		Bullet bullet=collision.gameObject.GetComponent<Bullet>();
		// Each bullet costs its strength; at zero the enemy is dead and removed.
		if(bullet!=null && !death){
			animation.Play("hit");
			energy-=bullet.strength;
			if(energy<=0){
				death=true;
				destroyMe();
			}
		}
	}

	protected virtual void destroyMe() {
		Destroy(gameObject,destroyDelay);
	}
}
