/*
 * The first time the player enters this trigger, its PlayerGUI hides the move hint and shows the
 * aim hint for secondsOfShowingAim seconds. After that, this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class ShowAim : MonoBehaviour {

	private PlayerGUI gui;
	private bool firstTime=true;
	public int secondsOfShowingAim=3;
	
	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag.Equals("Player") && firstTime) {
			gui = collision.gameObject.GetComponent<PlayerGUI> ();
			gui.showMove=false;
			firstTime = false;
			StartCoroutine(showAim());
	
		}
	}
	
	IEnumerator showAim()
	{
		gui.showAim = true;
		yield return new WaitForSeconds(secondsOfShowingAim);
		gui.showAim = false;
		Destroy (gameObject);
		
	}
}
