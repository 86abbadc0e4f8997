/*
 * Drives level 39's blind. Initialize gives the blind the guide height and starts a reset, and
 * Update asks the blind to update its position every frame. The blind may only move once
 * moveDelayTime seconds have passed since the latest reset. Any screen touch resets the level and
 * restarts that wait, and completion goes out through ClearLevel to MainLogic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace LEVEL39
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Blind]")]
        [SerializeField] private Blind blind;

        private MainLogic levelData;

        [Header("[Properties]")]
        [SerializeField] private float moveDelayTime = 3.0f;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            // guideWidth and guideHeight must be assigned before Start runs, or this throws.
            Vector2 guidesize = new Vector2(guideWidth.rect.width, guideHeight.rect.height);
            if(blind != null)
            {
                blind.Initialize(this, guidesize.y);
            }

            ResetLevel();
        }

        private void Update()
        {
            if(blind != null)
            {
                blind.UpdatePos();
            }
        }

        private void BeginBlindMove()
        {
            if(blind != null)
            {
                blind.IsAllowMove = true;
            }
        }

        public void ClearLevel()
        {
            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public void ResetLevel()
        {
            // Cancelling first keeps only the newest timer alive; otherwise an older Invoke could
            // let the blind move early. Example: touches at 0 s and 2 s with a 3 s delay start the
            // movement at 5 s, not 3 s.
            CancelInvoke("BeginBlindMove");

            if(blind != null)
            {
                blind.ResetData();
            }

            Invoke("BeginBlindMove", moveDelayTime);
        }

        /// <summary>
        /// Each touch resets the blind, restarts the wait and plays the click sound.
        /// </summary>
        public void TouchScreen(BaseEventData eventData)
        {
            ResetLevel();

            BraviDex.AudioManager.Instance.PlaySound(BraviDex.AudioManager.Instance.clickClip);
        }
    }
}
