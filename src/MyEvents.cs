/*
 * Exposes enable, disable and 2D trigger callbacks as UnityEvents wired in the Inspector. Triggers
 * count only when the other object's name matches Name exactly.
 */
using UnityEngine;
using UnityEngine.Events;

public class MyEvents : MonoBehaviour
{

    public UnityEvent Enable, Disable;

    public string Name;

    public UnityEvent TriggerEvent;
    public UnityEvent TriggerExit;

    public UnityEvent TriggerEnterWrong;
    public bool CheckOthers;

    private void Awake()
    {
        Disable.AddListener(() => { });
        TriggerEvent.AddListener(() => { });
        TriggerExit.AddListener(() => { });
    }

    private void OnEnable()
    {
        Enable.Invoke();
    
    }

    private void OnDisable()
    {
        Disable.Invoke();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == Name)
        {
            TriggerEvent.Invoke();
        }
        else if(CheckOthers)
        {
            TriggerEnterWrong.Invoke();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == Name)
        {
            TriggerExit.Invoke();
        }
    }
}
