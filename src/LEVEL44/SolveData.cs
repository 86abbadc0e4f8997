/*
 * Coordinates the four pies and the completion blind of level 44. Initialize hands each assigned
 * pie this object and gives the blind a size built from the two guides. After every pie release,
 * CheckSuccessPies shows the blind and plays the clear sound once all pies are done. The blind,
 * when fully grown, calls ClearLevel, which passes the clear on to MainLogic.
 */
using UnityEngine;

namespace LEVEL44
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Pies]")]
        [SerializeField] private Pie pieTop;
        [SerializeField] private Pie pieBottom;
        [SerializeField] private Pie pieLeft;
        [SerializeField] private Pie pieRight;

        [Header("Blinds")]
        [SerializeField] private Blind completeBlind;

        private MainLogic levelData;
      
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if(pieTop != null)
            {
                pieTop.Initialize(this);
            }

            if(pieBottom != null)
            {
                pieBottom.Initialize(this);
            }

            if(pieLeft != null)
            {
                pieLeft.Initialize(this);
            }

            if(pieRight != null)
            {
                pieRight.Initialize(this);
            }

            if(completeBlind != null)
            {
                // Both guides must be assigned whenever the blind is.
                Vector2 parentSize = new Vector2(guideWidth.rect.width, guideHeight.rect.height);
                completeBlind.Initialize(this, parentSize);
            }
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        /// <summary>
        /// This runs after every release; once the blind is shown, success is not reported again.
        /// </summary>
        public void CheckSuccessPies()
        {
            if(!IsGrowBlind() && IsAllPieDone())
            {
                if(completeBlind)
                {
                    completeBlind.ShowBlind();
                }

                PlaySceneController.Instance.ClearSound();
            }
        }

        /// <summary>
        /// An unassigned pie counts as not done, so the level needs all four pies assigned and
        /// released near upright.
        /// </summary>
        public bool IsAllPieDone()
        {
            if(pieTop == null || pieTop.IsDone == false)
            {
                return false;
            }

            if(pieBottom == null || pieBottom.IsDone == false)
            {
                return false;
            }

            if(pieLeft == null || pieLeft.IsDone == false)
            {
                return false;
            }

            if(pieRight == null || pieRight.IsDone == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The blind's own active state is the flag: it turns true in ShowBlind and stays true
        /// while the object stays active, which also blocks pie dragging.
        /// </summary>
        public bool IsGrowBlind()
        {
            if(completeBlind != null)
            {
                return completeBlind.gameObject.activeSelf;
            }

            return false;
        }
    }
}
