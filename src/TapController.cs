/*
 * Runs the glass-and-tap activity. When an object named "Glass" enters the trigger, the collider
 * turns off so this fires once, the dragged glass is swapped for GlassToOn and the tap button is
 * enabled. Clicking the tap sets the Animator State to 1 and, one second later, hides the glass
 * with a water sound. OnCompleteAnimation then shows the glass full and draggable and moves the
 * character hint to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapController : MonoBehaviour 
{

	public GameObject GlassToOn;
    public GameObject innerGlass;
	public GameObject Taphook;

	// Use this for initialization
	void Start () 
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.name == "Glass") {
			GetComponent<BoxCollider2D> ().enabled = false;
			ChracterController.instance.OnHint (1);
			other.gameObject.SetActive (false);
            EyeBallTesting.target = GlassToOn.transform;
			GlassToOn.SetActive (true);
			Taphook.GetComponent<Button> ().interactable = true;
		}
	}

	public void OnClickTapHook()
	{

        ChracterController.instance.OnHint(-1);
        GetComponent<Animator>().SetInteger("State", 1);
        Taphook.GetComponent<Button>().interactable = false;
        SoundController.instance.PlayOne(SoundController.instance.TapSound);
        Invoke("waitToOff",1f);

	}

	void waitToOff()
	{

        SoundController.instance.PlayOne(SoundController.instance.WaterInGlass);
        GlassToOn.SetActive (false);
	}
    public void OnCompleteAnimation()
    {
		GlassToOn.gameObject.AddComponent<ToolController> ();
		GlassToOn.gameObject.AddComponent<UIDragObject> ();
		GlassToOn.SetActive (true);
		ChracterController.instance.OnHint (2);
		EyeBallTesting.target = GlassToOn.transform;
		GlassToOn.transform.GetChild (0).GetComponent<Image> ().fillAmount = 1;

    }



}
