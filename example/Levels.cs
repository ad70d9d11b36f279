// The levels of the GamePlay scene.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void LevelTwo ()
	{
		GameObject root = O ("LevelTwo", O ("Mouth", O ("Zoom").Add<Animator> ().gameObject));
		LevelTwoFlossing level = root.Add<LevelTwoFlossing> ();
		root.Add<MyEvents> ().Enable.AddListener (level.SetThings);
		GameObject flosser = level.Flosser = Tool ("Flosser", root, 0, -6);
		flosser.Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, 90));
		flosser.Tween<TweenScale> (Vector3.one, Vector3.zero, level.BinCapClose);
		O ("FlosserThread", flosser).Tween<TweenPosition> (V (0, 0), V (0, 1), level.WaitFloss);
		for (int i = 1; i <= 4; i++) {
			GameObject bit = O ("Food" + i, root, 2 * i - 5, 2);
			bit.Touched ("Flosser", () => level.OnFlosserCollide (bit));
		}
		level.Dustbin = O ("Dustbin", root, 6, -2, false);
		level.Dustbin.Tween<TweenPosition> (V (6, -12), V (6, -2));
		TweenRotation lid = O ("Lid", level.Dustbin).Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, 60));
		level.Dustbin.Touched ("Flosser", () => {
			lid.PlayForward ();
			level.TriggerFlosserToBin ();
		});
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

		GameObject mini = level.MiniGame = MiniGame (100);
		MiniGameFlossing game = mini.Add<MiniGameFlossing> ();
		mini.Add<MyEvents> ().Enable.AddListener (game.StartGame);
		game.TimeToPlay = 30;
		game.TimeText = O ("Time", mini).Add<Text> ();
		game.Teeth = O ("Teeth", mini).Add<Image> ().gameObject;
		game.HappyTeeth = Art ("HappyTeeth");
		game.Plaque = O ("Plaque", mini);
		game.Plaque.Tween<TweenPosition> (Vector3.zero, Vector3.zero);
		game.Thread = O ("Thread", mini);
		game.Thread.Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, 20));
		game.Thread.Tween<TweenRotation> (Vector3.zero, new Vector3 (0, 0, -20));
		game.Thread.Tween<TweenPosition> (Vector3.zero, Vector3.zero);
		game.OnComplete.AddListener (level.MiniGameComplete);
		O ("Left", mini).Tap (game.LeftClick);
		O ("Right", mini).Tap (game.RightCilck);
	}
}
