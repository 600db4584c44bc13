/*
 * Runs a stake wave. run closes the walls and spawns one stake, and each destroyed stake calls
 * notify, which spawns the next. ansStkesBeforeNext[i] stakes fall before textSound[i] is run, and
 * stakes keep coming while that sound plays. When all counts are done, the walls open and
 * runabeleAtEnd is run.
 */
using UnityEngine;
using System;

public class StakeSpownpoint : MonoBehaviour,Observer,ResetAble,Runable,SoundObserver {

	private float size;
	public GameObject runabeleAtEnd;
	private Runable run;
	
	public GameObject[] walls;
	public GameObject spawnPrefap;
	public GameObject[] textSound;
	public int[] ansStkesBeforeNext;
	private int multiplikator=1;
	private bool cannPlayNextSound=true;
	
	void Observer.notify ()
	{
		
		spownStake ();
	}
	
	void SoundObserver.soundNotify() {
		cannPlayNextSound=true;
	}
	
	private int haveSpawned = 0;
	
	private int current = 0;
	
	
	void Runable.run ()
	{
		changeDoors(false);
		spownStake();
	}

	void ResetAble.reset ()
	{
		stakeVelocetyY=0;
		haveSpawned = 0;
		current = 0;
		changeDoors(true);
	}
    private static StakeSpownpoint _instance = null;
	
	[HideInInspector]
	public static StakeSpownpoint Instance {
		get {
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		
		if(runabeleAtEnd!=null){
			run=(Runable)runabeleAtEnd.GetComponent(typeof(Runable));
		}
		
		
		foreach(GameObject go in textSound){
			SoundAndText sat=go.GetComponent<SoundAndText>();
			sat.observer=this;
		}
		
		
		size = collider.bounds.extents.magnitude;
		// The extents length is divided by the square root of 2: extents (1,1,1) give 1.73, then a
		// spawn radius of 1.22.
		size=Mathf.Sqrt(size*size/2);
		
		if(_instance!=null){
			Debug.LogError("There shouldn't be more than one instance of StakeSpownpoint!!!");	
		}
		_instance=this;
	}

	private void spownStake(){
		
		bool isSoundEnd = !cannPlayNextSound;
		bool spawnNext=true;
		if(current<ansStkesBeforeNext.Length){
			spawnNext=haveSpawned>=ansStkesBeforeNext[current];
		}
		// With ansStkesBeforeNext {2}, stakes one and two spawn. On the next notify, sound 0
		// starts and the recursive call sees it playing and spawns a third. Stakes follow until
		// soundNotify, and the notify after that finishes.
		if(!spawnNext || isSoundEnd){
			haveSpawned++;
			Stake stake=makeStake();
			
			
			//velocety:
			
			stake.myvelocity=new Vector3(0,stakeVelocetyY,0);
			// Each stake falls faster than the last by stakeVelocetyYMultiplikator.
			stakeVelocetyY-=stakeVelocetyYMultiplikator;
			
		}else if(current <ansStkesBeforeNext.Length){
			haveSpawned=0;
			playSound();
			current++;
			spownStake();
		}else{
			finished();
		}
	}
	
	private Stake makeStake(){
		
		Vector2 offset= UnityEngine.Random.insideUnitCircle*size;
		
		Vector3 position=new Vector3(transform.position.x+offset.x,transform.position.y,transform.position.z+offset.y);
        GameObject go=(GameObject)Instantiate(spawnPrefap,position, Quaternion.identity);
		Stake stake=go.GetComponent<Stake>();
		stake.ignoreCollider=new Collider[walls.Length];
		
		for(int i=0;i<walls.Length;i++){
			stake.ignoreCollider[i]=walls[i].collider;
		}
			
		return stake;
	}
	
	
	private float stakeVelocetyY=0;
	public float stakeVelocetyYMultiplikator;
	private void playSound(){
		cannPlayNextSound=false;
		Runable runable=(Runable)textSound[current].GetComponent(typeof(Runable));
		runable.run();
	}
	
	private void finished(){
		changeDoors(true);
		
		if(run!=null){
			run.run();
		}
		
	}
	
	
	public void changeDoors(bool betrigger){
		foreach(GameObject wall in walls){
			// True turns the walls into triggers that no longer block; false makes them solid.
			wall.collider.isTrigger=betrigger;
		}
	}
}
