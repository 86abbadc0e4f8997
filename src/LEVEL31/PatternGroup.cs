/*
 * Snaps two optional UI pieces to their anchored origin when Success is called, using a
 * half-second ease-out tween. A piece left unassigned is skipped.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL31
{
    public class PatternGroup : MonoBehaviour
    {
        [SerializeField]
        private RectTransform piece1;
        [SerializeField]
        private RectTransform piece2;

        public void Success()
        {
            if (piece1 != null)
            {
                piece1.DOAnchorPos(Vector2.zero, 0.5f, false)
                    .SetEase(Ease.OutQuad);
            }

            if (piece2 != null)
            {
                piece2.DOAnchorPos(Vector2.zero, 0.5f, false)
                    .SetEase(Ease.OutQuad);
            }
        }
    }
}
