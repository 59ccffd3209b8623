/*
 * Bobs the item container up and down and spins each child item around its up axis. Kill is a
 * coroutine for a collected item. It disables the item's collider, floats it up while shrinking
 * it, and spawns the edelweiss particle effect there. An item named "chocolate" comes back after
 * three seconds.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ItemController : MonoBehaviour
{
	private float delta;
	private ArrayList killed;
	private GameObject parsys_edelweiss;
	public virtual void Awake()
	{
		killed = new ArrayList();
	}
	public virtual void Update()
	{
		// PingPong over 2 runs 0→2→0, so delta sweeps from -1 to 1 and back. Used as a speed, this
		// moves the container up and down smoothly.
		delta = Mathf.PingPong( Time.time, 2 ) - 1;
		Vector3 position = this.transform.position;
		position.y += delta * Time.deltaTime;
		this.transform.position = position;
		foreach( Transform item in this.transform )
		{
			foreach( object killedItem in killed )
			{
				if( item == killedItem )
				{
					Vector3 itemPosition = item.position;
					itemPosition.y += ( 5 - delta ) * Time.deltaTime * 2;
					item.position = itemPosition;
				}
			}
			// The spin is 50 degrees per second, independent of frame rate.
			item.Rotate( Vector3.up * 50 * Time.deltaTime );
		}
	}
	public virtual System.Collections.IEnumerator Kill( Transform item )
	{
		// Turning off the collider stops the item from being collected again while it is hidden.
		item.collider.enabled = false;
		iTween.MoveBy( item.gameObject, new Vector3( 0, 3, 0 ), 1 );
		iTween.ScaleTo( item.gameObject, new Vector3( 0, 0, 0 ), 1 );
		parsys_edelweiss = (GameObject)Instantiate( Resources.Load( "items/parsys_edelweiss" ), item.position, Quaternion.identity );
		if( item.name == "chocolate" )
		{
			// For chocolate, the item waits three seconds, then the collider is turned back on and
			// both tweens are reversed.
			yield return new WaitForSeconds( 3 );
			item.collider.enabled = true;
			iTween.MoveBy( item.gameObject, new Vector3( 0, -3, 0 ), 1 );
			iTween.ScaleTo( item.gameObject, new Vector3( 1, 1, 1 ), 1 );
		}
	}
}
