/*
 * Drives the level 21 puzzle. A circle sweeps left and right between fixed x limits. While it is
 * held, the curtain is lowered unless the circle overlaps the CircleSwitch trigger or a block area
 * is pressed, in which case the curtain is raised. Each frame updates speed from the held state,
 * moves the circle, then sets the blind's state; holding slows the circle by dropSpeedRate. When
 * the blind reports done, everything stops, and Success later fades the circle out.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL21
{
    public class CircleMoving : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private RectTransform rect;

        private Image image;

        /// <summary>
        /// Supplied by Initialize; with no blind the circle still moves but isComplete is never
        /// set.
        /// </summary>
        private Blind blind;

        [SerializeField]
        private float moveSpeed = 300;

        [SerializeField]
        private float dropSpeedRate = 0.3f;

        private Vector2 leftLimit;

        private Vector2 rightLimit;

        private MOVEDIR moveDir;

        private float currentMoveSpeed;

        /// <summary>
        /// Public so SolveData can set it from block-area presses as well as from presses on the
        /// circle itself.
        /// </summary>
        public bool isPushed;

        /// <summary>
        /// True while overlapping the object named CircleSwitch, as tracked by the 2D trigger
        /// callbacks.
        /// </summary>
        private bool isCollideWheel;

        /// <summary>
        /// Set only by SolveData through BlockTouch presses; pressing the circle itself leaves it
        /// unchanged.
        /// </summary>
        public bool isTouchBlock;

        /// <summary>
        /// Set once the blind is done; it freezes movement and curtain control from then on.
        /// </summary>
        private bool isComplete;

        public void Initialize(SolveData solve, Blind targetblind)
        {
            this.rect = this.GetComponent<RectTransform>();
            this.image = this.GetComponent<Image>();
            this.blind = targetblind;

            if (this.rect != null)
            {
                // Both limits keep the authored y, and only x is fixed at -195 and 195. Each sweep
                // spans 390 units: about 1.3 seconds at the default 300, or about 4.3 seconds
                // while held.
                this.leftLimit = this.rightLimit = this.rect.anchoredPosition;
                this.leftLimit.x = -195;
                this.rightLimit.x = 195;

                this.rect.anchoredPosition = this.leftLimit;

                this.moveDir = MOVEDIR.RIGHT;
                this.currentMoveSpeed = this.moveSpeed;
            }
        }

        private void Update()
        {
            if (this.isComplete)
            {
                return;
            }

            // Speed is updated before the move, so a press or release changes speed in that same
            // frame.
            this.UpdateMoveSpeed();
            this.UpdateMove();
            this.UpdateCurtain();
        }

        private void UpdateMoveSpeed()
        {
            if (this.isPushed)
            {
                // Multiplying by the rate slows movement while held: 300 * 0.3 gives 90 units per
                // second.
                this.currentMoveSpeed = this.moveSpeed * this.dropSpeedRate;
            }
            else
            {
                this.currentMoveSpeed = this.moveSpeed;
            }
        }

        private void UpdateMove()
        {
            if (this.moveDir == MOVEDIR.NONE)
            {
                return;
            }

            if (this.moveDir == MOVEDIR.RIGHT)
            {
                var pos = this.rect.anchoredPosition;
                pos.x += Time.deltaTime * this.currentMoveSpeed;

                // Any overshoot is clamped to the limit and the direction flips, so x stays within
                // -195 to 195.
                if (pos.x >= this.rightLimit.x)
                {
                    pos.x = this.rightLimit.x;
                    this.moveDir = MOVEDIR.LEFT;
                }

                this.rect.anchoredPosition = pos;
            }
            else if (this.moveDir == MOVEDIR.LEFT)
            {
                var pos = this.rect.anchoredPosition;
                pos.x -= Time.deltaTime * this.currentMoveSpeed;

                if (pos.x <= this.leftLimit.x)
                {
                    pos.x = this.leftLimit.x;
                    this.moveDir = MOVEDIR.RIGHT;
                }

                this.rect.anchoredPosition = pos;
            }
        }

        private void UpdateCurtain()
        {
            if (this.isComplete)
            {
                return;
            }

            if (this.blind != null)
            {
                // Held over the switch or with a block area pressed, the curtain rises (HIDE).
                // Held elsewhere, it lowers (SHOW). Released, it stops (NONE).
                if (this.isPushed)
                {
                    if (this.isCollideWheel || this.isTouchBlock)
                    {
                        this.blind.BlindState = BLINDSTATE.HIDE;
                    }
                    else
                    {
                        this.blind.BlindState = BLINDSTATE.SHOW;
                    }
                }
                else
                {
                    this.blind.BlindState = BLINDSTATE.NONE;
                }

                // Once the blind is done, isComplete ends all further updates, leaving the last
                // state in place.
                if (this.blind.IsDone)
                {
                    this.isComplete = true;
                }
            }
        }

        public void Success()
        {
            if (this.image != null)
            {
                // Fades the alpha to 0 over one second; the object stays active.
                this.image.DOFade(0, 1f);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            this.isPushed = true;
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Any release clears the hold, whichever object was pressed.
            this.isPushed = false;
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Matching is by GameObject name, so the switch object must keep exactly this name.
            if (other.gameObject.name.Equals("CircleSwitch"))
            {
                this.isCollideWheel = true;
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (other.gameObject.name.Equals("CircleSwitch"))
            {
                this.isCollideWheel = false;
            }
        }
    }
}
