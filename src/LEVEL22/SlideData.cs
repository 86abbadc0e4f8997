/*
 * Tracks four sliders in a sequence puzzle. Each time the last held slider is released, the
 * up/down pattern of all sliders is matched against a fixed table of six patterns. The puzzle
 * advances only when the match is the step right after CurrentLevel, and any other pattern makes
 * MainLogic reset the level. Initialize must run first so that levelData is set and every Slider
 * gets its back reference.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LEVEL22
{
    public class SlideData : MonoBehaviour
    {
        /// <summary>
        /// Order matters: GetLevel reads this list by index, so entries 0 to 3 are compared
        /// position by position against the pattern table.
        /// </summary>
        [SerializeField] private List<Slider> sliders;
        private MainLogic levelData;
        public int CurrentLevel { get; private set; }

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            // CurrentLevel counts how many steps have been matched in order so far; zero means
            // none.
            CurrentLevel = 0;

            foreach (Slider slide in sliders)
            {
                slide.Initialize(logic, this);
            }
        }

        public bool IsPossibleDrag()
        {
            return true;
        }

        /// <summary>
        /// Each Slider calls this on pointer up. Counting the sliders still selected makes the
        /// check wait until no finger holds any slider, so a multi-touch release is evaluated once
        /// all fingers are up.
        /// </summary>
        public void UnSelectSlider()
        {
            int select = 0;
            foreach (Slider slider in sliders)
            {
                if (slider.IsSelected == true)
                {
                    select++;
                }
            }

            if (select == 0)
            {
                UpdateBlind();
            }
        }

        public void UpdateBlind()
        {
            int level = GetLevel();
            // Example: with CurrentLevel 2, only pattern 3 (TOP, BOTTOM, TOP, NONE) advances. No
            // match (0), pattern 2 again, or pattern 4 all call ResetLevel and leave CurrentLevel
            // unchanged here.
            if (level != CurrentLevel + 1)
            {
                if (levelData != null)
                {
                    levelData.ResetLevel();
                }
                return;
            }

            if (levelData != null)
            {
                levelData.UpdateBlind(level);
            }

            CurrentLevel++;
        }

        /// <summary>
        /// Returns 1 to 6 for the first pattern that all four directions match exactly, or 0 when
        /// none match.
        /// </summary>
        public int GetLevel()
        {
            if (sliders.Count < 1)
            {
                return 0;
            }

            if (sliders[0].SliderDir == SLIDERDIR.TOP &&
                sliders[1].SliderDir == SLIDERDIR.NONE &&
                sliders[2].SliderDir == SLIDERDIR.NONE &&
                sliders[3].SliderDir == SLIDERDIR.NONE)
            {
                return 1;
            }

            if (sliders[0].SliderDir == SLIDERDIR.TOP &&
                sliders[1].SliderDir == SLIDERDIR.NONE &&
                sliders[2].SliderDir == SLIDERDIR.TOP &&
                sliders[3].SliderDir == SLIDERDIR.NONE)
            {
                return 2;
            }

            if (sliders[0].SliderDir == SLIDERDIR.TOP &&
                sliders[1].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[2].SliderDir == SLIDERDIR.TOP &&
                sliders[3].SliderDir == SLIDERDIR.NONE)
            {
                return 3;
            }

            if (sliders[0].SliderDir == SLIDERDIR.TOP &&
                sliders[1].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[2].SliderDir == SLIDERDIR.TOP &&
                sliders[3].SliderDir == SLIDERDIR.BOTTOM)
            {
                return 4;
            }

            if (sliders[0].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[1].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[2].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[3].SliderDir == SLIDERDIR.BOTTOM)
            {
                return 5;
            }

            if (sliders[0].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[1].SliderDir == SLIDERDIR.TOP &&
                sliders[2].SliderDir == SLIDERDIR.BOTTOM &&
                sliders[3].SliderDir == SLIDERDIR.TOP)
            {
                return 6;
            }

            return 0;
        }

        /// <summary>
        /// Sets the step counter back to zero and returns every slider to its start position with
        /// no direction.
        /// </summary>
        public void ResetData()
        {
            CurrentLevel = 0;
            foreach (Slider slider in sliders)
            {
                slider.ResetData();
            }
        }

    }
}
