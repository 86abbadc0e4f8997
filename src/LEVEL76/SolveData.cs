/*
 * Drives the level's clear sequence. Initialize wires the blind and every pattern. CheckClear runs
 * when a pattern matches and succeeds only when all of them match. Success flashes the background,
 * then shows the blind, and ClearLevel passes the clear on to MainLogic. GetParentSize gives the
 * blind its size from two guide rects.
 */
using UnityEngine;
using UnityEngine.UI;
using BraviDex;
using DG.Tweening;

namespace LEVEL76
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField] private Image background;  
        [SerializeField] private Blind blind;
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
                SuccessEvent();
            }
        }

        private void SuccessEvent()
        {
            if(background != null){
                Color clr = background.color;
                background.color = ColorController.Instance.COLOR_WHITE;
                // The background jumps to white and fades back to its own color over 1 second;
                // ClearEvent runs only from this completion, so with no background the blind step
                // is not reached.
                background.DOColor(clr, 1f).OnComplete(ClearEvent);
            }
            PlaySceneController.Instance.ClearSound();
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
