/*
 * An options panel that slides its contents up from below while a dark background fades in. On
 * hide it slides the contents down and deactivates itself once the background fade ends. On Awake
 * it records the shown position, hides the panel at once without sound, and sets the music and
 * sound switches to the AudioManager state without animation. Its button handlers toggle audio,
 * share text, open a link, and route reset and purchase actions through the Dialog, hiding the
 * panel first.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;
using DG.Tweening;
using BraviDex;
using Lean.Localization;

public class Options : MonoBehaviour
{
    #region [Exposed Members]
    [Header("[Size Guides]")]
    [SerializeField]
    private RectTransform guideWidth;
    [SerializeField]
    private RectTransform guideHeight;

    [Header("[GUI Controls]")]
    [SerializeField]
    private Image background;
    [SerializeField]
    private RectTransform contents;

    [SerializeField]
    private SwitchButtonGroup musicSwitch;
    [SerializeField]
    private SwitchButtonGroup soundSwitch;

    [SerializeField]
    private Dialog dialog;

    public bool IsShowing { get; private set; }

    #endregion

    #region [Private Members]

    private Vector2 showPos;
    private Vector2 hidePos;

    #endregion

    // Use this for initialization
    void Awake()
    {
        if (contents != null)
        {
            // The hidden position keeps the shown x and sets y to minus the panel height. A
            // 600-tall panel gets y of -600, below its anchor.
            showPos = hidePos = contents.anchoredPosition;
            hidePos.y = contents.sizeDelta.y * -1f;
        }

        // A forced hide applies the hidden state at once, with no sound and no tween. It does not
        // deactivate the GameObject.
        HideOption(true);

        if (musicSwitch != null)
        {
            musicSwitch.Initialize();

            if (AudioManager.Instance.IsEnableMusic())
            {
                musicSwitch.SwitchOn(true);
            }
            else
            {
                musicSwitch.SwitchOff(true);
            }
        }

        if (soundSwitch != null)
        {
            soundSwitch.Initialize();

            if (AudioManager.Instance.IsEnableSound())
            {
                soundSwitch.SwitchOn(true);
            }
            else
            {
                soundSwitch.SwitchOff(true);
            }
        }
    }

    public void ShowOption()
    {
        // The object is activated before tweening because the non-forced hide path deactivates it
        // after its fade.
        gameObject.SetActive(true);

        if (IsShowing == false)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.lockerSlideClip);
        }

        if (background != null)
        {
            background.DOKill();

            Color targetcolor = background.color;
            // An alpha of 200 out of 255 keeps the background partly see-through.
            targetcolor.a = 200f / 255f;

            background.DOColor(targetcolor, 0.3f);
        }

        if (contents != null)
        {
            contents.DOKill();
            // The 0.2 s delay lets the background fade start before the contents overshoot into
            // place.
            contents.DOAnchorPos(showPos, 0.5f).SetDelay(0.2f).SetEase(Ease.OutBack);
        }

        IsShowing = true;
    }

    public void HideOption(bool isforce = false)
    {
        // The sound plays only when leaving a shown state, never on a forced hide such as the one
        // in Awake.
        if (IsShowing == true && isforce == false)
        {
            AudioManager.Instance.PlaySound(AudioManager.Instance.lockerSlideClip);
        }

        IsShowing = false;

        if (background != null)
        {
            background.DOKill();

            Color targetcolor = background.color;
            targetcolor.a = 0f;

            if (isforce == true)
            {
                background.color = targetcolor;
            }
            else
            {
                // The 0.5 s delay matches the slide-out of the contents, and HideOptionDone
                // deactivates the panel only after this fade. A forced hide skips this step, so
                // the object stays active.
                background.DOColor(targetcolor, 0.3f).SetDelay(0.5f).OnComplete(HideOptionDone);
            }
        }

        if (contents != null)
        {
            contents.DOKill();

            if (isforce == true)
            {
                contents.anchoredPosition = hidePos;
            }
            else
            {
                contents.DOAnchorPos(hidePos, 0.5f).SetEase(Ease.InBack);
            }
        }
    }

    void HideOptionDone()
    {
        gameObject.SetActive(false);
    }

    public void ToggleMusic()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        bool ismusic = AudioManager.Instance.IsEnableMusic();
        // The flag is flipped first and then read again to choose between playing track 0 and
        // stopping the music.
        AudioManager.Instance.EnableMusic(!ismusic);

        if (AudioManager.Instance.IsEnableMusic())
        {
            AudioManager.Instance.PlayMusic(0);
        }
        else
        {
            AudioManager.Instance.StopMusic();
        }
    }

    public void ToggleSound()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        bool issound = AudioManager.Instance.IsEnableSound();
        AudioManager.Instance.EnableSound(!issound);
    }

    public void DoShare()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        string text = LeanLocalization.GetTranslationText("MSG_Share");
        text += "\nhttp://link.example/solvegame";

        MobileNativeShare.ShareText(text, string.Empty);
    }

    public void DoRate()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        Application.OpenURL("http://link.example/solvegame");
    }

    public void DoReset()
    {
        HideOption();

        if (dialog != null)
        {
            string message = LeanLocalization.GetTranslationText("MSG_RESET");
            // The reset itself is put off to ProcessReset, which is handed to the dialog as its
            // callback.
            dialog.ShowDialog(DIALOGTYPE.YESNO, message, ProcessReset);
        }
    }

    void ProcessReset()
    {
        PlaySceneController.Instance.ProcessExitToMainMenu();
        LevelController.Instance.ResetBestLevel();
    }

    public void DoRemoveAd()
    {
        HideOption();

        if (dialog != null)
        {
            string message = LeanLocalization.GetTranslationText("MSG_IAP_Starting");
            // The spinner is given no callback here, so nothing in this class closes it.
            dialog.ShowDialog(DIALOGTYPE.SPINNER, message);
        }

        IAPController.Instance.PurchaseRemoveAds();
    }

    public void DoRestore()
    {
        HideOption();

        if (dialog != null)
        {
            string message = LeanLocalization.GetTranslationText("MSG_IAP_Starting");
            dialog.ShowDialog(DIALOGTYPE.SPINNER, message);
        }

        IAPController.Instance.RestorePurchases();
    }

    Vector2 GetScreenSize()
    {
        if (guideWidth && guideHeight)
        {
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }

        return Vector2.zero;
    }
}
