/*
 * Plays one clip with an on-screen caption and reports the end to an observer. run starts the clip
 * once and ignores further calls while it plays. OnGUI draws the caption while play is true. When
 * the clip has finished, waitForEnd clears play and calls observer.soundNotify. Start converts the
 * relative rects to pixels and lowercases text.
 */
using UnityEngine;
using System.Collections;

public class SoundAndText : GuiTools,Runable {
	public SoundObserver observer;
	public AudioClip sound;
	public GUISkin skin;
	public string text;
	public bool play=false;
	public Color textBackgroundColor;
	public int guiDepth;
	public Rect positionRelativeText=new Rect(0.1f,0.82f,0.8f,0.9f);
	public Rect positionRelativeBackgroundImage=new Rect(0.09f,0.823f,0.82f,0.9f);
	private Rect positionAbsuluteText = new Rect ();
	private Rect positionAbsuluteBackgroundImage=new Rect();



	void Runable.run(){

		if (!play) {


			play = true;
			audio.clip = sound;
			audio.Play ();
			
			StartCoroutine(waitForEnd());
		}

	}
	void Start()
	{

		// Relative values are fractions of the screen, e.g. x 0.1 on a 1920-pixel-wide screen
		// gives 192.
		positionAbsuluteText.x=positionRelativeText.x*Screen.width;
		positionAbsuluteText.y=positionRelativeText.y*Screen.height;
		positionAbsuluteText.width=positionRelativeText.width*Screen.width;
		positionAbsuluteText.height=positionRelativeText.height*Screen.height;

		positionAbsuluteBackgroundImage.x=positionRelativeBackgroundImage.x*Screen.width;
		positionAbsuluteBackgroundImage.y=positionRelativeBackgroundImage.y*Screen.height;
		positionAbsuluteBackgroundImage.width=positionRelativeBackgroundImage.width*Screen.width;
		positionAbsuluteBackgroundImage.height=positionRelativeBackgroundImage.height*Screen.height;
		text=text.ToLower ();
	}
	
	
	void OnGUI()
	
	{
		
		if (play) {
			
			
			GUI.depth=guiDepth;
			GUI.skin=skin;
			GUI.Box (positionAbsuluteBackgroundImage,string.Empty);
			GUILayout.BeginArea(positionAbsuluteText);				
			GUILayout.BeginHorizontal();
			// Two labels fill the same rect: first the makeBackground version tinted
			// textBackgroundColor, then the makeNormal version drawn in black on top.
			GUI.color=textBackgroundColor;
			string completeBackground=makeBackground(text);
			GUI.Label (new Rect (0, 0, positionAbsuluteText.width, positionAbsuluteText.height), completeBackground);
			GUI.color=Color.black;
			GUI.Label (new Rect (0, 0, positionAbsuluteText.width, positionAbsuluteText.height), makeNormal(text));
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
		}
	}
	
	
	void OnDrawGizmos() {
		
		if(play)
		{
			
			Gizmos.DrawIcon(transform.position+Vector3.up/4, "audio-on.png");
			
		}
		else
			
		{
			
			Gizmos.DrawIcon(transform.position+Vector3.up/4, "audio-off.png");
			
		}
		
		
		
	}
	IEnumerator waitForEnd()
	{
		float playTime=soundLenth();
		// Waits the clip length first, then polls every 0.1 s in case the source is still playing.
		yield return new WaitForSeconds(playTime);
		while(audio.isPlaying)
		{
			yield return new WaitForSeconds(0.1f);
		}
		play=false;
		if(observer!=null)
		{
		
			observer.soundNotify();
		}
		
		
	}
	

	float soundLenth()
	{



		
		return sound.length;
	}
	
	bool isPlaying()
	{
		
		return play;
	}
	
	
}
