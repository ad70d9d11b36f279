/*
 * Runs a timed flossing game in which the left and right buttons must be pressed alternately. Each
 * accepted press swings the thread to one side and moves the plaque and thread position tweens a
 * step further up, so the plaque slides out over time. Fifty accepted presses swap in the happy
 * teeth sprite, stop the timer and fire OnComplete two seconds later. If the clock reaches zero
 * first, the rewarded-video panel is shown instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MiniGameFlossing : MonoBehaviour
{

    public int TimeToPlay;
    public Text TimeText;

    public GameObject Teeth;
    public Sprite HappyTeeth;
    public GameObject Plaque;

    public GameObject Thread;


    [Space(10)]
    public UnityEvent OnComplete;

    /// <summary>
    /// These flags mark which side may be pressed next. After a press, only the other side is
    /// accepted, so repeated taps on one side are ignored.
    /// </summary>
    bool Right;
    bool left;

    int taps;


    // Use this for initialization
    public void StartGame()
    {
        TimeText.text = TimeToPlay.ToString();

        StartCoroutine(TimeCorutine());

        // Both sides start open, so either button may begin.
        Right = left = true;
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

    public void LeftClick()
    {

        if (left)
        {
            taps++;
            // Rotation tween index 0 is the left swing; RightCilck uses index 1.
            Thread.GetComponents<TweenRotation>()[0].ResetToBeginning();
            Thread.GetComponents<TweenRotation>()[0].PlayForward();
            left = false;
            Right = true;

            // Each press tweens from the last target to a new one, 2 units higher for the plaque
            // and 1 higher for the thread. After three presses the plaque's target sits 6 above
            // its first value.
            Plaque.GetComponent<TweenPosition>().from = Plaque.GetComponent<TweenPosition>().to;
            Plaque.GetComponent<TweenPosition>().to.y = (Plaque.GetComponent<TweenPosition>().to.y) + 2;

            Plaque.GetComponent<TweenPosition>().PlayForward();

            Thread.GetComponent<TweenPosition>().from = Thread.GetComponent<TweenPosition>().to;
            Thread.GetComponent<TweenPosition>().to.y = Thread.GetComponent<TweenPosition>().to.y + 1;

            Thread.GetComponent<TweenPosition>().PlayForward();


            // 50 counts taps from both sides together; either path waits 2 s before finishing,
            // giving the sound time to play.
            if (taps == 50)
            {
                Plaque.SetActive(false);

                Teeth.GetComponent<Image>().sprite = HappyTeeth;

                SoundController.instance.PlayOne(SoundController.instance.MiniGameCompleteSound);
                StopAllCoroutines();

                Invoke("Complete", 2f);

            }
        }
    }

    void Complete()
    {
        OnComplete.Invoke();
        gameObject.SetActive(false);
    }

    public void RightCilck()
    {
        if (Right)
        {
            taps++;
            Thread.GetComponents<TweenRotation>()[1].ResetToBeginning();

            Thread.GetComponents<TweenRotation>()[1].PlayForward();

            left = true;
            Right = false;


            Plaque.GetComponent<TweenPosition>().from = Plaque.GetComponent<TweenPosition>().to;
            Plaque.GetComponent<TweenPosition>().to.y = (Plaque.GetComponent<TweenPosition>().to.y) + 2;
            Plaque.GetComponent<TweenPosition>().PlayForward();


            Thread.GetComponent<TweenPosition>().from = Thread.GetComponent<TweenPosition>().to;
            Thread.GetComponent<TweenPosition>().to.y = Thread.GetComponent<TweenPosition>().to.y + 1;
            Thread.GetComponent<TweenPosition>().PlayForward();

            // Finishes as the left path does.
            if (taps == 50)
            {
                Plaque.SetActive(false);

                Teeth.GetComponent<Image>().sprite = HappyTeeth;

                SoundController.instance.PlayOne(SoundController.instance.MiniGameCompleteSound);
                StopAllCoroutines();

                Invoke("Complete", 2f);
            }
        }
    }


    int startTime;
    void Start()
    {
        startTime = TimeToPlay;
    }

    public void Revive()
    {
        // Revive resets only the clock; taps, side flags and tween targets keep their progress.
        TimeToPlay = startTime;
        StartGame();
    }
}
