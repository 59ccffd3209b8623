/*
 * These tests drive the level map through scripted taps and check which levels open, the unlock
 * messages, the arrow position and the saved flags. Prefs are set before OpenMap so the map reads
 * them on load, and progress made in a level is visible after the map is opened again. The bonus
 * test reloads the scene to show its unlock sequence does not run twice.
 */
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
	[Fact]
	public void NextLevelUnlocksWithItsArrowWhenTheLevelBeforeIsFinished()
	{
		OpenMap();
		Run("tap 20 30", "wait 0.1");
		Assert.Equal("level", Application.loadedLevelName);
		// A locked level shows its unlock condition instead of loading, and the map scene "level"
		// stays open.
		Assert.Equal("BEENDE LEVEL 1 \nZUM FREISPIELEN!\n", Get<GUIText>("unlockText").text);
		Assert.True(GameObject.Find("lock(Clone)"));
		Assert.Equal(-12, GameObject.Find("arrow(Clone)").transform.position.x); // over level 1
		Run("tap 80 30", "wait 0.1");
		Assert.Equal("FINDE 1 ÄPFEL\nZUM FREISPIELEN!", Get<GUIText>("unlockText").text);

		Run("tap 5 30", "wait 0.1", "tap 50 50", "meet finish", "wait 0.1", "tap 85 80", "wait 1");
		Assert.Equal("menu", Application.loadedLevelName);
		OpenMap();
		// The arrow moves from -12 to -8, so each level slot is 4 units apart.
		Assert.Equal(-8, GameObject.Find("arrow(Clone)").transform.position.x); // over level 2
		Run("tap 20 30", "wait 0.1");
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.Equal(2, Stats.GetCurrentLevel());
	}

	[Fact]
	public void SavedAchievementsChooseTheSignsTile()
	{
		PlayerPrefs.SetInt("played0", 1);
		PlayerPrefs.SetInt("currentTime0", 60); // expert time, but no edelweiss
		PlayerPrefs.SetInt("apple0", 1);
		OpenMap();
		Vector2 offset = GameObject.Find("level1").transform.Find("schild/screen").renderer.material.GetTextureOffset("_MainTex");
		// Played, a time of 60 and the apple flag together select the texture tile at offset
		// (0.25, 0.5).
		Assert.Equal(0.25f, offset.x);
		Assert.Equal(0.5f, offset.y);
	}

	[Fact]
	public void LevelEightStaysLockedUntilTheGameIsBought()
	{
		PlayerPrefs.SetInt("played6", 1);
		PlayerPrefs.SetInt("language", 1);
		OpenMap();
		Run("tap 5 70", "wait 0.1");
		Assert.Equal("UNLOCK THE GAME!\n", Get<GUIText>("unlockText").text);

		// Recording the purchase and then reloading the map scene lets level 8 open on the same
		// tap that was refused before.
		Unibiller.RecordPurchase(Menu.product, 1);
		Application.LoadLevel("level");
		Run("wait 0.1", "tap 5 70", "wait 0.1");
		Assert.Equal("level8", Application.loadedLevelName);
	}

	[Fact]
	public void BonusLevelPlaysItsUnlockSequenceOnce()
	{
		PlayerPrefs.SetInt("currentPoints0", 10);
		OpenMap();
		Assert.Contains("its the first time", log.ToString());
		// The sequence stores a flag in prefs, and that flag keeps the reload at the end from
		// logging the first-time message again.
		Assert.Equal(1, PlayerPrefs.GetInt("isUnlocked12"));
		Run("wait 1");
		Assert.True(Get<Camera>("mapCamera").transform.position.y > 1); // on its way to the first waypoint
		Run("wait 10");
		// Comparing the text forms avoids exact float equality, since Vector3's string rounds each
		// component.
		Assert.Equal(new Vector3(0, 0, -10).ToString(), Get<Camera>("mapCamera").transform.position.ToString());

		log.GetStringBuilder().Clear();
		Application.LoadLevel("level");
		Run("wait 0.1");
		Assert.DoesNotContain("its the first time", log.ToString());
	}

	[Fact]
	public void TheIntroFlightEndsInTheGameByItself()
	{
		OpenMap();
		Run("tap 5 30", "wait 15");
		Assert.False(Get<PlayerGUI>("tell_player").enabled);
		Run("wait 1");
		Assert.Contains("start game", log.ToString());
		Assert.True(Get<InputController>("tell_player").enabled);
		// After the flight the game camera rests at an x angle of 345 and z of -24, each checked
		// to one decimal place.
		Assert.Equal(345, GameObject.Find("camera").transform.eulerAngles.x, 1);
		Assert.Equal(-24, GameObject.Find("camera").transform.position.z, 1);
	}
}
