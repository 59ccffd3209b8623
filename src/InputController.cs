/*
 * Turns touches into virtual controls using fixed percentages of the screen size. In the bottom
 * 40% of the screen, left covers 0–10% of the width, right 10–40%, shoot 70–85% and jump 85–100%.
 * Home is the top-right area, 70–100% of the width and 80–100% of the height. Each frame every
 * touch is tested against all zones, and the output fields keep their values between frames. Other
 * scripts read the outputs through the getters, and SetHome clears the home press.
 */
using UnityEngine;
[System.Serializable]
public class InputController : MonoBehaviour
{
	private int count;
	private int i;
	private Touch touch;
	private bool stillTouch = false;
	private bool touchJump = false;
	private bool touchLeft = false;
	private bool touchRight = false;
	private bool touchHome = false;
	private bool touchCheat = false;
	private bool touchShoot = false;
	private int jumpId = 0;
	private int xId = 0;
	private int homeId = 0;
	private int cheatId = 0;
	private int shootId = 0;
	private Vector2 touchPos;
	private bool aiming = false;
	private float outputX = 0;
	private bool outputJump = false;
	private bool outputShoot = false;
	private bool outputHome = false;
	private float screenWidth;
	private float screenHeight;
	public virtual void Awake()
	{
		// The screen size is read once, so the zones do not follow later resolution changes.
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}
	public virtual void Update()
	{
		count = Input.touchCount;
		for( i = 0; i < count; i++ )
		{
			touch = Input.GetTouch( i );
			stillTouch = ( touch.phase != TouchPhase.Ended ) && ( touch.phase != TouchPhase.Canceled );
			// SetTouch reads the touch field assigned just above. The bounds are strict, so a
			// touch exactly on an edge counts for neither zone.
			touchLeft = SetTouch( ( screenWidth / 100 * 0 ), ( screenWidth / 100 * 10 ), ( screenHeight / 100 * 0 ), ( screenHeight / 100 * 40 ) );
			touchRight = SetTouch( ( screenWidth / 100 * 10 ), ( screenWidth / 100 * 40 ), ( screenHeight / 100 * 0 ), ( screenHeight / 100 * 40 ) );
			touchHome = SetTouch( ( screenWidth / 100 * 70 ), ( screenWidth / 100 * 100 ), ( screenHeight / 100 * 80 ), ( screenHeight * 100 / 100 ) );
			touchShoot = SetTouch( ( screenWidth / 100 * 70 ), ( screenWidth / 100 * 85 ), ( screenHeight / 100 * 0 ), ( screenHeight / 100 * 40 ) );
			touchJump = SetTouch( ( screenWidth / 100 * 85 ), ( screenWidth / 100 * 100 ), ( screenHeight / 100 * 0 ), ( screenHeight / 100 * 40 ) );
			if( touchLeft )
			{
				outputX = ( ( !stillTouch ) ? ( 0 ) : ( -1 ) );
				xId = i;
			}
			else
			{
				if( touchRight )
				{
					outputX = ( ( !stillTouch ) ? ( 0 ) : ( 1 ) );
					xId = i;
				}
				else
				{
					// A touch outside both direction zones releases the x input only if that touch
					// index set it last. Another finger elsewhere therefore does not cancel
					// movement.
					if( xId == i )
					{
						outputX = 0;
					}
				}
			}
			if( touchJump )
			{
				outputJump = stillTouch;
				jumpId = i;
			}
			else
			{
				if( jumpId == i )
				{
					outputJump = false;
				}
			}
			if( touchHome )
			{
				// Home turns on when a touch begins in its zone and turns off when that touch ends
				// there.
				if( touch.phase == TouchPhase.Began )
				{
					outputHome = true;
				}
				else
				{
					if( !stillTouch )
					{
						outputHome = false;
					}
				}
			}
			if( touchShoot )
			{
				outputShoot = stillTouch;
				shootId = i;
			}
			else
			{
				if( shootId == i )
				{
					outputShoot = false;
				}
			}
		}
	}
	/// <summary>
	/// The touch field must already hold the touch being tested.
	/// </summary>
	public virtual bool SetTouch( float xmin, float xmax, float ymin, float ymax )
	{
		touchPos = touch.position;
		return ( touchPos.x > xmin ) && ( touchPos.x < xmax ) && ( touchPos.y > ymin ) && ( touchPos.y < ymax );
	}
	public virtual void SetHome()
	{
		outputHome = false;
	}
	public virtual float GetOutputX()
	{
		return outputX;
	}
	public virtual bool GetOutputJump()
	{
		return outputJump;
	}
	public virtual bool GetOutputShoot()
	{
		return outputShoot;
	}
	public virtual bool GetOutputHome()
	{
		return outputHome;
	}
}
