/*
 * Plays the SoundAndText components on sounds in order, waiting pause[i] seconds before each one,
 * and runs nextRunable's Runable after the last. run starts the chain. play registers this box as
 * the observer and advances current, so each soundNotify schedules the next clip.
 */
using UnityEngine;
using System.Collections;

public class SoundBox : MonoBehaviour,Runable,SoundObserver {

	public GameObject nextRunable;
	public GameObject[] sounds;
	protected SoundAndText[] scripts;
	/// <summary>
	/// This is indexed by current, so it needs at least one entry per sound.
	/// </summary>
	public float[] pause;

	protected int current=0;

	void Runable.run ()
	{
		if (scripts.Length == current) {
			ende();
		}
		else{
			StartCoroutine(pauseM(pause[current]));
		}
	}
	 
	protected void Start()
	{
	
		scripts=new SoundAndText[sounds.Length];
		
		for (int i = 0; i < sounds.Length; i++) {
				scripts[i]=sounds[i].gameObject.GetComponent<SoundAndText>();
		}
			
	}
	
	void play()
	{
		if (scripts.Length == current) {
			ende();
		}
		else{
			scripts[current].observer=this;
			((Runable) scripts[current++]).run();
		}
	}

	public virtual void soundNotify ()
	{
		if (scripts.Length == current) {
			ende();
		}
		else{
			StartCoroutine(pauseM(pause[current]));
		}
	}

	protected IEnumerator pauseM (float seconds)
	{
		
		yield return new WaitForSeconds(seconds);
		play ();
		
	}

	protected void ende()
	{
		if (nextRunable != null) {
			Runable  r = (Runable) nextRunable.GetComponent(typeof(Runable));
			r.run();
		}
	}
	void OnDrawGizmos() {
		
		Gizmos.DrawIcon(transform.position, "soundbox.png");
		
		
		
	}
	
}
