/*
 * Runs the ordering puzzle: every non-static child square is wired to this group and each click is
 * recorded in order. Once enough picks are in, the order is checked. A wrong order resets the
 * picks; a right one lights every square and reports the win to SolveData after a one-second
 * delay.
 */
using System.Collections.Generic;
using DG.Tweening;
using BraviDex;
using UnityEngine;

namespace LEVEL55
{
    public class SquareGroup : MonoBehaviour
    {
        private SolveData solveData;
        private Square[] squareList;
        private List<Square> selectList;
        
        public void Initialize(SolveData solve)
        {
            solveData = solve;
            squareList = GetComponentsInChildren<Square>();
            selectList = new List<Square>();
            
            foreach (Square square in squareList)
            {
                if (square.IsStatic)
                {
                    continue;
                }
                
                square.Initialize(this);
            }
        }
        
        public void SelectSquare(Square square)
        {
            square.SetDone();
            // A square clicked twice is added twice, which breaks the sequence at the check.
            selectList.Add(square);

            // The check waits for one fewer pick than there are child squares, static ones
            // included, and the picks must then carry indexes 1, 2, 3 and so on: with 4 squares,
            // picking 1, 2, 3 clears, while picking 2 first resets at the third pick.
            if (selectList.Count == squareList.Length - 1)
            {
                int nextValue = 1;
                foreach (Square item in selectList)
                {
                    if (item.SquareIndex != nextValue)
                    {
                        ResetData();
                        return;
                    }
                    
                    nextValue++;
                }
                
                ClearEvent();
            }
        }
        
        public void ResetData()
        {
            foreach (Square square in squareList)
            {
                if (square.IsStatic)
                {
                    continue;
                }
                
                square.ResetData();
            }
            
            selectList.Clear();
        }
        
        private void ClearEvent()
        {
            foreach (Square square in squareList)
            {
                square.Success();
            }
            
            PlaySceneController.Instance.ClearSound();
            Invoke("ClearLevel", 1f);
        }
        
        public void ClearLevel()
        {
            if (solveData != null)
            {
                solveData.ClearLevel();
            }
        }
    }
}
