/*
 * Tracks objects on the Enemy layer that are inside this trigger, for demo mode. enemy returns the
 * most recently entered one still present, or null when there are none. Start disables the
 * component unless the demo flag is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class DemoEnemyFinder : MonoBehaviour {
	[HideInInspector]
	public GameObject enemy
	{
		get{
			// Enemies destroyed while inside get no exit, so they are dropped here.
			enemys.RemoveAll(e => e == null);
			if(enemys.Count==0){
				return null;
			}
			else
			{
				return enemys[enemys.Count-1];
			}
		}
	}
	private List<GameObject> enemys=new List<GameObject>();
	
	void Start()
	{
		if(!NextScene.demoSwitch)
		{

			enabled=false;

		}
	}
	void OnTriggerEnter(Collider collision)
	{
	
		if(collision.gameObject.layer==LayerMask.NameToLayer("Enemy"))
		{
			enemys.Add (collision.gameObject);
			
		}
		
		
	}
	void OnTriggerExit(Collider collision)
	{
		if(collision.gameObject.layer==LayerMask.NameToLayer("Enemy"))
		{
			enemys.Remove (collision.gameObject);
			
		}
	}
	
	
	
	
}
