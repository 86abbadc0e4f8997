/*
 * Runs the win condition and ending of a letter puzzle: Initialize hands this component to every
 * assigned Letter and Piece, then hides and zero-sizes the heart. Whenever CheckCollapseLetters
 * runs, it counts the letters whose CheckSnap returns true, and at two or more it marks the level
 * clear and calls DoFinish on each letter. DoFinishHeart grows the heart, calls DoEnd on all
 * letters and pieces, and when the heart tween ends it forwards ClearEvent to the MainLogic stored
 * by Initialize. Every component reference is null-checked except the size guides.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL69
{
    /// <summary>
    /// Level 69 hub: initializes letters and pieces, counts snapped letters and drives the heart
    /// finish.
    /// </summary>
    public class SolveData : MonoBehaviour
    {
        #region <Size Guide>
        [Header("[Size Guides]")] 
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        #endregion
        
        #region <Data Fields>
        [Header("[Game Data]")] 
        [SerializeField] private Letter letter_L;
        [SerializeField] private Letter letter_O;
        [SerializeField] private Letter letter_V;
        [SerializeField] private Letter letter_E;

        [SerializeField] private Piece piece_O;
        [SerializeField] private Piece piece_E;

        [SerializeField] private RectTransform heart;

        public bool IsClear { get; private set; }

        private MainLogic levelData;
        #endregion

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (letter_L != null)
                letter_L.Initialize(this);
            
            if (letter_O != null)
                letter_O.Initialize(this);
            
            if (letter_V != null)
                letter_V.Initialize(this);
            
            if (letter_E != null)
                letter_E.Initialize(this);

            if (piece_O != null)
                piece_O.Initialize(this);
            
            if (piece_E != null)
                piece_E.Initialize(this);

            if (heart != null)
            {
                // With zero size and inactive, the heart cannot be seen until DoFinishHeart
                // activates it and tweens it up from this size.
                heart.sizeDelta = Vector2.zero;
                heart.gameObject.SetActive(false);
            }
        }

        public void CheckCollapseLetters()
        {
            // Counts every letter that snaps, not one particular pair. For example, if L and E
            // snap and O and V do not, the count is 2 and the level succeeds.
            var collapseCnt = 0;

            if (letter_L && letter_L.CheckSnap())
                collapseCnt++;
            
            if (letter_O && letter_O.CheckSnap())
                collapseCnt++;
            
            if (letter_V && letter_V.CheckSnap())
                collapseCnt++;

            if (letter_E && letter_E.CheckSnap())
                collapseCnt++;
            
            if (collapseCnt >= 2)
                SuccessEvent();
        }

        private void SuccessEvent()
        {
            // Set before the letter calls, so IsClear already reads true while DoFinish runs. No
            // guard stops a second call from running these steps again.
            IsClear = true;
            
            if (letter_L != null)
                letter_L.DoFinish();
            
            if (letter_O != null)
                letter_O.DoFinish();
            
            if (letter_V != null)
                letter_V.DoFinish();
            
            if (letter_E != null)
                letter_E.DoFinish();

            PlaySceneController.Instance.ClearSound();
        }

        public void DoFinishHeart()
        {
            if (heart != null)
            {
                heart.gameObject.SetActive(true);

                // The heart pops to 300x300 with an overshoot over one second. A second tween,
                // given a 0.5 second delay, then grows it to 2000x2000 with an ease-in, and
                // ClearEvent runs when that tween completes.
                var seq = DOTween.Sequence();
                seq.Append(heart.DOSizeDelta(new Vector2(300, 300), 1.0f).SetEase(Ease.OutBack));
                seq.Append(heart.DOSizeDelta(new Vector2(2000, 2000), 1.0f).SetEase(Ease.InBack).SetDelay(0.5f).OnComplete(ClearEvent));
            }

            if (letter_L != null)
                letter_L.DoEnd();
            
            if (letter_O != null)
                letter_O.DoEnd();
            
            if (letter_V != null)
                letter_V.DoEnd();
            
            if (letter_E != null)
                letter_E.DoEnd();
            
            if (piece_O != null)
                piece_O.DoEnd();
            
            if (piece_E != null)
                piece_E.DoEnd();
        }

        public void ClearEvent()
        {
            if (levelData != null)
                levelData.ClearEvent();
        }

        public Vector2 GetParentSize()
        {
            // Width comes from guideWidth and height from guideHeight. Neither guide is
            // null-checked, so both must be assigned before this is called.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
