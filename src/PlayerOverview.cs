/*
 * Runs the end-of-level overview. Start instantiates the overview prefab, removes the PlayerGUI
 * and PlayerController components and destroys the HUD clones by name, then fills the score and
 * leaderboard texts from PlayerPrefs and HSController's static strings. OnGUI draws name and mail
 * fields with an OK button; when both fields are filled, OK posts the score through the
 * HsController child and calls Next. A touch in the close region also calls Next, which hides the
 * GUI, fades the screen to black, waits half a second, stops all iTween tweens and loads the menu
 * scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerOverview : MonoBehaviour 
{
	//classes & other objects
	private PlayerStats playerStats;
	private StoryEnd storyEnd;
	private Transform playerOverview;
	
	private GUITexture backgroundGUI;
	private GUITexture blackGUI;
	private GUITexture[] achievementGUI;
	
	private GUIText pointsGUI;
	private GUIText targetTimeGUI;
	private GUIText appleGUI;
	
	//private vars
	private int currentLevel;
	
	private int currentTime;
	private int targetTime;
	private string currentTimeParsed;
	private string targetTimeParsed;
	
	private int currentPoints;
	private int targetPoints;
	
	private bool apple;
	private string appleParsed;
	
	//transparency
	private float alphaVelocity = 0;
	private float bAlphaVelocity = 0;
	private float alpha;
	private float bAlpha = 1;
	
	//lang
	private int lang;
	
	//others
	private int count;
	private Touch touch;
	private int t;
	private int touchID = 5;
	
	//size
	private float screenWidth;
	private float screenHeight;
	
	//strings
	private string stringPlayerName = string.Empty;
	private string stringMail = string.Empty;
	
	private Texture btnTexture;
	private bool isGuiVisible;
	
	//Button Style
	public GUIStyle textfieldStyle;
	public GUIStyle buttonStyle;
	
	private GUIText currentTimeGUI;
	private GUIText highscoreNamesGUI;
	private GUIText highscorePointsGUI;
	
	private GUIText titleScoreGUI;
	private GUIText titlecurrentTime;
	
	private bool buttonClose;
	
	private bool stillTouch;
	private Vector2 touchPos;
	
	/// <summary>
	/// isGuiVisible starts true so OnGUI draws the entry fields until Next clears it.
	/// </summary>
	public virtual void Awake()
	{
		//size
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		isGuiVisible = true;
		playerStats = (PlayerStats)transform.GetComponent(typeof(PlayerStats));
	}
		
	public virtual void Start () 
	{
		Instantiate(Resources.Load("playerMenu/playerOverview"), Vector3.zero, Quaternion.identity);
		
		playerOverview = GameObject.Find("playerOverview(Clone)").transform;
		
		backgroundGUI = (GUITexture)playerOverview.Find("bg").GetComponent(typeof(GUITexture));
		blackGUI = (GUITexture)playerOverview.Find("black").GetComponent(typeof(GUITexture));
		currentTimeGUI = (GUIText)playerOverview.Find("currentTime").GetComponent(typeof(GUIText));
		highscoreNamesGUI = (GUIText)playerOverview.Find("highscoreNames").GetComponent(typeof(GUIText));
		highscorePointsGUI = (GUIText)playerOverview.Find("highscorePoints").GetComponent(typeof(GUIText));
		
		titleScoreGUI = (GUIText)playerOverview.Find("titleScore").GetComponent(typeof(GUIText));
		titlecurrentTime = (GUIText)playerOverview.Find("titlecurrentTime").GetComponent(typeof(GUIText));
		
		currentTimeGUI.material.color = Color.black;
		
		((GUITexture)playerOverview.Find("bg").GetComponent(typeof(GUITexture))).texture = (Texture)Resources.Load("playerMenu/playeroverview_bg");
		
		// Removing PlayerGUI stops its Update from touching the HUD objects destroyed below; these
		// lookups depend on the "(Clone)" names those objects received when they were
		// instantiated.
		Destroy(transform.GetComponent(typeof(PlayerGUI)));
		Destroy(transform.GetComponent(typeof(PlayerController)));
		Destroy(GameObject.Find("playerGUI(Clone)"));
		Destroy(GameObject.Find("tex_guiTop(Clone)"));
		Destroy(GameObject.Find("tex_lifeFull(Clone)"));
		Destroy(GameObject.Find("tex_lifeBg(Clone)"));
		Destroy(GameObject.Find("but_jump(Clone)"));
		Destroy(GameObject.Find("but_left(Clone)"));
		Destroy(GameObject.Find("but_right(Clone)"));
		Destroy(GameObject.Find("but_shoot(Clone)"));
		Destroy(GameObject.Find("txt_bolts(Clone)"));
		Destroy(GameObject.Find("txt_points(Clone)"));
		Destroy(GameObject.Find("txt_time(Clone)"));
		
		lang = PlayerPrefs.GetInt("language");
		
		// The stored leaderboard_data integer is shown as the player's score; OnGUI rewrites these
		// texts on every GUI event, so later changes to the static strings appear.
		currentTimeGUI.text = PlayerPrefs.GetInt("leaderboard_data").ToString();
		highscoreNamesGUI.text = (HSController.highscoreNames);
		highscorePointsGUI.text = (HSController.highscorePoints);
		// A nonzero language value selects the English captions, and 0 selects the German ones.
		titleScoreGUI.text = (lang != 0 ? "seconds left" : "Sekunden überig");
		titlecurrentTime.text = (lang != 0 ? "your score" : "deine Punkte");
	}
	
	
	public virtual void Update () 
	{
		//Get touches
		count = Input.touchCount;
		
		for (t = 0; t < count; t++)
		{
			touch = Input.GetTouch(t);
			stillTouch = (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled);
			
			// The close region covers 80–90% of the width and 70–90% of the height in pixels from
			// the bottom-left, which is 1024–1152 by 504–648 at 1280x720. A touch in any phase
			// counts, not only a release.
			buttonClose = SetTouch(screenWidth/100*80, screenWidth/100*90, screenHeight/100*70, screenHeight/100*90);
			

			if(buttonClose) StartCoroutine(Next());
			}
		
		
		if(alpha < 0.99f)
		{
			// The target is 0.5 while the loop runs until alpha is 0.99, so the condition stays
			// true and SmoothDamp is called every frame.
			alpha = Mathf.SmoothDamp(alpha, 0.5f, ref alphaVelocity, 0.1f);
			Color backgroundColor = backgroundGUI.color;
			backgroundColor.a = alpha;
			backgroundGUI.color = backgroundColor;
			Color timeColor = currentTimeGUI.material.color;
			timeColor.a = alpha;
			currentTimeGUI.material.color = timeColor;
		}
		
		// bAlpha starts at 1, so this fade is idle until Next sets it to 0; it then eases toward
		// 1, darkening the screen during the half-second wait.
		if(bAlpha < 0.99f)
		{
			bAlpha = Mathf.SmoothDamp(bAlpha, 1, ref bAlphaVelocity, 0.5f);
			Color blackColor = blackGUI.color;
			blackColor.a = bAlpha;
			blackGUI.color = blackColor;
		}
		
	}
	
	public virtual void OnGUI()
	{
		// OnGUI can run several times per frame, once for each GUI event; clearing isGuiVisible
		// removes the fields and button at once.
		if (isGuiVisible == true)
		{
			//set records
			currentTimeGUI.text = PlayerPrefs.GetInt("leaderboard_data").ToString();
			highscoreNamesGUI.text = (HSController.highscoreNames);
			highscorePointsGUI.text = (HSController.highscorePoints);
			
			// GUI rectangles use a top-left origin, unlike the bottom-left touch coordinates in
			// Update. Both fields sit 70% down the screen, and their heights are 5% of the width,
			// not of the height.
			stringPlayerName = GUI.TextField(new Rect(20*screenWidth/100, 70*screenHeight/100, 25*screenWidth/100, 5*screenWidth/100), stringPlayerName, textfieldStyle);
    		stringMail = GUI.TextField(new Rect(47*screenWidth/100, 70*screenHeight/100, 25*screenWidth/100, 5*screenWidth/100), stringMail, textfieldStyle);
        	
        	
        
        	// GUI.Button is evaluated first, so a click counts as a submit only when both the name
        	// and the mail are non-empty.
        	if(GUI.Button(new Rect(75*screenWidth/100, 65*screenHeight/100, 10*screenWidth/100, 10*screenWidth/100), "OK", 
		              buttonStyle) && stringPlayerName != string.Empty && stringMail != string.Empty)
		 	{
				//post highscore
				StartCoroutine(((HSController)playerOverview.Find("HsController").GetComponent(typeof(HSController))).postScore
					(stringPlayerName, PlayerPrefs.GetInt("leaderboard_data"), stringMail));
				
				StartCoroutine(Next());
		 	}
		}
	}
	
	
	/// <summary>
	/// The coroutine hides the GUI and restarts the black fade before waiting half a second. It
	/// then stops all running iTween tweens and loads the "menu" scene.
	/// </summary>
	public virtual IEnumerator Next()
	{
				isGuiVisible = false;
				bAlpha = 0;
				
				//wait
				yield return new WaitForSeconds(0.5f);
				
				//stop tweens
				iTween.Stop();
				
				//load new level
				Application.LoadLevel("menu");
	}
	
	
	public virtual bool SetTouch(float xmin, float xmax, float ymin, float ymax)
	{
		touchPos = touch.position;
		return touchPos.x > xmin && touchPos.x < xmax && touchPos.y > ymin && touchPos.y < ymax;
	}

}
