// The levels of the GamePlay scene.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Level one places the face, the tray of tools, both jaws, the bracket rows, the smell and the
	/// water box under one root, with a hidden mini game whose completion goes to the level's
	/// MiniGameComplete.
	/// </summary>
	static void LevelOne ()
	{
		GameObject root = O ("Orthodontist");
		OrthoDentistManager level = root.Add<OrthoDentistManager> ();
		root.Add<Animator> ();
		level.StrtFace = O ("Face", root, 0, 8);
		level.OpenMouthFace = O ("OpenMouthFace", root, 0, 8, false);
		Eye ("Eye1", level.OpenMouthFace, -1);
		Eye ("Eye2", level.OpenMouthFace, 1);
		level.Light = O ("Light", root, -8, 8).Tap (level.OnClickLight);
		level.LightOn = Art ("LightOn");
		level.YellowParticles = O ("YellowParticles", root, 0, 0, false);
		level.FlosserParticles = O ("FlosserParticles", root, 6, 0, false);
		level.Tray = O ("Tray", root, 0, -20);
		level.Brush = Tool ("Toothbrush", level.Tray, -4, 0);
		// This child box sits at the toothbrush's own place, so it moves with the tool and meets
		// whatever the tool meets, under the name Brush.
		O ("Brush", level.Brush).Add<BoxCollider2D> ();
		// Only the toothbrush starts active on the tray; the other four tools are built hidden.
		level.Brace = Tool ("Brace", level.Tray, -2, 0, false);
		level.Wire = Tool ("Wire", level.Tray, 0, 0, false);
		level.Flosser = Tool ("Flosser", level.Tray, 2, 0, false);
		level.waterPump = Tool ("WaterPump", level.Tray, 4, 0, false);
		O ("Nozzle", level.waterPump).Tween<TweenPosition> (Vector3.zero, V (0, 1));
		// The tray's first tween brings it in and lets its tools be dragged again; the second
		// takes it out.
		GameObject[] tools = { level.Brush, level.Brace, level.Wire, level.Flosser, level.waterPump };
		// The tray starts at y -20 and this tween raises it to -10; its end turns ToolController
		// back on for all five tools, hidden ones too, and also their UIDragObject.
		level.Tray.Tween<TweenPosition> (V (0, -20), V (0, -10), () => {
			foreach (GameObject tool in tools) {
				tool.GetComponent<ToolController> ().enabled = true;
				UIDragObject drag = tool.GetComponent<UIDragObject> ();
				if (drag != null) {
					drag.enabled = true;
				}
			}
		});
		level.Tray.Tween<TweenPosition> (V (0, -10), V (0, -20));

		// Jaws sit at y 3 and -3 and bracket rows at 5 and -5; a jaw and its row are 2 apart, more
		// than the overlap limit of 1, so a box at one row never reaches the other.
		level.BeforeTeethUpper = Jaw ("Upper", root, 3, level.OnWireUpper);
		level.BeforeTeethLower = Jaw ("Lower", root, -3, level.OnWireLower);
		level.BeforeBraceUpper = Brackets ("Upper", root, 5, level.OnEnterUpperBrace);
		level.BeforeBraceLower = Brackets ("Lower", root, -5, level.OnEnterLowerBrace);
		// The wires exist from the start, but their Image is disabled, so they are not drawn until
		// it is enabled.
		level.UpperWire = O ("UpperWire", root, 0, 4).Add<Image> (i => i.enabled = false).gameObject;
		level.LowerWire = O ("LowerWire", root, 0, -4).Add<Image> (i => i.enabled = false).gameObject;
		level.AfterBraceUpper = O ("AfterBraceUpper", root, 0, 5, false);
		level.AfterTeethUpper = O ("AfterTeethUpper", root, 0, 3, false);
		level.AfterBraceLower = O ("AfterBraceLower", root, 0, -5, false);
		level.AfterTeethLower = O ("AfterTeethLower", root, 0, -3, false);
		// The smell box at (6, 0) shares its place with FlosserParticles; a flosser touch hands
		// the smell object to OnEnterFlosser, and the end of any contact goes to TriggerExit.
		GameObject smell = level.SmellImage = O ("Smell", root, 6, 0);
		smell.Add<Image> ();
		O ("SmellCloud", smell);
		smell.Touched ("Flosser", () => level.OnEnterFlosser (smell)).TriggerExit.AddListener (level.TriggerExit);
		level.waterImage = O ("Water", root, -6, 0);
		level.waterImage.Add<Image> (i => i.fillAmount = 0);
		level.waterImage.Touched ("WaterPump", level.WaterPumpCollide);

		// At x 100 the mini game's boxes are far from every level box near the origin; when the
		// curtain's first tween ends, the root gets the MIniGameActive message, not a direct
		// activation as in MiniGame.
		GameObject mini = level.MiniGame = O ("MiniGame", root, 100, 0, false);
		Enter (() => root.SendMessage ("MIniGameActive"));
		MiniGameOrthoDentist game = mini.Add<MiniGameOrthoDentist> ();
		mini.Add<MyEvents> ().Enable.AddListener (game.StartGame);
		game.TimeToPlay = 20;
		game.TimeText = O ("Time", mini).Add<Text> ();
		game.HappyTeeth = Art ("HappyTeeth");
		game.BubbleB = Art ("Bubble");
		game.tools = new GameObject[4];
		// Tool i+1 sits at (2i - 3, -2) below tooth i+1 at (2i - 3, 2); i = 0 gives Tool1 at (-3,
		// -2) and tooth 1 at (-3, 2). Being 2 apart in x and 4 apart in y, none meet until a tool
		// is dragged.
		for (int i = 0; i < 4; i++) {
			game.tools [i] = Tool ("Tool" + (i + 1), mini, 2 * i - 3, -2);
			GameObject tooth = O ((i + 1).ToString (), mini, 2 * i - 3, 2);
			tooth.Add<Image> ();
			// tooth is declared inside the loop, so each listener keeps its own tooth rather than
			// the last one.
			MyEvents events = tooth.Touched ("Tool" + (i + 1), () => game.Trigger (tooth));
			events.CheckOthers = true;
			events.TriggerEnterWrong.AddListener (game.OnWrongTrigger);
		}
		game.OnComplete.AddListener (level.MiniGameComplete);
	}

	/// <summary>
	/// A jaw's 26 brushable teeth, close enough for the brush to meet them all, on a box that
	/// takes the wire.
	/// </summary>
	static GameObject Jaw (string name, GameObject root, float y, UnityAction wire)
	{
		GameObject jaw = O (name + "Teeth", root, 0, y);
		jaw.Touched ("Wire", wire);
		// Tooth i sits at x 0.01·i, so all 26 lie within 0.26 of each other; a brush at x 0.5 is
		// within 1 of tooth 1 (0.49) and tooth 26 (0.24) at once.
		for (int i = 1; i <= 26; i++) {
			GameObject tooth = O (name + "Tooth" + i, jaw, 0.01f * i, 0);
			tooth.Add<Image> ();
			tooth.Add<BoxCollider2D> ();
			tooth.Add<ToothCleaning> ();
			O ("Clean", tooth, 0, 0, false);
		}
		return jaw;
	}

	/// <summary>
	/// Ten faint bracket slots along a jaw, each handing its Image to enter when the brace meets it.
	/// </summary>
	static GameObject Brackets (string name, GameObject root, float y, Action<Image> enter)
	{
		// The row is built hidden, so its slots take part in no triggers until it is shown.
		GameObject brackets = O (name + "Brackets", root, 0, y, false);
		for (int i = 1; i <= 10; i++) {
			// Slot i sits at x 2i - 11, from -9 for slot 1 to 9 for slot 10; at 2 apart a unit box
			// meets at most one slot, and each starts at half alpha.
			Image slot = O (name + "Brace" + i, brackets, 2 * i - 11, 0).Add<Image> (s => s.color = new Color (1, 1, 1, 0.5f));
			slot.gameObject.Touched ("Brace", () => enter (slot));
		}
		return brackets;
	}

	static void LevelTwo ()
	{
		// The nested calls build Zoom first, which carries the Animator, then Mouth under it, then
		// this root under Mouth.
		GameObject root = O ("LevelTwo", O ("Mouth", O ("Zoom").Add<Animator> ().gameObject));
		LevelTwoFlossing level = root.Add<LevelTwoFlossing> ();
		root.Add<MyEvents> ().Enable.AddListener (level.SetThings);
		GameObject flosser = level.Flosser = Tool ("Flosser", root, 0, -6);
		// The flosser gets a quarter turn and a shrink to nothing; the shrink's end calls
		// BinCapClose, and the thread's slide end calls WaitFloss.
		flosser.Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, 90));
		flosser.Tween<TweenScale> (Vector3.one, Vector3.zero, level.BinCapClose);
		O ("FlosserThread", flosser).Tween<TweenPosition> (V (0, 0), V (0, 1), level.WaitFloss);
		for (int i = 1; i <= 4; i++) {
			// Food bits sit at x -3, -1, 1, 3, two apart, so the flosser meets one at a time, and
			// each listener reports its own bit.
			GameObject bit = O ("Food" + i, root, 2 * i - 5, 2);
			bit.Touched ("Flosser", () => level.OnFlosserCollide (bit));
		}
		level.Dustbin = O ("Dustbin", root, 6, -2, false);
		// The bin is built hidden at (6, -2); its tween slides it up from y -12 to that spot.
		level.Dustbin.Tween<TweenPosition> (V (6, -12), V (6, -2));
		TweenRotation lid = O ("Lid", level.Dustbin).Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, 60));
		level.Dustbin.Touched ("Flosser", () => {
			lid.PlayForward ();
			level.TriggerFlosserToBin ();
		});
		// The level opens with the open-mouth face shown and this one hidden; all four eyes are
		// built with looking false, so their EyeBallTesting stays disabled.
		level.StartFace = O ("Face", root, 0, 8, false);
		level.Eye1 = Eye ("Eye1", level.StartFace, -1, false, false);
		level.Eye2 = Eye ("Eye2", level.StartFace, 1, false, false);
		level.OPenMouthFace = O ("OpenMouthFace", root, 0, 8);
		level.OPenMEye1 = Eye ("OpenEye1", level.OPenMouthFace, -1, true, false);
		level.OPenMEye2 = Eye ("OpenEye2", level.OPenMouthFace, 1, true, false);
		level.DEye1 = O ("ClosedEye1", level.OPenMouthFace, -1, 1);
		level.DEye2 = O ("ClosedEye2", level.OPenMouthFace, 1, 1);
		GameObject tutorial = level.TutorialPanel = O ("Tutorial", null, 0, 0, false);
		tutorial.Tap (() => tutorial.SetActive (false));

		// Here the mini game is switched on directly when the curtain's first tween ends.
		GameObject mini = level.MiniGame = MiniGame (100);
		MiniGameFlossing game = mini.Add<MiniGameFlossing> ();
		mini.Add<MyEvents> ().Enable.AddListener (game.StartGame);
		game.TimeToPlay = 30;
		game.TimeText = O ("Time", mini).Add<Text> ();
		game.Teeth = O ("Teeth", mini).Add<Image> ().gameObject;
		game.HappyTeeth = Art ("HappyTeeth");
		game.Plaque = O ("Plaque", mini);
		// As built, these position tweens have from and to both zero.
		game.Plaque.Tween<TweenPosition> (Vector3.zero, Vector3.zero);
		game.Thread = O ("Thread", mini);
		game.Thread.Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, 20));
		game.Thread.Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, -20));
		game.Thread.Tween<TweenPosition> (Vector3.zero, Vector3.zero);
		game.OnComplete.AddListener (level.MiniGameComplete);
		O ("Left", mini).Tap (game.LeftClick);
		O ("Right", mini).Tap (game.RightCilck);
	}

	/// <summary>
	/// Level three chains to its mini game: the full glass meeting the mouth hides the glass and
	/// shows the spit, the spit's OnComplete shows the curtain, and the curtain's first tween
	/// ending switches the mini game on.
	/// </summary>
	static void LevelThree ()
	{
		GameObject root = O ("Rinse");
		GameObject kid = O ("Character", root, 0, 6);
		// Hint0 is visible at the start; the other two hints begin hidden.
		kid.Add<ChracterController> (c => c.Hints = new[] { O ("Hint0", kid), O ("Hint1", kid, 0, 0, false), O ("Hint2", kid, 0, 0, false) });
		Eye ("Eye1", kid, -1);
		Eye ("Eye2", kid, 1);
		GameObject tap = O ("Tap", root, 6, 2);
		tap.Add<BoxCollider2D> ();
		TapController tapper = tap.Add<TapController> ();
		tap.Add<Animator> (a => {
			a.stateLength = 2;
			a.behaviours.Add (new MyStateBehavior ());
		});
		// The tap handle is built with its button not interactable.
		tapper.Taphook = O ("TapHandle", root, 8, 4).Tap (tapper.OnClickTapHook, false);
		// The full glass is built hidden at the tap's own place, (6, 2), so once shown its box
		// already overlaps the tap's box; its water fill starts at 0.
		GameObject glass = tapper.GlassToOn = O ("FullGlass", root, 6, 2, false);
		glass.Add<Image> ();
		glass.Add<BoxCollider2D> ();
		O ("Water", glass).Add<Image> (i => i.fillAmount = 0);
		Tool ("Glass", root, -6, -4);
		GameObject spit = O ("Spit", root, 0, 3, false);
		spit.Add<Image> ();
		spit.Add<SpitAlpha> ().OnComplete.AddListener (() => ui.Curtain.SetActive (true));
		// The spit shares the mouth's place but has no collider, so only the mouth box takes the
		// full glass.
		O ("Mouth", root, 0, 3).Touched ("FullGlass", () => {
			glass.SetActive (false);
			spit.SetActive (true);
		});

		GameObject mini = MiniGame (100);
		MIniGameOne game = mini.Add<MIniGameOne> ();
		mini.Add<MyEvents> ().Enable.AddListener (game.StartGame);
		game.TimeToPlay = 15;
		game.TimeText = O ("Time", mini).Add<Text> ();
		for (int i = 1; i <= 4; i++) {
			GameObject germ = O ("Germ" + i, mini, 2 * i - 5, 0);
			germ.Tap (() => game.OnClickGerm (germ));
			O ("Splash" + i, germ, 0, 0, false);
		}
		Finish (mini, game.OnComplete);
	}

	/// <summary>
	/// With no level before it, the curtain is shown at once, so its first tween's end switches the
	/// mini game on, and the mini game sits at the origin.
	/// </summary>
	static void LevelFour ()
	{
		ui.Curtain.SetActive (true);
		GameObject mini = MiniGame (0);
		MiniGame2 game = mini.Add<MiniGame2> ();
		// The mini game carries its own box at (0, 0); the tools sit 6 below it, so one reaches it
		// only when dragged up.
		mini.Add<BoxCollider2D> ();
		mini.Add<MyEvents> ().Enable.AddListener (game.StartGame);
		game.TimeToPlay = 20;
		game.TimeText = O ("Time", mini).Add<Text> ();
		game.InnerImage = O ("Bar", mini, 0, 8).Add<Image> (i => i.fillAmount = 0);
		for (int i = 0; i < 6; i++) {
			// i from 0 to 3 gives four tools named healthy at x -5 to 1, and i 4 and 5 give two
			// named unhealthy at x 3 and 5.
			Tool (i < 4 ? "healthy" : "unhealthy", mini, 2 * i - 5, -6);
		}
		Finish (mini, game.OnComplete);
	}

	static void LevelFive ()
	{
		ui.Curtain.SetActive (true);
		GameObject mini = MiniGame (0);
		MiniGameToothExtraction game = mini.Add<MiniGameToothExtraction> ();
		mini.Add<MyEvents> ().Enable.AddListener (game.StartGame);
		game.TimeToPlay = 20;
		game.TimeText = O ("Time", mini).Add<Text> ();
		GameObject tooth = game.Teeth = O ("Tooth", mini).Tap (game.OnClick);
		// The tooth rocks between 10 and -10 degrees about z: the first tween tilts it out from
		// rest, the next two swing it across and back.
		Vector3 left = new Vector3 (0, 0, 10), right = new Vector3 (0, 0, -10);
		tooth.Tween<TweenRotation> (Vector3.zero, left);
		tooth.Tween<TweenRotation> (left, right);
		tooth.Tween<TweenRotation> (right, left);
		tooth.Tween<TweenPosition> (Vector3.zero, Vector3.zero);
		tooth.Add<Animator> (a => a.enabled = false);
		Finish (mini, game.OnComplete);
	}
}
