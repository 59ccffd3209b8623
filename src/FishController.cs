/*
 * Makes a fish leap over and over. Each unpaused frame adds currentSpeed to its height and takes
 * gravity from currentSpeed, giving a frame-counted arc that does not use Time.deltaTime. When the
 * fish drops below its start, it snaps back, points up, and waits `wait` seconds.
 */
using UnityEngine;
[System.Serializable]
public class FishController : MonoBehaviour
{
	private float speed = 0.5f;
	private int height = 5;
	public int wait = 1;
	private float gravity = 0.01f;
	private float startX;
	private float startY;
	private float startZ;
	private float currentY;
	private float currentSpeed;
	private float targetY;
	private float currentAngle;
	private float targetAngle;
	private bool isWaiting = false;
	public virtual void Awake()
	{
		startX = this.transform.position.x;
		startY = this.transform.position.y;
		startZ = this.transform.position.z;
		currentY = startY;
		currentSpeed = speed;
	}
	public virtual void Update()
	{
		if( !isWaiting )
		{
			Vector3 position = this.transform.position;
			position.y = currentY;
			this.transform.position = position;
			// With speed 0.5 and gravity 0.01, the fish peaks after 50 frames about 12.75 units
			// up. It is back below the start about 100 frames after launch.
			currentY += currentSpeed;
			currentSpeed -= gravity;
		}
		if( startY > currentY )
		{
			currentSpeed = speed;
			currentY = startY;
			iTween.RotateTo( this.gameObject, new Vector3( 270, 90, 0 ), 0.1f );
			StartCoroutine( Wait() );
			this.transform.position = new Vector3( startX, startY, startZ );
		}
		// After 10 frames, currentSpeed falls below 0.4. From then on, each frame restarts a slow
		// four-second rotation that tips the fish nose down.
		if( currentSpeed < 0.4f )
		{
			iTween.RotateTo( this.gameObject, new Vector3( 89, 90, 0 ), 4 );
		}
	}
	public virtual System.Collections.IEnumerator Wait()
	{
		isWaiting = true;
		yield return new WaitForSeconds( wait );
		isWaiting = false;
	}
}
