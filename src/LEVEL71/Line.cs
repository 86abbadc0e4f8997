/*
 * Places one of the two boundary bars the ball moves between. The bar starts off-screen, slides to
 * its rest position on SpawnLine and then enables its collider. The top bar's arrival tells
 * SolveData the game can start. CollideToBox plays a hit flash by growing and fading an effect
 * image, then snaps the effect back for the next hit, and Success slides the bar away again.
 */
using UnityEngine;
using DG.Tweening;

namespace LEVEL71
{
    public class Line : MonoBehaviour
    {
        [SerializeField]
        private RectTransform collideFX;

        private SolveData solveData;
        private bool isTop;
        private RectTransform rect;
        private BoxCollider2D targetCollider;

        private Vector2 originPos;
        private Vector2 hidePos;

        public Vector2 Initialize(SolveData solve, bool istop)
        {
            solveData = solve;
            isTop = istop;

            rect = GetComponent<RectTransform>();
            targetCollider = GetComponent<BoxCollider2D>();

            if(rect != null)
            {
                originPos = hidePos = rect.anchoredPosition;

                // 튀어오르는 라인 구하기                
                if (isTop)
                {
                    // With a parent height of 1000, the top bar rests at 625 and hides at 1000;
                    // the bottom bar mirrors this at −625 and −1000.
                    originPos.y = solveData.GetParentSize().y/2 + 125f;
                    hidePos.y = solveData.GetParentSize().y;
                }
                else
                {
                    originPos.y = (solveData.GetParentSize().y / 2) * -1 - 125f;
                    hidePos.y = solveData.GetParentSize().y * -1;
                }

                rect.anchoredPosition = hidePos;
            }

            // Returns the rest position so SolveData can hand it on to the Ball.
            return originPos;
        }

        public void SpawnLine()
        {
            if(rect != null)
            {
                rect.DOAnchorPos(originPos, 1f).SetEase(Ease.OutQuad).OnComplete(SpawnLineDone);
            }
        }

        void SpawnLineDone()
        {
            if(targetCollider != null)
            {
                targetCollider.enabled = true;
            }

            // Only the top bar signals readiness; SpawnLines starts both one-second slides
            // together, so the two bars arrive at the same time.
            if (isTop)
            {
                if(solveData != null)
                {
                    solveData.GameReady();
                }
            }
        }

        public void Success()
        {
            if(rect != null)
            {
                rect.DOKill();
                rect.DOAnchorPos(hidePos, 1f).SetEase(Ease.InBack);
            }
        }

        public void CollideToBox()
        {
            if(collideFX != null)
            {
                // The flash grows to 300 by 300 while its alpha fades to 0 over the same second.
                collideFX.DOSizeDelta(new Vector2(300f, 300f), 1f).OnComplete(CollideToBoxDone);

                UnityEngine.UI.Image image = collideFX.GetComponent<UnityEngine.UI.Image>();
                if (image != null)
                {
                    Color target = image.color;
                    target.a = 0f;
                    image.DOColor(target, 1f);
                }
            }
        }

        void CollideToBoxDone()
        {
            if(collideFX != null)
            {
                // Resets at once to zero size and half alpha (a zero-length colour tween), so the
                // next hit starts from the same look.
                collideFX.sizeDelta = Vector3.zero;                

                UnityEngine.UI.Image image = collideFX.GetComponent<UnityEngine.UI.Image>();
                if (image != null)
                {
                    Color target = image.color;
                    target.a = 0.5f;
                    image.DOColor(target, 0f);
                }
            }
        }
    }
}
