/*
 * Shows a game-over overlay that pauses play and offers menu and restart buttons driven by raw
 * touches. Awake caches the screen size, and Start loads language-specific textures, instantiates
 * the overlay, sets Time.timeScale to 0 and raises the HUD root. Update hit-tests each touch
 * against two screen regions, highlighting a button while it is held and starting Menu when a
 * touch ends inside it. Menu restores time, plays a click, swaps the black overlay's texture,
 * waits, and loads either the menu scene or the current scene again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerGameOver : MonoBehaviour 
{
	//classes & other objects
	private PlayerStats playerStats;
	private PlayerController playerController;
	private Transform playerGUI;
	
	//Textures
	private Texture2D[] menuBtn;
	private Texture2D[] restartBtn;
	
	private GUIStyle style;
	private Font font;
	private AudioClip button;
	private float effect;
	
	//TouchControls
	private Vector2 touchPos;
	private int count;
	private int t;
	private Touch touch;
	private bool stillTouch;
	private bool touchMenu;
	private bool touchRestart;

	//StartTime
	private float startTime;
	
	//transparency
	private float bAlphaVelocity = 0;
	private float bAlpha = 0.5f;
	
	//lang
	private int lang;
	
	//object
	private Transform playerGameOver;
	
	//GUITextures & Texts
	private GUITexture background;
	private GUITexture black;
	private GUITexture menu;
	private GUITexture restart;
	
	//size
	private float screenWidth;
	private float screenHeight;
	
	public virtual void Awake()
	{
		//size
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}
	
	public virtual void Start () 
	{
		playerGUI = GameObject.Find ("playerGUI(Clone)").transform;
		playerController = (PlayerController)transform.GetComponent(typeof(PlayerController));
		
		lang = PlayerPrefs.GetInt ("language");
		
		button = (AudioClip)Resources.Load("audio/button");
		effect = PlayerPrefs.GetFloat("effect");
		
		menuBtn = new Texture2D[2];
		restartBtn = new Texture2D[2];

		
		//Load Textures
		menuBtn[0] = (Texture2D)Resources.Load("playerMenu/button_menu", typeof(Texture2D));
		// A nonzero language setting selects the "_en" textures, and 0 selects the default set.
		restartBtn[0] = (lang != 0 ? 
		                 Resources.Load("playerMenu/button_restart_en", typeof(Texture2D)) as Texture2D :
		                 Resources.Load("playerMenu/button_restart", typeof(Texture2D)) as Texture2D);
		menuBtn[1] = (Texture2D)Resources.Load("playerMenu/button_menu_active", typeof(Texture2D));
		restartBtn[1] = (lang != 0 ? 
		                 Resources.Load("playerMenu/button_restart_en_active", typeof(Texture2D)) as Texture2D :
		                 Resources.Load("playerMenu/button_restart_active", typeof(Texture2D)) as Texture2D);
		
		//Create Object
		Instantiate(Resources.Load("playerMenu/playerGameOver"), Vector3.zero, Quaternion.identity);
		
		playerGameOver = GameObject.Find("playerGameOver(Clone)").transform;
		
		background = (GUITexture)playerGameOver.Find("bg").GetComponent(typeof(GUITexture));
		menu = (GUITexture)playerGameOver.Find("menu").GetComponent(typeof(GUITexture));
		restart = (GUITexture)playerGameOver.Find("restart").GetComponent(typeof(GUITexture));
		black = (GUITexture)playerGameOver.Find("black").GetComponent(typeof(GUITexture));
		
		restart.texture = restartBtn[0];
		
		// With timeScale at 0, physics and anything driven by scaled time freeze while the overlay
		// is up.
		Time.timeScale = 0f;
		
		//move GUIPlayer
		Vector3 guiPos = playerGUI.position;
		// Only the y of the HUD root is changed, to 1, the top edge of the viewport.
		guiPos.y = 1;
		playerGUI.position = guiPos;
	}
	
	public virtual void Update () 
	{
		//Get touches
		count = Input.touchCount;
		
		// touch and stillTouch are fields because SetTouch reads the current touch from the field,
		// not from a parameter.
		for (t = 0; t < count; t++)
		{
			touch = Input.GetTouch(t);
			stillTouch = (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled);
			
			// Regions are in pixels from the bottom-left, matching Touch.position. Both span
			// 30–70% of the width; menu covers 55–80% of the height (396–576 at 720 pixels high)
			// and restart covers 30–55%. The bounds are strict, so a touch exactly at 55% hits
			// neither button.
			touchMenu = SetTouch(screenWidth/100*30, screenWidth/100*70, screenHeight/100*55, screenHeight/100*80);
			touchRestart = SetTouch(screenWidth/100*30, screenWidth/100*70, screenHeight/100*30, screenHeight/100*55);
			
			if(touchMenu)
			{
				menu.texture = menuBtn[1];
				// The button highlights while a touch is held on it; only the Ended or Canceled
				// phase inside the region starts the coroutine.
				if(!stillTouch) StartCoroutine(Menu("level"));
			}
			else menu.texture = menuBtn[0];
			
			if(touchRestart)
			{
				restart.texture = restartBtn[1];
				if(!stillTouch) StartCoroutine(Menu("restart"));
			}
			else restart.texture = restartBtn[0];
		}
		
		//fade in backgrund
		if(bAlpha < 0.49f)
		{
			bAlpha = Mathf.SmoothDamp(bAlpha, 0.5f, ref bAlphaVelocity, 0.5f);
			Color blackColor = black.color;
			blackColor.a = bAlpha;
			black.color = blackColor;
		}
	
	}
	
	public virtual IEnumerator Menu(string type)
	{
		//click
		audio.PlayOneShot(button, effect);
		
		//time
		Time.timeScale = 1;
		
		//fadeout
		bAlpha = 0;
		
		if(type == "level") 
		{
			
			menu.texture = menuBtn[0];
			black.texture = (Texture)Resources.Load("level/black");
			
			yield return new WaitForSeconds(1.5f);
			
			Application.LoadLevel("menu");
		}
		else if(type == "restart")
		{
			restart.texture = restartBtn[0];

			// Restart shows a loading image instead of plain black, chosen by the same language
			// rule as the buttons.
			black.texture = (Texture)(lang != 0 ? Resources.Load("level/laden_1_en") : Resources.Load("level/laden_1"));
			
			yield return new WaitForSeconds(1.5f);

			// Reloads the scene by its current index, which starts the level over.
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	/// <summary>
	/// Hit-tests the touch last stored by Update against an open pixel rectangle; points on the
	/// edges return false.
	/// </summary>
	public virtual bool SetTouch(float xmin, float xmax, float ymin, float ymax)
	{
		touchPos = touch.position;
		return touchPos.x > xmin && touchPos.x < xmax && touchPos.y > ymin && touchPos.y < ymax;
	}

}
