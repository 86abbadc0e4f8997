/*
 * A full-screen fade overlay that blocks touches while it is active. ShowBlind fades it in from
 * clear after an optional delay and then runs the stored callback. ShowReverseBlind fades it out
 * from opaque and then deactivates it so touches pass through again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TransitionBlind : MonoBehaviour
{
    #region [Exposed Members]

    [SerializeField]
    private Image blind;

    #endregion

    #region [Private Members]

    System.Action ShowDoneCallback;

    #endregion

    void EnableTouch()
    {
        if (blind != null)
        {
            // Touch is enabled by hiding the overlay, so enabled touch and an active blind never
            // go together.
            blind.gameObject.SetActive(false);
        }
    }

    void DisableTouch()
    {
        if (blind != null)
        {
            blind.gameObject.SetActive(true);
        }
    }

    public void ShowBlind(System.Action donecallback, float delay = 0.0f)
    {
        DisableTouch();

        Invoke("ProcessShowBlind", delay);

        // Each show replaces the callback, so an earlier one never runs again on a later show.
        ShowDoneCallback = donecallback;
    }

    void ProcessShowBlind()
    {
        if (blind != null)
        {
            Color targetcolor = blind.color;

            // Alpha is set to 0 first, so the fade always starts from clear whatever the current
            // color.
            targetcolor.a = 0f;
            blind.color = targetcolor;

            targetcolor.a = 1f;
            blind.DOColor(targetcolor, 0.5f).OnComplete(ShowDone);
        }
    }

    void ShowDone()
    {
        if(ShowDoneCallback != null)
        {
            ShowDoneCallback();
        }
    }

    public void ShowReverseBlind()
    {
        DisableTouch();

        if (blind != null)
        {
            Color targetcolor = blind.color;

            targetcolor.a = 1f;
            blind.color = targetcolor;
            
            targetcolor.a = 0f;
            blind.DOColor(targetcolor, 0.5f).OnComplete(ShowReverseDone);
        }
    }

    void ShowReverseDone()
    {
        EnableTouch();        
    }
}
