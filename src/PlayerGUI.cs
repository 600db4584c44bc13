/*
 * Holds the player's score and energy, draws energy as a row of heart textures and the score as a
 * layered label, and shows a move or aim hint image outside demo mode. When energy drops to zero,
 * a coroutine marks MausAndMove dead and fades to black. It then moves the player to its start,
 * restores energy and fades back in.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(MausAndMove))]
public class PlayerGUI : GuiTools {
    public int score;
    public GUISkin skin;

    public Color textBackgroundColor;

    public string ScoreText = "Score: ";
    public int startEnergy = 10;
    public Texture heart;
    public Texture aim;
    public Texture move;
    public bool showMove = false;
    public bool showAim = false;
    /// <summary>
    /// Backing field; -1000 marks a running reset.
    /// </summary>
    int _inenergy;
    [HideInInspector]
    public int energy {
        get { return _inenergy; }
        set { 
            _inenergy = value;
            // Values in (-1000, 0] are replaced by -1000 and start one reset; anything at or below
            // -1000 starts none, so further damage while dying, such as -1000 - 1, does not
            // restart it.
            if (_inenergy <= 0 && _inenergy > -1000) { 
                _inenergy = -1000;
                StartCoroutine(resetGame()); 
            }
        }
    }

    public Rect positionRelativeHearts;
    private Rect positionAbsulute = new Rect();

    public Rect positionRelativeScore;
    private Rect positionAbsuluteScore = new Rect();

    private Vector2 center;
    Rect complite4to3;
	// Use this for initialization
	void Start () {
        _inenergy = startEnergy;
        // Relative rects are fractions of the screen: x 0.1 on an 800-pixel-wide screen becomes
        // 80.
        positionAbsulute.x = positionRelativeHearts.x * Screen.width;
        positionAbsulute.y = positionRelativeHearts.y * Screen.height;
        positionAbsulute.width = positionRelativeHearts.width * Screen.width;
        positionAbsulute.height = positionRelativeHearts.height * Screen.height;

        positionAbsuluteScore.x = positionRelativeScore.x * Screen.width;
        positionAbsuluteScore.y = positionRelativeScore.y * Screen.height;
        positionAbsuluteScore.width = positionRelativeScore.width * Screen.width;
        positionAbsuluteScore.height = positionRelativeScore.height * Screen.height;

        Screen.showCursor = false;
        center = new Vector2(Screen.width / 2, Screen.height / 2);

        // A square as wide as the screen is tall, centered and moved 25 pixels left: on a 1024×768
        // screen it starts at x 103 with width 768.
        int h = 1 * Screen.height;
        complite4to3 = new Rect(center.x - h / 2-25, 0, h, Screen.height);
        

	}
	
	// Update is called once per frame
	void Update () {	
	}
    public void addPoints(int points)
    {
        // Each point is worth 100 score, so a default coin adds 500.
        score += points*100;
    }

    public void addHealth(int points)
    {
        // Health is capped at startEnergy; e.g. energy 9 plus 3 with startEnergy 10 gives 10.
        // While dying (the -1000 marker) none is added, so no second reset starts.
        if (energy + points > startEnergy)
        {
            energy = startEnergy;
        }
        else if (energy > 0)
        {
            energy += points;
        }
    }

    
    /// <summary>
    /// The DEAD state limits movement to falling. The 2-second wait matches the fade to black, and
    /// energy is restored only after the position reset; setting startEnergy replaces the -1000
    /// marker.
    /// </summary>
    IEnumerator resetGame()
    {
        MausAndMove mam = gameObject.GetComponent<MausAndMove>();
        mam.correntAnim = MausAndMove.anim.DEAD;
        CameraFade cf = gameObject.GetComponent<CameraFade>();
        cf.StartFade(Color.black, 2);
        yield return new WaitForSeconds(2);
        mam.ResetPosition();
        mam.correntAnim = MausAndMove.anim.IDLE;
        energy = startEnergy;
        cf.StartFade(new Color(0, 0, 0, 0), 2);
        
    }
    void OnGUI()
    {
        GUI.skin = skin;
        if (!NextScene.demoSwitch) 
        {
            if (showMove || showAim) 
            {
                // The move hint wins over the aim hint when both flags are set.
                GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
                if (showMove)
                {
                    GUI.Label(complite4to3,move);
                }
                else
                {
                    GUI.Label(complite4to3,aim);
                }
                GUILayout.EndArea();
            }
        }

        GUILayout.BeginArea(positionAbsulute);
        
        GUILayout.BeginHorizontal();
        // Negative energy, including -1000 while dying, draws no hearts.
        for (int i = 0; i < energy; i++)
	    {
		    GUILayout.Label(heart);
	    }
      
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        GUILayout.BeginArea(positionAbsuluteScore);
        GUILayout.BeginHorizontal();

        //Reflektion
        GUI.color = textBackgroundColor;
        // The score is drawn twice in the same rect, first through makeBackground in
        // textBackgroundColor, then plainly in black on top.
        string text = makeBackground(ScoreText + score);
        GUI.Label(new Rect(0, 0, positionAbsuluteScore.width, positionAbsuluteScore.height), text);
        GUI.color = Color.black;
        GUI.Label(new Rect(0, 0, positionAbsuluteScore.width, positionAbsuluteScore.height), ScoreText + score);
       
        //---        
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }
}
