using UnityEngine;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {

	[HideInInspector]
	public AudioSource[] temp;


	AudioSource
	backGroundSound,
	Button;
	[Header("Audio Sources")]
	[Space(5)]
	public AudioSource
	faild,
	complete;

	[Header("Audio Sources")]
	[Space(5)]
	public AudioClip
	FailedClip,
	CompleteClip;

	[Header("Other Activities")]
	[Space(5)]
	public AudioSource
	Looper,
	Oneshot;
	public AudioClip
	WaterInGlass,
	ActivityComplete,
	BubbleBrust,
	ToothEating,
	Germs,
	ItemTap,
	Spitting,
	TapSound,
	MiniGameCompleteSound,
	DrillSound,
	FlossingSound,
	PasteSound;

	public static SoundController instance;

	[Header("Sound Button")]
	[Space(5)]
	public Image SoundButton;
	public Sprite
	SoundOn,
	SoundOff;

	int soundOff ;
	void Start()
	{
		soundOff = PlayerPrefs.GetInt("Sound",0);
		instance = this;
		faild.clip = FailedClip;
		complete.clip = CompleteClip;
		backGroundSound = transform.GetChild(1).GetComponent<AudioSource>();
		Button = transform.GetChild (0).GetComponent<AudioSource> ();

		if (soundOff == 0) {
			SoundButton.sprite = SoundOn;
		} 
		else {

			SoundButton.sprite = SoundOff;
			StopSound ();
		}

	}
	public void ToggleSound()
	{
		if(soundOff==0)
		{
			ButtonScript.instance.Click();
			PlayerPrefs.SetInt("Sound",1);
			soundOff=1;
            SoundButton.sprite = SoundOff;
			StopSound();
		}

		else{
			PlayerPrefs.SetInt("Sound",0);
            SoundButton.sprite = SoundOn;
            soundOff=0;
			ResumeSound();
			ButtonScript.instance.Click();
		}
	}

	public void StopSound()
	{
		backGroundSound.mute = true;
		temp= (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		for(int i=0;i<temp.Length;i++)
		{
			temp[i].mute=true;		
		}
		if (soundOff == 0) {
			Button.mute = false;
			faild.mute = false;
			complete.mute = false;
		}

	}
	public void ResumeSound()
	{
		if (soundOff == 1) {
			return;
		}
		backGroundSound.mute = false;
		temp= (AudioSource[])FindObjectsOfType(typeof(AudioSource));
		for(int i=0;i<temp.Length;i++)
		{
			temp[i].mute=false;
		}
	}
		
	public void Startplay()
	{
		#if UNITY_ANDROID
		Time.timeScale=1;
		#elif UNITY_IOS
		Time.timeScale=1;
		#endif
	}


	public void PlayLoop(AudioClip clip)
	{
		Looper.clip = clip;
		Looper.Play ();
	}

	public void PlayOne(AudioClip clip)
	{
		Oneshot.PlayOneShot (clip);
	}
}
