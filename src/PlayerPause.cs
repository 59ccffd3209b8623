using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerPause : MonoBehaviour{
	// player menu script; can restart level, go back to menu, continue individual game
	
	// variables for the whole menu system
	private PlayerStats playerStats; // holds PlayerStats script component
	private PlayerController playerController; // holds PlayerController script component
	private Transform playerGUI; // holds gameobject player_gui
	
	private Texture2D[] menuBtn; // holds the textures from for the menu button
	private Texture2D[] restartBtn; // holds the textures from for the restart button
	private Texture2D[] backBtn; // holds the textures from for the back button
	
	private GUIStyle style;
	private Font font;
	private AudioClip  button; // holds button audio
	private float effect;
	
	private Vector2 touchPos; // holds the touch for events inside the menu
	private int count;  // holds amount of touches
	private int t; // loop variable
	private Touch touch; // one touch
	private bool stillTouch; // checks if the player is still in the button
	private bool touchMenu; // checks if player is in the menu button
	private bool touchRestart; // checks if player is in the restart button
	private bool touchBack; // checks if player is in the back button
	
	// pause menu transform
	private Transform playerPause;
	
	// style the menu
	private float startTime; // black.alpha starts here
	private float bAlphaVelocity; // stuff needed for SmoothDamp -> smoothing the fade in
	private float bAlpha = 0.5f; // alphas value for the black overlay
	private int lang; // language
	
	// package the menu
	private GUITexture background;
	private GUITexture back;
	private GUITexture menu;
	private GUITexture restart;
	private GUITexture black;
	
	private float screenWidth;
	private float screenHeight;
	

	
	/// <summary>
	/// The screen size is read once here, and every touch region in Update is a percentage of it.
	/// </summary>
	public void Awake () {
		// save the width and height of the screen
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}
		
	// get components
	public void Start () {
		playerController = (PlayerController)transform.GetComponent(typeof(PlayerController));
		
		lang = PlayerPrefs.GetInt("language", 0);
		
		button = (AudioClip)Resources.Load("audio/button");
		effect = PlayerPrefs.GetFloat("effect");
		
		menuBtn = new Texture2D[2];
		restartBtn = new Texture2D[2];
		backBtn = new Texture2D[2];
		
		menuBtn[0] = (Texture2D)Resources.Load("playerMenu/button_menu", typeof(Texture2D));	
		restartBtn[0] = lang==0 ? (Texture2D)Resources.Load("playerMenu/button_restart", typeof(Texture2D)) : (Texture2D)Resources.Load("playerMenu/button_restart_en", typeof(Texture2D));	
		backBtn[0] = lang==0 ? (Texture2D)Resources.Load("playerMenu/button_back", typeof(Texture2D)) : (Texture2D)Resources.Load("playerMenu/button_back_en", typeof(Texture2D));	
		 
		menuBtn[1] = (Texture2D)Resources.Load("playerMenu/button_menu_active", typeof(Texture2D));	
		restartBtn[1] = lang==0 ? (Texture2D)Resources.Load("playerMenu/button_restart_active", typeof(Texture2D)) : (Texture2D)Resources.Load("playerMenu/button_restart_en_active", typeof(Texture2D));	
		backBtn[1] = lang==0 ? (Texture2D)Resources.Load("playerMenu/button_back_active", typeof(Texture2D)) : (Texture2D)Resources.Load("playerMenu/button_back_en_active", typeof(Texture2D));	 
		
		// On first activation OnEnable runs before Start, so restart and back already point at the
		// new pause objects when the idle textures are set here.
		restart.texture = restartBtn[0];
		back.texture = backBtn[0];
	}
	
	
	// all - in - one awesome menu!
	public void OnEnable () {	
		// create the "playerPause" object
		if(!playerGUI)
			playerGUI = GameObject.Find("playerGUI(Clone)").transform;
		// The prefab is found again by its "(Clone)" name, so only one pause object should exist
		// at a time.
		Instantiate(Resources.Load("playerMenu/playerPause"), Vector3.zero, Quaternion.identity);		
		playerPause = GameObject.Find("playerPause(Clone)").transform;
		
		
		// get the references to the gameobjects
		background = (GUITexture)playerPause.Find("bg").GetComponent(typeof(GUITexture));
		back = (GUITexture)playerPause.Find("back").GetComponent(typeof(GUITexture));
		menu = (GUITexture)playerPause.Find("menu").GetComponent(typeof(GUITexture));
		restart = (GUITexture)playerPause.Find("restart").GetComponent(typeof(GUITexture));	
		black = (GUITexture)playerPause.Find("black").GetComponent(typeof(GUITexture));
					
	
		// pause timeflow
		Time.timeScale = 0;
		
		// move playerGUI into visible zone
		Vector3 guiPos = playerGUI.position;
		// The GUI is shown at y = 1 while paused, and "back" puts it back at y = 0.
		guiPos.y = 1;
		playerGUI.position = guiPos;
		
	}
	
	// menu function - also handles the touch input
	public void Update () {
		count = Input.touchCount;
		// Every touch updates the highlights, so a later touch in the same frame overrides an
		// earlier one. An action fires only when a touch ends or is cancelled inside a button.
		for(t=0;t<count;t++) {
			touch = Input.GetTouch(t);
			stillTouch = touch.phase != TouchPhase.Ended  &&  touch.phase != TouchPhase.Canceled;
			
			// Regions are in touch pixels, measured from the bottom left. On a 1000x800 screen,
			// menu covers x 300–700 and y 464–600, restart y 368–464, and back y 160–360.
			touchMenu =  SetTouch(screenWidth/100*30, screenWidth/100*70, screenHeight/100*58, screenHeight/100*75);
			touchRestart = SetTouch(screenWidth/100*30, screenWidth/100*70, screenHeight/100*46, screenHeight/100*58);
		    touchBack = SetTouch(screenWidth/100*30, screenWidth/100*70, screenHeight/100*20, screenHeight/100*45);

			
			if(touchMenu)
			{
				menu.texture = menuBtn[1];
				if(!stillTouch)
					StartCoroutine(Menu("level"));
			}
			else menu.texture = menuBtn[0];
			
			if(touchRestart)
			{
				restart.texture = restartBtn[1];
				if(!stillTouch)
					StartCoroutine(Menu("restart"));
			}	
			else restart.texture = restartBtn[0];	
			
			if(touchBack)
			{
				back.texture = backBtn[1];
				if(!stillTouch)
					StartCoroutine(Menu("back"));
			}	
			else back.texture = backBtn[0];
			
		}
		
		// fade in black overlay
		if(bAlpha < 0.49f)
		{
			bAlpha = Mathf.SmoothDamp(bAlpha, 0.5f, ref bAlphaVelocity, 0.5f);
			Color blackColor = black.color;
			blackColor.a = bAlpha;
			black.color = blackColor;
		}
	}
	
	
	/// <summary>
	/// The time scale is restored first. SmoothDamp uses deltaTime and WaitForSeconds uses scaled
	/// time, so neither the fade nor the 1.5 s wait would advance at timeScale 0.
	/// </summary>
	public IEnumerator Menu (string type){
		audio.PlayOneShot(button, effect);
		
		Time.timeScale = 1;
		
	   	if(type == "level"){
			menu.texture = menuBtn[0];
			black.texture = (Texture2D)Resources.Load("level/black");	
			bAlpha = 0;	
			yield return new WaitForSeconds(1.5f);
			Application.LoadLevel("menu");
		}
		if(type == "restart"){
			restart.texture = restartBtn[0];
			black.texture = (Texture2D)(lang==0 ? Resources.Load("level/laden_1") : Resources.Load("level/laden_1_en"));	
			bAlpha = 0;
			yield return new WaitForSeconds(1.5f);
			Application.LoadLevel(Application.loadedLevel);
		} 
		if(type == "back")
		{
			back.texture = backBtn[0];
			Vector3 guiPos = playerGUI.position;
			guiPos.y = 0;
			playerGUI.position = guiPos;
			Destroy(playerPause.gameObject);
			// Disabling lets the next enable run OnEnable again, which creates a fresh pause
			// object.
			enabled = false;
			Debug.Log(false);
		}
		
	}
	
	
	/// <summary>
	/// Tests the touch last stored by Update. The bounds are strict, so a touch exactly on an edge
	/// misses.
	/// </summary>
	public bool SetTouch(float xmin, float xmax, float ymin, float ymax)
	{	
		touchPos = touch.position;
		return (touchPos.x > xmin && touchPos.x < xmax && touchPos.y > ymin && touchPos.y < ymax);	
	}
}
