/*
 * Plays the intro camera flight, then hands control to the game. Start queues two rotations, at 1
 * s and 13 s, and a 15-second move whose completion calls StartGame. Until then, a touch anywhere
 * starts the game at once. StartGame stops all tweens, sets the final camera angle, and enables
 * PlayerGUI, InputController and CameraController. While the static isGameOver is true, the camera
 * controller is switched off and a slow pull-back is started.
 */
using UnityEngine;
[System.Serializable]
public class Intro : MonoBehaviour
{
	public GameObject mainCam;
	private int count;
	private int i;
	private bool buttonStart = false;
	private Touch touch;
	private bool stillTouch = false;
	private Vector2 touchPos;
	private float screenWidth;
	private float screenHeight;
	private bool isGameStarted = false;
	[System.NonSerialized]
	public static bool isGameOver = false;
	public virtual void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}
	public virtual void Start()
	{
		iTween.RotateTo( mainCam, iTween.Hash( "x", 410f, "y", 0f, "z", 0f, "time", 2, "delay", 1f, "easetype", iTween.EaseType.easeInOutSine ) );
		iTween.RotateTo( mainCam, iTween.Hash( "x", 345f, "y", 0f, "z", 0f, "time", 2, "delay", 13f, "easetype", iTween.EaseType.easeInOutSine ) );
		iTween.MoveTo( mainCam, iTween.Hash( "x", 2.2f, "y", 1.3f, "z", -24, "time", 15, "delay", 0.5f, "oncomplete", "StartGame", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeInOutSine ) );
	}
	public virtual void Update()
	{
		if( !isGameStarted )
		{
			count = Input.touchCount;
			i = 0;
			while( i < count )
			{
				touch = Input.GetTouch( i );
				stillTouch = ( touch.phase != TouchPhase.Ended ) && ( touch.phase != TouchPhase.Canceled );
				// The zone covers the whole screen, with strict bounds at its edges.
				buttonStart = SetTouch( ( screenWidth / 100 * 0 ), ( screenWidth / 100 * 100 ), ( screenHeight / 100 * 0 ), ( screenHeight / 100 * 100 ) );
				if( buttonStart )
				{
					StartGame();
				}
				i++;
			}
		}
		// This check runs every frame, whether or not the game has started.
		if( isGameOver )
		{
			( (CameraController)mainCam.transform.GetComponent( typeof( CameraController ) ) ).enabled = false;
			mainCam.transform.Find( "parsys_bravo" ).gameObject.active = true;
			iTween.MoveTo( mainCam, iTween.Hash( "x", 2.2f, "y", 1.3f, "z", -28, "time", 80, "delay", 0.5f, "oncomplete", "StartGame", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeInQuad ) );
		}
	}
	public virtual bool SetTouch( float xmin, float xmax, float ymin, float ymax )
	{
		touchPos = touch.position;
		return ( touchPos.x > xmin ) && ( touchPos.x < xmax ) && ( touchPos.y > ymin ) && ( touchPos.y < ymax );
	}
	public virtual void StartGame()
	{
		print( "start game" );
		isGameStarted = true;
		// Stopping every tween can leave the camera partway through a rotation, so the next line
		// sets the final angle directly.
		iTween.Stop();
		mainCam.transform.rotation = Quaternion.Euler( 345, 0, 0 );
		( (PlayerGUI)this.gameObject.transform.GetComponent( typeof( PlayerGUI ) ) ).enabled = true;
		( (InputController)this.gameObject.transform.GetComponent( typeof( InputController ) ) ).enabled = true;
		( (CameraController)mainCam.transform.GetComponent( typeof( CameraController ) ) ).enabled = true;
	}
}
