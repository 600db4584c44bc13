/*
 * A projectile that, on any collision, damages the Player if it hit one. It then fades all its
 * renderers out over fadeOutTime and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class MaisCorn : MonoBehaviour {

	public float fadeOutTime = 3.0f;
	public int strength = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionEnter(Collision collision) {

		if(collision.gameObject.tag == "Player") {
			PlayerGUI gui = collision.gameObject.GetComponent<PlayerGUI>();
			gui.energy-=strength;
		}

		// Each collision starts another fade coroutine.
		StartCoroutine(FadeOut(fadeOutTime));
	}

	IEnumerator FadeOut(float time) {
		//fade out
		float startTime = Time.time;
		float elapsedTime=0.0f;
		while((elapsedTime=Time.time - startTime) < time){
			// Alpha falls linearly: 1.5 s into a 3 s fade gives 0.5.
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
        Destroy(gameObject);
    }
}
