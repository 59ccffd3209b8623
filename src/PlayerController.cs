using UnityEngine;
using System.Collections;

// moves the player from the touch controls: walking, jumping, shooting and the pause menu
[System.Serializable]
public class PlayerController : MonoBehaviour {
	public float walkSpeed = 6;
	public float boostSpeed = 12; // speed while the chocolate lasts
	public float boostTime = 5;
	public float jumpSpeed = 12;
	public float gravity = 30;
	public float shootRange = 15; // how far a bolt flies
	public float hitTime = 0.4f;  // how long a hit stops the player
	
	private CharacterController ccontroller;
	private InputController inputController;
	private PlayerStats playerStats;
	private PlayerPause playerPause;
	
	private Vector3 moveDirection = Vector3.zero;
	private float speed;
	private int facing = 1; // 1 looks right, -1 left
	private bool stiff;     // killed: no more control
	private float hitEnd;   // no control until this time
	private bool shooting;  // the shoot button was down in the last frame
	private bool paused;
	private float pauseStart;
	
	public void Awake () {
		ccontroller = (CharacterController)transform.GetComponent(typeof(CharacterController));
		inputController = (InputController)transform.GetComponent(typeof(InputController));
		playerStats = (PlayerStats)transform.GetComponent(typeof(PlayerStats));
		playerPause = (PlayerPause)transform.GetComponent(typeof(PlayerPause));
		speed = walkSpeed;
	}
	
	public void Update () {
		// home opens the pause menu; when it closes, the paused time is given back
		if(inputController.GetOutputHome() && !paused && !stiff) {
			inputController.SetHome();
			pauseStart = Time.time;
			paused = true;
			playerPause.enabled = true;
		}
		if(paused && !playerPause.enabled) {
			paused = false;
			playerStats.Pause(pauseStart);
		}
		
		moveDirection.x = 0;
		if(!stiff && Time.time > hitEnd) {
			if(inputController.GetOutputX() != 0) facing = (int)inputController.GetOutputX();
			moveDirection.x = inputController.GetOutputX() * speed;
			
			if(ccontroller.isGrounded && inputController.GetOutputJump())
				moveDirection.y = jumpSpeed;
			
			// one bolt for each press of the shoot button
			if(inputController.GetOutputShoot() && !shooting && playerStats.GetBolts() > 0)
				Shoot();
			shooting = inputController.GetOutputShoot();
		}
		
		// gravity
		if(ccontroller.isGrounded && moveDirection.y < 0) moveDirection.y = 0;
		moveDirection.y -= gravity * Time.deltaTime;
		ccontroller.Move(moveDirection * Time.deltaTime);
	}
	
	// the bolt kills the nearest enemy in front of the player, at about the same height
	public void Shoot () {
		playerStats.BoltUsed();
		EnemyController target = null;
		float nearest = shootRange;
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("enemy")) {
			float distance = (enemy.transform.position.x - transform.position.x) * facing;
			if(distance > 0 && distance < nearest && Mathf.Abs(enemy.transform.position.y - transform.position.y) < 2 && enemy.transform.collider) {
				nearest = distance;
				target = (EnemyController)enemy.GetComponent(typeof(EnemyController));
			}
		}
		if(target) target.Kill();
	}
	
	// chocolate makes the player faster for a while
	public IEnumerator Boost () {
		speed = boostSpeed;
		yield return new WaitForSeconds(boostTime);
		speed = walkSpeed;
	}
	
	// stop and shake the player
	public void Hit () {
		hitEnd = Time.time + hitTime;
		iTween.RotateTo(gameObject, iTween.Hash("z", 15f, "time", hitTime/2));
		iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", hitTime/2, "delay", hitTime/2));
	}
	
	// a killed body is stiff
	public void Killed (bool status) {
		stiff = status;
	}
}
