/*
 * Enemy subclass that, once the inherited death flag is set, draws winscreen over the whole screen
 * on every GUI pass and logs each pass. It overrides destroyMe with only a log message.
 */
using UnityEngine;

public class Win : Enemy
{
    private Rect pos;
    public Texture winscreen;
    // Use this for initialization
    void Start()
    {
        pos = new Rect();
        pos.x = 0;
        pos.y = 0;
        pos.height = Screen.height;
        pos.width = Screen.width;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        if (death)
        {
            Debug.Log("Win");
            GUILayout.BeginArea(pos);
            GUILayout.BeginHorizontal();
            GUILayout.Label(winscreen);

            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }
        protected override void destroyMe()
        {
            Debug.Log("No Destroy");
        }
    

}
