/*
 * Moves any Player-tagged collider that enters this trigger to target. If demo mode was on at
 * Start, each teleport also increments demoPos on mausAndMove's MausAndMove. The gizmos mark
 * source and target with the same number icon, e.g. number 3 draws 3.png at both.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {

	public GameObject mausAndMove;
	private MausAndMove mam;
	public Transform target;
	public int number;
	

	// Use this for initialization
	void Start () {
		if(NextScene.demoSwitch)
		{
			mam=mausAndMove.GetComponent<MausAndMove>();
		}
	}
	
	void OnTriggerEnter (Collider collision)
	{
		if(collision.gameObject.CompareTag("Player"))
		{
			collision.transform.position=target.position;
			
			if(mam!=null)
			{
				
				mam.demoPos++;
			}
		}

		
		
	}
	
	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position,"teleport.png");
		Gizmos.DrawIcon(transform.position,number+".png");
		if(target!=null)
		{
			
			Gizmos.DrawIcon(target.position,"teleport.png");
			Gizmos.DrawIcon(target.position,number+".png");
			
			
		}
		
	}
}
