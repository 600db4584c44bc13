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
            // Viewport x is multiplied by the screen width, but y is used unscaled against a pixel
            // offset.
            Vector3 position = Camera.main.WorldToViewportPoint(rigidbody.position);
            Vector3 screenPos = Camera.main.WorldToScreenPoint(Camera.main.transform.position + (Vector3.forward * Camera.main.nearClipPlane));
            float screenY = Screen.height - screenPos.y;
            position.y = position.y - screenY;

            Rect area = new Rect(position.x * Screen.width, position.y, 32, 32);
            GUI.Label(area, icon);
            // Logs every GUI event while dialogs are shown.
            Debug.Log("x " + position.x + " (" + position.x * Screen.width + ") y" + position.y + " (" + position.y * Screen.height + ") camera ");

        }
	}
}
