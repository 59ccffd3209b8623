using UnityEngine;
using System.Collections;

// this script takes care of the player's statistics
[System.Serializable]
public class PlayerStats : MonoBehaviour{
	//----------------->	PRIVATE OBJECTS		<-------------------\\
	
	private PlayerOverview playerOverview;
	private CharacterController ccontroller;
	private CameraController cameraController;
	private PlayerController playerController;
	private PlayerAnimation playerAnimation;
	private PlayerGameOver playerGameOver;
	private InputController inputController;
	private EnemyController enemyController;
	private ItemController itemController;
	
	private GameObject item; // current tagged item
	
	
	//-------------------------------------------------------
	
	
	
	//----------------->	PRIVATE VARIABLES		<-------------------\\
	
	#region private var
	public int maxLife = 10;  // maximales Leben
	private int life;  // Leben (anfangs gleich maxLife)
	private int points; // Anzahl Edelweisse
	private int bolts;  // Anzahl leidiger Schrauben
	
	private bool killed; // Spieler ist tot
	public bool apple;  // Ob der Apfel für dieses Level gefangen wurde
	private bool isTimeOver; // heißt, es is nix mehr da
	private int lastSecond; // führt die Zählung der letzten 10 Sekunden
	
	private float lastlife = 0;
	private float liferepeat = 1;
	private float lasthit;
	private float hitrepeat = 1;
	
	private bool walkingAway;
	
	private int currentLevel; // aktuelles Level
	
	private float currentTime; // aktuell verstrichene Zeit
	private float startTime; // Startzeit von Time.time; Zeit bereits erreicht
	private int targetTime; // Erwartete Zeit
	
	private string seconds; // für "nice parse", damit 2:00 nicht 2:0 wird


	

	#endregion	
	public static float startSeconds; // in variable for third party
	public static float restSeconds; // restseconds
	
	private int targetPoints;
	
	private int	i;
	
	//-------------------------------------------------------
	
	
	//---------------->	PRIVATE COLLISION STUFF		<-------------------\\
	
	private string col_tag;
	
	//-------------------------------------------------------
	
	
	//----------------->	SOUND		<-------------------\\
	
	// objects 
	private AudioClip  edelweissSound; 
	private AudioClip  chocolateSound;
	private AudioClip  cheeseSound;
	private AudioClip  killedSound;
	private AudioClip  boltsSound;
	private AudioClip  appleSound;
	private AudioClip  gotHitSound;
	private AudioClip  timeupSound;
	private AudioClip  clockSound;
	
	// variables
	private float effect;
	private float sound;
	
	//-------------------------------------------------------
	
	private ParticleSystem parsys_cheese;
	private ParticleSystem parsys_cloud;
	
	//-------------------------------------------------------
	
	
	public void Awake () {
		playerOverview = (PlayerOverview)transform.GetComponent(typeof(PlayerOverview));
		ccontroller = (CharacterController)transform.GetComponent(typeof(CharacterController));
		playerController = (PlayerController)transform.GetComponent(typeof(PlayerController));
		playerAnimation = (PlayerAnimation)transform.GetComponent(typeof(PlayerAnimation));
		inputController = (InputController)transform.GetComponent(typeof(InputController));
		
		cameraController = (CameraController)GameObject.Find("camera").GetComponent(typeof(CameraController));
		playerGameOver = (PlayerGameOver)transform.GetComponent(typeof(PlayerGameOver));
		itemController = (ItemController)GameObject.Find("items").GetComponent(typeof(ItemController));
		parsys_cheese = (ParticleSystem)transform.FindChild("parsys_cheese").GetComponent(typeof(ParticleSystem));
		
		
		//LOAD AUDIO--->
		
		edelweissSound = (AudioClip)Resources.Load("audio/edelweiss");
		chocolateSound = (AudioClip)Resources.Load("audio/chocolate");
		cheeseSound = (AudioClip)Resources.Load("audio/cheese");
		killedSound = (AudioClip)Resources.Load("audio/killed");
		gotHitSound = (AudioClip)Resources.Load("audio/gotHit");
		boltsSound = (AudioClip)Resources.Load("audio/bolts");
		timeupSound = (AudioClip)Resources.Load("audio/timeup");
		clockSound = (AudioClip)Resources.Load("audio/clock");
		
		//<---------
		
		// the level that the map started
		currentLevel = PlayerPrefs.GetInt("currentLevel", 1);
		targetTime = PlayerPrefs.GetInt("targetTime"+(currentLevel-1), 0);
		targetPoints = PlayerPrefs.GetInt("targetPoints"+(currentLevel-1), 0);
		
		life = maxLife;
		startTime = Time.time;
		// startSeconds is static and shared, so it is reset to 100 for each new player. Clock
		// pickups add to it.
		startSeconds = 100;
		
		effect = PlayerPrefs.GetFloat("effect", 1f);
		sound = PlayerPrefs.GetFloat("sound", 0.5f);

		
		transform.Find("Tell").audio.volume = sound;
		
	}
	
	public void Update () {
		// verbleibende Zeit berechnen
		currentTime = Time.time - startTime;	
		// With startSeconds 100 and 95.3 s elapsed, this gives 4.7.
		restSeconds = startSeconds - currentTime;
		if(restSeconds < 10)
		{
			// Below 10 s, the tick plays once each time the whole second changes: 9.8 gives 9,
			// then 8.x gives 8.
			if(lastSecond != Mathf.Floor(restSeconds)) {
				lastSecond = (int)Mathf.Floor(restSeconds);
				audio.PlayOneShot(timeupSound, effect);
			}
		}
			
		
		// wenn zeit abgelaufen ist:
		if(restSeconds < 1 && !isTimeOver)
		{	
			isTimeOver = true;
			Fall();
		}
	}
	
	
	
	// function for all kinds of collisions, with cheese, chocolate etc.
	public IEnumerator OnTriggerEnter (Collider col) {
		item = col.gameObject;
		col_tag = item.tag;
		
		// cheese
		if(col_tag == "cheese") {
			
			// gives you two lifes
			AddLife(2);		
			
			// sound effects
			audio.PlayOneShot(cheeseSound, effect);
			
			// kill the cheese
			StartCoroutine(itemController.Kill(item.transform));
			
			// particle effect
			parsys_cheese.enableEmission = true;
			
			// This wait uses scaled time, so it stalls while the game is paused.
			yield return new WaitForSeconds(.2f); // wait a little to turn emission off
			parsys_cheese.enableEmission = false;	
		}
		
		// chocolate
		else if(col_tag == "chocolate")	{
			
			// starts boosting sequence
			StartCoroutine(playerController.Boost());
			
			// sound effects
			audio.PlayOneShot(chocolateSound, effect);
			
			// kill the chocolate
			StartCoroutine(itemController.Kill(item.transform));	
		}
		
		// edelweiss
		else if(col_tag == "edelweiss")	{
			
			// count up the points
			points += 1;
			
			// sound effects
			audio.PlayOneShot(edelweissSound, effect);
			
			// kill the edelweiss
			StartCoroutine(itemController.Kill(item.transform));
		}
		// clock
		else if(col_tag == "clock")	{
			
			// adds additional seconds
			startSeconds += 30;
			
			// sound effects
			audio.PlayOneShot(clockSound, effect);
			
			// kill the clock
			StartCoroutine(itemController.Kill(item.transform));
		}
		
		// leidige schraube
		else if(col_tag == "bolt") {
			
			// count up the bolts
			bolts += 2;
			
			// sound effects
			audio.PlayOneShot(boltsSound, effect);
			
			// kill the bolt
			StartCoroutine(itemController.Kill(item.transform));
		}
		
		// fish
		else if(col_tag == "fish") 	{
			
			// take two lifes
			SubtractLife(2);
		}
		
		// apple
		else if(col_tag == "apple") {
			AppleFound();
			StartCoroutine(itemController.Kill(item.transform));
		}
		
		// deathzone
		else if(col_tag == "deathzone") {
			
			// kills the player
			Fall();
		}
		else if(col_tag == "Finish") {
			
			// saves and exits the level
			SaveExit();
		}
		
		

	}
	
	public void OnControllerColliderHit(ControllerColliderHit col) {
		if(col.gameObject.tag == "enemy") {
			enemyController = (EnemyController)col.transform.GetComponent(typeof(EnemyController));
			
			// Every enemy contact refreshes lasthit and starts another WalkAway, even during the
			// damage cooldown.
			lasthit = Time.time;
			StartCoroutine(WalkAway());
			
			// Damage is applied at most once per 0.5 s of contact. Layer 10 enemies cost 3 lives,
			// others cost 1.
			if(lastlife < Time.time)
			{
				playerController.Hit(); // stop and shake player		
				playerAnimation.Hit();  // hit animations
				if(col.gameObject.layer == 10)
					SubtractLife(3);    // take life
				else 
					SubtractLife(1);
				
				lastlife = Time.time + 0.5f;
			}
		}
		else if(col.gameObject.tag == "rocks" && lastlife < Time.time) {
			SubtractLife(2);    // take life
			lastlife = Time.time + 1;
		}
			
		
	}
	
	/// <summary>
	/// The enemy stops patrolling and resumes only if no new hit came in the last 0.5 s of the 1 s
	/// wait.
	/// </summary>
	public IEnumerator WalkAway() {
		EnemyController enemy = enemyController; // the enemy touched now, even if another is touched during the wait
		enemy.Patrouille(false);
		yield return new WaitForSeconds(1f);
		if(lasthit + 0.5f < Time.time)
			enemy.Patrouille(true);
	}
	
	// adds lifes
	public void AddLife (int n) { 
		// Capped at maxLife: with life 9 and maxLife 10, AddLife(2) gives 10.
		for(i = 0; i < n; i++) if(life < maxLife) life++;
	}
	// takes lifes
	public void SubtractLife (int n) {
		
		// cloud particle effect
		Instantiate(Resources.Load("items/parsys_cloud"), new Vector3(transform.position.x, transform.position.y+2, transform.position.z), Quaternion.identity);
		
		// sonds effect
		transform.audio.PlayOneShot(gotHitSound, effect);
		
		// Subtraction stops at 1. The step that would reach 0 calls Killed, which sets 0: life 2
		// with SubtractLife(3) goes 2→1, then Killed. The killed flag keeps Killed from running
		// twice.
		for(i = 0; i < n; i++) if(life > 1) life--; else if(!killed) Killed();
	}
	
	// player is dead
	public void Killed () {
		killed = true;
		
		// whatever number it is, if not dead = dead
		life = 0;
		
		// play die animation
		if(playerAnimation)
		{
			StartCoroutine(playerAnimation.Killed()); // animation
			playerController.Killed(true);		  // body is stiff
		}
			
		
		// sound effects
		audio.PlayOneShot(killedSound, effect);
		
		// enable gameover script only when dead
		playerGameOver.enabled = true;
	}
	
	// player falls "out of world"
	public void Fall () {
		
		// player is not dead because of falling
		
		// whatever number it is, if not dead = dead
		life = 0;
				
		// sound effects
		audio.PlayOneShot(killedSound, effect);
		
		// disable camera so there is no errors while falling or quitting
		cameraController.enabled = false;
		
		// drop thing as far as it can go :)
		ccontroller.center  += new Vector3(0, 100, 0);
		
		// enable gameover script only when dead
		playerGameOver.enabled = true;
	}
	
	
	public void SaveExit () {
		
		// save time and points
		if(PlayerPrefs.GetInt("currentPoints"+(currentLevel-1), 0) < points)
			PlayerPrefs.SetInt("currentPoints"+(currentLevel-1), points);
		// The most seconds left is kept. A stored 0 counts as no record, so the first finish
		// writes the value from GetCurrentTime, the floored remaining seconds.
		if(PlayerPrefs.GetInt("currentTime"+(currentLevel-1), 0) < GetCurrentTime() || PlayerPrefs.GetInt("currentTime"+(currentLevel-1), 0) == 0)
			PlayerPrefs.SetInt("currentTime"+(currentLevel-1), (int)GetCurrentTime());
		
		
		if(apple)
			PlayerPrefs.SetInt("apple"+(currentLevel-1), 1);
		
		PlayerPrefs.SetInt("played"+(currentLevel-1), 1);
		PlayerPrefs.SetInt("leaderboard_data", (int)GetCurrentTime()); // this run's score
		PlayerPrefs.SetInt("lastLevel", currentLevel-1);
		
		print("save and exit");
		// save level to be the furthest reached
		if(PlayerPrefs.GetInt ("furthestLevel") < currentLevel) {
			PlayerPrefs.SetInt ("furthestLevel", currentLevel);
			PlayerPrefs.SetInt ("masteredLevel", 1);
		}
		
		// go to the overview when finished
		playerOverview.enabled = true;
	}
	
	public void Pause (float delta) {
		// delta is the Time.time when the pause began. Paused at 40 and resumed at 55, startTime
		// moves 15 s later, so the pause does not count.
		startTime += Time.time-delta;
	}
	
	// use bolt
	public void BoltUsed () {
		bolts -= 1;
	}
	
	// apple found
	public void AppleFound () {
		appleSound = (AudioClip)Resources.Load("audio/apple");
		audio.PlayOneShot(appleSound, effect);
		apple = true;
	}
	
	// collected points
	public int GetCurrentPoints () {
		return points;
	}
	
	public int GetTargetPoints () {
		return targetPoints;
	}
	
	// current time
	public float GetCurrentTime () {
		return Mathf.Floor(restSeconds);
	}
	
	// time to reach
	public float GetTargetTime () {
		return Mathf.Floor(targetTime);
	}
	
	// current time in pretty format
	public string GetCurrentTimeParsed () {
		// {0:00} pads to two digits: 125.7 s gives "2:05".
		seconds = string.Format("{0:00}", Mathf.Floor(restSeconds%60));
		return Mathf.Floor(restSeconds/60)+":"+seconds;
	}
	
	// target time in pretty format
	public string GetTargetTimeParsed () {
		seconds = string.Format("{0:00}", Mathf.Floor(targetTime%60));
		return Mathf.Floor(targetTime/60)+":"+seconds;
	}
	
	// current life
	public int GetLife () {
		return life;
	}
	
	// amount of bolts available
	public int GetBolts () {
		return bolts;
	}
	
	// get the current level
	public int GetCurrentLevel () {
		return currentLevel;
	}
	
	// if level contains apple
	public bool GetApple () {
		return apple;
	}
}
