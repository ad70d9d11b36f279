/*
 * Checks the main menu and the screens it leads to: sound, settings, ads, billing, the store link,
 * the exit prompt, and character and level selection. Each test starts a fresh Game.New, acts
 * through the host's taps, key presses and waits, then reads shown objects, sprite names,
 * PlayerPrefs values and printed lines. The first test passes one temp file to Game.New twice, so
 * the second launch reads the preferences the first one saved; the file is deleted at the end.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuOpensWithBannerAndTheSavedChoices ()
	{
		string file = Path.GetTempFileName ();
		Game.New (file);
		Assert.Contains ("ad banner 0", Game.Printed ());
		Assert.Equal ("SoundOn", Game.Get<Image> ("Sound").sprite.name);
		// Tapping Sound turns sound off and saves that to the file, which the second Game.New
		// reads back.
		Host.Tap ("Sound");
		// Only a test can buy: the billing stand-in never does.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		Game.New (file);
		Assert.Equal ("SoundOff", Game.Get<Image> ("Sound").sprite.name);
		Assert.True (Game.Get<AudioSource> ("ClickSound").mute);
		Assert.False (Game.Shown ("RemoveAds"));
		File.Delete (file);
	}

	[Fact]
	public void SoundButtonMutesEverySourceAndClicksObeyIt ()
	{
		Game.New ();
		Host.Tap ("Sound");
		Assert.Contains ("sound click", Game.Printed ());
		// FindObjectsOfType covers only components on active objects, so this checks every
		// AudioSource currently in the scene.
		Assert.All (Object.FindObjectsOfType<AudioSource> (), s => Assert.True (s.mute));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Host.Tap ("Play");
		// While muted, tapping a button prints no click sound.
		Assert.DoesNotContain ("sound click", Game.Printed ());
		Host.Tap ("Back");
		Host.Tap ("Sound");
		Assert.Contains ("sound click", Game.Printed ());
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Game.Level (2);
		Host.Tap ("Pause");
		// The Sound button on the pause panel toggles the same saved setting as the one on the
		// main menu.
		Host.Tap ("Sound");
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.All (Object.FindObjectsOfType<AudioSource> (), s => Assert.True (s.mute));
		Game.Printed ();
		Host.Tap ("Resume");
		Assert.DoesNotContain ("sound click", Game.Printed ());
	}

	[Fact]
	public void SettingsSlideOutAndBackIgnoringClicksMidMove ()
	{
		Game.New ();
		Vector3 home = Host.Find ("Restore").transform.localPosition;
		Host.Tap ("Settings");
		// The second tap comes while the slide is still moving and is ignored, so one second later
		// Restore has slid out to y = 2 instead of returning home.
		Host.Tap ("Settings");
		Host.Wait (1);
		Assert.Equal (2, Host.Find ("Restore").transform.localPosition.y);
		Host.Tap ("Settings");
		Host.Wait (1);
		Assert.Equal (home, Host.Find ("Restore").transform.localPosition);
	}

	[Fact]
	public void KidLaughsWhenTapped ()
	{
		Game.New ();
		Host.Tap ("Kid");
		Assert.True (Game.Get<Animator> ("Kid").GetBool ("Laugh"));
		Assert.Contains ("sound laugh", Game.Printed ());
	}

	[Fact]
	public void MoreGamesOpensTheStoreLink ()
	{
		Game.New ();
		Host.Tap ("MoreGames");
		Assert.Contains ("open " + GamePlayValues.MORE_APPS_URL, Game.Printed ());
	}

	[Fact]
	public void BuyAndRestoreReachTheStoreAndStayUnpaid ()
	{
		Game.New ();
		Host.Tap ("RemoveAds");
		Host.Tap ("Restore");
		string printed = Game.Printed ();
		Assert.Contains ("billing remove_ads not bought", printed);
		Assert.Contains ("billing nothing to restore", printed);
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
		Assert.True (Game.Shown ("RemoveAds"));
	}

	[Fact]
	public void ExitPromptOpensOnBackWithAnAdAndNoReturnsYesQuits ()
	{
		Game.New ();
		Game.Printed ();
		Host.Key ("Escape");
		Assert.True (Game.Shown ("ExitPanel"));
		Assert.False (Game.Shown ("GamePanel"));
		// The first opening, by the Escape key, prints interstitial 0; reopening it with the Exit
		// button prints none.
		Assert.Contains ("ad interstitial 0", Game.Printed ());
		Host.Tap ("No");
		Assert.False (Game.Shown ("ExitPanel"));
		Host.Tap ("Exit");
		Assert.True (Game.Shown ("ExitPanel"));
		Assert.DoesNotContain ("ad interstitial", Game.Printed ());
		Host.Tap ("Yes");
		Assert.True (Engine.Quit);
	}

	[Fact]
	public void CharacterChoiceIsSavedOnceThenLevelSelectionOrBackToMenu ()
	{
		Game.New ();
		Host.Tap ("Play");
		Host.Tap ("Back");
		Assert.True (Game.Shown ("GamePanel"));
		Host.Tap ("Play");
		Game.Printed ();
		ItemSelectionScript selection = Game.Get<ItemSelectionScript> ("Selection");
		// Two choices in a row with no wait between them: only the first, index 1, is saved, and
		// just one interstitial 0 line is printed.
		selection.OnSelectClick (1);
		selection.OnSelectClick (0);
		Host.Wait (0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("CharId"));
		Assert.Single (Game.Printed ().Split ('\n'), l => l.StartsWith ("ad interstitial 0"));
		Assert.True (Game.Shown ("Levels"));
	}

	[Fact]
	public void UnlockedLevelsOpenAfterTheLoadingScreenLockedOnesDoNot ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("unlockedLevels", 2);
		Host.Tap ("Play");
		Host.Tap ("Boy");
		Host.Tap ("Level3");
		// With unlockedLevels at 2, Level3 is locked, so tapping it brings no loading screen.
		Assert.False (Game.Shown ("Loading"));
		Host.Tap ("Level2");
		Assert.True (Game.Shown ("Loading"));
		// Background shows after 4.8 seconds of loading. After 0.2 seconds more, scene index 3 is
		// loaded and levelNumber is saved as 2.
		Host.Wait (4.8f);
		Assert.True (Game.Shown ("Background"));
		Host.Wait (0.2f);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
	}

	[Fact]
	public void LevelSelectionGoesBackAndKeepsTheUnlockCountBetweenOneAndFive ()
	{
		Game.New ();
		Host.Tap ("Play");
		Host.Tap ("Boy");
		Assert.True (Game.Get<Button> ("Level1").interactable);
		Assert.False (Game.Get<Button> ("Level2").interactable);
		Host.Tap ("Back");
		Assert.True (Game.Shown ("Boy"));
		PlayerPrefs.SetInt ("unlockedLevels", 9);
		Host.Tap ("Boy");
		// Opening the selection again rewrites the stored 9 as 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.True (Game.Get<Button> ("Level5").interactable);
	}
}
