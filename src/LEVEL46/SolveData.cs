/*
 * Drives level 46 from its child triangles to the completion blind. Initialize gives every child
 * Triangle and the blind this object. Whenever CheckAllSnap finds every triangle snapped, it snaps
 * them all to their targets, plays the clear sound, and one second later activates the blind and
 * sets IsSpawn. The blind's finished growth calls ClearLevel, which notifies MainLogic.
 */
using UnityEngine;

namespace LEVEL46
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [SerializeField] private CompleteBlind completeBlind;

        private MainLogic levelData;
        private Triangle[] triangles;
      
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            triangles = this.GetComponentsInChildren<Triangle>();

            foreach(Triangle tri in triangles)
            {
                tri.Initialize(this);
            }

            if(completeBlind != null)
            {
                completeBlind.Initialize(this);
            }
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public void CheckAllSnap()
        {
            if(IsSnapDone())
            {
                foreach(Triangle tri in triangles)
                {
                    tri.SnapToTarget();
                }

                // The blind appears after a one-second delay, through the method found by the name
                // ProcessSnaps.
                Invoke("ProcessSnaps", 1);
                PlaySceneController.Instance.ClearSound();
            }
        }

        private void ProcessSnaps()
        {
            if(completeBlind != null)
            {
                completeBlind.gameObject.SetActive(true);
                completeBlind.IsSpawn = true;
            }
        }

        /// <summary>
        /// With no triangles the loop is skipped and the result is true.
        /// </summary>
        private bool IsSnapDone()
        {
            foreach(Triangle tri in triangles)
            {
                if(tri.IsSnap == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
