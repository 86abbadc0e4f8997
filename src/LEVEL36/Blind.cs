/*
 * Moves a block over the level 36 buttons in response to presses. SpawnBlind slides it in onto a
 * button. MoveBlind asks ButtonGroup for the button that lies in the pressed button's direction
 * and moves there, or slides one block length if none is returned. Each move sets IsProcessing,
 * which blocks further moves until MoveDone. MoveDone resets the level when no target button was
 * found and clears it when all buttons are done.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

namespace LEVEL36
{
    public class Blind : MonoBehaviour
    {
        [SerializeField]
        private ButtonGroup buttonGroup;

        private SolveData solveData;
        private RectTransform rect;
        private Image image;

        public AreaButton CurrentButton { get; private set; }
        public bool IsProcessing { get; private set; }

        public void Initialize(SolveData solve)
        {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            ShowBlind(false);

            if (rect != null)
            {
                // Sized to half the parent width and a third of its height, so 1080 by 1920 gives
                // 540 by 640. It is then parked one parent width to the left while transparent.
                rect.sizeDelta = new Vector2(solveData.GetParentSize().x / 2.0f, solveData.GetParentSize().y / 3.0f);
                rect.anchoredPosition = new Vector2(solveData.GetParentSize().x * -1, rect.anchoredPosition.y);
            }
        }

        private void ShowBlind(bool value)
        {
            if (image != null)
            {
                Color tempcolor = image.color;
                tempcolor.a = value ? 1.0f : 0.0f;

                image.color = tempcolor;
            }
        }

        public void SpawnBlind(AreaButton pushbutton)
        {
            if (rect == null)
                return;

            if (IsProcessing)
                return;

            Vector3 targetpos = pushbutton.GetPosition();
            rect.position = targetpos;

            Vector3 originpos = rect.anchoredPosition;
            // Only the moving axis is overwritten, and with an absolute value. A RIGHT button with
            // blind width 540 starts the blind at anchored x = -810, keeping the y taken from the
            // button.
            if (pushbutton.TargetDir == MOVEDIR.RIGHT)
                originpos.x = rect.sizeDelta.x * 1.5f * -1;
            if (pushbutton.TargetDir == MOVEDIR.LEFT)
                originpos.x = rect.sizeDelta.x * 1.5f;
            if (pushbutton.TargetDir == MOVEDIR.UP)
                originpos.y = rect.sizeDelta.y * 1.5f * -1;
            if (pushbutton.TargetDir == MOVEDIR.DOWN)
                originpos.y = rect.sizeDelta.y * 1.5f;
            rect.anchoredPosition = originpos;
            ShowBlind(true);

            IsProcessing = true;
            CurrentButton = pushbutton;
            rect.DOMove(targetpos, 1.0f).SetEase(Ease.OutQuad).OnComplete(MoveDone);
        }

        public void MoveBlind(AreaButton pushbutton)
        {
            if (rect == null)
                return;

            if (IsProcessing)
                return;

            AreaButton targetbutton = null;
            if (buttonGroup != null)
                targetbutton = buttonGroup.GetTargetButton(CurrentButton, pushbutton.TargetDir);

            if (targetbutton != null)
            {
                Vector3 targetpos = targetbutton.GetPosition();
                rect.DOMove(targetpos, 1.0f).SetEase(Ease.OutQuad).OnComplete(MoveDone);
            }
            else
            {
                // With no neighbour, the blind slides one own size in the pressed direction in
                // anchored space, for example x from 0 to 540 for RIGHT at width 540.
                // CurrentButton becomes null, so MoveDone resets the level.
                Vector3 targetpos = rect.anchoredPosition;
                if (pushbutton.TargetDir == MOVEDIR.RIGHT)
                    targetpos.x += rect.sizeDelta.x;
                if (pushbutton.TargetDir == MOVEDIR.LEFT)
                    targetpos.x += rect.sizeDelta.x * -1;
                if (pushbutton.TargetDir == MOVEDIR.UP)
                    targetpos.y += rect.sizeDelta.y;
                if (pushbutton.TargetDir == MOVEDIR.DOWN)
                    targetpos.y += rect.sizeDelta.y * -1;
                
                rect.DOAnchorPos(targetpos, 1.0f).SetEase(Ease.OutQuad).OnComplete(MoveDone);
            }
            
            IsProcessing = true;
            CurrentButton = targetbutton;
        }

        private void MoveDone()
        {
            IsProcessing = false;
            
            if (CurrentButton == null)
            {
                ResetLevel();
                return;
            }

            // Unity's object check also treats a destroyed ButtonGroup as missing.
            if (buttonGroup && buttonGroup.IsAllButtonDone())
                ClearLevel();
        }

        private void ResetLevel()
        {
            if (solveData != null)
                solveData.ResetLevel();
        }

        private void ClearLevel()
        {
            if (solveData != null)
                solveData.ClearLevel();
        }
    }
}
