/*
 * Runs a timed catching game: items named "healthy" that enter the trigger add a quarter to the
 * fill bar, and items named "unhealthy" remove a quarter. Filling the bar completes the game
 * early. Otherwise the countdown decides at zero, completing only with a full bar and showing the
 * rewarded-video panel if it is not full. Revive restores the cached start time and sets the bar
 * to three quarters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MiniGame2 : MonoBehaviour
{

    public int TimeToPlay;
    public Text TimeText;

    public Image InnerImage;

    [Space(10)]
    public UnityEvent OnComplete;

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
            // Example: with the bar at 0.75 on the last tick, the panel is shown rather than
            // OnComplete.
            if (InnerImage.fillAmount == 1)
            {
                OnComplete.Invoke();
            }
            else
            {
                RewardedVideoManger.instance.ShowPanel();
            }
        }
        else
        {
            StartCoroutine(TimeCorutine());
        }
    }

    private void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.name == "unhealthy")
        {
            // Image.fillAmount is clamped to 0..1, so the check reads the unclamped value; it is
            // below zero only when a quarter is taken from an empty bar.
            float fill = InnerImage.fillAmount - 0.25f;
            InnerImage.fillAmount = fill;
            if (fill < 0)
            {
                StopAllCoroutines();
                RewardedVideoManger.instance.ShowPanel();
            }
        }
        else if (hit.gameObject.name == "healthy" && InnerImage.fillAmount < 1)
        {
            InnerImage.fillAmount += 0.25f;
            // From empty, four healthy items fill the bar; after Revive's 0.75, one is enough.
            // Either way the game finishes two seconds later.
            if (InnerImage.fillAmount == 1)
            {
                SoundController.instance.PlayOne(SoundController.instance.MiniGameCompleteSound);
                StopAllCoroutines();
                Invoke("wait", 2f);
            }
        }
        // Every object that enters is hidden, whatever its name.
        hit.gameObject.SetActive(false);
    }

    void wait()
    {
        OnComplete.Invoke();
        gameObject.SetActive(false);
    }

    int startTime;
    void Start()
    {
        startTime = TimeToPlay;
    }

    public void Revive()
    {
        TimeToPlay = startTime;
        InnerImage.fillAmount = .75f;
        StartGame();
    }
}
