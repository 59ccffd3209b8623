/*
 * Builds the objects of one scene, chosen by its name, whenever the engine asks for that scene.
 * The names are kept in build order: the menu, then the map "level", then "level1" to "level13".
 * Build sends "menu" and "level" to their own builders, and any other name gets the same playable
 * level. Make gives each object its name, tag, parent, local position and components, and the
 * inspector values are set right after. Awake waits until the builder returns, so these values are
 * in place before the scripts wake, and lookups by name or tag find the whole scene.
 */
using System;
using UnityEngine;

// The scenes' objects, as the game's scenes hold them: names, tags, components and inspector values that the
// scripts look up. The scenes themselves (art, models, lights) are not here.
public static class Scenes
{
	public const int levelCount = 13;
	/// <summary>
	/// Index 0 is the menu, index 1 is the map, and level i is at index i + 1, so loading "level5"
	/// gives Application.loadedLevel 6.
	/// </summary>
	public static readonly string[] names = new string[levelCount + 2];

	static Scenes()
	{
		names[0] = "menu";
		names[1] = "level";
		for (int i = 1; i <= levelCount; i++) names[i + 1] = "level" + i;
	}

	public static void Build(string name)
	{
		// An unknown name also builds the playable level.
		if (name == "menu") Menu();
		else if (name == "level") Map();
		else Level();
	}

	static GameObject Make(string name, Transform parent, float x, float y, string tag, params Type[] components)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		foreach (Type c in components) o.AddComponent(c);
		return o;
	}

	static void Menu()
	{
		GameObject menu = Make("menu", null, 0, 0, "Untagged", typeof(AudioSource), typeof(Menu));
		Make("sound", menu.transform, 0, 0, "Untagged", typeof(AudioSource));
		// leaderboardID is set before GameCenter wakes, because Awake waits until the whole scene
		// is built.
		Make("gameCenter", null, 0, 0, "Untagged", typeof(GameCenter)).GetComponent<GameCenter>().leaderboardID = "highscores";
	}

	// The map: a sign for each level, seven on the lower row and six on the upper one.
	static void Map()
	{
		GameObject camera = Make("mapCamera", null, 0, 0, "MainCamera", typeof(Camera));
		// With the screen height of 768, a unit on the map is 768 / 20 = 38.4 pixels. The sign for
		// level 1 at (-12, -4) lands at screen point (51.2, 230.4), and LevelLoader picks it from
		// a touch within 76.8 pixels of that point.
		camera.GetComponent<Camera>().orthographicSize = 10;
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject text = Make("unlockText", null, 0.5f, 0.9f, "Untagged", typeof(GUIText));
		GameObject levels = Make("levels", null, 0, 0, "Untagged", typeof(LevelLoader));
		LevelLoader loader = levels.GetComponent<LevelLoader>();
		loader.unlockGUI = text.GetComponent<GUIText>();
		loader.targetTime = new int[levelCount];
		loader.targetPoints = new int[levelCount];
		for (int i = 0; i < levelCount; i++)
		{
			// LevelLoader.Awake copies these into PlayerPrefs as targetTime0 to targetTime12 and
			// targetPoints0 to targetPoints12.
			loader.targetTime[i] = 60;
			loader.targetPoints[i] = 1;
			// Levels 1 to 7 sit at x = -12, -8, …, 12 on row y = -4, and levels 8 to 13 start
			// again at x = -12 on row y = 4.
			GameObject sign = Make("level" + (i + 1), levels.transform, -12 + (i % 7) * 4, i < 7 ? -4 : 4, "Untagged", typeof(LevelController));
			Make("light", sign.transform, 0, 0, "Untagged", typeof(Light));
			Make("screen", Make("schild", sign.transform, 0, 0, "Untagged").transform, 0, 0, "Untagged", typeof(Renderer));
			LevelController level = sign.GetComponent<LevelController>();
			level.level = i + 1;
			// Levels 4, 5, 6 and 13 get 0, and every other level gets its own number minus one
			// (level 3 gets 2).
			level.unlockLevel = i == 3 || i == 4 || i == 5 || i == 12 ? 0 : i;
			// Only level 4 (3) and level 13 (10) need points; of the other unlock values, only
			// level 5 gets unlockTime 2 and only level 6 gets unlockApple 1.
			level.unlockPoints = i == 3 ? 3 : i == 12 ? 10 : 0;
			level.unlockTime = i == 4 ? 2 : 0;
			level.unlockApple = i == 5 ? 1 : 0;
		}
		// WayPointLock flies through its children in order, so the camera visits waypoint1 before
		// waypoint2.
		GameObject waypoints = Make("waypointContainer", null, 0, 0, "Untagged", typeof(WayPointLock));
		waypoints.GetComponent<WayPointLock>().mapCamera = camera;
		Make("waypoint1", waypoints.transform, 0, 4, "Untagged");
		Make("waypoint2", waypoints.transform, 6, 6, "Untagged");
	}

	// A level to play, with one of each kind of thing that the level's scripts meet.
	static void Level()
	{
		GameObject camera = Make("camera", null, 0, 40, "MainCamera", typeof(Camera), typeof(CameraController));
		camera.transform.position = new Vector3(0, 40, -60);
		// CameraController still wakes and finds tell_player, which is made later in this builder,
		// but while it is disabled its Update does not move the camera onto the player.
		camera.GetComponent<CameraController>().enabled = false;
		Make("parsys_bravo", camera.transform, 0, 0, "Untagged", typeof(ParticleSystem)).SetActive(false);

		GameObject items = Make("items", null, 0, 0, "Untagged", typeof(ItemController));
		string[] kinds = { "cheese", "chocolate", "edelweiss", "clock", "bolt", "apple" };
		for (int i = 0; i < kinds.Length; i++)
		{
			// Each item is tagged with its own kind, and x runs from -6 for cheese to -16 for
			// apple.
			GameObject item = Make(kinds[i], items.transform, -6 - 2 * i, 2, kinds[i], typeof(Collider));
			item.GetComponent<Collider>().isTrigger = true;
			if (kinds[i] == "cheese" || kinds[i] == "clock") item.AddComponent<RotateObject>();
		}
		Trigger("fish", 20, 2, "fish").AddComponent<FishController>();
		Trigger("deathzone", 0, -20, "deathzone");
		Trigger("finish", 0, 200, "Finish");
		Trigger("storyEnd", 0, 220, "Untagged").AddComponent<StoryEnd>();
		// rocks has a collider that is not a trigger, so "meet rocks" sends
		// OnControllerColliderHit to the player instead of OnTriggerEnter.
		Make("rocks", null, -20, 1, "rocks", typeof(Collider));
		Make("resetPos", null, 0, 0, "Untagged", typeof(ResetPlayerPos));

		// the record line and its boards
		GameObject boards = Make("boards", null, 0, 0, "Untagged");
		Make("board10", boards.transform, 0, 10, "Untagged");
		Make("board100", boards.transform, 0, 100, "Untagged");
		GameObject line = Trigger("recordLine", 0, 0, "Untagged");
		line.AddComponent<Renderer>();
		line.AddComponent<RecordLineScript>().tafeln = boards.transform;

		// an enemy patrolling from its place to its parent's target, and a group of one enemy to shoot
		Enemy(Make("patrol", null, 0, 0, "Untagged").transform, "enemy", 10, 16);
		GameObject shootLevel = Make("shootLevel", null, 0, 0, "Untagged", typeof(ShootLevel));
		// The gnob's target is at its own place (x = 5), and both shootLevel and gnobs carry a
		// ShootLevel.
		Enemy(Make("gnobs", shootLevel.transform, 0, 0, "stand", typeof(ShootLevel)).transform, "gnob", 5, 5);

		GameObject player = Make("tell_player", null, 0, 1, "Player", typeof(CharacterController), typeof(AudioSource), typeof(Animation),
			typeof(PlayerStats), typeof(PlayerController), typeof(PlayerAnimation), typeof(InputController), typeof(Intro),
			typeof(PlayerGUI), typeof(PlayerGameOver), typeof(PlayerOverview), typeof(PlayerPause));
		Make("Tell", player.transform, 0, 0, "Untagged", typeof(AudioSource));
		Make("parsys_cheese", player.transform, 0, 0, "Untagged", typeof(ParticleSystem));
		player.GetComponent<Intro>().mainCam = camera;
		// These five behaviours still get Awake when the scene wakes, but they get no Start or
		// Update until something enables them.
		foreach (Type t in new[] { typeof(InputController), typeof(PlayerGUI), typeof(PlayerGameOver), typeof(PlayerOverview), typeof(PlayerPause) })
			((Behaviour)player.GetComponent(t)).enabled = false;
	}

	static GameObject Trigger(string name, float x, float y, string tag)
	{
		GameObject o = Make(name, null, x, y, tag, typeof(Collider));
		o.GetComponent<Collider>().isTrigger = true;
		return o;
	}

	/// <summary>
	/// The "enemy" tag is what PlayerController.Shoot searches for, and the target is made as a
	/// sibling under the same parent.
	/// </summary>
	static void Enemy(Transform parent, string name, float x, float target)
	{
		GameObject enemy = Make(name, parent, x, 1, "enemy", typeof(CharacterController), typeof(Animation), typeof(EnemyAnimation), typeof(EnemyController));
		enemy.GetComponent<EnemyController>().walkSpeed = 2;
		enemy.GetComponent<EnemyController>().gravity = 10;
		Make("target", parent, target, 1, "Untagged");
	}
}
