/*
 * Builds the in-game HUD and keeps it in step with the player's input and stats. Start loads
 * button textures, instantiates the HUD prefabs at viewport positions, then finds each clone by
 * its "(Clone)" name and sizes and centres the four touch buttons. Update reads the same
 * references every frame, so it depends on Start having run first. Each frame it swaps button
 * textures from InputController output, writes bolts, time and height text from PlayerStats and
 * the transform, saves a new height record to PlayerPrefs, and rescales the life bar.
 */
using UnityEngine;

[System.Serializable]
public class PlayerGUI : MonoBehaviour 
{
	//components
	private InputController inputController;
	private PlayerStats playerStats;
	private Transform playerGUI;
	
	//GUITexts & Textures
	private GUIText bolts;
	private GUIText time;
	private GUIText points;
	
	private GUITexture guiTop;
	private GUITexture buttonLeft;
	private GUITexture buttonRight;
	private GUITexture buttonShoot;
	private GUITexture buttonJump;
	private GUITexture lifeBg;
	private GUITexture lifeFull;
	private GUITexture black;
	
	//ButtonTextures
	private Texture2D[] controllerButtonLeft;
	private Texture2D[] controllerButtonRight;
	private Texture2D[] controllerButtonJump;
	private Texture2D[] controllerButtonShoot;
	
	private float alphaVelocity = 0;
	private bool visible;
	private float alpha = 0.5f;
	
	private bool loading;
	
	//others
	private int lifeFactor;
	private int lang;
	private float screenWidth;
	private float screenHeight;
	
	//startlife
	private float startLife;
	
	public virtual void Start () 
	{	
		//size
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		//get components
		inputController = (InputController)transform.GetComponent(typeof(InputController));
		playerStats = (PlayerStats)transform.GetComponent(typeof(PlayerStats));
		
		lang = PlayerPrefs.GetInt ("language");
		
		//instantiate
		controllerButtonLeft = new Texture2D[2];
		controllerButtonRight = new Texture2D[2];
		controllerButtonJump = new Texture2D[2];
		controllerButtonShoot = new Texture2D[2];

		controllerButtonLeft[0] = (Texture2D)Resources.Load("playerGUI/button_left", typeof(Texture2D));
		controllerButtonRight[0] = (Texture2D)Resources.Load("playerGUI/button_right", typeof(Texture2D));
		controllerButtonJump[0] = (Texture2D)Resources.Load("playerGUI/button_jump", typeof(Texture2D));
		controllerButtonShoot[0] = (Texture2D)Resources.Load("playerGUI/button_shoot", typeof(Texture2D));
		
		controllerButtonLeft[1] = (Texture2D)Resources.Load("playerGUI/button_left_active", typeof(Texture2D));
		controllerButtonRight[1] = (Texture2D)Resources.Load("playerGUI/button_right_active", typeof(Texture2D));
		controllerButtonJump[1] = (Texture2D)Resources.Load("playerGUI/button_jump_active", typeof(Texture2D));
		controllerButtonShoot[1] = (Texture2D)Resources.Load("playerGUI/button_shoot_active", typeof(Texture2D));
		
		// Legacy GUITexture and GUIText objects read x and y as viewport fractions (0 to 1) and z
		// as draw order, so lifeFull at z -1 draws over lifeBg at z -2.
		Instantiate(Resources.Load("playerGUI/playerGUI"), Vector3.zero, Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/tex_guiTop"), new Vector3(0.5f, 0.91f, -0.5f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/tex_lifeBg"), new Vector3(0.256f, 0.916f, -2f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/tex_lifeFull"), new Vector3(0.256f, 0.916f, -1f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/but_jump"), new Vector2(0.94f, 0.2f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/but_shoot"), new Vector2(0.82f, 0.1f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/but_left"), new Vector2(0.06f, 0.2f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/but_right"), new Vector2(0.18f, 0.1f), Quaternion.identity);
		
		Instantiate(Resources.Load("playerGUI/txt_bolts"), new Vector2(0.49f, 0.91f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/txt_time"), new Vector2(0.62f, 0.91f), Quaternion.identity);
		Instantiate(Resources.Load("playerGUI/txt_points"), new Vector2(0.78f, 0.91f), Quaternion.identity);
		
		// Unity names instantiated objects with a "(Clone)" suffix, so these lookups only work
		// after the Instantiate calls above.
		playerGUI = GameObject.Find("playerGUI(Clone)").transform;
		guiTop = (GUITexture)GameObject.Find("tex_guiTop(Clone)").GetComponent(typeof(GUITexture));
		lifeBg = (GUITexture)GameObject.Find("tex_lifeBg(Clone)").GetComponent(typeof(GUITexture));
		lifeFull = (GUITexture)GameObject.Find("tex_lifeFull(Clone)").GetComponent(typeof(GUITexture));
		
		bolts = (GUIText)GameObject.Find("txt_bolts(Clone)").GetComponent(typeof(GUIText));
		time = (GUIText)GameObject.Find("txt_time(Clone)").GetComponent(typeof(GUIText));
		points = (GUIText)GameObject.Find("txt_points(Clone)").GetComponent(typeof(GUIText));
		
		buttonLeft = (GUITexture)GameObject.Find("but_left(Clone)").GetComponent(typeof(GUITexture));
		buttonRight = (GUITexture)GameObject.Find("but_right(Clone)").GetComponent(typeof(GUITexture));
		buttonShoot = (GUITexture)GameObject.Find("but_shoot(Clone)").GetComponent(typeof(GUITexture));
		buttonJump = (GUITexture)GameObject.Find("but_jump(Clone)").GetComponent(typeof(GUITexture));
		
		//startlife
		startLife = lifeFull.transform.localScale.x;
		//resizebuttons
		Rect inset;
		inset = buttonLeft.pixelInset;
		// The expression reduces to 12% of screen width, used for both sides so the button stays
		// square; at 1280x720 it is 720/100*12*1280/720 = 153.6 pixels.
		inset.height = inset.width =
			screenHeight/100*12 * screenWidth/screenHeight;
		buttonLeft.pixelInset = inset;
		inset = buttonRight.pixelInset;
		inset.height = inset.width =
			screenHeight/100*12 * screenWidth/screenHeight;
		buttonRight.pixelInset = inset;
		inset = buttonShoot.pixelInset;
		inset.height = inset.width =
			screenHeight/100*12 * screenWidth/screenHeight;
		buttonShoot.pixelInset = inset;
		inset = buttonJump.pixelInset;
		inset.height = inset.width =
			screenHeight/100*12 * screenWidth/screenHeight;
		buttonJump.pixelInset = inset;
		
		//resetpos
		inset = buttonLeft.pixelInset;
		inset.x = - inset.width/2;
		inset.y = - inset.height/2;
		buttonLeft.pixelInset = inset;
		
		inset = buttonRight.pixelInset;
		inset.x = - inset.width/2;
		inset.y = - inset.height/2;
		buttonRight.pixelInset = inset;
		
		inset = buttonShoot.pixelInset;
		inset.x = - inset.width/2;
		inset.y = - inset.height/2;
		buttonShoot.pixelInset = inset;
		
		inset = buttonJump.pixelInset;
		inset.x = - inset.width/2;
		inset.y = - inset.height/2;
		buttonJump.pixelInset = inset;
	}
	
	public virtual void Update () 
	{
		//change button
		buttonLeft.texture = inputController.GetOutputX() != -1 ? 
				controllerButtonLeft[0] : controllerButtonLeft[1];
		buttonRight.texture = inputController.GetOutputX() != 1 ? 
				controllerButtonRight[0] : controllerButtonRight[1];
		
		buttonShoot.texture = !inputController.GetOutputShoot() ? 
				controllerButtonShoot[0] : controllerButtonShoot[1];
		buttonJump.texture = !inputController.GetOutputJump() ? 
				controllerButtonJump[0] : controllerButtonJump[1];
		
		//set texttexts
		bolts.text = playerStats.GetBolts().ToString();
		time.text = playerStats.GetCurrentTimeParsed();
		
		//set highscore
		points.text = (transform.position.y*2).ToString("F0")+"m";
			
		// The record is stored only when the height exceeds it, and the cast truncates, so 24.6 is
		// saved as 24.
		if(transform.position.y*2 > PlayerPrefs.GetInt("record")) PlayerPrefs.SetInt("record", (int)(transform.position.y*2));
		
		//resize life
		Vector3 lifeScale = lifeFull.transform.localScale;
		// Width grows linearly with life; with startLife 0.4, a life of 5 gives 5*0.4/10 = 0.2.
		lifeScale.x = playerStats.GetLife()*startLife/10;
		lifeFull.transform.localScale = lifeScale;
		
		//starlifePos
		Vector3 lifePos = lifeFull.transform.position;
		// The centre is placed half the width to the right of 0.095, which keeps the bar's left
		// edge fixed at 0.095 as it shrinks; a width of 0.2 puts the centre at 0.195.
		lifePos.x = (0.095f + (lifeFull.transform.localScale.x/2));
		lifeFull.transform.position = lifePos;
		
		
		// While loading is set, alpha eases toward 0 with a 0.5 second smoothing time. Once it
		// drops to 0.01 or below, the flag is cleared and the HUD child named "black" is
		// destroyed, so this branch does nothing afterwards.
		if(loading)
		{
			if(alpha > 0.01f)
			{
				alpha = Mathf.SmoothDamp(alpha, 0f, ref alphaVelocity, 0.5f);
				Color blackColor = black.color;
				blackColor.a = alpha;
				black.color = blackColor;
			}
			else
			{
				loading = false;
				Destroy (playerGUI.Find("black").gameObject);
			}
		}
		
	}
}
