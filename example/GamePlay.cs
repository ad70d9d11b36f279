// The GamePlay scene: the in-level HUD, the revive offer, and the level of the saved levelNumber.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	static UINController ui;

	static void GamePlay ()
	{
		O ("Values").Add<GamePlayValues> ();
		GameObject sounds = O ("Sounds");
		SoundController sound = sounds.Add<SoundController> ();
		Clicks (O ("ButtonSound", sounds));
		O ("Music", sounds).Add<AudioSource> ();
		sound.faild = sounds.Add<AudioSource> ();
		sound.complete = sounds.Add<AudioSource> ();
		sound.Looper = sounds.Add<AudioSource> ();
		sound.Oneshot = sounds.Add<AudioSource> ();
		foreach (FieldInfo clip in typeof (SoundController).GetFields ().Where (f => f.FieldType == typeof (AudioClip))) {
			clip.SetValue (sound, Clip (clip.Name));
		}
		sound.SoundOn = Art ("SoundOn");
		sound.SoundOff = Art ("SoundOff");

		ui = O ("UI").Add<UINController> ();
		ui.BgPanel = O ("BgPanel", null, 0, 0, false);
		ui.gamePlay = O ("GamePlayPanel");
		O ("Pause", ui.gamePlay).Tap (ui.OnPauseClick);
		ui.gamePaused = Panel ("PausePanel");
		O ("Resume", ui.gamePaused).Tap (ui.OnResumeClick);
		sound.SoundButton = O ("Sound", ui.gamePaused).Tap (sound.ToggleSound).GetComponent<Image> ();
		O ("MoreGames", ui.gamePaused).Tap (ui.OnMoreGamesClick);
		ui.levelCompleted = Panel ("CompletePanel");
		O ("Next", ui.levelCompleted).Tap (ui.OnNextClick);
		ui.Stars = new[] { 1, 2, 3 }.Select (i => O ("Star" + i, ui.levelCompleted, 0, 0, false)).ToArray ();
		ui.levelFailed = Panel ("FailedPanel");
		ui.RateUsPanel = O ("RateUsPanel", null, 0, 0, false);
		ui.RateUsPanel.Tween<TweenPosition> (V (0, 10), V (0, 0));
		O ("RateNow", ui.RateUsPanel).Tap (ui.OnRateUsClick);
		O ("Later", ui.RateUsPanel).Tap (ui.OnRateUsNo);
		ui.CelebrationPanel = O ("CelebrationPanel", null, 0, 0, false);
		// The curtain's first tween plays when it is shown and enters the mini game; its second
		// one leaves it.
		ui.Curtain = O ("Curtain", null, 0, 0, false);
		ui.Curtain.Tween<TweenPosition> (V (-20, 0), V (0, 0), () => ui.Curtain.SetActive (false)).enabled = true;
		ui.Curtain.Tween<TweenPosition> (V (0, 0), V (20, 0), () => ui.Curtain.SetActive (false));

		RewardedVideoManger video = O ("RewardedVideo").Add<RewardedVideoManger> ();
		video.RewardPanel = O ("RewardedVideoPanel", null, 0, 0, false);
		O ("Watch", video.RewardPanel).Tap (video.Show);
		O ("NoThanks", video.RewardPanel).Tap (video.OnNo);
		O ("Countdown", video.RewardPanel).Add<Animator> (a => {
			a.stateLength = 5;
			a.playOnEnable = true;
			a.updateMode = AnimatorUpdateMode.UnscaledTime;
			a.behaviours.Add (new MyStateTmer ());
		});

		switch (PlayerPrefs.GetInt ("levelNumber")) {
		case 1: LevelOne (); break;
		case 2: LevelTwo (); break;
		case 3: LevelThree (); break;
		case 4: LevelFour (); break;
		case 5: LevelFive (); break;
		}
	}

	/// <summary>
	/// A hidden panel that slides in, with Menu and Restart buttons.
	/// </summary>
	static GameObject Panel (string name)
	{
		GameObject panel = O (name, null, 0, 0, false);
		panel.Tween<TweenPosition> (V (0, 10), V (0, 0));
		O ("Menu", panel).Tap (ui.OnMenuClick);
		O ("Restart", panel).Tap (ui.OnRestartClick);
		return panel;
	}

	/// <summary>
	/// Calls enter when the curtain's first tween ends.
	/// </summary>
	static void Enter (UnityAction enter)
	{
		ui.Curtain.GetComponent<TweenPosition> ().onFinished.AddListener (enter);
	}

	/// <summary>
	/// A hidden mini game at (x, 0), far enough from the level's boxes, shown by the curtain.
	/// </summary>
	static GameObject MiniGame (float x)
	{
		GameObject mini = O ("MiniGame", null, x, 0, false);
		Enter (() => mini.SetActive (true));
		return mini;
	}

	/// <summary>
	/// Levels 3 to 5 have no level script: their mini game's end shows the celebration panel and
	/// puts the mini game away.
	/// </summary>
	static void Finish (GameObject mini, UnityEvent complete)
	{
		complete.AddListener (() => {
			ui.CelebrationPanel.SetActive (true);
			mini.SetActive (false);
		});
	}

	/// <summary>
	/// A tool the player drags, that goes back to its place when let go.
	/// </summary>
	static GameObject Tool (string name, GameObject parent, float x, float y, bool active = true)
	{
		GameObject tool = O (name, parent, x, y, active);
		tool.Add<Image> ();
		tool.Add<BoxCollider2D> ();
		tool.Add<ToolController> ();
		tool.Add<UIDragObject> ();
		return tool;
	}

	/// <summary>
	/// A box whose MyEvents calls enter when the object named other meets it.
	/// </summary>
	static MyEvents Touched (this GameObject go, string other, UnityAction enter)
	{
		go.Add<BoxCollider2D> ();
		MyEvents events = go.Add<MyEvents> (e => e.Name = other);
		events.TriggerEvent.AddListener (enter);
		return events;
	}

	static GameObject Eye (string name, GameObject face, float x, bool active = true, bool looking = true)
	{
		GameObject eye = O (name, face, x, 1, active);
		eye.Add<EyeBallTesting> (e => e.enabled = looking);
		return eye;
	}
}
