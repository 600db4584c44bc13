/*
 * Spinning pickup: the first time an object tagged Player enters its trigger, it plays its clip
 * and adds its points through the player's PlayerGUI. It then hides all its renderers, spawns
 * prefab at its spot if one is set, and destroys itself three seconds later.
 */
using UnityEngine;

public class Coin : MonoBehaviour{
    public Vector3 rotation = Vector3.up;
    public int rotationSpeed= 100;
    public int points = 5;
    public AudioClip sound;
    public GameObject prefab;
    /// <summary>
    /// Set on the first Player contact, so trigger entries during the three-second wait add no more
    /// points.
    /// </summary>
    bool ishappand = false;

	// Use this for initialization
	void Start () {
        audio.clip = sound;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(rotation * Time.deltaTime * rotationSpeed);
	}

    void OnTriggerEnter(Collider other) { 
       if(other.gameObject.tag.Equals("Player") && !ishappand){
           ishappand = true;
           audio.Play();
           PlayerGUI gui =other.gameObject.GetComponent<PlayerGUI>();
           gui.addPoints(points);
           makeInvisible();
           if (prefab != null)
           {
               Instantiate(prefab, transform.position, Quaternion.identity);
           }
           Destroy(gameObject, 3);
       }
    }
    public void makeInvisible()
    {
        Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            rend.enabled = false;
        }
    }

}
