/*
 * Builds the LEVEL22 prefab without adding a Canvas. A BlindData rect holds the top and bottom red
 * blinds and a fill speed of 5. A SlideData rect holds four tracks, each with one Slider.
 * MainLogic gets both data components and pattern index 22.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL22's prefab: two shutters above four sliders, each in a 500 px track (travel ±200).</summary>
    public static class Level22
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL22");
            RectTransform blinds = Ui.Rect("BlindData", root, 0f, 320f, 600f, 400f);
            var top = Ui.Add<LEVEL22.Blind>(Ui.Image("TopBlind", blinds, 0f, 100f, 600f, 200f, GameConfig.ColorRed, false));
            var bottom = Ui.Add<LEVEL22.Blind>(Ui.Image("BottomBlind", blinds, 0f, -100f, 600f, 200f, GameConfig.ColorRed, false));
            var blindData = Ui.Add<LEVEL22.BlindData>(blinds, "topBlind", top, "bottomBlind", bottom, "fillSpeed", 5f);
            RectTransform slides = Ui.Rect("SlideData", root, 0f, -230f, 640f, 500f);
            // Sliders are added in order of i, so a slider's list index matches its Track and
            // Slider number.
            var sliders = new List<LEVEL22.Slider>();
            for (int i = 0; i < 4; i++)
            {
                // Tracks start at x = -240 and step 160, giving -240, -80, 80 and 240; each slider
                // is a child of its track and starts at the track's centre.
                Image track = Ui.Image("Track" + i, slides, -240f + 160f * i, 0f, 60f, 500f, GameConfig.BlankColor_0, false);
                sliders.Add(Ui.Add<LEVEL22.Slider>(Ui.Image("Slider" + i, track.transform, 0f, 0f, 120f, 100f, GameConfig.ColorRed)));
            }
            var slideData = Ui.Add<LEVEL22.SlideData>(slides, "sliders", sliders);
            Ui.Add<LEVEL22.MainLogic>(root, "slideData", slideData, "blindData", blindData, "PatternIndex", 22);
            return root.gameObject;
        }
    }
}
