/*
 * A panel half the size of the play area that slides between tiles. The first click spawns it one
 * and a half panel sizes behind the pushed tile, against that tile's direction, and tweens it onto
 * the tile. Later clicks move it to the neighbouring tile in the pushed direction, or one panel
 * size off the grid if there is none. IsProcessing blocks new moves until a tween finishes.
 * MoveDone then either resets the tiles, when the blind has left the grid, or reports a clear,
 * once all tiles are disabled.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL63 {
    public class Blind : MonoBehaviour {
        [SerializeField] private ButtonGroup buttonGroup;

        private SolveData solveData;
        private RectTransform rect;
        private Image image;

        public AreaButton CurrentButton {get;private set;}
        public bool IsProcessing {get;private set;}

        public void Initialize(SolveData solve) {
            solveData = solve;
            rect = GetComponent<RectTransform>();
            image = GetComponent<Image>();

            // The blind starts invisible, half the guide size, and parked one parent-width to the
            // left.
            ShowBlind(false);

            if(rect != null) {
                rect.sizeDelta = solveData.GetParentSize() / 2.0f;
                rect.anchoredPosition = new Vector2(solveData.GetParentSize().x *-1.0f, rect.anchoredPosition.y);
            }
        }

        private void ShowBlind(bool value) {
            if(image != null) {
                Color color = image.color;
                color.a = (value ? 1.0f : 0.0f );
                image.color = color;
            }
        }

        public void SpawnBlind(AreaButton pushbutton) {
            if(rect == null)
                return;

            if(IsProcessing) {
                return;
            }

            
            Vector3 targetpos = pushbutton.GetPosition();

            rect.position = targetpos;

            Vector3 targetanchor = rect.anchoredPosition;
            
            if(pushbutton.TargetDir == MOVEDIR.RIGHT) {
                // For a RIGHT tile that is 200 wide, the start point is 300 to the left of the
                // tile, so the blind slides in moving right.
                targetanchor.x += rect.sizeDelta.x * 1.5f * -1.0f;
            }
            if(pushbutton.TargetDir == MOVEDIR.LEFT) {
                targetanchor.x += rect.sizeDelta.x * 1.5f;
            }
            if(pushbutton.TargetDir == MOVEDIR.UP) {
                targetanchor.y += rect.sizeDelta.y * 1.5f * -1.0f;
            }
            if(pushbutton.TargetDir == MOVEDIR.DOWN) {
                targetanchor.y += rect.sizeDelta.y * 1.5f;
            }

            rect.anchoredPosition = targetanchor;

            ShowBlind(true);
            IsProcessing = true;
            // Setting CurrentButton makes SolveData route later clicks to MoveBlind instead of
            // spawning again.
            CurrentButton = pushbutton;

            rect.DOMove(targetpos, 1.0f).SetEase(Ease.OutCubic).OnComplete(MoveDone);
        }

        public void MoveBlind(AreaButton pushbutton) {
            if(rect == null)
                return;

            if(IsProcessing) {
                return;
            }

            AreaButton targetButton = null;
            if(buttonGroup != null) {
                // CurrentButton is the tile that the blind covers, and the step goes from there in
                // the pushed tile's direction.
                targetButton = buttonGroup.GetTargetButton(CurrentButton, pushbutton.TargetDir);
            }

            if(targetButton != null) {
                Vector3 targetpos = targetButton.GetPosition();
                rect.DOMove(targetpos, 1.0f).SetEase(Ease.OutCubic).OnComplete(MoveDone);
            }
            else {
                // With no tile in that direction, the blind slides exactly one panel size away,
                // with RIGHT and UP as positive directions.
                Vector3 targetanchor = rect.anchoredPosition;

                if(pushbutton.TargetDir == MOVEDIR.RIGHT) {
                    targetanchor.x += rect.sizeDelta.x;
                }
                if(pushbutton.TargetDir == MOVEDIR.LEFT) {
                    targetanchor.x += rect.sizeDelta.x * -1.0f;
                }
                if(pushbutton.TargetDir == MOVEDIR.UP) {
                    targetanchor.y += rect.sizeDelta.y;
                }
                if(pushbutton.TargetDir == MOVEDIR.DOWN) {
                    targetanchor.y += rect.sizeDelta.y * -1.0f;
                }

                rect.DOAnchorPos(targetanchor, 1.0f).SetEase(Ease.OutCubic).OnComplete(MoveDone);
            }

            IsProcessing = true;
            // This is null when the blind leaves the grid, which makes MoveDone reset the level
            // and makes the next click spawn a new blind.
            CurrentButton = targetButton;
        }

        /// <summary>
        /// Clearing is checked only after a move that lands on a tile.
        /// </summary>
        private void MoveDone() {
            IsProcessing = false;

            if(CurrentButton == null) {
                ResetLevel();
                return;
            }

            if(buttonGroup && buttonGroup.IsAllButtonDone()) {
                ClearLevel();
            }
        }

        private void ResetLevel() {
            if(solveData != null) {
                solveData.ResetLevel();
            }
        }

        private void ClearLevel() {
            if(solveData != null) {
                solveData.ClearEvent();
            }
        }
    }
}
