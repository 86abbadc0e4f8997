/*
 * Starts level 22 by recording its pattern index and initializing the slide and blind controllers.
 * It relays slide levels to the blinds and resets both on request. ClearLevel, reached once both
 * blinds are done, acts only once: it plays the clear sound, deactivates the slide and blind
 * objects, and tells the scene controller the level is cleared.
 */
using UnityEngine;

namespace LEVEL22
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex = 0;

        [SerializeField]
        private SlideData slideData;

        [SerializeField]
        private BlindData blindData;

        private bool isCleared;

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = this.PatternIndex;

            if (this.slideData != null)
            {
                this.slideData.Initialize(this);
            }

            if (this.blindData != null)
            {
                this.blindData.Initialize(this);
            }
        }

        /// <summary>
        /// BlindData picks a blind by the level's parity; values outside 1 to 6 reset both blinds.
        /// </summary>
        public void UpdateBlind(int level)
        {
            if (this.blindData != null)
            {
                this.blindData.UpdateBlind(level);
            }
        }

        public void ResetLevel()
        {
            if (this.slideData != null)
            {
                this.slideData.ResetData();
            }

            if (this.blindData != null)
            {
                this.blindData.ResetData();
            }
        }

        public void ClearLevel()
        {
            // BlindData can call this on many frames; the flag makes only the first call take
            // effect.
            if (this.isCleared)
            {
                return;
            }

            this.isCleared = true;
            PlaySceneController.Instance.ClearSound();

            Debug.Log("Level 22 Clear!");

            // Deactivating these objects hides them and their children and stops their Update
            // calls.
            if (this.slideData != null)
            {
                this.slideData.gameObject.SetActive(false);
            }

            if (this.blindData != null)
            {
                this.blindData.gameObject.SetActive(false);
            }

            // Unlike levels 20 and 21, LevelClear is called right away, with no delay.
            PlaySceneController.Instance.LevelClear();
        }
    }
}
