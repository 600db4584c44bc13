/*
 * Spinning health pickup: on the first Player trigger entry it hides its skinned mesh, gives
 * healthPoints to the player's PlayerGUI and plays its sound once. It destroys itself three
 * seconds later, which leaves time for the clip to play.
 */
using UnityEngine;

public class Health: MonoBehaviour {
    public Vector3 rotation = Vector3.up;
    public int rotationSpeed= 100;
    public int healthPoints = 3;
    public AudioClip sound;
    bool ishappend = false;


	// Use this for initialization
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
       transform.Rotate(rotation * Time.deltaTime * rotationSpeed);
	}

    void OnTriggerEnter(Collider other) { 
        if(other.gameObject.tag.Equals("Player") && !ishappend){
            ishappend = true;
            PlayerGUI gui =other.gameObject.GetComponent<PlayerGUI>();
             SkinnedMeshRenderer skinned = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
             skinned.enabled = false;
            gui.addHealth(healthPoints);
            audio.PlayOneShot(sound);
            Destroy(gameObject, 3);
        }
    }

}
