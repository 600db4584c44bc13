/*
 * Handles the Esc button, and only the first press ever acts. In demo mode the press clears the
 * demo flag and runs demoRunable's Runable; otherwise it runs runabele's Runable. Its own run
 * shows infoTexture for showdouration seconds, drawn only outside demo mode.
 */
using UnityEngine;
using System.Collections;



public class SkipListener : MonoBehaviour,Runable {

	public GameObject demoRunable;
	private Runable demoRun;
	public GameObject runabele;
	public Texture infoTexture;
	private Runable run;
	private bool ispresst=false;
	private Vector2 center;
	private Rect complite4to3=new Rect();
	public bool showInfo=false;
	public float showdouration;

	void Runable.run ()
	{
		showInfo=true;
		StartCoroutine(pauseM(showdouration));
	}
	void Start () {
		run=(Runable) runabele.GetComponent(typeof(Runable));
		demoRun=(Runable) demoRunable.GetComponent(typeof(Runable));
		center = new Vector2 (Screen.width / 2, Screen.height / 2);
		int witdh = 1 * Screen.height;
		// This builds a square as tall as the screen and centres it horizontally: on a 1920×1080
		// screen, x = 960 − 540 = 420 and the width is 1080.
		complite4to3 = new Rect (center.x - witdh / 2, 0 , witdh,Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
	
		 if(Input.GetButton("Esc") && !ispresst )
		{
			ispresst=true;
			if(NextScene.demoSwitch)
			{
				NextScene.demoSwitch=false;
				demoRun.run();
			}
			else
			{
			run.run();
			}
			
		}
	
	
	}

	void OnGUI(){
		
		if(!NextScene.demoSwitch && showInfo)
		{
			GUI.depth = -1002;
			GUI.Label (complite4to3, infoTexture);
		}
		
		
		
		
		
	}

	protected IEnumerator pauseM (float seconds)
	{
		
		yield return new WaitForSeconds(seconds);
		showInfo=false;
		
	}



}
