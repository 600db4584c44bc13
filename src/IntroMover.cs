/*
 * Starts its MultiMover path when the scene begins, setting up the move from the start position to
 * the current point. waitForTurn is overridden to wait zero seconds.
 */
using UnityEngine;
using System.Collections;

public class IntroMover : MultiMover {

	// Use this for initialization
	void Start () {
		startPosition = transform.position;
		run ();
	}

	public override void run ()
	{
		if (index < movePoints.Length) {
			targetPosition= movePoints[index].transform.position;
			doration=dorationons[index];
			lastPosition=startPosition;
			startTime=Time.time;
			moveAlowed=true;
		}
	}

	public override IEnumerator waitForTurn ()
	{
		yield return new WaitForSeconds(0.0f);
	}
}
