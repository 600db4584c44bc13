using UnityEngine;

public class CameraFade : MonoBehaviour {

	public int guiDepth=-1000;
	private Color currentColor=new Color(0,0,0,0);
	private Color formColor;
	private Color toColor=new Color(0,0,0,0);
	private float douration;
	private float startTime;

	/// <summary>
	/// Covers the screen in this colour at once.
	/// </summary>
	public void SetScreenOverlayColor(Color color) {
		currentColor=color;
		toColor=color;
	}

	/// <summary>
	/// Fades the overlay from its present colour to this one over the given seconds.
	/// </summary>
	public void StartFade(Color color,float seconds) {
		formColor=currentColor;
		toColor=color;
		douration=seconds;
		startTime=Time.time;
	}

	// Update is called once per frame
	void Update () {
		if(currentColor!=toColor){
			currentColor=Color.Lerp(formColor,toColor,(Time.time-startTime)/douration);
		}
	}

	void OnGUI(){
		// Drawn over the whole screen, above the rest.
		if(currentColor.a>0){
			GUI.depth=guiDepth;
			GUI.color=currentColor;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),Texture2D.whiteTexture);
		}
	}
}
