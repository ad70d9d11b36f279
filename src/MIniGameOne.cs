/*
 * Runs a timed germ-tapping game: a one-second coroutine counts TimeToPlay down on screen. Tapping
 * all four germs before zero stops the timer and fires OnComplete two seconds later, and reaching
 * zero shows the rewarded-video panel. Revive restores the starting time cached in Start and
 * restarts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MIniGameOne : MonoBehaviour
{

    public int TimeToPlay;
    public Text TimeText;

    public UnityEvent OnComplete;

    bool stop;

    int GermsCounter = 4;

    // Use this for initialization
    public void StartGame()
    {
        TimeText.text = TimeToPlay.ToString();

        StartCoroutine("TimeCorutine");
    }

    IEnumerator TimeCorutine()
    {
        yield return new WaitForSeconds(1);
        TimeToPlay--;
        TimeText.text = TimeToPlay.ToString();

        if (TimeToPlay <= 0)
        {
            Debug.Log("Game Over");
            RewardedVideoManger.instance.ShowPanel();
        }
        else if (!stop)
        {
            // Each tick schedules the next one, and the stop flag ends the chain once every germ
            // is gone.
            StartCoroutine(TimeCorutine());
        }
    }

    public void OnClickGerm(GameObject Germ) {

        Germ.transform.GetChild(0).gameObject.SetActive(true);
        // The first child moves to the germ's parent, so it stays visible after the germ itself is
        // hidden.
        Germ.transform.GetChild(0).parent = Germ.transform.parent;

        Germ.SetActive(false);
        GermsCounter--;
        SoundController.instance.PlayOne(SoundController.instance.Germs);
        if (GermsCounter == 0) {
            stop = true;
            SoundController.instance.PlayOne(SoundController.instance.MiniGameCompleteSound);
            StopAllCoroutines();
            StopCoroutine("TimeCorutine");
            Invoke("waitToOff", 2);
        }
    }

    void waitToOff() {
        UINController.instance.Curtain.GetComponents<TweenPosition>()[1].PlayForward();
        UINController.instance.Curtain.SetActive(true);

        OnComplete.Invoke();
        gameObject.SetActive(false);
    }


    int startTime;
    void Start() {
        startTime = TimeToPlay;
    }

    public void Revive()
    {
        TimeToPlay = startTime;
        StartGame();
    }
}
