/*
 * Runs a timed game in which each of four tools is dragged onto its tooth. Trigger receives the
 * tooth that was reached, swaps it to the happy sprite and retires the matching tool. The fourth
 * call stops the timer and fires OnComplete two seconds later, while a timeout shows the
 * rewarded-video panel. OnWrongTrigger only vibrates the device.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MiniGameOrthoDentist : MonoBehaviour
{

    public int TimeToPlay;
    public Text TimeText;

    public GameObject[] tools;

    public Sprite HappyTeeth;
    public Sprite BubbleB;
    [Space(10)]
    public UnityEvent OnComplete;

    /// <summary>
    /// This counts every Trigger call whatever the tooth name, so any four calls finish the game.
    /// </summary>
    int counter;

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

    public void OnWrongTrigger() {
        Handheld.Vibrate();
    }

    public void Trigger(GameObject teeth) {

        teeth.GetComponent<Image>().sprite = HappyTeeth;

        SoundController.instance.PlayOne(SoundController.instance.BubbleBrust);

        counter++;
        // Tooth names "1" to "4" select tools[0] to tools[3]. A tool is frozen by disabling its
        // ToolController and collider and destroying its drag component, then it is shown as
        // BubbleB. Any other name changes no tool but is still counted.
        if (teeth.name == "1") {
            tools[0].GetComponent<ToolController>().enabled = false;
            Destroy(tools[0].GetComponent<UIDragObject>());
            tools[0].GetComponent<BoxCollider2D>().enabled = false;
            tools[0].GetComponent<Image>().sprite = BubbleB;
        }
        else if (teeth.name == "2")
        {
            tools[1].GetComponent<ToolController>().enabled = false;
            Destroy(tools[1].GetComponent<UIDragObject>());
            tools[1].GetComponent<BoxCollider2D>().enabled = false;
            tools[1].GetComponent<Image>().sprite = BubbleB;
        }
        else if (teeth.name == "3")
        {
            tools[2].GetComponent<ToolController>().enabled = false;
            Destroy(tools[2].GetComponent<UIDragObject>());
            tools[2].GetComponent<BoxCollider2D>().enabled = false;
            tools[2].GetComponent<Image>().sprite = BubbleB;
        }
        else if (teeth.name == "4")
        {
            
            tools[3].GetComponent<ToolController>().enabled = false;
            Destroy(tools[3].GetComponent<UIDragObject>());
            tools[3].GetComponent<BoxCollider2D>().enabled = false;
            tools[3].GetComponent<Image>().sprite = BubbleB;
        }

        if (counter == 4)
        {
            SoundController.instance.PlayOne(SoundController.instance.MiniGameCompleteSound);
            StopAllCoroutines();
            Invoke("wait", 2f);
        }
    }


    void wait() {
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
        StartGame();
    }
}
