/*
 * Rotates a tile's inner graphic in 90-degree steps while four connection flags track which sides
 * are open. Initialize caches the images and gives the tile a random starting rotation. Each click
 * starts a 0.2-second rotation tween and updates the flags at once. When the tween ends, the angle
 * is normalized and TileGroup checks the whole board. When the board is solved, Success fades the
 * background and recolors the inner images.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

namespace LEVEL68
{
    public class Tile : MonoBehaviour, IPointerClickHandler
    {
        public TILETYPE TileType;
        [SerializeField]
        private RectTransform innerGroup;
        [SerializeField]
        private Image dotImage;
        [SerializeField]
        private Vector2 slot;
        public Vector2 Slot { get { return slot; } }
        public int SlotX { get { return Mathf.RoundToInt(slot.x); } }
        public int SlotY { get { return Mathf.RoundToInt(slot.y); } }

        public bool IsConnectUp;
        public bool IsConnectRight;
        public bool IsConnectDown;
        public bool IsConnectLeft;
        private TileGroup tileGroup;
        private Image image;
        private Image[] innerImages;
        /// <summary>
        /// Between rotations this stays within 0 to 270. It reaches 360 only while a tween runs,
        /// and UpdateRotateDone wraps it back.
        /// </summary>
        private float currentAngle = 0.0f;
        private bool isRotating = false;

        public void Initialize(TileGroup group)
        {
            tileGroup = group;
            image = GetComponent<Image>();
            innerImages = GetComponentsInChildren<Image>();
            MixAngle();
        }

        public void UpdateRotate()
        {
            if (innerGroup != null)
            {
                // A click during a running tween is ignored, so the angle and flags never get more
                // than one step ahead of the visible rotation.
                if (isRotating) { return; }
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
            bool prevLeft = IsConnectLeft;
            bool prevRight = IsConnectRight;
            bool prevUp = IsConnectUp;
            bool prevDown = IsConnectDown;

            // One call matches a +90 degree z rotation: up becomes left, left becomes down, down
            // becomes right and right becomes up. For example, a tile open Up and Right ends up
            // open Left and Up.
            IsConnectLeft = prevUp;
            IsConnectDown = prevLeft;
            IsConnectRight = prevDown;
            IsConnectUp = prevRight;
        }

        private void MixAngle()
        {
            if (innerGroup != null)
            {
                // The integer Random.Range excludes 4, so rand is 0 to 3, and the flags are turned
                // the same number of times. For example, rand 2 sets 180 degrees and swaps up with
                // down and left with right.
                int rand = Random.Range(0, 4);
                currentAngle = rand * 90.0f;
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
            // Wraps 360 back to 0, then sets the exact angle so the tween's final value cannot
            // drift.
            if (currentAngle >= 360.0f)
            {
                currentAngle -= 360.0f;
            }
            if (innerGroup != null)
            {
                innerGroup.localRotation = Quaternion.Euler(0, 0, currentAngle);
            }
            isRotating = false;
            if (tileGroup != null)
            {
                // Every completed turn triggers a full board check.
                tileGroup.CheckClear();
            }
        }

        public void Success()
        {
            if (innerGroup != null)
            {
                innerGroup.localScale = Vector3.one;
            }
            if(image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOFade(0.0f, 1.0f);
            }
            UpdateInnerColor();
        }

        private void UpdateInnerColor()
        {
            // GetComponentsInChildren also returns this object's own Image, which is skipped here.
            // The dot turns red and every other inner image turns blue.
            foreach (Image img in innerImages)
            {
                if (img.Equals(image))
                {
                    continue;
                }
                if (img.Equals(dotImage))
                {
                    img.DOColor(ColorController.Instance.COLOR_RED, 0.5f);
                }
                else
                {
                    img.DOColor(ColorController.Instance.COLOR_BLUE, 0.5f);
                }
            }
        }

        public bool IsAllAnchorConnected()
        {
            // STRAIT tiles look the same at 0 and 180 degrees, so either angle counts. Other types
            // need exactly 0.
            if (TileType == TILETYPE.STRAIT)
            {
                return Mathf.Abs(currentAngle) == 0.0f || Mathf.Abs(currentAngle) == 180.0f;
            }
            else
            {
                return currentAngle == 0.0f;
            }
        }

        #region IPointerClickHandler

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks are ignored once the group is solved.
            if (tileGroup) { if (tileGroup.IsDone) { return; } }
            UpdateRotate();
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }

        #endregion
    }
}
