/*
 * Simpler follow camera: each frame it lerps toward the target's x and the target's y plus
 * distance while keeping its own z. It then turns toward the target, smoothly with Slerp or at
 * once with LookAt.
 */
using UnityEngine;

public class SmoothFollowSave : MonoBehaviour
{
    public Transform target;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    void Start() { }

    void Update()
    {
        Vector3 wantedPosition = new Vector3(target.position.x, target.position.y + distance, transform.position.z);
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

        if (smoothRotation)
        {
            Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }
        else transform.LookAt(target, target.up);
    }
}
