/*
 * A spawn point trigger that arms part of the level the first time the player enters it. Start
 * collects the Runable components of runObjects. It also disables and collects the enabled scripts
 * of activateEnemys and turns their projectors off. It collects every script of activateObjects.
 * On entry it destroys destroyList and runs or enables the collected components. It then makes
 * backdoor solid, stores this position as the player's start position and turns the enemy
 * projectors back on.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpownPoint : MapManager {
	
	public GameObject[] destroyList;
	public GameObject[] activateEnemys;
	public GameObject[] activateObjects;
	public GameObject[] runObjects;
	public GameObject backdoor;
	private List<Component> scriptsToActivate=new List<Component>();
	private bool ishappend;
	
	// Use this for initialization
	void Start () {
	
		foreach(GameObject element in runObjects)
		{
			
			Component[] scripts=element.GetComponents(typeof(Runable));
			
			if(scripts!=null)
			{
				
				foreach(Component script in scripts)
				{
					
					scriptsToActivate.Add(script);
					
				}	
			}
			
		}		
		
		foreach (GameObject enemy in activateEnemys) {

			Projector enemyLight=getProjectorFormGameObject(enemy);
			if(enemyLight!=null)
			{
				enemyLight.enabled=false;
			}

			MonoBehaviour[] scripts=enemy.GetComponents<MonoBehaviour>();
			if(scripts!=null)
			{
				
				foreach(MonoBehaviour script in scripts)
				{
					if(script.enabled==true)
					{				
				
						scriptsToActivate.Add(script);
						script.enabled=false;
					}
				}	
			}
		}
			
		
		foreach (GameObject element in activateObjects) {
			
			MonoBehaviour[] scripts=element.GetComponents<MonoBehaviour>();
			
			if(scripts!=null)
			{
				
				foreach(MonoBehaviour script in scripts)
				{
					
					scriptsToActivate.Add(script);
					
				}	
			}
		}
		
		
	}
	
	void OnTriggerEnter(Collider collision)
	{
		
		if (!ishappend && collision.gameObject.tag.Equals("Player")) {
			
			

			foreach(GameObject objekt in destroyList)
			{
				Destroy(objekt);
			}
			
			foreach(Component script in scriptsToActivate)
			{
				
				// Components implementing Runable are run rather than enabled; the null checks
				// skip components destroyed since Start.
				if(script is Runable && script!=null)
				{
					((Runable)script).run();
				}
				else if(script!=null)
				{
					((MonoBehaviour)script).enabled=true;
				}
				
			}
		
			if (backdoor != null) {
				
				
				backdoor.collider.isTrigger=false;
			}

			// The entering collider must carry a MausAndMove component.
			collision.GetComponent<MausAndMove>().startPosition=gameObject.transform.position;

			foreach (GameObject enemy in activateEnemys) {
				Projector enemyLight=getProjectorFormGameObject(enemy);
				if(enemyLight!=null)
				{
					enemyLight.enabled=true;
				}
			}
			ishappend=true;
			
		}
	}
	protected void OnDrawGizmos()
	{
		Gizmos.DrawIcon (transform.position, "spown.png");
	}
	
}
