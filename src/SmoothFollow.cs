/*
 * Moves a camera toward a point above its target with damped lerping and turns it toward the
 * target. While firstMove is set, the camera starts behind a white overlay that fades out, and it
 * approaches with slowly growing damping. Once within 0.1 units, it switches to normal damping,
 * unpauses the target's MausAndMove and turns on its move hint.
 */
using UnityEngine;

[RequireComponent(typeof(CameraFade))]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distanceUp = 3.0f;
    public float distancefront = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;
    public bool lookUp = false;
    public float lookUpDistanceOverTarget;
    public float lookUpCameraDown;
    float innerDamping;
    Vector3 wantedPosition;
    CameraFade fate;

    public bool firstMove = true;
    public float firstMoveDamping = 0.1f;
    public float firstMoveMultiplikator = 1.00003f;
    public float firstMoveTime=2f;

    void Start()
    {
        // Only the opening goal adds distancefront to z; afterwards the goal keeps the camera's
        // own z, so z stops changing.
        wantedPosition = new Vector3(target.position.x, target.position.y + distanceUp, transform.position.z + distancefront);
	    if( firstMove) {
            innerDamping = firstMoveDamping;
            fate = gameObject.GetComponent<CameraFade>();
            fate.SetScreenOverlayColor( new Color( 1,1,1,1 ) );
            fate.StartFade(new Color( 1,1,1,0 ), firstMoveTime );
        }
    }

    void Update()
    {
        if (firstMove) {
            // Damping grows by the multiplier each frame until it reaches damping: starting at 0.1
            // with 1.00003, it is only about 0.103 after 1000 frames.
            if( innerDamping < damping ) innerDamping *= firstMoveMultiplikator;
            if( (wantedPosition - transform.position).magnitude < 0.1f ) {
                firstMove = false;
                innerDamping = damping;
                MausAndMove mam = target.GetComponent<MausAndMove>();
                if( mam != null )
                    mam.pause = false;
                PlayerGUI pGUI = target.GetComponent<PlayerGUI>();
                if( pGUI != null )
                    pGUI.showMove = true;
            }
        } else if( lookUp ) {
            wantedPosition = new Vector3(target.position.x, target.position.y + distanceUp-lookUpCameraDown, transform.position.z); 
        } else {
            wantedPosition = new Vector3(target.position.x, target.position.y + distanceUp, transform.position.z);
        }
        // The lerp factor is deltaTime × damping; for example, 0.02 × 5 closes a tenth of the gap
        // per frame.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * innerDamping);
		if (smoothRotation)
        {
            Quaternion wantedRotation;
            // The look direction is raised by 0.25, plus lookUpDistanceOverTarget in look-up mode.
            if (lookUp)
                wantedRotation = Quaternion.LookRotation((target.position - transform.position) + Vector3.up / 4 + Vector3.up * lookUpDistanceOverTarget, target.up);
            else
                wantedRotation = Quaternion.LookRotation((target.position - transform.position) + Vector3.up / 4, target.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else transform.LookAt(target, target.up);
    }
}
