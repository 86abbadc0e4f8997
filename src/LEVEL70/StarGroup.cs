/*
 * Handles all Star children as one set. It hands itself to each star, shows the stars one after
 * another, and tells SolveData when every star has reached a goal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LEVEL70
{
    public class StarGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Star[] starList;
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            // Only stars that are active at this moment are collected. An empty list makes
            // IsAllDoneStars return true.
            starList = GetComponentsInChildren<Star>();
            foreach (var star in starList)
            {
                star.Initialize(this);
            }
        }

        public IEnumerator ShowStars()
        {
            // Stars appear 0.2 seconds apart after an initial 0.5 seconds. For three stars, that
            // is at 0.7, 0.9 and 1.1 seconds.
            yield return new WaitForSeconds(0.5f);
            
            foreach (var _star in starList)
            {
                yield return new WaitForSeconds(0.2f);
                _star.ShowStar();
            }
        }

        public void CheckRemainStar()
        {
            if (IsAllDoneStars() && solveData != null)
                solveData.AllStarGroupDone();
        }

        private bool IsAllDoneStars()
        {
            foreach (var _star in starList)
            {
                // A single star that is not done blocks completion. The check runs each time a
                // star finishes snapping.
                if (!_star.IsDone)
                    return false;
            }

            return true;
        }
    }
}
