/*
 * Aims and fires projectiles from this object, which needs a parent with a collider. In demo mode
 * Update takes targets from the DemoEnemyFinder under the parent; otherwise it raycasts from the
 * mouse and fires while Fire1 is held. Both paths move mausDot to the aim point and share one
 * cooldown measured in seconds of Time.time.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {

	public AudioClip shootSound;
	public Rigidbody spawnPrefap;
	public bool autoAim=false;
	public GameObject mausDot;
	public float milisBetweenShoots=0.5f;
	private float lastShoot;
	public float projectileSpeed=20.0f;
	/// <summary>
	/// Holds the parent's collider and this object's collider; each new projectile ignores both so
	/// it cannot hit the shooter.
	/// </summary>
	private Collider[] ignoreCollider=new Collider[2];
	// Use this for initialization
	void Start () {
		// Starting the cooldown at the current time makes the first shot wait one full interval.
		lastShoot = Time.time;
		ignoreCollider[0]=gameObject.transform.parent.collider;
		ignoreCollider[1]=gameObject.collider;
	}
	
	// Update is called once per frame
	void Update () {
		if (!NextScene.demoSwitch) {
			playerUpdate ();
		} else {
			kiUpdate();
				}
	}

	void kiUpdate(){


		// This is looked up every frame, and a DemoEnemyFinder must exist under the parent.
		DemoEnemyFinder finder = gameObject.transform.parent.GetComponentInChildren<DemoEnemyFinder>();
	

		if(finder.enemy!=null)
		{

			GameObject enemy=finder.enemy;

			if(autoAim)
			{
				// With autoAim the marker goes to the collider's centre offset; any other collider
				// type leaves mausDot where it was.
				if (enemy.collider is CapsuleCollider)
				{
					mausDot.transform.position = enemy.transform.position+(enemy.collider as CapsuleCollider).center;
				}
				else if(enemy.collider is  SphereCollider)
				{
					mausDot.transform.position = enemy.transform.position+(enemy.collider as SphereCollider).center;
				}
			}	
			else{
				mausDot.transform.position = enemy.transform.position;
			}

			// Example: with an interval of 0.5 and the last shot at 10.0, the next shot needs
			// Time.time above 10.5.
			if (Time.time - lastShoot > milisBetweenShoots) {
				
				audio.PlayOneShot(shootSound);
				lastShoot = Time.time;
				transform.LookAt (enemy.transform.position);		
				
				Rigidbody newrb  = (Rigidbody) Instantiate (spawnPrefap, transform.position, transform.rotation);
				// The velocity is projectileSpeed along the spawned body's forward axis, which
				// LookAt has pointed at the target.
				newrb.velocity=newrb.transform.TransformDirection(new Vector3(0,0,projectileSpeed));
				
			
				foreach(Collider collider in ignoreCollider)
				{
					
					Physics.IgnoreCollision(collider,newrb.collider);
					Physics.IgnoreCollision(newrb.collider,collider);
					
				}
				
				// The tilt comes after the velocity is set, so it turns only the projectile's
				// model and not its flight direction.
				newrb.transform.Rotate(Vector3.left*90);
				
				Destroy(newrb.gameObject, 3.0f);
			}
					


		}



	}

	void playerUpdate(){
		
		Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		

		
		// When the mouse ray hits no collider, nothing is aimed or fired.
		if (Physics.Raycast(ray, out hit)){
			
			
			if(autoAim && hit.collider.gameObject.layer==LayerMask.NameToLayer("Enemy"))
			{
				if (hit.collider is CapsuleCollider)
				{
					mausDot.transform.position = hit.collider.transform.position+(hit.collider as CapsuleCollider).center;
				}
				else if(hit.collider is  SphereCollider)
				{
					mausDot.transform.position = hit.collider.transform.position+(hit.collider as SphereCollider).center;
				}
			}	
			else{
					mausDot.transform.position = hit.point;
				}
			
			
			if(Input.GetButton("Fire1") && Time.time - lastShoot > milisBetweenShoots){
				
				audio.PlayOneShot(shootSound);
				lastShoot = Time.time;
				transform.LookAt (hit.point);
				
				Rigidbody newrb  = (Rigidbody) Instantiate (spawnPrefap, transform.position, transform.rotation);
				newrb.velocity=newrb.transform.TransformDirection(new Vector3(0,0,projectileSpeed));
				
			
				foreach(Collider collider in ignoreCollider)
				{
				
					Physics.IgnoreCollision(collider,newrb.collider);
					Physics.IgnoreCollision(newrb.collider,collider);
				
				}
			
				newrb.transform.Rotate(Vector3.left*90);
	
	
				Destroy(newrb.gameObject, 3.0f);
			}
		
		}
	}
}
