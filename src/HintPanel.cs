/*
 * Drives a hint panel that slides up from below its resting spot and shows one localized hint
 * message at a time. The hint set is taken once, from the play scene's current pattern index. The
 * shared HintManager holds the current position and how far the player may go. Next and previous
 * steps cross-fade the text, and a raised allowance either advances an open panel or opens a
 * closed one.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.UI;

public class HintPanel : MonoBehaviour
{
    [SerializeField] private Text hintText;
    [SerializeField] private AudioClip hintAudio;

    public bool IsShowing { get; private set; }

    private RectTransform rect;

    private Vector2 hidePos;
    private Vector2 showPos;

    private HintData currentHint;

    void Awake()
    {
        this.rect = this.GetComponent<RectTransform>();
    }

    void Start()
    {
        if (this.rect != null)
        {
            // Runs after Awake has cached the rect. The authored position becomes the shown spot,
            // and the hidden spot sits one panel height lower: at y=0 with height 200, hidePos.y
            // is -200.
            this.showPos = this.hidePos = this.rect.anchoredPosition;
            this.hidePos.y -= this.rect.sizeDelta.y;
            this.rect.anchoredPosition = this.hidePos;
        }
    }

    private void SwapHint()
    {
        if (hintText != null)
        {
            var message = GetHintMessage(HintManager.Instance.CurrentIndex);

            // Killing earlier tweens and tagging the new sequence with SetTarget lets a quick
            // second click stop the first fade.
            hintText.DOKill();
            // The message is read before fading, then swapped in at zero alpha after 0.1s and
            // faded back in over 0.2s.
            DOTween.Sequence()
                .Append(hintText.DOFade(0f, 0.1f)
                .OnComplete(() => UpdateHintText(message)))
                .Append(hintText.DOFade(1f, 0.2f))
                .SetTarget(hintText);
        }
    }

    private string GetHintMessage(int index)
    {
        if (this.currentHint != null)
        {
            
            var locale = LOCALETYPE.ENGLISH;
            // Any language other than "Korean" falls back to English.
            if (Lean.Localization.LeanLocalization.CurrentLanguage.Equals("Korean"))
            {
                locale = LOCALETYPE.KOREAN;
            }
            return this.currentHint.GetMessage(index,locale);
        }

        return string.Empty;

    }


    public bool ShowHint()
    {
        if (this.currentHint == null)
        {
            var patternIndex = PlaySceneController.Instance.CurrentPatternIndex;
            // Cached from then on, so later calls reuse this hint set.
            this.currentHint = HintManager.Instance.GetHint(patternIndex);
        }
        var index = 0;
        // Opening always starts at the first hint; only a negative allowance shows the dialog
        // instead.
        if (index > HintManager.Instance.AllowIndex)
        {
            PlaySceneController.Instance.ShowHintDialog();
            return false;
        }

        HintManager.Instance.CurrentIndex = index;
        UpdateHintText(GetHintMessage(HintManager.Instance.CurrentIndex));

        ShowHintPanel();
        return true;
    }

    public void CloseHint()
    {
        CloseHintPanel();
    }

    public void NextHint()
    {
        if (currentHint != null)
        {
            var nextIndex = (HintManager.Instance.CurrentIndex + 1);
            // The end of the set is checked before the allowance. With 3 hints at index 2,
            // nextIndex 3 exceeds 2 and the no-more dialog shows.
            if (nextIndex > this.currentHint.GetCount() - 1)
            {
                PlaySceneController.Instance.ShowNoMoreHintDialog();
                return;
            }
            if (nextIndex > HintManager.Instance.AllowIndex)
            {
                PlaySceneController.Instance.ShowNextHintDialog();
                return;
            }
            AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);
            HintManager.Instance.CurrentIndex = nextIndex;
            SwapHint();

        }
    }
    public void PrevHint()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);
        if (currentHint != null)
        {
            HintManager.Instance.CurrentIndex -= 1;


            // Stepping back from 0 resets to 0 and skips the fade.
            if (HintManager.Instance.CurrentIndex < 0)
            {
                HintManager.Instance.CurrentIndex = 0;
                return;
            }
            SwapHint();
        }
    }

    private void UpdateHintText(string message)
    {
        if (hintText != null)
            hintText.text = message;
    }


    public void ShowHintPanel()
    {
        this.IsShowing = true;
        this.gameObject.SetActive(true);

        if (this.rect != null)
        {
            // Killing a running close tween keeps its completion callback from hiding the object
            // again.
            this.rect.DOKill();
            this.rect.DOAnchorPos(this.showPos, 0.3f)
                .SetEase(Ease.OutQuad);

        }
    }


    public void CloseHintPanel()
    {
        // Cleared at once, but the object is only deactivated when the slide ends.
        this.IsShowing = false;
        if (this.rect != null)
        {
            this.rect.DOKill();
            this.rect.DOAnchorPos(this.hidePos, 0.3f)
                .SetEase(Ease.InQuad)
                .OnComplete(this.CloseHintPanelDone);

        }
    }

    private void CloseHintPanelDone()
    {
        this.gameObject.SetActive(false);
    }

    public void IncreaseAllowIndex()
    {
        HintManager.Instance.AllowIndex++;
        if (IsShowing)
        {
            NextHint();
        }
        else
        {
            ShowHint();
        }
        AudioManager.Instance.PlaySound(AudioManager.Instance.hintClip);
    }
}
