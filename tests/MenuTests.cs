/*
 * These tests tap through the main menu and check which screen is shown, the saved volume and
 * language prefs, the purchase and restore log lines, and the reported score. Screens are told
 * apart by their y position, with 0 for the shown screen and 1 for the hidden one. The purchase
 * test records a purchase in the middle of the test and clears the log, so only the second tap's
 * messages are checked.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void OptionsOpenWithATouchAndBackReturns()
	{
		Run("tap 85 9", "wait 1");
		Assert.Equal(0, MenuPart("optionsScreen").position.y);
		Assert.Equal(1, MenuPart("menuScreen").position.y);
		Assert.Equal("options_bg", MenuPart("bg").gameObject.GetComponent<GUITexture>().texture.name);

		Run("tap 85 15", "wait 1");
		Assert.Equal(0, MenuPart("menuScreen").position.y);
		Assert.Equal(1, MenuPart("optionsScreen").position.y);

		Run("tap 40 9", "wait 1");
		Assert.Equal("credits_bg", MenuPart("bg").gameObject.GetComponent<GUITexture>().texture.name);
		Run("tap 85 15", "wait 1", "tap 15 9");
		Assert.Contains("open url: http://nordwand.example/winners.php", log.ToString());
	}

	[Fact]
	public void SlidersSaveTheVolumesAndSetTheMusic()
	{
		Run("tap 85 9", "wait 1", "down 50 60", "wait 0.1");
		// The default of 1 means an unsaved key also reads 1, so this only proves nothing below 1
		// has been written yet.
		Assert.Equal(1, PlayerPrefs.GetFloat("effect", 1)); // the effect volume waits for the finger to lift
		Run("up");
		// Once the finger lifts, the slider's half-way value of 0.5 is saved.
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("effect"), 2);

		Run("down 75 40", "wait 0.1");
		Assert.Equal(0.857f, PlayerPrefs.GetFloat("sound"), 2);
		// The same value goes both to the "sound" pref and to the music source's volume.
		Assert.Equal(0.857f, Get<Menu>("menu").transform.Find("sound").audio.volume, 2);
	}

	[Fact]
	public void LanguageButtonReloadsTheMenuInEnglish()
	{
		Run("tap 85 9", "wait 1", "tap 60 10", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("language"));
		// Splitting on the marker gives 3 pieces, which means the menu scene was loaded twice.
		Assert.Equal(3, log.ToString().Split("scene: menu").Length); // started, then reloaded
		Assert.Equal("options_en", MenuPart("menuScreen/options").gameObject.GetComponent<GUITexture>().texture.name);
	}

	[Fact]
	public void BuyStartsAPurchaseOnlyWhileUnpaid()
	{
		Run("tap 60 9", "wait 1", "tap 85 40");
		Assert.Contains("buy it", log.ToString());
		Assert.Contains("billing: purchase of " + Menu.product + " started", log.ToString());

		Unibiller.RecordPurchase(Menu.product, 1);
		log.GetStringBuilder().Clear();
		// While paid, the buy tap logs "already buyed" and starts no purchase, while the second
		// tap starts a restore.
		Run("tap 85 40", "tap 15 15");
		Assert.Contains("already buyed", log.ToString());
		Assert.DoesNotContain("purchase of", log.ToString());
		Assert.Contains("billing: restore started", log.ToString());
	}

	[Fact]
	public void GameCenterReportsTheSavedScore()
	{
		PlayerPrefs.SetInt("leaderboard_data", 42);
		// Restart is called after setting the pref so the saved score of 42 is read on start-up
		// and reported.
		Restart();
		Run("wait 0.1");
		Assert.Contains("Social: score 42 reported to board highscores", log.ToString());
		Assert.Contains("Reported score successfully", log.ToString());
	}
}
