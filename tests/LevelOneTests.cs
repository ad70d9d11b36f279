/*
 * Plays level 1 through its chain of stages: light, brushing, brackets on each jaw, wires, the
 * braces-fitting mini game, the flosser, the water pump and level complete. ToBraces, Brackets and
 * ToBracesGame are successive steps on that path. ToBraces begins with Game.New, so every call to
 * them starts a fresh game. Each chain of drags ends with Host.Drop and a wait long enough for the
 * next stage to appear. The tests check which objects are shown, Image sprites, fill amount and
 * alpha, and printed lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelOneTests
{
	/// <summary>
	/// A new game into level 1, through the light and the brushing, until the brace is on the tray.
	/// </summary>
	static void ToBraces ()
	{
		Game.New ();
		Game.Level (1);
		Host.Tap ("Light");
		// Tapping the light sets the orthodontist's Zoom parameter at once, before the 2.1-second
		// wait.
		Assert.True (Game.Get<Animator> ("Orthodontist").GetBool ("Zoom"));
		Host.Wait (2.1f);
		Host.Drag ("Toothbrush", "UpperTeeth", 91);
		Host.Drag ("Toothbrush", "LowerTeeth", 91);
		Host.Drop ();
		Host.Wait (2.3f);
	}

	static void Brackets (string jaw)
	{
		// Ten drags per jaw, onto LowerBrace1 to LowerBrace10 or UpperBrace1 to UpperBrace10,
		// followed by a single Drop after all ten.
		for (int i = 1; i <= 10; i++) {
			Host.Drag ("Brace", jaw + "Brace" + i);
		}
		Host.Drop ();
	}

	/// <summary>
	/// Both jaws' brackets, then the wires, lower first, until the braces-fitting game is on.
	/// </summary>
	static void ToBracesGame ()
	{
		ToBraces ();
		Brackets ("Lower");
		Brackets ("Upper");
		Host.Drag ("Wire", "LowerTeeth");
		Host.Drag ("Wire", "UpperTeeth");
		Host.Drop ();
		Host.Wait (2.1f);
	}

	static void BothJawsHaveBraces ()
	{
		// Once both wires are on, each jaw's plain teeth are hidden and the braced versions are
		// shown.
		foreach (string name in new[] { "AfterBraceUpper", "AfterTeethUpper", "AfterBraceLower", "AfterTeethLower" }) {
			Assert.True (Game.Shown (name));
		}
		Assert.False (Game.Shown ("UpperTeeth"));
		Assert.False (Game.Shown ("LowerTeeth"));
	}

	[Fact]
	public void LevelOnePlaysFromTheLightToLevelComplete ()
	{
		ToBracesGame ();
		BothJawsHaveBraces ();
		// Each tool is dropped on the slot with its own number, the right match for all four
		// slots.
		for (int i = 1; i <= 4; i++) {
			Host.Drag ("Tool" + i, i.ToString ());
		}
		Host.Drop ();
		Host.Wait (6.6f);
		Image smell = Game.Get<Image> ("Smell"), water = Game.Get<Image> ("Water");
		Host.Drag ("Flosser", "Smell");
		Host.Wait (2);
		// Moving the flosser onto Light halts the smell fade. Over the next second alpha stays put
		// and the water fill equals 1 - alpha to three decimals; for example, alpha 0.4 gives a
		// fill of 0.6.
		Host.Drag ("Flosser", "Light");
		float alpha = smell.color.a;
		Host.Wait (1);
		Assert.Equal (alpha, smell.color.a);
		Assert.Equal (1 - alpha, water.fillAmount, 3);
		Host.Drag ("Flosser", "Smell");
		Host.Wait (4.5f);
		Assert.Equal (1, water.fillAmount);
		Assert.False (Game.Shown ("Flosser"));
		Host.Drag ("WaterPump", "Water");
		Host.Wait (2.6f);
		Assert.False (Game.Shown ("Water"));
		Host.Wait (4.2f);
		Assert.True (Game.Shown ("CelebrationPanel"));
		Assert.True (Game.Shown ("CompletePanel"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void AWireBeforeItsJawsBracketsDoesNothingAndTheSecondWireInEitherOrderFinishes ()
	{
		ToBraces ();
		Brackets ("Upper");
		Host.Drag ("Wire", "LowerTeeth");
		// The lower wire does nothing before any lower bracket is on. The upper wire, whose
		// brackets are in, goes on at once, but AfterBraceUpper waits until both jaws are wired.
		Assert.False (Game.Get<Image> ("LowerWire").enabled);
		Host.Drag ("Wire", "UpperTeeth");
		Assert.True (Game.Get<Image> ("UpperWire").enabled);
		Assert.False (Game.Shown ("AfterBraceUpper"));
		Host.Drop ();
		Brackets ("Lower");
		Host.Drag ("Wire", "LowerTeeth");
		Assert.True (Game.Get<Image> ("LowerWire").enabled);
		BothJawsHaveBraces ();
	}

	[Fact]
	public void BracesFittingWinsOnFourRightDropsWhereAWrongOneOnlyVibratesAndTimesOut ()
	{
		ToBracesGame ();
		Game.Printed ();
		Host.Drag ("Tool2", "1");
		Host.Drop ();
		// A wrong tool on slot 1 prints vibrate and leaves that slot's sprite null.
		Assert.Contains ("vibrate", Game.Printed ());
		Assert.Null (Game.Get<Image> ("1").sprite);
		for (int i = 1; i <= 3; i++) {
			Host.Drag ("Tool" + i, i.ToString ());
		}
		Host.Wait (2.1f);
		// Three right drops out of four leave the mini game on.
		Assert.True (Game.Shown ("MiniGame"));
		Host.Drag ("Tool4", "4");
		Assert.Equal ("HappyTeeth", Game.Get<Image> ("4").sprite.name);
		Host.Wait (2.1f);
		Assert.False (Game.Shown ("MiniGame"));

		ToBracesGame ();
		// Here all four right drops come with one second left on the countdown and still win, with
		// no revive offer.
		Game.WaitForTime ("1");
		for (int i = 1; i <= 4; i++) {
			Host.Drag ("Tool" + i, i.ToString ());
		}
		Host.Wait (2.1f);
		Assert.False (Game.Shown ("MiniGame"));
		Assert.False (Game.Shown ("RewardedVideoPanel"));

		ToBracesGame ();
		// Doing nothing for 20.2 seconds lets the braces game's countdown run out into the revive
		// offer.
		Host.Wait (20.2f);
		Assert.True (Game.Shown ("RewardedVideoPanel"));
	}
}
