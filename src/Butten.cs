/*
 * Works as a clickable button: hovering swaps to the alternativ material, leaving restores the
 * material captured in Start, and a click hides the cursor and runs runable's Runable.
 */
using UnityEngine;

public class Butten : MonoBehaviour {

	public Material alternativ;
	public GameObject runable;
	private Material orginal;
	private Runable run;

	// Use this for initialization
	void Start () {
		Screen.showCursor = true;
		orginal = renderer.sharedMaterial;
		run = (Runable) runable.GetComponent (typeof(Runable));
	
	}

	void OnMouseEnter ()
	{
		renderer.sharedMaterial = alternativ;
	}

	void OnMouseExit ()
	{
		renderer.sharedMaterial = orginal;
	}

	void OnMouseDown ()
	{
		// A click does nothing if runable has no Runable component.
		if (run != null) {
			Screen.showCursor=false;
			run.run ();
		}
	}
}
