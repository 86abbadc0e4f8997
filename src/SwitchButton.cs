/*
 * A two-state switch made of base images and a sliding token. Switching on gives the base images
 * and the token their on colors and slides the token right; switching off does the reverse.
 * Initialize must run first to cache the token's RectTransform and its left and right stops. Each
 * call kills the running tweens on the parts it touches, so quick toggles end on the latest state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SwitchButton : MonoBehaviour
{
    #region [Exposed Members]

    [Header("[Contents]")]
    [SerializeField]
    private List<Image> baseImages;
    [SerializeField]
    private Image tokenImage;

    [Header("[Colors]")]
    [SerializeField]
    private Color baseOnColor;
    [SerializeField]
    private Color baseOffColor;

    [SerializeField]
    private Color tokenOnColor;
    [SerializeField]
    private Color tokenOffColor;

    public bool IsTurnOn { get; private set; }

    #endregion

    #region [Private Members]

    RectTransform rect;
    RectTransform tokenRect;
    Vector2 tokenLeftPos;
    Vector2 tokenRightPos;

    #endregion

    public void Initialize()
    {
        rect = GetComponent<RectTransform>();

        if (tokenImage != null)
        {
            tokenRect = tokenImage.GetComponent<RectTransform>();
        }

        if (rect && tokenRect)
        {
            // The stops keep the token's current y and sit a quarter of the switch width either
            // side of center. A 120-wide switch gives x values of -30 and 30.
            tokenRightPos = tokenLeftPos = tokenRect.anchoredPosition;
            tokenLeftPos.x = (rect.sizeDelta.x/4f) * -1f;
            tokenRightPos.x = (rect.sizeDelta.x/4f);
        }
    }

    public void SwitchOn(bool isforce)
    {
        // The flag changes at once, before any tween finishes, so IsTurnOn reports the new state
        // immediately.
        IsTurnOn = true;

        foreach(Image base_ in baseImages)
        {
            base_.DOKill();

            if (isforce == true)
            {
                base_.color = baseOnColor;
            }
            else
            {
                // Colors wait 0.2 s and then take 0.3 s, while the token slides in 0.2 s, so the
                // recolor follows the slide. A forced call skips every tween.
                base_.DOColor(baseOnColor, 0.3f).SetDelay(0.2f);
            }
        }
        if (tokenImage != null)
        {
            tokenImage.DOKill();

            if (isforce == true)
            {
                tokenImage.color = tokenOnColor;
            }
            else
            {
                tokenImage.DOColor(tokenOnColor, 0.3f).SetDelay(0.2f);
            }
        }

        if (tokenRect != null)
        {
            tokenRect.DOKill();

            if (isforce == true)
            {
                tokenRect.anchoredPosition = tokenRightPos;
            }
            else
            {
                tokenRect.DOAnchorPos(tokenRightPos, 0.2f).SetEase(Ease.InQuad);
            }
        }
    }
    public void SwitchOff(bool isforce)
    {
        IsTurnOn = false;

        foreach (Image base_ in baseImages)
        {
            base_.DOKill();

            if (isforce == true)
            {
                base_.color = baseOffColor;
            }
            else
            {
                base_.DOColor(baseOffColor, 0.3f).SetDelay(0.2f);
            }
        }
        if (tokenImage != null)
        {
            tokenImage.DOKill();

            if (isforce == true)
            {
                tokenImage.color = tokenOffColor;
            }
            else
            {
                tokenImage.DOColor(tokenOffColor, 0.3f).SetDelay(0.2f);
            }
        }


        if (tokenRect != null)
        {
            tokenRect.DOKill();

            if (isforce == true)
            {
                tokenRect.anchoredPosition = tokenLeftPos;
            }
            else
            {
                tokenRect.DOAnchorPos(tokenLeftPos, 0.2f).SetEase(Ease.InQuad);
            }
        }
    }
}
