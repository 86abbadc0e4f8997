/*
 * Drives the level's clear sequence. Initialize wires the blind and every pattern. CheckClear runs
 * when a pattern matches and succeeds only when all of them match. Success flashes the background;
 * when the fade completes, two texts change to new digits in blue, and half a second later the
 * blind shows. The blind's end calls ClearLevel, which passes the clear on to MainLogic.
 */
using UnityEngine;
using UnityEngine.UI;
using BraviDex;
using DG.Tweening;

namespace LEVEL77
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private Image background;  
        [SerializeField] private Blind blind;
        [SerializeField] private Text swapText1;
        [SerializeField] private Text swapText2;
        [SerializeField] private Pattern[] patternList;
        
        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            if(blind != null){
                blind.Initialize(this);
            }
            foreach(Pattern pattern in patternList){
                pattern.Initialize(this);
            }
        }

        public void CheckClear()
        {
            if(IsClearLevel()){
                if(background != null){
                    Color clr = background.color;
                    background.color = ColorController.Instance.COLOR_WHITE;
                    // The background jumps to white and fades back over 1 second; SuccessEvent
                    // runs only from this completion, so without a background the text swap and
                    // the blind never happen.
                    background.DOColor(clr, 1f).OnComplete(SuccessEvent);
                }
                PlaySceneController.Instance.ClearSound();
            }
        }

        private void SuccessEvent()
        {
            if(swapText1 != null){
                // GetComponentsInChildren includes swapText1 itself, so every Text in its
                // hierarchy is hidden and then swapText1 alone is shown again.
                Text[] texts = swapText1.GetComponentsInChildren<Text>();
                foreach(Text text in texts){
                    text.enabled = false;
                }
                swapText1.color = ColorController.Instance.COLOR_WHITE;
                swapText1.enabled = true;
                // DOText types the new string over 0.5 seconds while the color moves from white to
                // blue over 1 second.
                swapText1.DOText("4", 0.5f);
                swapText1.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }
            if(swapText2 != null){
                swapText2.color = ColorController.Instance.COLOR_WHITE;
                swapText2.DOText("7", 0.5f);
                swapText2.DOColor(ColorController.Instance.COLOR_BLUE, 1f);
            }
            // Called by name, so renaming ClearEvent breaks this silently; the 0.5 second delay
            // matches the typing time.
            Invoke("ClearEvent", 0.5f);
        }

        private bool IsClearLevel()
        {
            // An empty pattern list counts as cleared.
            foreach(Pattern pat in patternList){
                if(!pat.IsDone){
                    return false;
                }
            }
            return true;
        }

        public void ClearEvent()
        {
            if(blind != null){
                blind.ShowBlind();
            }
        }

        public void ClearLevel()
        {
            if(levelData != null){
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width and height come from separate guide rects, and neither is null-checked.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
        
    }
}
