/*
 * Runs the opening sound sequence. Start builds the clip list, covers the screen with formColor
 * and starts playing at once. After the last clip it fades to toColor over douration seconds, then
 * runs the next Runable.
 */
using UnityEngine;

public class FirstSoundBox : SoundBox {
	public GameObject cameraFate;
	private CameraFade fade;
	public Color formColor=new Color(0,0,0,1);
	public Color toColor=new Color(0,0,0,0);
	public float douration=1;
	// Use this for initialization
	void Start () {
		base.Start ();
		fade = cameraFate.GetComponent<CameraFade> ();
		fade.SetScreenOverlayColor (formColor);
		((Runable)this).run ();
	}

	public override void soundNotify ()
	{
		if(current<scripts.Length)
		{
			StartCoroutine(pauseM(pause[current]));
			
		}
		else
		{
			fade.StartFade(toColor,douration);
			ende ();
		}
	}
	
	
}
