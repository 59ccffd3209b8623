/*
 * These tests play the first level through scripted input passed to Run, then check the player's
 * position, stats, animations, HUD textures and saved prefs. The constructor loads the level
 * before each test. Each test then starts from that fresh state, and several rely on it: life
 * starts at 10 and the player starts at x = 0. Restarts are counted by how often "scene: level1"
 * appears in the captured log.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	public LevelTests() { PlayLevel(); }

	[Fact]
	public void TouchesMoveAndJumpThePlayer()
	{
		Assert.Equal("level1", Application.loadedLevelName);
		Run("down 25 20", "wait 1", "up");
		// Holding the right-hand touch for 1 second carries the player from 0 to about 6, so one
		// second of walking covers roughly 6 units.
		Assert.InRange(Player.transform.position.x, 5.5f, 6.5f);
		Assert.Equal("button_right", GameObject.Find("but_right(Clone)").GetComponent<GUITexture>().texture.name);

		// Half a second on the left-hand touch takes the player back from about 6 to about 3, the
		// same 6 units per second in the other direction.
		Run("down 5 20", "wait 0.5", "up");
		Assert.InRange(Player.transform.position.x, 2.5f, 3.5f);

		Run("down 92 20", "wait 0.3");
		Assert.Equal("button_jump_active", GameObject.Find("but_jump(Clone)").GetComponent<GUITexture>().texture.name);
		Assert.True(Player.transform.position.y > 2);
		Run("up", "wait 1");
		// After the jump is released and one second passes, the player has landed back on the
		// ground height of 1.
		Assert.Equal(1, Player.transform.position.y);
	}

	[Fact]
	public void ItemsTakeEffectWhenThePlayerMeetsThem()
	{
		// One pickup each gives a bolt count of 2, 130 start seconds and the apple flag. The fish
		// alone costs 2 life, bringing it from 10 to 8.
		Run("meet bolt", "meet edelweiss", "meet clock", "meet apple", "meet fish");
		Assert.Equal(2, Stats.GetBolts());
		Assert.Equal(1, Stats.GetCurrentPoints());
		Assert.Equal(130, PlayerStats.startSeconds);
		Assert.True(Stats.GetApple());
		Assert.Equal(8, Stats.GetLife());
		Assert.False(GameObject.Find("apple").GetComponent<Collider>().enabled);

		Run("meet cheese");
		// Cheese brings life from 8 back to the full 10.
		Assert.Equal(10, Stats.GetLife());

		Run("meet chocolate", "down 25 20", "wait 1", "up");
		// With chocolate, the same 1-second hold that reached about 6 now reaches about 12, so
		// walking speed is doubled.
		Assert.InRange(Player.transform.position.x, 11.5f, 12.5f);
	}

	[Fact]
	public void AnEnemysTouchCostsLifeAndStopsIt()
	{
		GameObject enemy = GameObject.Find("enemy");
		Run("wait 0.5");
		float x = enemy.transform.position.x;
		Assert.True(x > 10);
		Run("meet enemy", "wait 0.3");
		Assert.Equal(9, Stats.GetLife());
		// The third argument compares to one decimal place, which only requires the enemy to have
		// stayed roughly where it was.
		Assert.Equal(x, enemy.transform.position.x, 1);
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("idle"));
		Assert.True(Player.GetComponent<Animation>().IsPlaying("hit"));

		Run("wait 1");
		Assert.True(enemy.GetComponent<Animation>().IsPlaying("walk"));
		// After the hit pause the enemy walks again and has moved more than half a unit past where
		// it stopped.
		Assert.True(enemy.transform.position.x > x + 0.5f);
	}

	[Fact]
	public void AShotUsesABoltAndTheLastKillFinishesTheLevel()
	{
		Run("tap 80 20");
		Assert.True(GameObject.Find("gnob")); // no bolt, no shot
		Run("meet bolt", "tap 80 20");
		Assert.Equal(1, Stats.GetBolts());
		Assert.True(GameObject.Find("gnob").GetComponent<Animation>().IsPlaying("killed"));
		Assert.True(GameObject.Find("enemy")); // the patrolling one stands behind

		Run("wait 2.1");
		Assert.Contains("save and exit", log.ToString());
		Assert.True(GameObject.Find("playerOverview(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("played0"));
	}

	[Fact]
	public void PauseMenuContinuesRestartsAndLeaves()
	{
		Run("tap 85 90", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, GameObject.Find("playerGUI(Clone)").transform.position.y);
		Run("tap 50 30", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameObject.Find("playerPause(Clone)"));
		Assert.False(Player.GetComponent<PlayerPause>().enabled);

		Run("tap 85 90", "wait 0.1", "tap 50 50", "wait 2");
		// Splitting on the marker yields one more piece than the number of matches, so subtracting
		// 1 gives the load count: the first load plus one restart.
		Assert.Equal(2, log.ToString().Split("scene: level1").Length - 1);

		Run("tap 50 50", "wait 0.1", "tap 85 90", "wait 0.1", "tap 50 65", "wait 2");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("played0")); // the gnob still stood: leaving saves nothing
	}

	[Fact]
	public void DeathOpensTheGameOverMenu()
	{
		// Five fish at 2 life each take life from 10 to exactly 0.
		Run("meet fish", "meet fish", "meet fish", "meet fish", "meet fish", "wait 0.1");
		Assert.Equal(0, Stats.GetLife());
		Assert.True(GameObject.Find("playerGameOver(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Player.GetComponent<Animation>().IsPlaying("killed"));
		Run("down 25 20", "wait 0.5", "up");
		// The x position stays at 0 even after a 0.5-second hold.
		Assert.Equal(0, Player.transform.position.x); // no more control

		Run("tap 50 40", "wait 2");
		Assert.Equal(2, log.ToString().Split("scene: level1").Length - 1);
		// The restart resets life to 10.
		Assert.Equal(10, Stats.GetLife());

		Run("tap 50 50", "wait 0.1", "meet deathzone", "wait 0.1", "tap 50 65", "wait 2");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheTimeRunningOutMakesThePlayerFall()
	{
		Run("wait 99");
		Assert.Equal(0, Stats.GetLife());
		// The controller's center is compared against 100 after the timeout.
		Assert.Equal(100, Player.GetComponent<CharacterController>().center.y);
		Assert.False(Get<CameraController>("camera").enabled);
		Assert.True(GameObject.Find("playerGameOver(Clone)"));
	}

	[Fact]
	public void TheLevelMovesAndTheHudShowsIt()
	{
		Run("meet bolt", "wait 0.2");
		Assert.Equal("2", Text("txt_bolts(Clone)"));
		Assert.Equal("1:39", Text("txt_time(Clone)"));
		Assert.Equal("2m", Text("txt_points(Clone)"));
		Run("meet fish", "wait 0.1");
		// After one fish, life is 8 of 10, so the full bar should be 0.8 of the background bar's
		// width, compared to three decimal places.
		Assert.Equal(0.8f * GameObject.Find("tex_lifeBg(Clone)").transform.localScale.x, GameObject.Find("tex_lifeFull(Clone)").transform.localScale.x, 3);

		Assert.True(GameObject.Find("fish").transform.position.y > 2); // jumping
		Assert.NotEqual(0, GameObject.Find("cheese").transform.eulerAngles.y); // turning
		Assert.NotEqual(0, GameObject.Find("items").transform.position.y); // bobbing
		Run("wait 6");
		// After 6 seconds of patrolling, the enemy must still be between 9.5 and 16.5.
		Assert.InRange(GameObject.Find("enemy").transform.position.x, 9.5f, 16.5f);

		Run("down 25 20", "wait 0.5", "up", "key f", "wait 0.1", "release f");
		Assert.Equal(0, Player.transform.position.x);

		// Starting at 2 means only a dip below the start height can change the result.
		float lowest = 2;
		// 200 steps of 0.02 seconds sample the fish's height over about 4 seconds.
		for (int i = 0; i < 200; i++) { Run("wait 0.02"); lowest = System.Math.Min(lowest, GameObject.Find("fish").transform.position.y); }
		Assert.Equal(2, lowest); // the fish lands at its start height and jumps again from there
	}

	[Fact]
	public void TheRecordLineSitsAtHalfTheRecord()
	{
		PlayerPrefs.SetInt("record", 100);
		Run("tap 50 50", "wait 0.1", "tap 85 90", "wait 0.1", "tap 50 50", "wait 2");
		// A saved record of 100 puts the line at a height of 50.
		Assert.Equal(50, GameObject.Find("recordLine").transform.position.y);
		Assert.False(GameObject.Find("board10"));
		// The distance board for 100 exists and the one for 10 does not.
		Assert.True(GameObject.Find("board100"));
		Run("meet recordLine", "wait 2"); // it fades once the player passes it
		Assert.Equal(0, GameObject.Find("recordLine").renderer.material.color.a);
		// The whole run must log no exception.
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
