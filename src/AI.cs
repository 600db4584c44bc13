/*
 * Base behaviour for enemies. Each frame, unless paused, Update records the velocity and runs the
 * subclass's UpdateAI while the Enemy is alive; surfaceDetection then runs even for a dead enemy.
 * Subclasses steer with rotateTo, walkTo and walkAway, which set walking when the enemy still has
 * to turn or move. The walking sound starts in walkTo and stops on arrival, death or pause.
 */
using UnityEngine;

[RequireComponent (typeof (Enemy))]
public abstract class AI : MonoBehaviour {
	public float speetRotation=2;
	public float minimalDistance=2;
	
	public float movingSpeed=50;
	public static Vector3 gravity =new Vector3(0,-9.81f,0);
	public float stephight=1f;
	public float formSurfaceToCenter	=1.124f;
		
    public AudioClip walkSound;
   
    protected bool walking=false;
	
	public string gizmo;

    public bool pause = false;

	// Use this for initialization
	protected void Start () {
	
        audio.clip = walkSound;
	}
	
	// Update is called once per frame
	void Update () {
        if (!pause)
        {
            if (!GetComponent<Enemy>().death)
            {
                // Taken before UpdateAI changes the velocity, so surfaceDetection builds the fall
                // speed on the previous frame's vertical speed.
                oldVelocity = rigidbody.velocity;
                UpdateAI();
            }
            else
            {
                audio.Stop();
            }
            // Runs after UpdateAI so the vertical speed it sets replaces the y that walkTo or
            // walkAway just wrote.
            surfaceDetection();
        }
        else
            audio.Stop();
	}
	
	protected abstract void UpdateAI();
	private float ySpeed;
	private Vector3 oldVelocity;

    public virtual void setTarget(Transform target) {
       
    }
    protected bool rotateTo(Vector3 targetPosition)
	{   
        Quaternion newRotation;
        Vector3 calculatedPosition=targetPosition;
        Vector3 currentPosition=transform.position;
        
        calculatedPosition.y=0;
        currentPosition.y=0;
		
		Vector3 newDirection = calculatedPosition-currentPosition;
        newRotation= Quaternion.LookRotation(newDirection);  
        
        // Slerp clamps its factor to 0..1, so a speetRotation of 1 or more (default 2) reaches the
        // new heading in one call.
        transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, speetRotation );
        // Headings are compared in tenths of a degree, so 45.04 and 45.01 both round to 450 and
        // count as facing; a mismatch sets walking and returns false.
        if (Mathf.Round(transform.eulerAngles.y * 10)!= Mathf.Round(newRotation.eulerAngles.y * 10)) //10 stellen genammt
        {
			walking=true;
            return false;
		}
        return true;
	}
	
	protected bool walkTo(Vector3 targetPosition)
	{ 
		Vector3 forward = transform.TransformDirection(Vector3.forward);
        if ((targetPosition - transform.position).magnitude > minimalDistance)
		{
            walking = true;
			
            // Speed is scaled by frame time: 50 at 0.02 s per frame gives a velocity of 1.
            rigidbody.velocity = forward.normalized * movingSpeed*Time.deltaTime;

            if (!audio.isPlaying && audio.enabled)
            {
                audio.Play();
            }
            return true;
		}
        audio.Stop();
        rigidbody.velocity = Vector3.zero;
        return false;
	}

	protected bool walkAway(Vector3 targetPosition, float movingSpeed) {
		Vector3 forward = transform.TransformDirection(Vector3.back);
		if((targetPosition - transform.position).magnitude > minimalDistance) {
			walking=true;			
			
			rigidbody.velocity = forward.normalized*movingSpeed*Time.deltaTime;
			return true;
		}
		rigidbody.velocity=Vector3.zero;
		return false;
	}

/*
 * if in air: set velocety to falling 
 * else : set velocety to -0.1 to los lose footing
*/
	protected void surfaceDetection() {
		float distance;
		if(isGrounded(out distance)){			
			ySpeed=-0.1f;
		}else{
			// In the air, five times gravity per second is added to last frame's y speed: with
			// 0.02 s frames that adds -0.981 per frame.
			ySpeed=gravity.y*Time.deltaTime*5f+oldVelocity.y;
		}
		rigidbody.velocity = new Vector3(rigidbody.velocity.x,ySpeed,rigidbody.velocity.z);
	}

	protected bool isGrounded(out float distance) {
		
		distance=float.PositiveInfinity;
		RaycastHit hit;	
		int layer = 1 << LayerMask.NameToLayer("Enemy");
		layer |= 1 << LayerMask.NameToLayer("Ignore Raycast");
		Debug.DrawRay(transform.position+Vector3.up/2,-transform.up);
		// Casts from one unit above the pivot, down the local up axis, at most formSurfaceToCenter
		// long, against every layer except Enemy and Ignore Raycast.
		if(Physics.Raycast(transform.position+Vector3.up,-transform.up,out hit,formSurfaceToCenter,~layer)){					
			distance=hit.distance;
			// Subtracting the one-unit offset gives the depth below the pivot; with the default
			// 1.124 ray it is at most 0.124, below the default stephight of 1.
			distance-=1f;
           
			if(distance>stephight){
				return false;
			}
			return true;
		}
		return false;
	}
}
