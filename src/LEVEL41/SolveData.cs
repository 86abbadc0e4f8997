/*
 * Runs LEVEL41 as a sequence of steps held in CurrentStep. In step 1 the four triangles are
 * dragged into their corner targets; when all four are snapped the step becomes 2 and the blinds
 * slide in, while the triangles ignore input. When every blind has arrived the step becomes 3 and
 * the triangles are dragged to their central targets. When all four snap, the step becomes 4, the
 * triangles turn blue and the level clears. Triangles and blinds call back into the CheckSuccess
 * methods as they snap or arrive.
 */
using BraviDex;
using UnityEngine;

namespace LEVEL41
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth = null;
        [SerializeField]
        private RectTransform guideHeight = null;

        [Header("[Triangles]")]
        [SerializeField]
        private Triangle triangle_lu = null;
        [SerializeField]
        private Triangle triangle_ld = null;
        [SerializeField]
        private Triangle triangle_ru = null;
        [SerializeField]
        private Triangle triangle_rd = null;

        [Header("[Blinds]")]
        [SerializeField]
        private BlindGroup blindGroup = null;

        // ----------
        private MainLogic levelData = null;

        public int CurrentStep { get; set; }

        /***
         * Initialize Methods
         */
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            // Computed once from the guides and shared by every triangle and the blind group; both
            // guides must be assigned.
            Vector2 parentSize = new Vector2(guideWidth.rect.width, guideHeight.rect.height);

            if(null != triangle_lu)
            {
                triangle_lu.Initialize(this, parentSize);
            }

            if (null != triangle_ld)
            {
                triangle_ld.Initialize(this, parentSize);
            }

            if (null != triangle_ru)
            {
                triangle_ru.Initialize(this, parentSize);
            }

            if (null != triangle_rd)
            {
                triangle_rd.Initialize(this, parentSize);
            }

            if (null != blindGroup)
            {
                blindGroup.Initialize(this, parentSize);
            }

            // Triangles read this value on each press, drag and release to decide which target and
            // snap flag apply.
            CurrentStep = 1;
        }

        /// <summary>
        /// A triangle calls this each time it snaps in step 1. The step advances only when all four
        /// are snapped at the same moment, since a triangle released off target loses its flag.
        /// </summary>
        public void CheckSuccessStep1()
        {
            if(true == IsSuccessStep1())
            {
                CurrentStep = 2;

                if(null != blindGroup)
                {
                    blindGroup.ShowBlinds();
                }
            }
        }

        /// <summary>
        /// Called as each blind arrives; only the last arrival finds IsAllDone true and moves the
        /// level to step 3.
        /// </summary>
        public void CheckSuccessStep2()
        {
            if(true == IsSuccessStep2())
            {
                CurrentStep = 3;
            }
        }

        /// <summary>
        /// On success every triangle turns blue and the step moves past 3, so later releases do
        /// not report it again.
        /// </summary>
        public void CheckSuccessStep3()
        {
            if(true == IsSuccessStep3())
            {
                CurrentStep = 4;

                if (null != triangle_ld)
                {
                    triangle_ld.Success();
                }

                if (null != triangle_lu)
                {
                    triangle_lu.Success();
                }

                if (null != triangle_rd)
                {
                    triangle_rd.Success();
                }

                if (null != triangle_ru)
                {
                    triangle_ru.Success();
                }

                ClearLevel();
                PlaySceneController.Instance.ClearSound();
            }
        }

        private bool IsSuccessStep1()
        {
            // Every triangle must be assigned; a missing one makes this check fail, and the level
            // cannot advance past step 1.
            if (null == triangle_lu || false == triangle_lu.IsSnappedStep1) return false;
            if (null == triangle_ld || false == triangle_ld.IsSnappedStep1) return false;
            if (null == triangle_ru || false == triangle_ru.IsSnappedStep1) return false;
            if (null == triangle_rd || false == triangle_rd.IsSnappedStep1) return false;

            return true;
        }

        private bool IsSuccessStep2()
        {
            if(null != blindGroup)
            {
                return blindGroup.IsAllDone();
            }

            return false;
        }

        private bool IsSuccessStep3()
        {
            if (null == triangle_lu || false == triangle_lu.IsSnappedStep2) return false;
            if (null == triangle_ld || false == triangle_ld.IsSnappedStep2) return false;
            if (null == triangle_ru || false == triangle_ru.IsSnappedStep2) return false;
            if (null == triangle_rd || false == triangle_rd.IsSnappedStep2) return false;

            return true;
        }

        public void ClearLevel()
        {
            if(null != levelData)
            {
                levelData.ClearEvent();
            }
        }
    }
}
