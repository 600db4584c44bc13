using UnityEngine;
using System.Collections;

public abstract class MultiMover : MonoBehaviour,Runable {

	public GameObject[] movePoints;
	public float[] dorationons;
	public GameObject nextRunable;
	protected int index=0;
	protected Vector3 startPosition;
	protected Vector3 lastPosition;
	protected Vector3 targetPosition;
	protected float doration;
	protected float startTime;
	protected bool moveAlowed=false;

	public abstract void run();

	public abstract IEnumerator waitForTurn();

	// Update is called once per frame
	void Update () {
		if(moveAlowed){
			float part=(Time.time-startTime)/doration;
			transform.position=Vector3.Lerp(lastPosition,targetPosition,part);
			// A finished leg hands over to the next one, which starts where this one ended.
			if(part>=1){
				moveAlowed=false;
				index++;
				startPosition=transform.position;
				if(index<movePoints.Length){
					StartCoroutine(nextTurn());
				}else if(nextRunable!=null){
					// After the last point the mover hands over, as a SoundBox does.
					((Runable)nextRunable.GetComponent(typeof(Runable))).run();
				}
			}
		}
	}

	IEnumerator nextTurn(){
		IEnumerator wait=waitForTurn();
		while(wait.MoveNext()){
			yield return wait.Current;
		}
		run();
	}
}
