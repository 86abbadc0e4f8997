/*
 * A rotatable pipe tile in level 80's grid. Its four IsConnect flags give the open sides for the
 * current rotation. Initialize turns the inner graphic to a random multiple of 90° and rotates the
 * flags to match. Each click turns the graphic a further 90° about Z over 0.2 s and shifts the
 * flags at once; when the tween ends, the angle is wrapped below 360 and TileGroup checks the
 * whole grid. Success fades the tile's background and recolors its inner images.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL80
{
    public class Tile : MonoBehaviour, IPointerClickHandler
    {
        public TILETYPE TileType;

        [SerializeField] private RectTransform innerGroup;
        [SerializeField] private Image dotImage;
        /// <summary>
        /// Grid coordinates, with x to the right and y upward, since TileGroup finds the up
        /// neighbor at y + 1.
        /// </summary>
        [SerializeField] private Vector2 slot;
        public Vector2 Slot { get { return slot; } }
        /// <summary>
        /// Rounded for neighbor arithmetic; lookups still compare the raw Vector2 with Equals, so
        /// they only match when slot values are whole numbers.
        /// </summary>
        public int SlotX { get { return Mathf.RoundToInt(slot.x); } }
        public int SlotY { get { return Mathf.RoundToInt(slot.y); } }

        /// <summary>
        /// Open sides as placed in the scene at angle 0; they are rotated along with the tile at
        /// runtime.
        /// </summary>
        public bool IsConnectUp;
        public bool IsConnectRight;
        public bool IsConnectDown;
        public bool IsConnectLeft;

        private TileGroup tileGroup;

        private Image image;
        private Image[] innerImages;

        private float currentAngle = 0f;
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
            if(innerGroup != null)
            {
                // A click during the 0.2 s turn is ignored, which keeps the angle and the flags in
                // step.
                if(isRotating)
                {
                    return;
                }

                // The angle can reach 360 here; UpdateRotateDone wraps it back after the tween.
                currentAngle += 90f;

                isRotating = true;
                Quaternion rotation = Quaternion.Euler(0f, 0f, currentAngle);
                innerGroup.DOKill();
                innerGroup.DOLocalRotateQuaternion(rotation, 0.2f).OnComplete(UpdateRotateDone);

                UpdateRotateMarker();
            }
        }

        private void UpdateRotateMarker()
        {
            bool leftTmp= IsConnectLeft;
            bool rightTmp= IsConnectRight;
            bool upTmp= IsConnectUp;
            bool downTmp= IsConnectDown;

            // One quarter turn: up becomes left, left becomes down, down becomes right and right
            // becomes up. Example: a corner open Up and Right becomes open Left and Up.
            IsConnectLeft = upTmp;
            IsConnectDown = leftTmp;
            IsConnectRight = downTmp;
            IsConnectUp = rightTmp;
        }

        private void MixAngle()
        {
            if(innerGroup != null)
            {
                // With integer bounds the upper bound is exclusive, so this gives 0 to 3 quarter
                // turns.
                int rand = Random.Range(0, 4); //0, 90, 180, 270
                currentAngle = rand * 90f;
                Quaternion rotation = Quaternion.Euler(0f, 0f, currentAngle);
                innerGroup.localRotation = rotation;

                // The flags are shifted once per quarter turn; rand 2 (180°) shifts them twice.
                if(rand > 0)
                {
                    for(int i = 0; i<rand; i++)
                    {
                        UpdateRotateMarker();
                    }
                }
            }
        }

        private void UpdateRotateDone()
        {
            // Keeps the angle in 0..270; 360 wraps to 0, which is the same orientation.
            if(currentAngle >= 360f)
            {
                currentAngle -= 360f;
            }

            if(innerGroup != null)
            {
                innerGroup.localRotation = Quaternion.Euler(0f, 0f, currentAngle);
            }
            isRotating = false;

            if(tileGroup != null)
            {
                // The grid is checked only after the turn finishes; the flags already changed at
                // click time.
                tileGroup.CheckClear();
            }
        }

        public void Success()
        {
            if(innerGroup != null)
            {
                // Resets the inner group to unit scale.
                innerGroup.localScale = Vector3.one;
            }

            if(image != null)
            {
                image.color = ColorController.Instance.COLOR_WHITE;
                image.DOFade(0f, 1f);
            }

            // The tile background fades out while the inner images turn blue, and the dot turns
            // red.
            UpdateInnerColor();
        }

        private void UpdateInnerColor()
        {
            foreach(Image innerImage in innerImages)
            {
                if(innerImage.Equals(image))
                {
                    continue;
                }

                if(innerImage.Equals(dotImage))
                {
                    innerImage.DOColor(ColorController.Instance.COLOR_RED, 0.5f);
                }
                else
                {
                    innerImage.DOColor(ColorController.Instance.COLOR_BLUE, 0.5f);
                }                
            }
        }

        public bool IsAllAnchorConnected()
        {
            if(TileType == TILETYPE.STRAIT)
            {
                // Judged by angle alone, not by the flags: a straight tile passes at 0° or 180°,
                // and any other type only at 0°.
                return Mathf.Abs(currentAngle) == 0f || Mathf.Abs(currentAngle) == 180f;
            }    
            else //corner
            {
                return currentAngle == 0f;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Clicks stop once the grid is solved.
            if(tileGroup && tileGroup.IsDone)
            {
                return;
            }
            
            UpdateRotate();
            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }
    }
}
