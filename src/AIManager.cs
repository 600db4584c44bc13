/*
 * Lives on a trigger attached to an enemy and switches which AI component on that enemy is
 * enabled. It enables the one named by attackScript while the Player is inside the trigger, and
 * the one named by nomalScript after the Player leaves. Components are fetched by their type name,
 * so both strings must name AI subclasses on parant. currentScript tracks the active one and also
 * picks the editor gizmo.
 */
using UnityEngine;

public class AIManager : MonoBehaviour {

	public System.String nomalScript;
	public System.String attackScript;
	System.String currentScript;
	public GameObject parant;

	// Use this for initialization
	void Start () {
		currentScript=nomalScript;
		if(parant==null){
			// Without an assigned parant, the trigger's direct parent is used, so the object must
			// then have a parent.
			parant=gameObject.transform.parent.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
        
        
	}
	
	void OnTriggerEnter(Collider collision) {
     
        if (!parant.GetComponent<Enemy>().death)
        {

            if (collision.gameObject.tag == "Player")
            {	
                // The current behaviour is disabled before the other is enabled, so only one AI
                // steers the enemy.
                AI ai = (AI)parant.GetComponent(currentScript);
                ai.enabled = false;
                currentScript = attackScript;

                ai = (AI)parant.GetComponent(currentScript);
                ai.setTarget(collision.gameObject.transform);
                ai.enabled = true;
            }
        }
	}
	
	void OnTriggerExit(Collider collisionInfo) {

        if (!parant.GetComponent<Enemy>().death)
        {
            if (collisionInfo.gameObject.tag == "Player")
            {

                AI ai = (AI)parant.GetComponent(currentScript);
                ai.enabled = false;
                currentScript = nomalScript;
                
                ai = (AI)parant.GetComponent(currentScript);
                ai.enabled = true;
                ai.setTarget(collisionInfo.transform);
            }
        }
	}

	protected void OnDrawGizmos() {

		if(parant!=null){
			AI p_ai=(AI)parant.GetComponent(currentScript);
			if(p_ai!=null && p_ai.gizmo!=null){
				Gizmos.DrawIcon(parant.transform.position+Vector3.up,p_ai.gizmo);
			}else{
				Gizmos.DrawIcon(parant.transform.position+Vector3.up,"working.png");
			}
		}else{
			Gizmos.DrawIcon(transform.position+Vector3.up,"working.png");
		}
	}
}
