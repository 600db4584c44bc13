/*
 * A stake that moves at myvelocity until it is killed, either by a bullet hit or by StakeIn. It
 * then fades out and notifies StakeSpownpoint's instance, which spawns the next stake, before
 * destroying itself.
 */
using UnityEngine;
using System.Collections;

public class Stake : MonoBehaviour {

	[HideInInspector]
	public Collider[] ignoreCollider;
	[HideInInspector]
	public bool killed=false;
    public Vector3 myvelocity = Vector3.zero;
    public float fadeOutTime = 2.0f;

	// Update is called once per frame
	void Update () {
       
        if (!killed)
        {
           
            // Reapplied every frame, replacing whatever physics did to the velocity since the last
            // frame.
            rigidbody.velocity = myvelocity;
        }
    
    }

	void OnCollisionEnter(Collision collision) {
		if(!killed && collision.gameObject.layer==LayerMask.NameToLayer("Bullet")){
			kill();
			
			rigidbody.AddForce(new Vector3(0, 250, -100));
			// Ignoring the walls lets the knocked-off stake drop through them.
			foreach(Collider ignored in ignoreCollider){
				Physics.IgnoreCollision(ignored, collider);
				Physics.IgnoreCollision(collider, ignored);
			}
		}
	}
	
	IEnumerator FadeOut(float time) {
		//fade out
		float startTime = Time.time;
		float elapsedTime=0.0f;
		while((elapsedTime=Time.time - startTime) < time){
			float newAlpha=1.0f-elapsedTime / time;
			Renderer[] rends = GetComponentsInChildren<Renderer>();
			foreach(Renderer renderer in rends){
				Color newColor = renderer.material.color;
				newColor.a=newAlpha;
				renderer.material.color=newColor;
			}
			yield return new WaitForFixedUpdate();
		}
		
        destroyMe();
	}

    protected virtual void destroyMe()
    {
        Observer stakeCounter=(Observer)StakeSpownpoint.Instance;
        stakeCounter.notify();
        Destroy(gameObject);
    }

    public void kill()
    {
        // Repeat calls do nothing, so each stake is faded and reported only once.
        if (!killed)
        {
            killed = true;
            StartCoroutine(FadeOut(fadeOutTime));
        }
    }
}
