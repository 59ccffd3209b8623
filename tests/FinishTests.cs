/*
 * Plays the game through the finish of a level with scripted lines and checks what a finish
 * leaves: the PlayerPrefs keys and the score screen, posting a score to a local highscore server
 * that the static constructor starts once on port 8765, and the closing flight after the story
 * end.
 */
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
	static FinishTests() { HighscoreServer.Start(8765); }

	[Fact]
	public void AFinishSavesUnderTheLevelsKeysAndShowsTheScore()
	{
		PlayerPrefs.SetInt("currentTime1", 10); // a slower run of level 2
		PlayerPrefs.SetInt("played0", 1);
		OpenMap();
		Run("tap 20 30", "wait 0.1", "tap 50 50", "wait 0.1", "meet edelweiss", "meet apple", "meet finish", "wait 0.1");

		int secondsLeft = PlayerPrefs.GetInt("leaderboard_data");
		Assert.InRange(secondsLeft, 90, 100);
		// The 10 set before the run is replaced because the new count, at least 90, is higher.
		Assert.Equal(secondsLeft, PlayerPrefs.GetInt("currentTime1"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentPoints1"));
		Assert.Equal(1, PlayerPrefs.GetInt("apple1"));
		Assert.Equal(1, PlayerPrefs.GetInt("played1"));
		Assert.Equal(1, PlayerPrefs.GetInt("lastLevel"));
		Assert.Equal(secondsLeft.ToString(), Text("playerOverview(Clone)/currentTime"));
		Assert.Equal("Sekunden überig", Text("playerOverview(Clone)/titleScore"));
		// Object's bool conversion makes a destroyed object and a missing one (null) both test
		// false.
		Assert.False(GameObject.Find("playerGUI(Clone)"));
	}

	[Fact]
	public void OkPostsTheScoreOnlyWithANameAndAMail()
	{
		PlayLevel();
		Run("meet finish", "wait 0.1", "tap 30 27", "type tester", "tap 80 28", "wait 1");
		Assert.Equal("level1", Application.loadedLevelName);
		// With a name but no mail, tapping OK neither leaves the level nor posts the name.
		Assert.DoesNotContain("tester", new WWW("http://localhost:8765/").text);

		Run("tap 55 27", "type t@example.org", "tap 80 28", "wait 0.1");
		Assert.Contains("tester\n", HSController.highscoreNames);
		Assert.Contains("tester\t" + PlayerPrefs.GetInt("leaderboard_data"), new WWW("http://localhost:8765/").text);
		Run("wait 1");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void ReachingTheStoryEndStartsTheClosingFlight()
	{
		PlayLevel();
		GameObject camera = GameObject.Find("camera");
		Run("meet storyEnd", "wait 2");
		Assert.True(camera.transform.Find("parsys_bravo").gameObject.activeSelf);
		Assert.False(camera.GetComponent<CameraController>().enabled);
		Run("wait 79");
		// The last argument makes xUnit compare to two decimal places.
		Assert.Equal(-28, camera.transform.position.z, 2);
		Assert.Equal(2, log.ToString().Split("start game").Length - 1); // the touch, then the flight's end
	}
}
