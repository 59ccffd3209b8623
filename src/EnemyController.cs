/*
 * Moves an enemy back and forth along x between its own starting x and the x of a sibling "target"
 * under its parent, or keeps it still when the parent is tagged "stand". Update walks it with a
 * CharacterController and starts the Turn coroutine near either end. Turn eases the yaw toward
 * targetAngle through fields shared with its callers. Patrouille(false) stops the walk and faces
 * the "tell_player" object, and Patrouille(true) resumes it. Kill stops all movement and destroys
 * the parent two seconds later.
 */
using UnityEngine;
[System.Serializable]
public class EnemyController : MonoBehaviour
{
	public int walkSpeed;
	public int gravity;
	private EnemyAnimation enemyAnimation;
	private CharacterController characterController;
	private Transform tellPlayer;
	private bool stand = false;
	private bool grounded;
	private bool posIsRight = false;
	private bool attacking = false;
	private float posA;
	private float posB;
	private float curpos;
	private int moveFactor;
	private int currentAngle;
	private int targetAngle;
	private int startAngle;
	private float t = 0.0f;
	private Vector3 moveDirection = Vector3.zero;
	public virtual void Awake()
	{
		tellPlayer = GameObject.Find( "tell_player" ).transform;
		enemyAnimation = ( (EnemyAnimation)(this.transform.GetComponent( typeof( EnemyAnimation ) )) );
		characterController = ( (CharacterController)(this.transform.GetComponent( typeof( CharacterController ) )) );
		currentAngle = (int)this.transform.eulerAngles.y;
		// Stand enemies skip reading the patrol ends, so posA and posB stay at zero. This is
		// harmless because Update returns at once when stand is set.
		if( this.transform.parent.tag == "stand" )
		{
			stand = true;
			return;
		}
		posA = this.transform.position.x;
		posB = this.transform.parent.Find( "target" ).position.x;
		if( posA < posB )
		{
			posIsRight = true;
		}
	}
	public virtual void Update()
	{
		if( attacking || stand )
		{
			return;
		}
		grounded = characterController.isGrounded;
		curpos = this.transform.position.x;
		// Within 0.5 units of an end, walk toward the other end. A moveFactor of 1 gives
		// targetAngle 90 and -1 gives 270.
		if( Mathf.Abs( posA - curpos ) < 0.5f )
		{
			moveFactor = ( ( posIsRight ) ? ( 1 ) : ( -1 ) );
			targetAngle = 180 - ( 90 * moveFactor );
			StartCoroutine( Turn() );
		}
		if( Mathf.Abs( posB - curpos ) < 0.5f )
		{
			moveFactor = ( ( posIsRight ) ? ( -1 ) : ( 1 ) );
			targetAngle = 180 - ( 90 * moveFactor );
			StartCoroutine( Turn() );
		}
		if( grounded )
		{
			// On the ground the vertical speed is reset to zero, so gravity only builds up while
			// airborne.
			moveDirection = new Vector3( walkSpeed * moveFactor, 0, 0 );
		}
		else
		{
			moveDirection.x = walkSpeed * moveFactor;
		}
		moveDirection.y -= gravity * Time.deltaTime;
		characterController.Move( moveDirection * Time.deltaTime );
	}
	public virtual System.Collections.IEnumerator Turn()
	{
		startAngle = currentAngle;
		// All running Turn coroutines share t, startAngle and targetAngle.
		while( t <= 1.0f )
		{
			// t grows by twice deltaTime, so one turn lasts about half a second.
			t += Time.deltaTime * 2.0f;
			currentAngle = (int)Mathf.Lerp( startAngle, targetAngle, t );
			Vector3 rotation = this.transform.eulerAngles;
			rotation.y = currentAngle;
			this.transform.eulerAngles = rotation;
			yield return null;
		}
		// Resetting t lets the next Turn start from the beginning of the ease.
		t = 0;
	}
	public virtual void Patrouille( bool status )
	{
		// This acts only on a change of state, because attacking is the opposite of status. A
		// repeated call with the same status does nothing.
		if( attacking == status )
		{
			attacking = !status;
			if( status )
			{
				targetAngle = 180 - ( 90 * moveFactor );
				StartCoroutine( Turn() );
			}
			else
			{
				// The enemy faces 270 when the player is at or left of it, and 90 otherwise.
				targetAngle = ( ( tellPlayer.position.x <= this.transform.position.x ) ? ( 270 ) : ( 90 ) );
				StartCoroutine( Turn() );
			}
			enemyAnimation.Patrouille( status );
		}
	}
	public virtual void Kill()
	{
		enemyAnimation.Killed();
		walkSpeed = 0;
		// Setting attacking makes Update return early, so a killed enemy no longer moves.
		attacking = true;
		Destroy( this.transform.collider );
		Destroy( characterController );
		Destroy( this.transform.parent.gameObject, 2 );
	}
}
