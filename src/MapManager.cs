using UnityEngine;

public class MapManager : MonoBehaviour {

	/// <summary>
	/// The enemy's light: a Projector on the object or its children, or null.
	/// </summary>
	protected Projector getProjectorFormGameObject(GameObject enemy) {
		return enemy.GetComponentInChildren<Projector>();
	}
}
