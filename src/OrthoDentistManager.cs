/*
 * Drives one orthodontic treatment as a chain of timed steps: light and zoom, brushing, ten braces
 * per jaw, a wire on each jaw, a curtain mini game, flossing off the smell, pumping the water out,
 * then zoom out and celebration. Each step starts from a UI or collision callback, or from Invoke
 * with a method name string, so renaming those methods silently breaks the chain. The Tray has two
 * TweenPosition components: the first is restarted when a new tool appears and the second after a
 * step completes. EyeBallTesting.target follows each newly shown tool.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class OrthoDentistManager : MonoBehaviour {

	[Header("Faces")]
	[Space(10)]
	public GameObject StrtFace;
	public GameObject SimpleFace;
	public GameObject OpenMouthFace;


	[Space(10)]
	[Header("Tray & Tools")]
	public GameObject Tray;
	public GameObject Light;
	public Sprite LightOn;
	public GameObject Brush;
	public GameObject YellowParticles;
	public GameObject Flosser;
	public GameObject FlosserParticles;
	public GameObject waterImage;
	public GameObject waterPump;

	[Space(10)]
	[Header("Braces")]
	public GameObject LowerWire;
	public GameObject UpperWire;
	public GameObject Wire;
	public GameObject Brace;
	public GameObject AfterBraceLower;
	public GameObject AfterBraceUpper;
	public GameObject BeforeBraceLower;
	public GameObject BeforeBraceUpper;
	public GameObject BeforeTeethLower;
	public GameObject BeforeTeethUpper;
	public GameObject AfterTeethLower;
	public GameObject AfterTeethUpper;

	[Space(10)]
	[Header("MiniGame")]
	public GameObject MiniGame;
    Animator ZoomAnimator;
	bool UpperComplete;
	bool lowerComplete;
	int wireCount=0;
    int totalLowerBrace;
	int totalUpperBrace;
   public GameObject SmellImage;
	Color temp;

	// Use this for initialization
	void Start () {
        // Uses the Animator on this same object; its "Zoom" bool is set true when the light is
        // clicked and false before the celebration.
        ZoomAnimator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

            
	}

	public void OnClickLight()
	{
		Light.GetComponent<Image> ().sprite = LightOn;
		OpenMouthFace.SetActive (true);
		StrtFace.SetActive (false);
		YellowParticles.SetActive (true);
		ZoomAnimator.SetBool ("Zoom",true);
		// The one-second delay lets the zoom play before the tray tween starts and the eyes move
		// to the brush.
		Invoke ("waitTillZoom", 1);
	}

    void waitTillZoom()
    {
		Tray.GetComponent<TweenPosition> ().ResetToBeginning ();
		Tray.GetComponent<TweenPosition> ().PlayForward ();
		EyeBallTesting.target = Brush.transform;
    }
		
	/// <summary>
	/// Called by ToothCleaning via SendMessageUpwards when its shared tooth counter reaches zero.
	/// It locks the brush and moves on to the braces after 1.2 s.
	/// </summary>
	public void BrushComplete()
	{
		Brush.GetComponent<UIDragObject> ().enabled = false;
		Brush.GetComponent<Image> ().raycastTarget = false;
		Tray.GetComponents<TweenPosition> () [1].ResetToBeginning ();
		Tray.GetComponents<TweenPosition> () [1].PlayForward ();
		YellowParticles.SetActive (false);
		Invoke ("NextAfterBrusing", 1.2f);
	}

	public void NextAfterBrusing()
	{
		// The brace and the wire appear with their drag and ToolController components disabled;
		// this method does not enable them again.
		Brace.GetComponent<ToolController> ().enabled = false;
		Brace.GetComponent<UIDragObject> ().enabled = false;
		Brace.SetActive (true);
		Wire.GetComponent<ToolController> ().enabled = false;
		Wire.GetComponent<UIDragObject> ().enabled = false;
		Wire.SetActive (true);
		BeforeBraceLower.SetActive (true);
		BeforeBraceUpper.SetActive (true);
		EyeBallTesting.target = Wire.transform;
		Brush.SetActive (false);
		Tray.GetComponent<TweenPosition> ().ResetToBeginning ();
		Tray.GetComponent<TweenPosition> ().PlayForward ();
	}



	void MIniGameActive()
	{
		MiniGame.SetActive (true);

	}

	void waitTillEndZoomOut()
	{
		ZoomAnimator.SetBool ("Zoom",false);
		Invoke ("StartCelebration", 1);
	}


	void StartCelebration()
	{
		StrtFace.SetActive (true);
		OpenMouthFace.SetActive (false);
		UINController.instance.CelebrationPanel.SetActive (true);

		Invoke ("GameComplete",2);
	}

	void GameComplete()
	{
		GamePlayValues.islevelCompleted=true;
	}



	/// <summary>
	/// Counts only once the lower jaw has all ten braces. wireCount is shared with OnWireUpper, so
	/// whichever wire is placed second switches both jaws to the after-brace images and starts the
	/// mini game one second later.
	/// </summary>
	public void OnWireLower()
	{
		if (lowerComplete) {
			wireCount++;
			LowerWire.GetComponent<Image>().enabled=true;
			BeforeTeethLower.GetComponent<BoxCollider2D>().enabled=false;
			if(wireCount==2)
			{
				AfterBraceLower.SetActive (true);
				BeforeBraceLower.SetActive (false);
				AfterTeethLower.SetActive (true);
				BeforeTeethLower.SetActive (false);
				AfterBraceUpper.SetActive (true);
				BeforeBraceUpper.SetActive (false);
				AfterTeethUpper.SetActive (true);
				BeforeTeethUpper.SetActive (false);
				Brace.SetActive (false);
				Destroy (Wire.GetComponent<UIDragObject> ());
				Tray.GetComponents<TweenPosition> () [1].ResetToBeginning ();
				Tray.GetComponents<TweenPosition> () [1].PlayForward ();
				Invoke ("MiniGameStart", 1f);
			}
		}
	}

	public void OnWireUpper()
	{
		// Mirrors OnWireLower for the upper jaw, gated by UpperComplete.
		if (UpperComplete) {
			UpperWire.GetComponent<Image> ().enabled = true;
			BeforeTeethUpper.GetComponent<BoxCollider2D> ().enabled = false;
			wireCount++;
	
			// Both jaws get their braces look, the same as in OnWireLower.
			if (wireCount == 2) {
				AfterBraceLower.SetActive (true);
				BeforeBraceLower.SetActive (false);
				AfterTeethLower.SetActive (true);
				BeforeTeethLower.SetActive (false);
				AfterBraceUpper.SetActive (true);
				BeforeBraceUpper.SetActive (false);
				AfterTeethUpper.SetActive (true);
				BeforeTeethUpper.SetActive (false);
				Brace.SetActive (false);
				Destroy (Wire.GetComponent<UIDragObject> ());
				Tray.GetComponents<TweenPosition> () [1].ResetToBeginning ();
				Tray.GetComponents<TweenPosition> () [1].PlayForward ();
				Invoke ("MiniGameStart", 1f);
			}
		}
	}

	/// <summary>
	/// Each brace disables its own collider so it counts once, and it is tinted white. The tenth
	/// lower brace sets lowerComplete; if the upper jaw also has ten, the Brace's drag component is
	/// destroyed so it can no longer be moved.
	/// </summary>
	public void OnEnterLowerBrace(Image img)
	{
	
			img.GetComponent<BoxCollider2D>().enabled=false;
			img.color = Color.white;
            totalLowerBrace++;
		if(totalLowerBrace==10&&totalUpperBrace==10)
		{
			Destroy (Brace.GetComponent<UIDragObject> ());
			lowerComplete = true;
		}
		else if (totalLowerBrace==10)
		{
			lowerComplete = true;
		}
		}

	/// <summary>
	/// Upper-jaw counterpart of OnEnterLowerBrace; whichever jaw reaches ten second destroys the
	/// Brace drag component.
	/// </summary>
	public void OnEnterUpperBrace(Image img)
	{

		img.GetComponent<BoxCollider2D>().enabled=false;
		img.color = Color.white;
		totalUpperBrace++;
		if(totalLowerBrace==10&&totalUpperBrace==10)
		{
            Destroy(Brace.GetComponent<UIDragObject>());
            UpperComplete = true;
		}
		else if (totalUpperBrace==10)
		{
			UpperComplete = true;
		}
	}

	/// <summary>
	/// Hides the first child of SmellImage while the curtain mini game runs; MiniGameComplete shows
	/// it again.
	/// </summary>
	public void MiniGameStart()
	{
		UINController.instance.Curtain.SetActive (true);

		SmellImage.transform.GetChild (0).gameObject.SetActive (false);
	}

	/// <summary>
	/// After 1.1 s CallFlosser locks the flosser, and after another 1.1 s CallInFlosser brings it
	/// in.
	/// </summary>
	public void MiniGameComplete()
	{
		Wire.SetActive (false);
		UINController.instance.Curtain.GetComponents<TweenPosition> () [1].PlayForward ();
		UINController.instance.Curtain.SetActive (true);
		Invoke ("CallFlosser", 1.1f);
		SmellImage.transform.GetChild (0).gameObject.SetActive (true);

	}
	void CallFlosser()
	{
		Flosser.GetComponent<UIDragObject> ().enabled = false;
		Flosser.GetComponent<ToolController> ().enabled = false;
		Invoke ("CallInFlosser", 1.1f);
	}
	void CallInFlosser()
	{
		Tray.GetComponent<TweenPosition> ().ResetToBeginning ();
		Tray.GetComponent<TweenPosition> ().PlayForward ();
		EyeBallTesting.target = Flosser.transform;
		Flosser.SetActive (true);
	}
	/// <summary>
	/// Replaces SmellImage with the touched object, which is the image startFilling fades.
	/// </summary>
	public void OnEnterFlosser(GameObject smell)
	{
		SmellImage = smell;
		FlosserParticles.SetActive (true);
		Invoke ("startFilling",0.2f);
	}
	/// <summary>
	/// Runs every 0.2 s while the flosser stays in contact. Each tick raises the water fill by 0.05
	/// and lowers the smell alpha by 0.05, so from alpha 1 it takes about 20 ticks (about 4 s) to
	/// clear. Cancelling first leaves only one pending chain when OnEnterFlosser fires again.
	/// </summary>
	void startFilling()
	{
        CancelInvoke("startFilling");
		temp = SmellImage.GetComponent<Image>().color;
		waterImage.GetComponent<Image> ().fillAmount += 0.05f;
		temp.a -= 0.05f;
		SmellImage.GetComponent<Image> ().color = temp;
		if (temp.a <= 0) {
			SmellImage.transform.GetChild (0).gameObject.SetActive (false);
			Flosser.GetComponent<UIDragObject> ().enabled = false;
			Flosser.GetComponent<Image> ().raycastTarget = false;
			Tray.GetComponents<TweenPosition> () [1].ResetToBeginning ();
			Tray.GetComponents<TweenPosition> () [1].PlayForward ();
			Invoke ("CallInPump",1f);
		} 
		else 
		{
			Invoke ("startFilling", 0.2f);
		}
	}

	/// <summary>
	/// Stops the particles and the fill chain. The smell keeps its reduced alpha, so the next
	/// contact continues from there.
	/// </summary>
	public void TriggerExit()
	{
		FlosserParticles.SetActive (false);
        CancelInvoke("startFilling");
	}
	void CallInPump()
	{
		Flosser.SetActive (false);

		Tray.GetComponent<TweenPosition> ().ResetToBeginning ();
		Tray.GetComponent<TweenPosition> ().PlayForward ();
		waterPump.GetComponent<UIDragObject> ().enabled = false;
		waterPump.GetComponent<ToolController> ().enabled = false;
		waterPump.SetActive (true);
	   EyeBallTesting.target=waterPump.transform;
	}
	void StartWaterPump()
	{
	}
	public void DonePump()
	{
	}

	public void WaterPumpCollide()
	{
		waterPump.GetComponent<UIDragObject> ().enabled = false;
		waterPump.GetComponent<ToolController> ().enabled = false;
		waterPump.GetComponent<Image> ().raycastTarget = false;
		waterPump.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
		waterDecrease ();
	}
	/// <summary>
	/// Drains 0.1 of the fill every 0.2 s. A full image (1.0) empties in about ten ticks (2 s), and
	/// WaterPumpDone follows 0.5 s later.
	/// </summary>
	void waterDecrease()
	{
		waterImage.GetComponent<Image>().fillAmount-=0.1f;
		if (waterImage.GetComponent<Image>().fillAmount <= 0) {
			CancelInvoke ("waterDecrease");
			Invoke ("WaterPumpDone",0.5f);
		} else {
			Invoke ("waterDecrease",0.2f);
		}
	}
	/// <summary>
	/// The closing chain plays the tray's second tween, then waits 1 s to zoom out, 1 s more for
	/// the celebration and 2 s more before islevelCompleted is set.
	/// </summary>
	void WaterPumpDone()
	{
		
		waterImage.SetActive (false);
		waterPump.GetComponent<UIDragObject> ().enabled = false;
		waterPump.GetComponent<Image> ().raycastTarget = false;
		waterPump.GetComponent<ToolController> ().enabled = true;
		Tray.GetComponents<TweenPosition> () [1].ResetToBeginning ();
		Tray.GetComponents<TweenPosition> () [1].PlayForward ();
		Invoke ("waitTillEndZoomOut",1);
	}
}
