/*
 * Owns every Circle beneath it and declares the puzzle solved when all report IsDone. It then runs
 * the win sequence: each circle's clear animation at once, the clear sound, hiding the circles
 * after 3 seconds and reporting to SolveData after 4.
 */
using DG.Tweening;
using BraviDex;
using UnityEngine;

namespace LEVEL54
{
    public class CircleGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Circle[] circleList;
        
        public bool IsCleared { get; private set; }
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            circleList = GetComponentsInChildren<Circle>();
            foreach (Circle circle in circleList)
            {
                circle.Initialize(this);
            }
        }
        
        public void CheckClear()
        {
            // IsCleared makes this run once; later releases still call in but do nothing. An empty
            // circle list counts as solved.
            if (!IsCleared && IsClear())
            {
                IsCleared = true;
                foreach (Circle circle in circleList)
                {
                    circle.ClearEvent();
                }
                
                // Invoke finds these methods by name, so renaming either one breaks the timing
                // without a compile error.
                Invoke("HideCircles", 3f);
                Invoke("ClearLevel", 4f);
                PlaySceneController.Instance.ClearSound();
            }
        }

        private void HideCircles()
        {
            foreach (Circle circle in circleList)
            {
                circle.HideCircle();
            }
        }
        
        private void ClearLevel()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }
        
        private bool IsClear()
        {
            foreach (Circle circle in circleList)
            {
                if (!circle.IsDone)
                {   
                    return false;
                }
            }

            return true;
        }
    }
}
