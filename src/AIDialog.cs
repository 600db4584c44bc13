using UnityEngine;
using System.Resources;

public class AIDialog : MonoBehaviour {

	public Texture2D icon;
	public static bool showAIDialogs=true;
    
	// Use this for initialization
	void Start () {
        
		
	}
	
	// Update is called once per frame
	void Update () {
        
		
	}
	void OnGUI(){
        if (showAIDialogs)
        {
            // Viewport x is multiplied by the screen width; y is the enemy's screen point counted
            // from the top, as the GUI counts.
            Vector3 position = Camera.main.WorldToViewportPoint(rigidbody.position);
            Vector3 screenPos = Camera.main.WorldToScreenPoint(rigidbody.position);
            float screenY = Screen.height - screenPos.y;
            position.y = screenY;

            Rect area = new Rect(position.x * Screen.width, position.y, 32, 32);
            GUI.Label(area, icon);
            // Logs every GUI event while dialogs are shown.
            Debug.Log("x " + position.x + " (" + position.x * Screen.width + ") y" + position.y + " (" + position.y * Screen.height + ") camera ");

        }
	}
}
