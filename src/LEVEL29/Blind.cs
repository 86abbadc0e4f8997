/*
 * An expanding or shrinking square mask for level 29, animated by Update once spawned. GrowBlind
 * hides a goal, centres the blind on it and grows the blind until it reaches a size derived from
 * the parent height, then tells the goal it is done. UnGrowBlind hides a goal, moves there and
 * shrinks the blind to nothing at double speed, which clears the level. Initialize must run first
 * to fetch the rect and the parent size.
 */
using UnityEngine;

namespace LEVEL29
{
    public class Blind : MonoBehaviour
    {
    #region Public Variables

        public bool IsSpawn { get; private set; }
        public bool IsDone { get; private set; }
        public bool IsGrow { get; private set; }

        #endregion
        #region Private Variables

        [SerializeField] private SolveData solveData;

        private Goal targetGoal;
        private RectTransform rect;
        private Vector2 screenSize;
        private Vector2 targetSize;

        /// <summary>
        /// Growth rate in size units per second; shrinking uses twice this rate.
        /// </summary>
        [SerializeField] private float blindSpeed = 1000f;

        #endregion
        #region MonoBehaviour Functions

        public void Initialize()
        {
            rect = GetComponent<RectTransform>();

            if (solveData != null)
            {
                screenSize = solveData.GetParentSize();
            }
        }

        private void Update()
        {
            // A grow or shrink runs until IsDone is set, so TurnOnDone and ClearLevel are each
            // called once per run.
            if (IsDone)
            {
                return;
            }

            if (!IsSpawn)
            {
                return;
            }

            if (IsGrow)
            {
                UpdateGrow();
            }
            else
            {
                UpdateUnGrow();
            }
        }

        private void UpdateGrow()
        {
            Vector2 size = new Vector2();
            if (rect != null)
            {
                size.x = rect.sizeDelta.x + Time.deltaTime * blindSpeed;
                // Height follows width, so the blind stays square.
                size.y = size.x;

                if (size.x >= targetSize.x)
                {
                    size = targetSize;
                    IsDone = true;
                }
                rect.sizeDelta = size;
            }

            if (IsDone && targetGoal != null)
            {
                targetGoal.TurnOnDone();
            }
        }

        private void UpdateUnGrow()
        {
            Vector2 size = new Vector2();
            if (rect != null)
            {
                size.x = rect.sizeDelta.x - Time.deltaTime * (blindSpeed * 2);
                size.y = size.x;

                if (size.x <= 0f)
                {
                    size = Vector2.zero;
                    IsDone = true;
                }
                rect.sizeDelta = size;
            }

            if (IsDone)
            {
                if (solveData != null)
                {
                    solveData.ClearLevel();
                }
            }
        }

        #endregion
        #region Logic Function

        public void GrowBlind(Goal targetgoal)
        {
            targetGoal = targetgoal;
            if (targetGoal != null)
            {
                targetGoal.gameObject.SetActive(false);
            }

            if (rect != null)
            {
                rect.anchoredPosition = targetGoal.GetPosition();

                // Uses the parent height for both sides, scales it by 1.5 and takes the diagonal:
                // a height of 1920 gives sides of 2880 and a target of about 4073.
                Vector2 screenSize = new Vector2(this.screenSize.y, this.screenSize.y) * 1.5f;
                float magnitude = Mathf.Sqrt(screenSize.x * screenSize.x + screenSize.y * screenSize.y);
                targetSize = new Vector2(magnitude, magnitude);
            }

            IsGrow = true;
            IsSpawn = true;
        }

        public void UnGrowBlind(Goal targetgoal)
        {
            targetGoal = targetgoal;
            if (rect != null)
            {
                rect.anchoredPosition = targetGoal.GetPosition();
            }

            if (targetGoal != null)
            {
                targetGoal.gameObject.SetActive(false);
            }

            // IsSpawn is not set here, so the shrink runs only if GrowBlind was called earlier;
            // IsDone is reset so that Update resumes.
            IsGrow = false;
            IsDone = false;
        }

        #endregion
    }
}
