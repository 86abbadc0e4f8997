/*
 * Drives one reusable popup that shows a message with a single button group picked by DIALOGTYPE.
 * ShowDialog stores the two button callbacks, switches the button groups, slides the window in and
 * fades the backdrop to half alpha. A button press calls OnCallback1 or OnCallback2, which plays a
 * click and passes the matching callback to HideWindow. HideWindow slides the window back and
 * fades the backdrop out. When that fade ends, the object is deactivated and only then is the
 * callback run. Start must run first so the hidden and shown positions exist.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

using BraviDex;

public class Dialog : MonoBehaviour
{
    /*
	* 사이즈 참조 객체
	*/
    [Header("[Size Guides]")]
    [SerializeField]
    private RectTransform guideWidth = null;

    [SerializeField]
    private RectTransform guideHeight = null;

    /*
	 * GUI 컨트롤 객체
	 */
    [Header("[GUI Controls]")]
    [SerializeField]
    private RectTransform window = null;
    [SerializeField]
    private Image background = null;
    [SerializeField]
    private Text message = null;


    [Header("[Button Groups]")]
    [SerializeField]
    private GameObject yesnoGroup = null;
    [SerializeField]
    private GameObject okcancelGroup = null;
    [SerializeField]
    private GameObject closeGroup = null;
    [SerializeField]
    private GameObject okGroup = null;
    [SerializeField]
    private GameObject spinnerGroup = null;

    /// <summary>
    /// Replaced on every ShowDialog call, so a call without callbacks clears those left by the
    /// previous one.
    /// </summary>
    public UnityAction button1Callback = null;
    public UnityAction button2Callback = null;



    /*
	 * 다이얼로그 ON/OFF 위치값
	 */
    private Vector2 hidePos = Vector2.zero;
    private Vector2 showPos = Vector2.zero;


    /*
	 * 다이얼로그 속성값
	 */
    public DIALOGTYPE DialogType { get; private set; }

    /// <summary>
    /// Turns false as soon as hiding starts, not when the slide-out ends.
    /// </summary>
    public bool IsShowing { get; private set; } = false;



    private void Start() //init
    {
        if(window != null)
        {
            // The position set in the scene becomes the hidden spot, and the shown spot keeps its
            // x with y moved to 0. For example, a window placed at (0, -1200) gives hidePos (0,
            // -1200) and showPos (0, 0).
            hidePos = showPos = window.anchoredPosition;
            showPos.y = 0.0f;
        }


        // Backdrop starts fully transparent so ShowWindow can fade it up to 0.5 alpha.
        if(background != null)
        {
            Color color = background.color;
            color.a = 0.0f;

            background.color = color;
        }

        // Passes this instance to IAPController's singleton, so that object must exist by Start.
        IAPController.Instance.UpdateDialogCanvas(this);
    }



    public void ShowDialog(DIALOGTYPE type, string msg, UnityAction callback1 = null, UnityAction callback2 = null)
    {
        DialogType = type;

        if(message != null)
        {
            message.text = msg;
        }

        button1Callback = callback1;
        button2Callback = callback2;

        // Buttons are switched before the window appears, so the slide-in never shows the previous
        // dialog's buttons.
        UpdateButtonGroup(type);
        ShowWindow();
        CancelInvoke("HideWindowAuto");

        if(type == DIALOGTYPE.SPINNER)
        {
            // A spinner has no buttons, so it closes itself after 10 seconds with no callback.
            // HideWindow and the next ShowDialog cancel this timer.
            Invoke("HideWindowAuto", 10.0f);
        }

        AudioManager.Instance.PlaySound(AudioManager.Instance.popupClip);
    }

    public void CloseDialog(UnityAction callback)
    {
        HideWindow(callback);
    }

    /// <summary>
    /// Turns on only the group that matches type and turns off the rest. A type outside these five
    /// cases leaves every group as it was.
    /// </summary>
    private void UpdateButtonGroup(DIALOGTYPE type)
    {
        if (type == DIALOGTYPE.YESNO)
        {
            if(yesnoGroup != null)
            {
                yesnoGroup.SetActive(true);
            }
            if(okcancelGroup != null)
            {
                okcancelGroup.SetActive(false);
            }
            if(closeGroup != null)
            {
                closeGroup.SetActive(false);
            }
            if(okGroup != null)
            {
                okGroup.SetActive(false);
            }
            if (spinnerGroup != null)
            {
                spinnerGroup.SetActive(false);
            }
        }
        if (type == DIALOGTYPE.OKCANCEL)
        {
            if (yesnoGroup != null)
            {
                yesnoGroup.SetActive(false);
            }
            if (okcancelGroup != null)
            {
                okcancelGroup.SetActive(true);
            }
            if (closeGroup != null)
            {
                closeGroup.SetActive(false);
            }
            if (okGroup != null)
            {
                okGroup.SetActive(false);
            }
            if (spinnerGroup != null)
            {
                spinnerGroup.SetActive(false);
            }
        }
        if (type == DIALOGTYPE.CLOSE)
        {
            if (yesnoGroup != null)
            {
                yesnoGroup.SetActive(false);
            }
            if (okcancelGroup != null)
            {
                okcancelGroup.SetActive(false);
            }
            if (closeGroup != null)
            {
                closeGroup.SetActive(true);
            }
            if (okGroup != null)
            {
                okGroup.SetActive(false);
            }
            if (spinnerGroup != null)
            {
                spinnerGroup.SetActive(false);
            }
        }
        if (type == DIALOGTYPE.OK)
        {
            if (yesnoGroup != null)
            {
                yesnoGroup.SetActive(false);
            }
            if (okcancelGroup != null)
            {
                okcancelGroup.SetActive(false);
            }
            if (closeGroup != null)
            {
                closeGroup.SetActive(false);
            }
            if (okGroup != null)
            {
                okGroup.SetActive(true);
            }
            if (spinnerGroup != null)
            {
                spinnerGroup.SetActive(false);
            }
        }
        if (type == DIALOGTYPE.SPINNER)
        {
            if (yesnoGroup != null)
            {
                yesnoGroup.SetActive(false);
            }
            if (okcancelGroup != null)
            {
                okcancelGroup.SetActive(false);
            }
            if (closeGroup != null)
            {
                closeGroup.SetActive(false);
            }
            if (okGroup != null)
            {
                okGroup.SetActive(false);
            }
            if (spinnerGroup != null)
            {
                spinnerGroup.SetActive(true);
            }
        }
    }


    private void ShowWindow()
    {
        gameObject.SetActive(true);

        if(window != null)
        {
            // DOKill stops any slide still running, so a dialog reopened mid-hide does not end at
            // hidePos.
            window.DOKill();
            window.DOAnchorPos(showPos, 0.5f).SetEase(Ease.OutBack);
        }
        if(background != null)
        {
            background.DOKill();
            // The backdrop takes one second to reach 0.5 alpha, longer than the 0.5-second slide.
            background.DOFade(0.5f, 1.0f);
        }

        IsShowing = true;
    }

    private void HideWindow(UnityAction callback = null)
    {
        // Cancelling the spinner timer here means a manual close cannot be followed by a second
        // HideWindow from the timer.
        IsShowing = false;
        CancelInvoke("HideWindowAuto");

        if(window != null)
        {
            window.DOKill();
            window.DOAnchorPos(hidePos, 0.5f).SetEase(Ease.InBack);
        }
        if(background != null)
        {
            background.DOKill();
            // The callback is tied to the backdrop fade, so deactivation and the callback wait the
            // full 0.5 seconds of the fade-out.
            background.DOFade(0f, 0.5f).OnComplete(() => { HideWindowDone(callback); });
        }
    }

    private void HideWindowAuto()
    {
        HideWindow();
    }

    private void HideWindowDone(UnityAction callback)
    {
        // Deactivated before the callback runs, so a callback that calls ShowDialog again
        // reactivates the object in ShowWindow.
        gameObject.SetActive(false);

        if (callback != null)
        {
            callback();
        }
        
    }



    /// <summary>
    /// The same handler serves whichever group is active: its first button closes with
    /// button1Callback, and OnCallback2 uses button2Callback.
    /// </summary>
    public void OnCallback1()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);
        HideWindow(button1Callback);
    }

    public void OnCallback2()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);
        HideWindow(button2Callback);
    }


    private Vector2 GetScreenSize()
    {
        // Unity's object test is false for unassigned or destroyed guides, and if either is
        // missing the size is (0, 0).
        if (guideWidth && guideHeight)
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        else
            return Vector2.zero;
    }
}
