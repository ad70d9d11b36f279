/*
 * Drives three mini games through a scripted host that drags, taps and advances time, then asserts
 * on shown panels, widget states and texts. ToMiniGame reaches a level's mini game, and
 * TimeOutAndRevive checks the countdown expiry, the rewarded video and the timer restart. Each
 * test runs a winning path, then re-enters the same mini game for the time-out paths.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniGameTests
{
	/// <summary>
	/// A new game into level n until its mini game is on; level 3 through the whole rinse.
	/// </summary>
	static void ToMiniGame (int n)
	{
		Game.New ();
		Game.Level (n);
		// Level 3 shows its germ game only after the rinse; the waits of 2.1 and 3.5 seconds cover
		// the glass filling and the spit fading.
		if (n == 3) {
			Host.Drag ("Glass", "Tap");
			Host.Tap ("TapHandle");
			Host.Wait (2.1f);
			Host.Drag ("FullGlass", "Mouth");
			Host.Wait (3.5f);
		}
		Host.Wait (1.1f);
	}

	/// <summary>
	/// Lets the countdown run out, then watches the video and checks that the game starts again.
	/// </summary>
	static void TimeOutAndRevive (string seconds)
	{
		// The 0.2 seconds past the parsed value, for example 15.2 for "15", lets the countdown
		// pass zero.
		Host.Wait (int.Parse (seconds) + 0.2f);
		Assert.True (Game.Shown ("RewardedVideoPanel"));
		Host.Tap ("Watch");
		Assert.False (Game.Shown ("RewardedVideoPanel"));
		// After the video the timer text shows the starting value again, and one second later it
		// drops by one, "20" to "19".
		Assert.Equal (seconds, Game.Get<Text> ("Time").text);
		Host.Wait (1);
		Assert.Equal ((int.Parse (seconds) - 1).ToString (), Game.Get<Text> ("Time").text);
	}

	[Fact]
	public void RinseFillsTheGlassAndTheSpitFadesIntoTheGermGame ()
	{
		Game.New ();
		Game.Level (3);
		Assert.True (Game.Shown ("Hint0"));
		Host.Drag ("Glass", "Tap");
		Assert.True (Game.Shown ("Hint1"));
		Assert.False (Game.Shown ("Hint0"));
		Assert.True (Game.Get<Button> ("TapHandle").interactable);
		Assert.True (Host.Find ("Eye1").transform.localPosition.x > -1);
		Host.Tap ("TapHandle");
		Assert.False (Game.Shown ("Hint1"));
		Assert.False (Game.Get<Button> ("TapHandle").interactable);
		Host.Wait (2.1f);
		Assert.True (Game.Shown ("Hint2"));
		Assert.Equal (1, Game.Get<Image> ("Water").fillAmount);
		Assert.NotNull (Game.Get<UIDragObject> ("FullGlass"));
		Host.Drag ("FullGlass", "Mouth");
		Assert.False (Game.Shown ("FullGlass"));
		Assert.True (Game.Shown ("Spit"));
		Host.Wait (3.5f);
		Assert.False (Game.Shown ("Spit"));
		Host.Wait (1.1f);
		Assert.True (Game.Shown ("Germ1"));
	}

	[Fact]
	public void GermTappingWinsOnFourGermsAndItsTimeOutRevives ()
	{
		ToMiniGame (3);
		for (int i = 1; i <= 4; i++) {
			Host.Tap ("Germ" + i);
			Assert.True (Game.Shown ("Splash" + i));
		}
		Host.Wait (2.1f);
		Assert.True (Game.Shown ("CelebrationPanel"));
		Assert.False (Game.Shown ("MiniGame"));
		ToMiniGame (3);
		TimeOutAndRevive ("15");
	}

	[Fact]
	public void HealthyFoodFillsTheBarUnhealthyDrainsItAndTheTimeOutJudgesTheBar ()
	{
		ToMiniGame (4);
		Image bar = Game.Get<Image> ("Bar");
		Host.Drag ("healthy", "MiniGame");
		Host.Drag ("healthy", "MiniGame");
		Host.Drag ("unhealthy", "MiniGame");
		// Two healthy drags and one unhealthy drag leave 0.25, which fits steps of 0.25 each way.
		Assert.Equal (0.25f, bar.fillAmount);
		TimeOutAndRevive ("20");
		Assert.Equal (0.75f, bar.fillAmount);
		int completions = 0;
		// The counter checks that a win raises OnComplete once.
		Game.Get<MiniGame2> ("MiniGame").OnComplete.AddListener (() => completions++);
		Host.Drag ("healthy", "MiniGame");
		Host.Drag ("healthy", "MiniGame");
		Host.Wait (2.1f);
		Assert.True (Game.Shown ("CelebrationPanel"));
		Assert.Equal (1, completions);

		ToMiniGame (4);
		completions = 0;
		Game.Get<MiniGame2> ("MiniGame").OnComplete.AddListener (() => completions++);
		// With one second left, four healthy drags must win before the time-out, so no video panel
		// appears.
		Game.WaitForTime ("1");
		for (int i = 0; i < 4; i++) {
			Host.Drag ("healthy", "MiniGame");
		}
		Host.Wait (2.1f);
		Assert.True (Game.Shown ("CelebrationPanel"));
		Assert.False (Game.Shown ("RewardedVideoPanel"));
		Assert.Equal (1, completions);
	}

	[Fact]
	public void ToothComesOutAfterTwentyFiveTapsThenTakesNoMoreAndItsTimeOutRevives ()
	{
		ToMiniGame (5);
		// Twenty-four taps keep the tooth tappable, and the twenty-fifth disables it and sets its
		// tween target y to 50. A further tap leaves that target unchanged.
		for (int i = 0; i < 24; i++) {
			Host.Tap ("Tooth");
		}
		Assert.True (Game.Get<Button> ("Tooth").interactable);
		Host.Tap ("Tooth");
		Assert.False (Game.Get<Button> ("Tooth").interactable);
		Assert.Equal (50, Game.Get<TweenPosition> ("Tooth").to.y);
		Host.Tap ("Tooth");
		Assert.Equal (50, Game.Get<TweenPosition> ("Tooth").to.y);
		Host.Wait (2.1f);
		Assert.True (Game.Shown ("CelebrationPanel"));
		ToMiniGame (5);
		// With three seconds left, twenty-five taps win before the time-out.
		Game.WaitForTime ("3");
		for (int i = 0; i < 25; i++) {
			Host.Tap ("Tooth");
		}
		Host.Wait (2.1f);
		Assert.True (Game.Shown ("CelebrationPanel"));
		Assert.False (Game.Shown ("RewardedVideoPanel"));
		ToMiniGame (5);
		TimeOutAndRevive ("20");
	}
}
