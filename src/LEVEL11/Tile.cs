/*
 * A clickable tile whose inner graphic turns in quarter steps, while four connect flags track
 * which of its sides are open. Initialize scrambles it with a random starting turn. Each click
 * adds 90 degrees, shifts the flags at once and animates the turn; when the animation ends, the
 * tile asks its group to check the whole board. On a solved board the group calls Success, which
 * fades the tile and recolors its inner graphics.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL11
{
    public class Tile : MonoBehaviour, IPointerClickHandler
    {
        public TILETYPE TileType;

        [SerializeField] private RectTransform innerGroup;
        [SerializeField] private Image dotImage;

        [SerializeField] private Vector2 slot;
        public Vector2 Slot => slot;
        public int SlotX => Mathf.RoundToInt(slot.x);
        public int SlotY => Mathf.RoundToInt(slot.y);

        /// <summary>
        /// The flags set in the inspector describe the tile at angle 0. MixAngle and every turn
        /// shift them to match the current angle.
        /// </summary>
        public bool IsConnectUp;
        public bool IsConnectRight;
        public bool IsConnectDown;
        public bool IsConnectLeft;

        private TileGroup tileGroup;
        private Image image;
        private Image[] innerImages;

        /// <summary>
        /// Holds 0, 90, 180 or 270 between turns. It reaches 360 only while the last quarter turn
        /// is animating.
        /// </summary>
        private float currentAngle = 0;
        private bool isRotating = false;

        public void Initialize(TileGroup group)
        {
            tileGroup = group;
            image = GetComponent<Image>();
            innerImages = GetComponentsInChildren<Image>();

            MixAngle();
        }

        #region Tile Rotating
        public void UpdateRotate()
        {
            if (innerGroup != null)
            {
                // Clicks made while a turn is running are dropped, so the flags are never more
                // than one step ahead of the graphic.
                if (isRotating) return;
                currentAngle += 90;
                isRotating = true;
                Quaternion rotation = Quaternion.Euler(0, 0, currentAngle);
                innerGroup.DOKill();
                innerGroup.DOLocalRotateQuaternion(rotation, 0.2f).OnComplete(UpdateRotateDone);
                UpdateRotateMarker();
            }
        }

        private void UpdateRotateMarker()
        {
            bool tempLeft = IsConnectLeft;
            bool tempRight = IsConnectRight;
            bool tempUp = IsConnectUp;
            bool tempDown = IsConnectDown;

            // Each call is one quarter turn counterclockwise. For example, a tile open Up and
            // Right becomes open Left and Up.
            IsConnectLeft = tempUp;
            IsConnectDown = tempLeft;
            IsConnectRight = tempDown;
            IsConnectUp = tempRight;
        }

        private void MixAngle()
        {
            if (innerGroup != null)
            {
                // Random.Range with ints excludes the upper bound, so this gives 0 to 3 quarter
                // turns, and the flags get the same number of shifts.
                int rand = Random.Range(0, 4);

                currentAngle = rand * 90;
                Quaternion rotation = Quaternion.Euler(0, 0, currentAngle);
                innerGroup.localRotation = rotation;

                if (rand > 0)
                {
                    for (int i = 0; i < rand; i++)
                    {
                        UpdateRotateMarker();
                    }
                }
            }
        }

        private void UpdateRotateDone()
        {
            // Folds 360 back to 0, then snaps the rotation to that exact angle.
            if (currentAngle >= 360) currentAngle -= 360;

            if (innerGroup != null)
            {
                innerGroup.localRotation = Quaternion.Euler(0, 0, currentAngle);
            }

            isRotating = false;

            if (tileGroup != null)
            {
                tileGroup.CheckClear();
            }
        }
        #endregion

        #region Tile Success
        public void Success()
        {
            if (innerGroup != null)
            {
                innerGroup.localScale = Vector3.one;
            }

            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOFade(0, 1);
            }

            UpdateInnerColor();
        }

        private void UpdateInnerColor()
        {
            foreach (Image inner in innerImages)
            {
                // GetComponentsInChildren includes this object's own Image, which is skipped so
                // its fade keeps running. The dot turns red and all other inner images turn blue.
                if (inner.Equals(image)) continue;
                if (inner.Equals(dotImage))
                {
                    inner.DOColor(ColorController.Instance.COLOR_RED, 0.5f);
                }
                else
                {
                    inner.DOColor(ColorController.Instance.COLOR_BLUE, 0.5f);
                }
            }
        }
        #endregion

        public bool IsAllAnchorConnected()
        {
            // A STRAIT tile counts as connected at 0 or 180 degrees; every other type counts only
            // at 0.
            if (TileType == TILETYPE.STRAIT) return (Mathf.Abs(currentAngle) == 0 || Mathf.Abs(currentAngle) == 180);
            return (currentAngle == 0);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The click sound below plays even when the turn is dropped because one is already
            // running.
            if (tileGroup && tileGroup.IsDone) return;

            UpdateRotate();
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }
    }
}
