// The game's scenes, built from the real scripts as the scene files would: named objects,
// components, field values and wiring. Art is blank: sprites and clips are only names.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	public static readonly string[] Names = { "UIMainMenu", "VehicleSelectionScene", "UILevelSelection", "GamePlay" };

	public static void Build (string scene)
	{
		switch (scene) {
		case "UIMainMenu": MainMenu (); break;
		case "VehicleSelectionScene": CharacterSelection (); break;
		case "UILevelSelection": LevelSelection (); break;
		case "GamePlay": GamePlay (); break;
		default: throw new ArgumentException ("no scene " + scene);
		}
	}

	/// <summary>
	/// A named object under parent at local (x, y).
	/// </summary>
	static GameObject O (string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3 (x, y);
		go.SetActive (active);
		return go;
	}

	static T Add<T> (this GameObject go, Action<T> set = null) where T : Component, new()
	{
		T c = go.AddComponent<T> ();
		set?.Invoke (c);
		return c;
	}

	/// <summary>
	/// Makes the object a button (an Image and a Button) that calls click.
	/// </summary>
	static GameObject Tap (this GameObject go, UnityAction click, bool interactable = true)
	{
		go.Add<Image> ();
		go.Add<Button> (b => b.interactable = interactable).onClick.AddListener (click);
		return go;
	}

	/// <summary>
	/// Adds a tween, left disabled until the game plays it, with an optional listener for its end.
	/// </summary>
	static T Tween<T> (this GameObject go, Vector3 from, Vector3 to, UnityAction finished = null) where T : UITweener, new()
	{
		T tween = go.Add<T> ();
		tween.from = from;
		tween.to = to;
		tween.enabled = false;
		if (finished != null) {
			tween.onFinished.AddListener (finished);
		}
		return tween;
	}

	static Sprite Art (string name)
	{
		return new Sprite { name = name };
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static Vector3 V (float x, float y)
	{
		return new Vector3 (x, y);
	}

	/// <summary>
	/// The object whose ButtonScript plays each scene's click sound.
	/// </summary>
	static void Clicks (GameObject go)
	{
		go.Add<AudioSource> ();
		go.Add<ButtonScript> (b => b.clip = Clip ("click"));
	}

	static void MainMenu ()
	{
		Clicks (O ("ClickSound"));
		UIMainMenu menu = O ("Menu").Add<UIMainMenu> ();
		GameObject panel = menu.gamePanel = O ("GamePanel");
		O ("Play", panel).Tap (menu.OnPlayClick);
		GameObject kid = O ("Kid", panel);
		Animator face = kid.Add<Animator> ();
		kid.Add<AudioSource> ();
		kid.Tap (() => menu.LaughKid (face));
		menu.Clips = new[] { Clip ("laugh1"), Clip ("laugh2"), Clip ("laugh3") };
		O ("MoreGames", panel).Tap (menu.OnMoreGamesClick);
		O ("Exit", panel).Tap (menu.OnExitClick);
		O ("Settings", panel, 8, -4).Tap (menu.OnSettingButton);
		menu.SoundOn = Art ("SoundOn");
		menu.SoundOff = Art ("SoundOff");
		menu.SoundButton = O ("Sound", panel, 8, -4).Tap (menu.ToggleSound).GetComponent<Image> ();
		menu.BtnRemoveAds = O ("RemoveAds", panel, 8, -4).Tap (() => menu.OnBuyProduct ("remove_ads"));
		GameObject restore = O ("Restore", panel, 8, -4).Tap (menu.OnRestore);
		menu.ButtonsToMOve = new[] { menu.SoundButton.gameObject, menu.BtnRemoveAds, restore };
		for (int i = 0; i < 3; i++) {
			// Tween 0 slides the button out of the settings button, tween 1 slides it back.
			Vector3 home = V (8, -4), open = V (8, -2 + 2 * i);
			menu.ButtonsToMOve [i].Tween<TweenPosition> (home, open, menu.ReachedSetting);
			menu.ButtonsToMOve [i].Tween<TweenPosition> (open, home, menu.ReachedSetting);
		}
		menu.exitPanel = O ("ExitPanel", null, 0, 0, false);
		GameObject dialog = O ("ExitDialog", menu.exitPanel);
		dialog.Tween<TweenPosition> (V (0, 10), V (0, 0));
		O ("Yes", dialog).Tap (menu.OnYesClick);
		O ("No", dialog).Tap (menu.OnNoClick);
	}

	static void CharacterSelection ()
	{
		Clicks (O ("ClickSound"));
		ItemSelectionScript selection = O ("Selection").Add<ItemSelectionScript> ();
		O ("Boy").Tap (() => selection.OnSelectClick (0));
		O ("Girl").Tap (() => selection.OnSelectClick (1));
		O ("Back").Tap (selection.OnBackClick);
	}

	static void LevelSelection ()
	{
		Clicks (O ("ClickSound"));
		O ("Background");
		UILevelSelection selection = O ("LevelSelection").Add<UILevelSelection> ();
		selection.levelsSelection = O ("Levels");
		selection.totalLevels = 5;
		for (int i = 1; i <= 5; i++) {
			int level = i;
			O ("Level" + i, selection.levelsSelection).Tap (() => selection.OnLevelClick (level), false);
		}
		selection.loadingScreen = O ("Loading", null, 0, 0, false);
		O ("Back").Tap (selection.OnBackClick);
	}
}
