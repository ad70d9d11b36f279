/*
 * Drives level 2 through the host as a player would, with taps, drags, drops and waits in game
 * time. It then checks what is shown, the lines printed for sounds, ads and links, the time scale
 * and the saved PlayerPrefs. The helpers build on each other: WinLevelTwo runs ToFlossing, a full
 * flossing game and the remaining drags to the level-complete panel. Every test begins with
 * Game.New. Game.Printed is called before a step to clear earlier output, so the next Contains
 * check sees only what that step printed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests
{
	/// <summary>
	/// Level 2, from the main menu unless it is on, until its flossing mini game is on.
	/// </summary>
	static void ToFlossing ()
	{
		// Game.Level is skipped when LevelTwo is already shown, so a test can enter the level
		// itself, set values on it first and still use this helper without going back through the
		// menu.
		if (!Game.Shown ("LevelTwo")) {
			Game.Level (2);
		}
		Host.Drag ("Flosser", "Food1");
		Host.Drop ();
		Host.Wait (1.1f);
	}

	static void Floss (string first, int taps = 50)
	{
		for (int i = 0; i < taps; i++) {
			// Taps alternate sides, starting with first. With first = "Right", taps 0, 2, 4… go to
			// Right and taps 1, 3, 5… go to Left. The default 50 taps win the mini game and 49 do
			// not, as the tests below show.
			Host.Tap (i % 2 == 0 ? first : first == "Left" ? "Right" : "Left");
		}
	}

	/// <summary>
	/// Plays level 2 from the level selection to the level-complete panel.
	/// </summary>
	static void WinLevelTwo ()
	{
		ToFlossing ();
		Floss ("Left");
		Host.Wait (4.2f);
		foreach (string food in new[] { "Food2", "Food3", "Food4" }) {
			Host.Drag ("Flosser", food);
			Host.Drop ();
			Host.Wait (2.1f);
		}
		Host.Wait (3.1f);
		Host.Drag ("Flosser", "Dustbin");
		Host.Drop ();
		Host.Wait (5.4f);
	}

	[Fact]
	public void LevelTwoPlaysFromStartToLevelComplete ()
	{
		Game.New ();
		WinLevelTwo ();
		Assert.True (Game.Shown ("CompletePanel"));
		Assert.True (Game.Shown ("Face"));
		Assert.False (Game.Shown ("Food4"));
		Assert.False (Game.Get<Animator> ("Zoom").GetBool ("Zoom"));
		// Winning level 2 from a fresh game unlocks level 3 and saves 3 stars for it under STARS2.
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.Equal (3, PlayerPrefs.GetInt ("STARS2"));
	}

	[Fact]
	public void PlaqueFlossingWinsEndingOnEitherSideAndTimesOutIntoTheReviveOffer ()
	{
		// Each side gets its own Game.New, so the second pass starts fresh instead of from the
		// game the first pass won.
		foreach (string first in new[] { "Left", "Right" }) {
			Game.New ();
			ToFlossing ();
			Image teeth = Game.Get<Image> ("Teeth");
			Game.WaitForTime ("4");
			Floss (first);
			Assert.Equal ("HappyTeeth", teeth.sprite.name);
			Assert.False (Game.Shown ("Plaque"));
			Assert.Contains ("sound MiniGameCompleteSound", Game.Printed ());
			Host.Wait (2);
			Assert.False (Game.Shown ("MiniGame"));
			// After a win, letting the full 30 seconds run must not bring up the revive offer.
			Host.Wait (30.2f);
			Assert.False (Game.Shown ("RewardedVideoPanel"));
		}
		Game.New ();
		ToFlossing ();
		// Forty-nine taps, one short of a win, leave the plaque until the countdown ends. That
		// opens the revive offer and sets the time scale to 0.
		Floss ("Left", 49);
		Host.Wait (30.2f);
		Assert.True (Game.Shown ("RewardedVideoPanel"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseAndResumeWithAnAdOnlyOnTheSecondPause ()
	{
		Game.New ();
		Game.Level (2);
		// Clears what loading the level printed, so the check after Resume sees only the first
		// pause.
		Game.Printed ();
		Host.Tap ("Pause");
		Assert.True (Game.Shown ("PausePanel"));
		Assert.False (Game.Shown ("GamePlayPanel"));
		Assert.Equal (0, Time.timeScale);
		Host.Tap ("Resume");
		Assert.False (Game.Shown ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.DoesNotContain ("ad interstitial", Game.Printed ());
		Host.Tap ("Pause");
		// The first pause shows no interstitial; only the second prints ad interstitial 1.
		Assert.Contains ("ad interstitial 1", Game.Printed ());
	}

	[Fact]
	public void LevelCompleteShowsStarsInTurnKeepsTheBestAndAsksForARatingOnTheSecondWinInARow ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("STARS2", 3);
		PlayerPrefs.SetInt ("CompleteCount", 1);
		Game.Level (2);
		// Set after Game.Level so it applies to the level just loaded. ToFlossing then skips
		// Game.Level because LevelTwo is shown, and the 2 is kept.
		UINController.instance.noOfStarsEarned = 2;
		WinLevelTwo ();
		// With CompleteCount preset to 1, this win is the second in a row, so the rating prompt
		// comes up instead of the complete panel.
		Assert.True (Game.Shown ("RateUsPanel"));
		Assert.False (Game.Shown ("CompletePanel"));
		Host.Tap ("Later");
		Host.Wait (1.4f);
		// Stars appear one at a time: Star1 within 1.4 seconds of Later, Star2 after 3 more
		// seconds, and no Star3 when only two were earned.
		Assert.True (Game.Shown ("Star1"));
		Assert.False (Game.Shown ("Star2"));
		Host.Wait (3);
		Assert.True (Game.Shown ("Star2"));
		Assert.False (Game.Shown ("Star3"));
		// STARS2 keeps the earlier best of 3 rather than dropping to the 2 earned now.
		Assert.Equal (3, PlayerPrefs.GetInt ("STARS2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockedLevels"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CompleteCount"));
		Assert.Equal (0, PlayerPrefs.GetInt ("isRateUsDone"));
	}

	[Fact]
	public void RateNowOpensTheLinkAndNeverAsksAgain ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("CompleteCount", 1);
		WinLevelTwo ();
		Game.Printed ();
		Host.Tap ("RateNow");
		Assert.Contains ("open " + GamePlayValues.RATE_US_LINK, Game.Printed ());
		Assert.True (Game.Shown ("CompletePanel"));
		// CompleteCount is set back to 1 so the next win would qualify for the prompt; the
		// prompt's absence shows that RateNow stops it for good.
		PlayerPrefs.SetInt ("CompleteCount", 1);
		Host.Tap ("Restart");
		WinLevelTwo ();
		Assert.False (Game.Shown ("RateUsPanel"));
		Assert.True (Game.Shown ("CompletePanel"));
	}

	[Fact]
	public void LevelFailedShowsThePanelWithAnAdAndEndsTheStreak ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("CompleteCount", 1);
		ToFlossing ();
		Host.Wait (30.2f);
		Game.Printed ();
		// NoThanks declines the revive offer that the 30.2-second timeout brought up.
		Host.Tap ("NoThanks");
		Assert.True (Game.Shown ("FailedPanel"));
		Assert.Contains ("ad interstitial 1", Game.Printed ());
		// The failure resets the win streak in CompleteCount to 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("CompleteCount"));
	}

	[Fact]
	public void RestartAfterAWinReplaysTheLevelNextGoesOnAndMenuLeaves ()
	{
		Game.New ();
		WinLevelTwo ();
		Host.Tap ("Restart");
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
		Assert.True (Game.Shown ("LevelTwo"));
		WinLevelTwo ();
		// The second win in a row brings up the rating prompt, so Later dismisses it before Next
		// is tapped.
		Host.Tap ("Later");
		Host.Tap ("Next");
		Assert.True (Game.Get<Button> ("Level3").interactable);
		Host.Tap ("Level2");
		Host.Wait (5.1f);
		Host.Tap ("Pause");
		Host.Tap ("Menu");
		Assert.True (Game.Shown ("GamePanel"));
		// Going to the menu from the pause panel restores the time scale that pausing set to 0.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ReviveOfferFailsOnItsCountdownOrRevivesOnceForAVideo ()
	{
		Game.New ();
		ToFlossing ();
		Host.Wait (30.2f);
		// Five more seconds with no answer let the revive offer's own countdown run out into
		// failure.
		Host.Wait (5);
		Assert.False (Game.Shown ("RewardedVideoPanel"));
		Assert.True (Game.Shown ("FailedPanel"));

		Game.New ();
		ToFlossing ();
		Host.Wait (30.2f);
		Host.Tap ("Watch");
		Assert.Contains ("ad rewarded video 2", Game.Printed ());
		Assert.False (Game.Shown ("RewardedVideoPanel"));
		// Watching the video restarts the countdown at 30; ten seconds later it reads 20.
		Assert.Equal ("30", Game.Get<Text> ("Time").text);
		Host.Wait (10);
		Assert.Equal ("20", Game.Get<Text> ("Time").text);
		Host.Wait (20);
		// There is no second offer: the next timeout goes straight to the failed panel.
		Assert.False (Game.Shown ("RewardedVideoPanel"));
		Assert.True (Game.Shown ("FailedPanel"));
	}

	[Fact]
	public void AdsGoToTheirSlots ()
	{
		Game.New ();
		Assert.Contains ("ad banner 0", Game.Printed ());
		Game.Level (2);
		string printed = Game.Printed ();
		Assert.Contains ("ad interstitial 0", printed);
		// Entering the level prints interstitial slot 0 and preloads the rewarded video in slot 2;
		// the second pause then uses interstitial slot 1.
		Assert.Contains ("ad load rewarded 2", printed);
		Host.Tap ("Pause");
		Host.Tap ("Resume");
		Host.Tap ("Pause");
		Assert.Contains ("ad interstitial 1", Game.Printed ());
	}
}
