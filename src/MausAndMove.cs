/*
 * Moves a CharacterController each frame, either from keyboard and mouse input or along the
 * demoNotes waypoints while NextScene.demoSwitch is set. Both paths take the same steps: apply
 * gravity to ySpeed, build this frame's move and note the yaw of the travel direction. They then
 * turn the body toward a look point (the mouse hit, or an enemy or waypoint) and pick an animation
 * from the gap between the two yaws. pause freezes all of this, and DEAD leaves only falling.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class MausAndMove : MonoBehaviour {
    [HideInInspector]
    public int demoPos;
    /// <summary>
    /// While true, neither update path moves the character or applies gravity; SmoothFollow clears
    /// it once its opening camera move ends.
    /// </summary>
    public bool pause=true;
    public AudioClip walkSound;
    /////Bewegungsausrichtung/////
	public bool invert;
    /////////
    float ySpeed;
     [HideInInspector]
     public Vector3 startPosition;
    /// <summary>
    /// Set by a jump and cleared on landing; while set, the walk/idle choice is skipped, so JUMP
    /// stays shown.
    /// </summary>
    bool isJumping = false;
    /// <summary>
    /// Euler angles recorded in Start and after each mouse hit, taken while facing the exact hit
    /// point before the yaw is leveled, so pitch is included.
    /// </summary>
    public Vector3 locktranz;/////
    /// <summary>
    /// Point the body turns to face; because it is a field, a mouse ray that hits nothing leaves
    /// the last point in place.
    /// </summary>
    Vector3 lockat;
	CharacterController controller;
    public Vector3 gravity = new Vector3(0,-9.81f,0);
    public float speed = 5.0f;
    public float jumpSpeed = 10.0f;
    /////KI/////
    public Transform[] demoNotes;
    public float demoMinDistance = 0.5f;
    public float demoSpeed = 0.75f;
    public GameObject demoTaget;
    /////////
    public enum anim{
        WALK = 0,
        JUMP = 1,
        DEAD = 2,
        IDLE = 3
		}
     /// <summary>
     /// Current animation state; PlayerGUI sets it to DEAD and back to IDLE around a reset.
     /// </summary>
     public anim correntAnim = anim.IDLE;
     
     
	// Use this for initialization
	void Start () {
        audio.clip = walkSound;
        // Recorded here so ResetPosition can return to it.
        startPosition = transform.position;
		controller = GetComponent<CharacterController>();
        locktranz = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
	}
	
	// Update is called once per frame
	void Update () {
        if (NextScene.demoSwitch)
        {
            kiUpdate();
        }
        else
        {   
            playerUpdate();
        }        
	}

    /////////
    // KI - Update //
    //////////////////
    bool pointReached(Transform target)
    {
        // Only horizontal distance counts: with the default 0.5, a waypoint 0.3 to the side and 2
        // units up is reached.
        Vector3 distanceVector = target.position - transform.position;
        distanceVector.y = 0;
        return (distanceVector.magnitude < demoMinDistance);
    }
    void getDirektion(out float hAxis,out float vAxis,Transform target)
    {
        // Resetting rotation makes InverseTransformPoint give the offset along the world axes;
        // kiUpdate turns the body again with LookAt later in the same frame.
        transform.rotation = Quaternion.identity;
        Vector3 localPoint = transform.InverseTransformPoint(target.position);
        hAxis = 0;
        vAxis = 0;
        // Each axis becomes the negated offset clamped to plus or minus demoSpeed: a point 2 units
        // along x gives hAxis -0.75 with the default speed, and 0.3 gives -0.3.
        if (localPoint.x > 0)
        {
            hAxis = -localPoint.x;
            if (hAxis < -demoSpeed)
            {
                hAxis = -demoSpeed;
            }
        }
        else
        {
            hAxis = -localPoint.x;
            if (hAxis > demoSpeed)
            {
                hAxis = demoSpeed;
            }
        }
        if (localPoint.z > 0)
        {
            vAxis = -localPoint.z;
            if (vAxis < -demoSpeed)
            {
                vAxis = -demoSpeed;
            }
        }
        else
        {
            vAxis = -localPoint.z;
            if (vAxis > demoSpeed)
            {
                vAxis = demoSpeed;
            }
        }
    }
    void kiUpdate()
    {
        // Paused: a walk is switched to idle once, and no motion or gravity is applied.
        if (pause)
        {
            if (correntAnim == anim.WALK)
            {
                correntAnim = anim.IDLE;
                animation.Play("idle");
            }
        }
        else
        {
            //Schwerkraft und springen
            if (controller.isGrounded)
            {
                // A small downward speed keeps the controller pressed onto the ground, so
                // isGrounded stays true after the next Move.
                ySpeed = -0.1f;
                isJumping = false;
            }
            else
            {
                // Airborne, gravity accumulates: at 50 frames per second ySpeed drops by about
                // 0.196 each frame.
                ySpeed += gravity.y * Time.deltaTime;
            }
            Vector3 moveDirection;

            //---------Laufen am Boden---------
            if (correntAnim != MausAndMove.anim.DEAD)
            {
                //---Bewegung1
                float hAxis = 0;
                float vAxis = 0;

                // demoNotes must hold at least one point. After the last point the index jumps
                // back to Length-3 (or 0), so the final three points repeat: with five points the
                // order is 0, 1, 2, 3, 4, 2, 3, 4, 2 and so on.
                if (pointReached(demoNotes[demoPos]))
                {
                    if(demoPos < demoNotes.Length-1){
                        demoPos++;
                    }else if(demoPos == demoNotes.Length-1){
                        demoPos = Mathf.Max(demoNotes.Length-3, 0);
                    }
                }
                getDirektion(out hAxis, out vAxis,demoNotes[demoPos]);
                if (invert)
                {
                    // getDirektion negates the offsets, so with invert set, Vector3.left and
                    // Vector3.back carry the character toward the point: hAxis -0.75 gives +0.75
                    // along x.
                    moveDirection = hAxis * Vector3.left;
                    moveDirection += vAxis * Vector3.back;
                }
                else
                {
                    moveDirection = hAxis * Vector3.right;
                    moveDirection += vAxis * Vector3.forward;
                }
                // Only the horizontal part is scaled by speed; ySpeed is set afterwards, so
                // gravity is not scaled.
                moveDirection *= speed;
                moveDirection.y = ySpeed;
                //----neuer Punkt suchen, wenn der alte verlassen wurde - Effekt nach rechte gehen
                Vector3 walkTurnRote = moveDirection.normalized;
                walkTurnRote.y = 0;
                walkTurnRote = transform.position + walkTurnRote;
                //---
                moveDirection *= Time.deltaTime;

                //----neuer Punkt suchen, wenn der alte verlassen wurde - Effekt nach rechte gehen
                float walkyaw = transform.eulerAngles.y;
                if (walkTurnRote != transform.position)
                {
                    transform.LookAt(walkTurnRote);
                    walkyaw = transform.eulerAngles.y;
                }
                //---

                /////
                demoTaget = GetComponentInChildren<DemoEnemyFinder>().enemy;
                if (demoTaget == null)
                {
                    lockat = demoNotes[demoPos].position;
                }
                else 
                {
                    lockat = demoTaget.transform.position;
                }
                lockat.y = transform.position.y;
                transform.LookAt(lockat);
                /////
                float lockyaw = transform.eulerAngles.y;

               
                if (!isJumping)
                {
                    // The threshold is per frame and includes the vertical part: standing on the
                    // ground, -0.1 × 0.016 ≈ 0.0016 counts as idle.
                    if (moveDirection.magnitude < 0.01)
                    {
                        correntAnim = anim.IDLE;
                    }
                    else if (controller.isGrounded)
                    {
                        correntAnim = anim.WALK;
                    }
                }
                controller.Move(moveDirection);
                //-----Animation
                animate(correntAnim,walkyaw,lockyaw);
            }
            else
            {
                //Animation
                Vector3 fallen = Vector3.zero;
                // While dead only gravity is applied.
                fallen.y = ySpeed * Time.deltaTime;
                controller.Move(fallen);
                animate(correntAnim,0,0);
            }
        }
    }
    //////////////////
    // KI - Update //
    /////////////////

    void playerUpdate() { 
        if(pause){
            if(correntAnim==anim.WALK)
            {
                correntAnim=anim.IDLE;
                animation.Play("idle");
                      }
        }else
        {
            //Schwerkraft und springen
            if (controller.isGrounded)
            {
                ySpeed = -0.1f;
                isJumping = false;
            }else{
				ySpeed += gravity.y * Time.deltaTime;
			}
            Vector3 moveDirection;

            //---------Laufen am Boden---------
            if (correntAnim != MausAndMove.anim.DEAD)
            {
                //Springen
                if (Input.GetButton("Jump") && controller.isGrounded)
                {
                    // ySpeed is set before the move is built, so the jump starts this frame;
                    // isJumping keeps JUMP until the grounded check clears it.
                    ySpeed = jumpSpeed;
                    isJumping = true;
                    correntAnim = MausAndMove.anim.JUMP;
                }
             
                //---Bewegung1
				if(invert)
				{	
                moveDirection = Input.GetAxis("Horizontal") * Vector3.left;
                moveDirection += Input.GetAxis("Vertical") * Vector3.back;
				}else{
					moveDirection = Input.GetAxis("Horizontal") * Vector3.right;
                	moveDirection += Input.GetAxis("Vertical") * Vector3.forward;
				}
                moveDirection *= speed;
                moveDirection.y = ySpeed;
                //----neuer Punkt suchen, wenn der alte verlassen wurde - Effekt nach rechte gehen
                Vector3 walkTurnRote = moveDirection.normalized;
                walkTurnRote.y = 0;
                walkTurnRote = transform.position + walkTurnRote;
                //---
                moveDirection *= Time.deltaTime;
             
                //----neuer Punkt suchen, wenn der alte verlassen wurde - Effekt nach rechte gehen
                float walkyaw = transform.eulerAngles.y;
                if (walkTurnRote != transform.position)
                {
                    transform.LookAt(walkTurnRote);
                    walkyaw = transform.eulerAngles.y;
                }
                //---

                /////
                Ray camRay = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hitData;
                if (Physics.Raycast(camRay, out hitData))
                {
                    lockat = hitData.point;               
                    transform.LookAt(lockat);
                    locktranz = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
                }
                lockat.y = transform.position.y;
                transform.LookAt(lockat);
                /////
                float lockyaw = transform.eulerAngles.y;

               
                if (!isJumping)
                {
                    if (moveDirection.magnitude < 0.01)
                    {
                        correntAnim = anim.IDLE;
                    }
                    else if (controller.isGrounded)
                    {
                        correntAnim = anim.WALK;
                    }
                }
                controller.Move(moveDirection);
                //-----Animation
                animate(correntAnim, walkyaw, lockyaw);
            }
            else
            {
                //Animation
                Vector3 fallen = Vector3.zero;
                fallen.y = ySpeed * Time.deltaTime;
                controller.Move(fallen);
                animate(correntAnim,0,0);
            }
        }
    }
    public void ResetPosition()
    {
        // Sets the transform directly; PlayerGUI calls it after the fade to black.
        transform.position = startPosition;
    }

    public void animate(anim a, float walkyaw,float lockyaw)
    {
        // Gap between travel yaw and facing yaw, offset by 90 so that travelling straight ahead
        // lands at 90 (forward) and straight back at 270 (forward reversed). Example: walkyaw 30
        // and lockyaw 300 give -180, wrapped to 180, which plays step-right-fast.
        float angle = walkyaw - lockyaw + 90;
        if (animation != null)
        {
            switch (a)
            {
                case MausAndMove.anim.DEAD:
                    animation.Play("dead");
                    audio.Stop();
                    break;
                case MausAndMove.anim.JUMP:
                    animation.Play("jump");
                    audio.Stop();
                    break;
                // IDLE falls here; the order of case labels in a C# switch does not affect
                // matching.
                default:
                    animation.Play("idle");
                    audio.Stop();
                    break;
                case MausAndMove.anim.WALK:
                    // The walk sound is started only when not already playing, so it is not
                    // restarted every frame; every other state stops it.
                    if (!audio.isPlaying)
                    {
                        audio.Play();
                    }
                    // Yaws lie in 0 to 360, so angle lies between -270 and 450, and one wrap
                    // brings it into 0 to 360.
                    if (angle < 0.0f)
                    {
                        angle = 360.0f + angle;
                    }
                    else if (angle > 360.0f)
                    {
                        angle -= 360.0f;
                    }
                    if (angle < 45.0f)
                    {
                        animation.Play("step-left-fast");
                    }
                    else if (angle < 135.0f)
                    {
                        animation["forward"].speed = 1.0f;
                        animation.Play("forward");
                    }
                    else if (angle < 225.0f)
                    {
                        animation.Play("step-right-fast");
                    }
                    else if (angle < 315.0f)
                    {
                        animation["forward"].speed = -1.0f;
                        animation.Play("forward");
                    }
                    else
                    {
                        animation.Play("step-left-fast");
                    }
                    break;
            }

        }
    }

    ///nit verwendet --> hilfs Methoden
    Vector2 genPointforRechntWinkel(float x1, float y1, float x2, float y2)
    {
        // Returns the component-wise minimum of the two points: (3,1) and (2,5) give (2,1).
        Vector2 newPoint = new Vector2();
        if (x1 < x2)
        {
            newPoint.x = x1;
        }
        else
        {
            newPoint.x = x2;
        }

        if (y1 < y2)
        {
            newPoint.y = y1;
        }
        else
        {
            newPoint.y = y2;
        }
        return newPoint;
    }

    float stecke(Vector3 p1, Vector3 p2)
    {
        // Distance in the x-z plane only: (0,5,0) to (3,0,4) gives 5.
        float resu = Mathf.Sqrt(Mathf.Pow((p2.x - p1.x), 2) + Mathf.Pow((p2.z - p1.z), 2));
        resu = (resu < 0) ? resu * -1 : resu;
        return resu;
    }

    float winkelOfAlfa(float a, float b, float c)
    {
        float alfa = Mathf.Acos((Mathf.Pow(b, 2) + (Mathf.Pow(c, 2))) - Mathf.Pow(a, 2) / 2 * b * c);
        return alfa;
    }
}
