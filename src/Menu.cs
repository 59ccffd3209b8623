/*
 * Runs the main menu scene with touch input. Start loads the textures, which depend on the saved
 * language, spawns the menu prefab and caches its GUITextures, then fades in from black. Each
 * frame, Update hit-tests every touch against rectangles given as screen percentages; a button
 * shows its pressed texture while held and acts when the touch ends inside it. Most actions go
 * through the ChangeMenu coroutine, which fades to black, swaps which screen is visible and sets
 * the info, options and credits flags Update branches on, then fades back. OnGUI draws the option
 * sliders and the black overlay, whose opacity comes from the shared alpha field.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu : MonoBehaviour {
	/// <summary>
	/// Product id used both to check the purchase count and to start a purchase on the info screen.
	/// </summary>
	public const string product = "com.minedex.eigernordwand.1472003203"; // the full game
	/// <summary>
	/// Opacity of the full-screen black overlay drawn last in OnGUI: 1 is fully black and 0 is
	/// invisible.
	/// </summary>
	public float alpha;
	private bool canTouch;
	private int resFactor;
	/// <summary>
	/// Fade progress, stepped from 0 past 1 by StartGame and ChangeMenu; ChangeMenu resets it to 0
	/// before each of its two fades.
	/// </summary>
	private float f;
	private Texture2D black;
	private int lang;
	 
	private int count;
	private int t;
	/// <summary>
	/// Touch being processed in the current pass of Update's loop; SetTouch reads it, so SetTouch
	/// only gives a meaningful result after Update has assigned it.
	/// </summary>
	private Touch touch;
 	private Vector2 touchPos;
	/// <summary>
	/// False once the touch has ended or been cancelled, which is the moment a pressed button
	/// fires.
	/// </summary>
	private bool stillTouch;
	 
	private bool touchStart;
	private bool touchOptions;
	private bool touchInfo;
	private bool touchCredits;
	private bool touchLink;
	private bool touchBack;
	private bool touchRate;
	private bool touchSuisse;
	private bool touchBritain;
	private bool touchBuy;
	private bool touchRestore;
	
	/// <summary>
	/// Index 0 is the main menu, 1 info, 2 options and 3 credits, matching the textures ChangeMenu
	/// assigns for each screen.
	/// </summary>
	private Texture2D[] menuBG;
	
	private Texture2D[] startBtn;
	private Texture2D[] infoBtn;
	private Texture2D[] restoreBtn;
	private Texture2D[] optionsBtn;
	private Texture2D[] creditsBtn;
	private Texture2D[] linkBtn;
	private Texture2D[] backBtn;
	private Texture2D[] rateBtn;
	private Texture2D[] buyBtn;
	 
	private AudioClip button;
	 
	private string url;
	private string urlRate;
	
	private bool menu;
	 
	private bool options;
	private GUIStyle styleSlider;
	private GUIStyle styleThumbEffect;
	private GUIStyle styleThumbSound;
	private Texture2D sliderFull;
	private Texture2D sliderBG;
	private Texture2D thumbEffect;
	private Texture2D thumbSound;
	private Texture2D[] suisseBtn;
	private Texture2D[] britainBtn;
	/// <summary>
	/// Effect and music volumes in the range 0 to 1, read from PlayerPrefs and written back by the
	/// OnGUI sliders.
	/// </summary>
	private float effect;
	private float sound;
	private float effectOld;
	private float soundOld;
	/// <summary>
	/// Set when the current effect and sound values have been stored in effectOld and soundOld, so
	/// later changes can be detected against them.
	/// </summary>
	private bool changedSlider;

	public float inputX;
	public float currentX;
	public float targetX;
	private float imageX;
	private bool info;
	
	private Texture2D[] screen;
	public int currentScreen;
	 
	 
	private Transform menuGUI;
	private Transform infoScreen;
	private Transform menuScreen;
	private Transform optionsScreen;

	private GUITexture bgGUI;
	private GUITexture startGUI;
	private GUITexture infoGUI;
	private GUITexture restoreGUI;
	private GUITexture optionsGUI;
	private GUITexture creditsGUI;
	private GUITexture linkGUI;
	private GUITexture backGUI;
	private GUITexture rateGUI;
	private GUITexture buyGUI;
	private GUITexture suisseGUI;
	private GUITexture britainGUI;
	 
	private GUIText txtRestore;
	
	private bool credits;
	
	/// <summary>
	/// Screen size is captured once in Start, and every hit rectangle and GUI rect is computed from
	/// these values.
	/// </summary>
	private float screenWidth;
	private float screenHeight;
	
	 
	public virtual void  Awake () {
	}
	 
	 /*******************************************************/ 
	public virtual void  Start () {
		
		
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ANDROID_PUBLISHER_KEY"); 
		AdBuddizBinding.SetIOSPublisherKey("YOUR_IOS_PUBLISHER_KEY"); 
		AdBuddizBinding.CacheAds();



		screenWidth = Screen.width;
		screenHeight = Screen.height;
		 
		// Click sound, played through this object's AudioSource at the effect volume.
		button = (AudioClip)Resources.Load("audio/button");
		
		// On first run, with no saved prefs, effects default to full volume and music to half.
		effect = PlayerPrefs.GetFloat("effect", 1);
		sound = PlayerPrefs.GetFloat("sound", 0.5f);
		
		// The music plays on the child named "sound", so its volume follows the music setting.
		transform.Find("sound").audio.volume = sound;
		
		url = "http://nordwand.example/winners.php";
		 
		 
		// A width of exactly 900 gives resFactor 1, and 899 gives 2.
		if( screenWidth >= 900){
			resFactor = 1;
		}else{
			resFactor = 2;
		}
		 
		// OnGUI uses only fixed-rect GUI calls, so the layout pass is switched off.
		useGUILayout = false;
		 
		black = (Texture2D)Resources.Load("level/black");
		lang = PlayerPrefs.GetInt("language", 0);
		 
		menuBG = new Texture2D[4];
		 
		 
		menuBG[0] = (Texture2D)Resources.Load("main/menu_bg", typeof(Texture2D));
		menuBG[1] = (Texture2D)Resources.Load("main/support_bg", typeof(Texture2D));
		 
		// Language 0 uses the base textures; any other value loads the "_en" variants.
		if (lang == 0) {
			menuBG[2] = (Texture2D)Resources.Load("main/options_bg", typeof(Texture2D));
		}
		else {
			menuBG[2] = (Texture2D)Resources.Load("main/options_en_bg", typeof(Texture2D));
		}
		menuBG[3] = (Texture2D)Resources.Load("main/credits_bg", typeof(Texture2D));
		 
		// In every button array, index 0 is the normal texture and index 1 is the pressed one.
		startBtn = new Texture2D[2];
		infoBtn = new Texture2D[2];
		restoreBtn = new Texture2D[2];
		optionsBtn = new Texture2D[2];
		creditsBtn = new Texture2D[2];
		linkBtn = new Texture2D[2];
		backBtn = new Texture2D[2];
		rateBtn = new Texture2D[2];
		buyBtn = new Texture2D[2];
		suisseBtn = new Texture2D[2];
		britainBtn = new Texture2D[2];
		 
		startBtn[0] = (Texture2D)Resources.Load("main/start", typeof(Texture2D));
		startBtn[1] = (Texture2D)Resources.Load("main/start_active", typeof(Texture2D));
		 
		infoBtn[0] = lang == 0? (Texture2D)Resources.Load("main/support", typeof(Texture2D)) : (Texture2D)Resources.Load("main/support", typeof(Texture2D));
		infoBtn[1] = lang == 0? (Texture2D)Resources.Load("main/support_active", typeof(Texture2D)) : (Texture2D)Resources.Load("main/support_active", typeof(Texture2D));
		 
		restoreBtn[0] = lang == 0? (Texture2D)Resources.Load("main/restore", typeof(Texture2D)) : (Texture2D)Resources.Load("main/restore", typeof(Texture2D));
		restoreBtn[1] = lang == 0? (Texture2D)Resources.Load("main/restore_active", typeof(Texture2D)) : (Texture2D)Resources.Load("main/restore_active", typeof(Texture2D));
		 
		 
		optionsBtn[0] = lang != 0? (Texture2D)Resources.Load("main/options_en", typeof(Texture2D)) : (Texture2D)Resources.Load("main/options", typeof(Texture2D));
		optionsBtn[1] = lang != 0? (Texture2D)Resources.Load("main/options_en_active", typeof(Texture2D)) : (Texture2D)Resources.Load("main/options_active", typeof(Texture2D));
		 
		 
		creditsBtn[0] = (Texture2D)Resources.Load("main/credits", typeof(Texture2D));
		creditsBtn[1] = (Texture2D)Resources.Load("main/credits_active", typeof(Texture2D));
		 
		linkBtn[0] = (Texture2D)Resources.Load("main/link", typeof(Texture2D));
		linkBtn[1] = (Texture2D)Resources.Load("main/link_active", typeof(Texture2D));
		 
		 
		backBtn[0] = lang != 0? (Texture2D)Resources.Load("main/back_en", typeof(Texture2D)) : (Texture2D)Resources.Load("main/back", typeof(Texture2D));
		backBtn[1] = lang != 0? (Texture2D)Resources.Load("main/back_en_active", typeof(Texture2D)) : (Texture2D)Resources.Load("main/back_active", typeof(Texture2D));
		 
		rateBtn[0] = (Texture2D)Resources.Load("main/rate", typeof(Texture2D));
		rateBtn[1] = (Texture2D)Resources.Load("main/rate_active", typeof(Texture2D));
		 
		buyBtn[0] = (Texture2D)Resources.Load("main/buy", typeof(Texture2D));
		buyBtn[1] = (Texture2D)Resources.Load("main/buy_active", typeof(Texture2D));
		 
		suisseBtn[0] = (Texture2D)Resources.Load("main/suisse", typeof(Texture2D));
		suisseBtn[1] = (Texture2D)Resources.Load("main/suisse_active", typeof(Texture2D));
		 
		britainBtn[0] = (Texture2D)Resources.Load("main/britain", typeof(Texture2D));
		britainBtn[1] = (Texture2D)Resources.Load("main/britain_active", typeof(Texture2D));
		 
		 
		styleSlider = new GUIStyle();
		styleThumbEffect = new GUIStyle();
		styleThumbSound = new GUIStyle();
		sliderFull = (Texture2D)Resources.Load("main/slider_full");
		sliderBG = (Texture2D)Resources.Load("main/slider");
		thumbEffect = (Texture2D)Resources.Load("main/thumb_effect");
		thumbSound = (Texture2D)Resources.Load("main/thumb_sound");
		 
		 
		// On a 1000x600 screen the slider is 700x90 with padding of -50 left and right and -30 on
		// top, and each thumb is 125x125.
		styleSlider.fixedWidth 		= screenWidth/100 * 70;
		styleSlider.fixedHeight 	= screenHeight/100 * 15;
		styleSlider.padding.left 	= -(int) (screenWidth/100 * 5);
		styleSlider.padding.right 	= -(int) (screenWidth/100 * 5);
		styleSlider.padding.top 	= -(int) (screenHeight/100 * 5);
		 
		 
		styleThumbEffect.fixedWidth 	= screenWidth/8;
		styleThumbEffect.fixedHeight 	= screenWidth/8;
		 
		styleThumbSound.fixedWidth 	= screenWidth/8;
		styleThumbSound.fixedHeight 	= screenWidth/8;
		 
		styleSlider.normal.background 		= sliderBG;
		styleThumbEffect.normal.background 	= thumbEffect;
		styleThumbSound.normal.background 	= thumbSound;
		 
	 
		 
		screen = new Texture2D[6];
		 
		// Unity names the spawned copy "menu(Clone)", which is the name the lookup below uses;
		// every child lookup after it requires this prefab to exist first.
		Instantiate(Resources.Load("main/menu"), Vector3.zero, Quaternion.identity);
		 
		menuGUI 		= GameObject.Find("menu(Clone)").transform;
		infoScreen 		= menuGUI.Find("infoScreen");
		menuScreen 		= menuGUI.Find("menuScreen");
		optionsScreen 	= menuGUI.Find("optionsScreen");
		 
		backGUI = (GUITexture)menuGUI.Find("back").GetComponent(typeof(GUITexture));
		rateGUI = (GUITexture)menuGUI.Find("rate").GetComponent(typeof(GUITexture));
		buyGUI = (GUITexture)menuGUI.Find("buy").GetComponent(typeof(GUITexture));
		
		bgGUI = (GUITexture)menuGUI.Find("bg").GetComponent(typeof(GUITexture));
		infoGUI = (GUITexture)menuScreen.Find("info").GetComponent(typeof(GUITexture));
		restoreGUI = (GUITexture)menuGUI.Find("restore").GetComponent(typeof(GUITexture));
		optionsGUI = (GUITexture)menuScreen.Find("options").GetComponent(typeof(GUITexture));
		creditsGUI = (GUITexture)menuScreen.Find("credits").GetComponent(typeof(GUITexture));
		linkGUI = (GUITexture)menuScreen.Find("link").GetComponent(typeof(GUITexture));
		startGUI = (GUITexture)menuScreen.Find("start").GetComponent(typeof(GUITexture));
		 	
		 
		suisseGUI = (GUITexture)optionsScreen.Find("suisse").GetComponent(typeof(GUITexture));
		britainGUI = (GUITexture)optionsScreen.Find("britain").GetComponent(typeof(GUITexture));
		 	
		txtRestore = (GUIText)menuGUI.Find("txtRestore").GetComponent(typeof(GUIText));
		 	
		 
		 
		infoGUI.texture = infoBtn[0];
		restoreGUI.texture = restoreBtn[0];
		optionsGUI.texture = optionsBtn[0];
		backGUI.texture = backBtn[0];
		 
		// The info screen's "info" child shows the support background picture.
		Transform infoSupport = infoScreen.Find("info");
		((GUITexture)infoSupport.GetComponent(typeof(GUITexture))).texture = (Texture2D)Resources.Load("main/support_bg");
		 
		// f starts at its default of 0, so the scene opens fully black and fades in.
		StartCoroutine(StartGame());
			
			
	}
	public virtual void  OnLevelWasLoaded () {
		canTouch = true;
	}
	/********************************************************** UPDATE ************************************************************/ 
	public virtual void  Update () {
			
			
		count = Input.touchCount; 
		t = 0;
			
		// Each active touch is tested on its own, so two fingers can press two buttons in the same
		// frame.
		while (t < count)  { 
			touch = Input.GetTouch(t);
			stillTouch = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
				
			/******************************************** SUB SCREEN BUTTONS ******************************************************/
			if(info || options || credits){
				// Back covers the bottom-right of the screen, because touch y is measured from the
				// bottom; on 1000x600 that is x 700–1000 and y 0–180.
				touchBack = SetTouch(screenWidth/100 * 70, screenWidth/100 * 100, screenHeight/100 * 0, screenHeight/100 * 30);
				if(touchBack){
					 
					backGUI.texture = backBtn[1];
					if(!stillTouch){
						 
						backGUI.texture = backBtn[0];
						StartCoroutine(ChangeMenu("menu"));
					 
					}
				}else{
					backGUI.texture = backBtn[0];
				}
				if(options){
					 
					touchSuisse = SetTouch(screenWidth/100 * 30, screenWidth/100 * 50, screenHeight/100 * 0, screenHeight/100 * 20);
					touchBritain = SetTouch(screenWidth/100 * 50, screenWidth/100 * 70, screenHeight/100 * 0, screenHeight/100 * 20);
					 	
					// The first options frame with a touch stores the current values, so a slider
					// drag can be compared against them.
					if(!changedSlider){
						effectOld = effect;
						soundOld = sound;
						changedSlider = true;
					}
						 
					// A changed effect volume is saved only when the finger lifts, and the click
					// then plays at the new volume as a preview.
					if(!stillTouch && effect != effectOld){
						audio.PlayOneShot(button, effect);
						Save();
						changedSlider = false;
					}
						
					// A change to the music volume is saved on any frame it differs, so the music
					// follows the drag.
					if(sound != soundOld){
						Save();
						changedSlider = false;
					}
						 
					if(touchSuisse){
						suisseGUI.texture = suisseBtn[1];
						if(!stillTouch){
						 	suisseGUI.texture = suisseBtn[0];
							StartCoroutine(ChangeMenu("suisse"));
					 	}
					}else{
						suisseGUI.texture = suisseBtn[0];
					}
					if(touchBritain){
						britainGUI.texture = britainBtn[1];
						if(!stillTouch){
							britainGUI.texture = britainBtn[0];
							StartCoroutine(ChangeMenu("britain"));
						}
					}else{
						britainGUI.texture = britainBtn[0];
					}
				}else if(info){
					
					// Restore covers the lower-left corner and buy a band on the right, from 30 to
					// 50 percent of the height.
					touchRestore = SetTouch(screenWidth/100 * 0, screenWidth/100 * 30, screenHeight/100 * 0, screenHeight/100 * 29);
					 
					touchBuy = SetTouch(screenWidth/100 * 70, screenWidth/100 * 100, screenHeight/100 * 30, screenHeight/100 * 50);
					 
					if(touchRestore){
						restoreGUI.texture = restoreBtn[1];
						if(!stillTouch){
						 	restoreGUI.texture = restoreBtn[0];
							audio.PlayOneShot(button, effect);
							
							Unibiller.restoreTransactions();
					 	}
					}else{
						restoreGUI.texture = restoreBtn[0];
					}
					 
					if(touchBuy){
						buyGUI.texture = buyBtn[1];
						if(!stillTouch){
						 	buyGUI.texture = buyBtn[0];
							audio.PlayOneShot(button, effect);
							
							
							
							// A purchase starts only if the product has not been bought yet;
							// otherwise it only logs.
							if(Unibiller.GetPurchaseCount(product)== 0){
								Unibiller.initiatePurchase(product);
								print("buy it");
							}
							else{
								print("already buyed");
							}
							
						
					 	}
					}else{
						buyGUI.texture = buyBtn[0];
					}
					
					
				}else if(credits){
					touchRate = SetTouch(screenWidth/100 * 70, screenWidth/100 * 100, screenHeight/100 * 30, screenHeight/100 * 90);
					if(touchRate){
						rateGUI.texture = rateBtn[1];
						if(!stillTouch){
						 	rateGUI.texture = rateBtn[0];
							audio.PlayOneShot(button, effect);
							Application.OpenURL(urlRate);
					 	}
					}else{
						rateGUI.texture = rateBtn[0];
					}
				}
				 
			}else{
				 
				
				// Info, options, credits and link share the bottom strip up to 18 percent height;
				// the 1 percent gaps between columns do not respond.
				touchStart 		= SetTouch		(screenWidth/100 * 70, screenWidth/100 * 100, screenHeight/100 * 20, screenHeight/100 * 40);
				touchInfo 		= SetTouch		(screenWidth/100 * 51, screenWidth/100 * 70, screenHeight/100 * 0, screenHeight/100 * 18);
				touchOptions 	= SetTouch		(screenWidth/100 * 71, screenWidth/100 * 100, screenHeight/100 * 0, screenHeight/100 * 18);
				touchCredits 	= SetTouch		(screenWidth/100 * 31, screenWidth/100 * 50, screenHeight/100 * 0, screenHeight/100 * 18);
				// Link opens url right away instead of going through ChangeMenu, so it has no
				// fade.
				touchLink 		= SetTouch		(screenWidth/100 * 0, screenWidth/100 * 30, screenHeight/100 * 0, screenHeight/100 * 18);
				
				if(touchStart){
					startGUI.texture = startBtn[1];
					if(!stillTouch){
						StartCoroutine(ChangeMenu("start"));
					}
				}else{
					startGUI.texture = startBtn[0];
				}
				 
				if(touchInfo){
					infoGUI.texture = infoBtn[1];
					if(!stillTouch){
						infoGUI.texture = infoBtn[0];
						StartCoroutine(ChangeMenu("info"));
					}
				}else{
					infoGUI.texture = infoBtn[0];
				}
				 
				if(touchOptions){
					optionsGUI.texture = optionsBtn[1];
					if(!stillTouch){
						optionsGUI.texture = optionsBtn[0];
						StartCoroutine(ChangeMenu("options"));
					}
				}else{
					optionsGUI.texture = optionsBtn[0];
				}
				 
				if(touchCredits){
					creditsGUI.texture = creditsBtn[1];
					if(!stillTouch){
						creditsGUI.texture = creditsBtn[0];
						StartCoroutine(ChangeMenu("credits"));
					}
				}else{
					creditsGUI.texture = creditsBtn[0];
				}
				 
				if(touchLink){
					linkGUI.texture = linkBtn[1];
					if(!stillTouch){
						linkGUI.texture = linkBtn[0];
						audio.PlayOneShot(button, effect);
						Application.OpenURL(url);
					}
				}else{
					linkGUI.texture = linkBtn[0];
				}
				 
			}
			t++;
				
		}//endwhile
		 
	}
	
	/****************************************************************************************************/
	public virtual IEnumerator StartGame () {
		 
		// Fades in: f rises by twice the frame time, so about half a second; at 60 fps f goes up
		// about 0.033 per frame, taking around 30 frames.
		while (f <= 1)
		{
			f += Time.deltaTime * 2;
			alpha = Mathf.Lerp(1, 0, f);
			 
			yield return null;
		}
	}
	/****************************************************************************************************/
	public virtual IEnumerator ChangeMenu ( string type  ) {
		// Fades to black, hides every optional element, applies the requested screen and then
		// fades back in, each fade taking about half a second.
		audio.PlayOneShot(button, effect);
		 
		f = 0;
		while (f <= 1)
		{
			f += Time.deltaTime * 2;
			alpha = Mathf.Lerp(0, 1, f);
			 
			yield return null;
		}
		 	
		Color c;
		Vector3 p;
		 
		// Restore text, rate, buy and restore are hidden by zero alpha, and each branch below
		// shows only the ones its screen needs.
		c = txtRestore.color; c.a = 0; txtRestore.color = c;
		c = rateGUI.color; c.a = 0; rateGUI.color = c;
		c = buyGUI.color; c.a = 0; buyGUI.color = c;
		c = restoreGUI.color; c.a = 0; restoreGUI.color = c;
		 
		// Screens are placed with viewport coordinates: y 1 moves a screen a full height up and
		// out of view, and y 0 shows it.
		p = optionsScreen.position; p.y = 1; optionsScreen.position = p;
		p = infoScreen.position; p.y = 1; infoScreen.position = p;
		p = menuScreen.position; p.y = 1; menuScreen.position = p;
		c = backGUI.color; c.a = 1; backGUI.color = c;
		 
		// Returning to the menu clears all three flags, so Update goes back to the main button
		// layout and the back button is hidden again.
		if(type == "menu"){
			info = false;
			options = false;
			credits = false;
		 	
			p = menuScreen.position; p.y = 0; menuScreen.position = p;
			c = backGUI.color; c.a = 0; backGUI.color = c;
			bgGUI.texture = menuBG[0];
		 	
		}else if(type == "start"){
			// Start loads the game scene, while the language choices save the setting and reload
			// this menu so Start loads the textures again.
			Application.LoadLevel("level");
		}else if (type == "britain"){
			PlayerPrefs.SetInt("language", 1);
			
			audio.PlayOneShot(button, effect);
			Application.LoadLevel("menu");
		}else if (type == "suisse"){
			PlayerPrefs.SetInt("language", 0);
			audio.PlayOneShot(button, effect);
			Application.LoadLevel("menu");
		}else if(type == "info"){
			// Info shows its screen plus buy, restore and the restore note, with the note text
			// chosen by lang.
			info = true;
		 	
			p = infoScreen.position; p.y = 0; infoScreen.position = p;
			bgGUI.texture = menuBG[1];
			
			c = buyGUI.color; c.a = 1; buyGUI.color = c;
				 
			c = txtRestore.color; c.a = 1; txtRestore.color = c;
			txtRestore.text =  lang != 0? "restore the product if you already buyed it" : "*Restoren sie das Produkt wenn sie es bereits erworben haben";
			c = restoreGUI.color; c.a = 1; restoreGUI.color = c;
		 	
		}else if(type == "options"){
			options = true;
			bgGUI.texture = menuBG[2];
		 	
			p = optionsScreen.position; p.y = 0; optionsScreen.position = p;
		}else if(type == "credits"){
			credits = true;
			bgGUI.texture = menuBG[3];
			c = rateGUI.color; c.a = 1; rateGUI.color = c;
		}
			 
		 
		// The second fade runs for every type, including those that have just asked for a level
		// load.
		f = 0;
		while (f <= 1)
		{
			f += Time.deltaTime * 2;
			alpha = Mathf.Lerp(1, 0, f);
			 
			yield return null;
		}
		 
	}
	/****************************************************************************************************/
	public virtual void  Save () {
		// Saves both volumes and applies the music volume to the "sound" child right away.
		PlayerPrefs.SetFloat("effect",effect);
		PlayerPrefs.SetFloat("sound",sound);
		transform.Find("sound").audio.volume = sound;
	}
	/****************************************************************************************************/
	public virtual bool  SetTouch ( float xmin , float xmax , float ymin , float ymax ) {
		 
		// Bounds are exclusive: on a 1000-wide screen with xmin 700, a touch at x 700 misses and
		// one at 700.5 hits.
		touchPos = touch.position;
		return ((touchPos.x > xmin && touchPos.x < xmax) && (touchPos.y > ymin && touchPos.y < ymax));
			
	}
	 	
	/****************************************************************************************************/
	public virtual void  OnGUI () {
		 
		// Full GUI opacity is set first, so the sliders draw at full strength whatever the fade
		// value is.
		Color guiColor = GUI.color;
		guiColor.a = 1;
		GUI.color = guiColor;
		 
		if(options){
			 
			// The filled bar grows with the value: on a 1000-wide screen with effect 0.5 it is
			// 1000/100*67*0.5 = 335 pixels wide.
			GUI.DrawTexture(new Rect(screenWidth/100 * 16.5f, screenHeight/100 * 33.5f, screenWidth/100 * 67 * effect, screenHeight/100 * 6), sliderFull);
			effect = GUI.HorizontalSlider(new Rect(screenWidth/100 * 15, screenHeight/100 * 29, screenWidth/100 * 70, screenHeight/100 * 20), effect, 0.0F, 1.0F, styleSlider, styleThumbEffect);
				
			 
		 
			GUI.DrawTexture(new Rect(screenWidth/100 * 16.5f, screenHeight/100 * 54.5f, screenWidth/100 * 67 * sound, screenHeight/100 * 6), sliderFull);
			sound = GUI.HorizontalSlider(new Rect(screenWidth/100 * 15, screenHeight/100 * 50, screenWidth/100 * 70, screenHeight/100 * 20), sound, 0.0F, 1.0F, styleSlider, styleThumbSound);
		 
		}
		 
		// The black overlay is drawn last at the fade alpha, so during a fade it covers the
		// sliders as well.
		guiColor = GUI.color;
		guiColor.a = alpha;
		GUI.color = guiColor;
		GUI.DrawTexture(new Rect(0, 0, screenWidth, screenHeight), black);
		 
		 
	}
}
