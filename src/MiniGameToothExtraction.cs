/*
 * Runs a timed tapping game that wiggles a tooth loose: each tap plays a rotation tween and raises
 * the tooth's position target by 2. The 25th tap stops the timer, locks the button, rebinds and
 * enables the Animator, and fires OnComplete two seconds later. Timing out shows the
 * rewarded-video panel instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MiniGameToothExtraction : MonoBehaviour
{

    public GameObject Teeth;


    public int TimeToPlay;
    public Text TimeText;

    [Space(10)]
    public UnityEvent OnComplete;

    int taps;


    // Use this for initialization
    public void StartGame()
    {
        TimeText.text = TimeToPlay.ToString();

        StartCoroutine(TimeCorutine());

    }

    IEnumerator TimeCorutine()
    {
        yield return new WaitForSeconds(1);
        TimeToPlay--;
        TimeText.text = TimeToPlay.ToString();

        if (TimeToPlay <= 0)
        {
            RewardedVideoManger.instance.ShowPanel();
        }
        else
        {
            StartCoroutine(TimeCorutine());
        }

    }

    public void OnClick() {


        // The count is read before it is incremented. The first tap plays rotation tween 0; after
        // that, odd counts play tween 1 and even counts play tween 2, so from the second tap on
        // they alternate 1, 2, 1.
        if (taps == 0)
        {
            Teeth.GetComponent<TweenRotation>().ResetToBeginning();
            Teeth.GetComponent<TweenRotation>().PlayForward();


        }
        else if (taps % 2 == 1)
        {
            Teeth.GetComponents<TweenRotation>()[1].ResetToBeginning();
            Teeth.GetComponents<TweenRotation>()[1].PlayForward();


        }
        else if (taps % 2 == 0)
        {
            Teeth.GetComponents<TweenRotation>()[2].ResetToBeginning();
            Teeth.GetComponents<TweenRotation>()[2].PlayForward();


        }

        taps++;

        Teeth.GetComponent<TweenPosition>().from = Teeth.GetComponent<TweenPosition>().to;
        Teeth.GetComponent<TweenPosition>().to.y = (Teeth.GetComponent<TweenPosition>().to.y) + 2;
        Teeth.GetComponent<TweenPosition>().PlayForward();



        if (taps >= 25)
        {
            SoundController.instance.PlayOne(SoundController.instance.MiniGameCompleteSound);
            StopAllCoroutines();
            Teeth.GetComponent<Button>().interactable = false;
            // Rebind returns the Animator to its default state before it is enabled.
            Teeth.GetComponent<Animator>().Rebind();

            Teeth.GetComponent<Animator>().enabled = true;
            Invoke("waitToComplete", 2.0f);

        }



    }

    void waitToComplete()
    {

        // Unlike the other mini games, this object stays active after completing.
        OnComplete.Invoke();
    }

    int startTime;
    void Start()
    {
        startTime = TimeToPlay;
    }

    public void Revive()
    {
        TimeToPlay = startTime;
        StartGame();
    }
}
