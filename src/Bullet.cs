/*
 * On any collision, spawns spawnPrefap where the bullet is and destroys the bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public ParticleEmitter spawnPrefap;
	public int strength=1;
	void OnCollisionEnter(Collision collision)
	{
		
		 Instantiate (spawnPrefap, transform.position, Quaternion.identity);
		
		Destroy (gameObject);
		
		
		
	}
}
