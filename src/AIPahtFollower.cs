/*
 * Patrols the notes objects in order, moves on when within minimalDistance, and wraps to the first
 * after the last; notes needs at least one entry.
 */
using UnityEngine;

public class AIPahtFollower : AI {

	public GameObject[] notes;
	public int startNoteNr=0;
	private int noteNr;

	// Use this for initialization
	void Start () {
		base.Start ();
		noteNr=startNoteNr;
		gizmo="follo_notes.png";
	}
	
	protected override void UpdateAI() {
		if(!animation.IsPlaying("hit")){
			walking = false;
		
		
			rotateTo(notes[noteNr].transform.position);
			if(!walkTo(notes[noteNr].transform.position)){
				noteNr++;
				if(noteNr==notes.Length){
					noteNr=0;
				}
			}
			if(walking){
				animation.Play("walk");
			}else{
				animation.Play("idle");
			}
		}
	}
}
