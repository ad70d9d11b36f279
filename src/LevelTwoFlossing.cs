/*
 * Runs a flossing level: the flosser tool is dragged onto food particles, each contact locks the
 * tool while that particle is cleared, and once four are cleared the view zooms out and a dustbin
 * sequence ends the level. The order of calls is SetThings, then OnFlosserCollide and WaitFloss
 * for each particle, then DustBinCall, TriggerFlosserToBin, BinCapClose, OnDoneBin and
 * GameComplete. Timed steps are chained with Invoke by method name, so renaming a target method
 * silently breaks the chain.
 */
using UnityEngine;

public class LevelTwoFlossing : MonoBehaviour {

	public GameObject Flosser;
	public GameObject Dustbin;
	public GameObject MiniGame;
	public GameObject StartFace;
	public GameObject OPenMouthFace;
	public GameObject OPenMEye1;
	public GameObject OPenMEye2;
	public GameObject DEye1;
	public GameObject DEye2;
	public GameObject Eye1;
	public GameObject Eye2;
	public GameObject TutorialPanel;

	GameObject CurrentPart;

	/// <summary>
	/// Particles left to clear; while it is still 4, OnFlosserCollide treats the contact as the
	/// first one.
	/// </summary>
	int TotalParticles = 4;

	// Use this for initialization
	void Start () {
		EyeBallTesting.target = Flosser.transform;
	}

	public void SetThings() {
		// The Animator two levels up drives the zoom; "Zoom" is cleared again after the last
		// particle.
		transform.parent.parent.GetComponent<Animator>().SetBool("Zoom", true);

		EyeBallTesting.target = Flosser.transform;

		// The tutorial panel and the open-mouth EyeBallTesting components start one second after
		// the zoom begins.
		Invoke("SetEyes", 1);
	}

	void SetEyes() {
		TutorialPanel.SetActive(true);

		OPenMEye1.GetComponent<EyeBallTesting>().enabled = true;
		OPenMEye2.GetComponent<EyeBallTesting>().enabled = true;
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void OnFlosserCollide(GameObject particle) {
		
		// The first contact only shows the curtain, and later contacts play the looping floss
		// sound and the child's position tween instead. Both paths store the particle, turn off
		// its collider so it cannot fire again, and lock the tool by disabling raycasts and
		// ToolController and destroying the drag component.
		if (TotalParticles == 4) {
			EyeBallTesting.target = Flosser.transform;
			UINController.instance.Curtain.SetActive(true);
			CurrentPart = particle;
			particle.GetComponent<BoxCollider2D>().enabled = false;
			Flosser.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;

			Flosser.GetComponent<ToolController>().enabled = false;
			Destroy(Flosser.GetComponent<UIDragObject>());
		}
		else
		{
			SoundController.instance.PlayLoop(SoundController.instance.FlossingSound);

			CurrentPart = particle;
			particle.GetComponent<BoxCollider2D>().enabled = false;
			Flosser.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;

			Flosser.GetComponent<ToolController>().enabled = false;
			Destroy(Flosser.GetComponent<UIDragObject>());

			Flosser.transform.GetChild(0).gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			Flosser.transform.GetChild(0).gameObject.GetComponent<TweenPosition>().PlayForward();
		}
	}	

	public void MiniGameComplete() {
		UINController.instance.Curtain.GetComponents<TweenPosition>()[1].ResetToBeginning();
		UINController.instance.Curtain.GetComponents<TweenPosition>()[1].PlayForward();
		UINController.instance.Curtain.SetActive(true);

		Flosser.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
		Flosser.GetComponent<ToolController>().enabled = false;
		Destroy(Flosser.GetComponent<UIDragObject>());

		Flosser.transform.GetChild(0).gameObject.GetComponent<TweenPosition>().ResetToBeginning();
		Flosser.transform.GetChild(0).gameObject.GetComponent<TweenPosition>().PlayForward();
	}

	public void WaitFloss() {
		TotalParticles--;
		// OnFlosserCollide must already have set CurrentPart; the added Rigidbody2D lets the
		// particle drop for one second before it is hidden.
		CurrentPart.AddComponent<Rigidbody2D>();
		Invoke("waitFlossParticle", 1);
	}

	void waitFlossParticle() {
		Flosser.GetComponent<ToolController>().enabled = true;
		Flosser.AddComponent<UIDragObject>();
		Flosser.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;

		// For example, the fourth WaitFloss takes the count from 1 to 0, so this branch zooms out
		// and runs DustBinCall two seconds later.
		if (TotalParticles == 0) {
			OPenMEye1.GetComponent<EyeBallTesting>().enabled = false;
			OPenMEye2.GetComponent<EyeBallTesting>().enabled = false;
			transform.parent.parent.GetComponent<Animator>().SetBool("Zoom", false);

			Flosser.transform.localScale = new Vector3(1, 1, 1);

			Invoke("DustBinCall", 2);
		}
		CurrentPart.gameObject.SetActive(false);
	}

	public void SetDustbin() {
	}

	public void DustBinCall() {
		Dustbin.GetComponent<TweenPosition>().PlayForward();

		StartFace.SetActive(true);
		OPenMouthFace.SetActive(false);

		Eye1.SetActive(true);
		Eye2.SetActive(true);

		Eye1.GetComponent<EyeBallTesting>().enabled = true;
		Eye2.GetComponent<EyeBallTesting>().enabled = true;

		DEye1.SetActive(false);
		DEye2.SetActive(false);

		Dustbin.SetActive(true);
	}

	public void TriggerFlosserToBin() {
		Flosser.GetComponent<ToolController>().enabled = false;
		Destroy(Flosser.GetComponent<UIDragObject>());
		Flosser.GetComponent<TweenRotation>().PlayForward();
		Flosser.GetComponent<TweenScale>().PlayForward();
	}

	public void BinCapClose() {

		// Reversing the first child's rotation tween closes the lid, and OnDoneBin follows 1.1 s
		// later.
		Dustbin.transform.GetChild(0).GetComponent<TweenRotation>().PlayReverse();

		Invoke("OnDoneBin", 1.1f);
	}

	void OnDoneBin() {
		Dustbin.GetComponent<TweenPosition>().PlayReverse();

		UINController.instance.CelebrationPanel.SetActive(true);

		Invoke("GameComplete", 3.1f);
	}

	void GameComplete() {
		GamePlayValues.islevelCompleted = true;
	}
}
