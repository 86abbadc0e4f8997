/*
 * Drives the level's ball on a UI canvas. It drops in from above the play area, rises a fixed
 * height on each jump request and then falls back toward the bottom limit. Passing the top or
 * bottom limit counts as a death, which resets the jump streak and the Blind, makes SolveData
 * flash the matching Line and tweens the ball back to its rest point. Three or more jumps in a row
 * without dying make the Blind rise while the ball climbs. Initialize must run first, and IsReady
 * gates both jumps and the limit checks.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL71
{
    public class Ball : MonoBehaviour
    {
        [SerializeField]
        private Blind blind;

        private SolveData solveData;
        private RectTransform rect;
        private UnityEngine.UI.Image image;
        private Vector2 originPos;
        private Vector2 hidePos;
        private Vector2 limitMax;
        private Vector2 limitMin;
        [SerializeField]
        private float jumpHeight = 100f;

        public bool IsUpper { get; private set; }
        public bool IsReady { get; set; }
        private int JumpCount { get; set; }

        public void Initialize(SolveData solve, Vector2 maxpos, Vector2 minpos)
        {
            solveData = solve;

            rect = gameObject.GetComponent<RectTransform>();
            if(rect != null)
            {
                // The limits are ±(125 − half the ball's height) around the parent's centre, so a
                // ball 50 tall gets limits of −100 and +100.
                limitMax = limitMin = Vector2.zero;

                limitMin.y -= (125f - rect.sizeDelta.y / 2f);

                limitMax.y += (125f - rect.sizeDelta.y / 2f);

                // 튀어오르는 라인 구하기
                originPos = hidePos = rect.anchoredPosition;
                // hidePos sits just above the parent's top edge (half the parent height plus half
                // the ball), where the ball waits until SpawnBall.
                hidePos.y = solveData.GetParentSize().y / 2f + rect.sizeDelta.y / 2f;

                // The rest point is half a jump below centre: with jumpHeight 100 it is −50, so
                // one jump from rest peaks at +50.
                originPos.y = jumpHeight * 0.5f * -1;

                rect.anchoredPosition = hidePos;
            }

            JumpCount = 0;
        }

        private void Update()
        {
            if (!IsReady) return;

            if(rect != null)
            {
                // 위에 사방 할경우
                if (rect.anchoredPosition.y > limitMax.y)
                {
                    // Leaving through the top passes isbottom false, which flashes the top Line.
                    DeadBall(false);
                }

                // 아래 사망할 경우
                if(rect.anchoredPosition.y < limitMin.y)
                {
                    DeadBall(true);
                }
            }
        }

        /// <summary>
        /// Only the first spawn (isrespawn false) hands control on to SolveData.SpawnLines; a
        /// respawn after a death just returns the ball to the rest point.
        /// </summary>
        public void SpawnBall(bool isrespawn = false)
        {
            if(rect != null)
            {
                if (isrespawn)
                {
                    rect.DOAnchorPos(originPos, 1f).SetEase(Ease.OutBack);
                }
                else
                {
                    rect.DOAnchorPos(originPos, 1f).SetEase(Ease.OutBack).OnComplete(SpawnBallDone);
                }
            }
        }

        void SpawnBallDone()
        {
            if(solveData != null)
            {
                solveData.SpawnLines();
            }
        }

        public void JumpBall()
        {
            if (!IsReady) return;

            JumpCount++;

            if(rect != null)
            {
                // Stops the running rise or fall so the new rise starts from the ball's current
                // height, which lets quick taps stack height.
                rect.DOKill();
            }

            UpperBall();
        }

        void UpperBall()
        {
            IsUpper = true;

            if(blind != null)
            {
                // The third and later jumps in one streak lift the Blind; a streak ends only in
                // DeadBall.
                blind.IsShow = JumpCount >= 3;
            }

            if(rect != null)
            {
                Vector2 moveTo = rect.anchoredPosition;
                moveTo.y += jumpHeight;
                rect.DOAnchorPos(moveTo, 0.3f).SetEase(Ease.OutQuad).OnComplete(FallBall);
            }
        }

        void FallBall()
        {
            IsUpper = false;

            if(blind != null)
            {
                blind.IsShow = false;
            }
            if(rect != null)
            {
                // The fall ends exactly at limitMin, which the strict check in Update does not
                // catch, so this completion callback reports the bottom death.
                rect.DOAnchorPos(limitMin, 0.5f).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    DeadBall(true);
                });
            }
        }

        public void DeadBall(bool isbottom)
        {
            IsUpper = false;
            JumpCount = 0;

            if(rect != null)
            {
                rect.DOKill();
            }
            if(blind != null)
            {
                blind.ResetBlind();
            }
            if(solveData != null)
            {
                solveData.CollideToLine(!isbottom);
            }

            SpawnBall(true);
        }

        public void Success()
        {
            // Clearing IsReady stops Update's limit checks and makes JumpBall ignore taps while
            // the ball leaves through the top.
            IsReady = false;

            if(rect != null)
            {
                rect.DOKill();
                rect.DOAnchorPos(hidePos, 1f).SetEase(Ease.InBack);
            }
        }
    }
}
