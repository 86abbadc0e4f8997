/*
 * Runs a pair-matching puzzle over every Leaf under this object. Each click goes through
 * SelectLeaf, which keeps at most one pending selection, identified by its Index, and matches it
 * when a second leaf with the same Index is clicked. A wrong pick or a click on a finished leaf
 * resets the board. Once every leaf is done, SuccessLeafs runs after 0.5 seconds and ClearLevel
 * one second after that, handing the clear back to SolveData.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL4
{
    public class LeafGroup : MonoBehaviour
    {
        private SolveData solveData = null;
        private Leaf[] leafList = null;

        /// <summary>
        /// Index of the leaf waiting for its partner; 0 means nothing is pending, so a leaf whose
        /// Index is 0 can never be held as pending.
        /// </summary>
        private int SelectedIndex { get; set; }

        /***
         * Initialize Methods
         */
        public void Initialize(SolveData solve)
        {
            this.solveData = solve;

            leafList = GetComponentsInChildren<Leaf>();
            
            foreach(Leaf leaf in leafList)
            {
                leaf.Initialize(this);
            }
        }

        public void SelectLeaf(Leaf leaf)
        {
            if (leaf.IsDone)
            {
                ResetLeafs();
                return;
            }

            // Clicking the pending leaf again cancels the selection without touching the other
            // leaves.
            if (leaf.IsSelected)
            {
                leaf.UnSelectLeaf();
                SelectedIndex = 0;
                return;
            }

            if(SelectedIndex == 0)
            {
                leaf.SelectLeaf();
                SelectedIndex = leaf.Index;

                return;
            }

            // Picking a leaf from a different pair, e.g. pending 2 and clicked 3, resets every
            // leaf, not only the pending one.
            if(SelectedIndex != leaf.Index)
            {
                ResetLeafs();
                return;
            }

            leaf.SelectLeaf();

            MatchedCoupleLeafs();
        }

        private void ResetLeafs()
        {
            SelectedIndex = 0;

            foreach(Leaf leaf in leafList)
            {
                leaf.ResetLeaf();
            }
        }

        private void MatchedCoupleLeafs()
        {
            // Marks every leaf carrying the pending index, so a group of more than two leaves
            // sharing an index all finish together.
            foreach(Leaf leaf in leafList)
            {
                if(leaf.Index == SelectedIndex)
                {
                    leaf.MatchDone();
                }
            }

            SelectedIndex = 0;

            if(IsAllLeafsDone())
            {
                // Invoke finds the method by its string name, so renaming SuccessLeafs or
                // ClearLevel stops these delayed calls without a compile error.
                Invoke("SuccessLeafs", 0.5f);
            }
        }

        private void SuccessLeafs()
        {
            for(int i = 0; i < leafList.Length; i++)
            {
                leafList[i].Success();
            }

            Invoke("ClearLevel", 1.0f);
            PlaySceneController.Instance.ClearSound();
        }

        private bool IsAllLeafsDone()
        {
            for(int i = 0; i < leafList.Length; i++)
            {
                if(false == leafList[i].IsDone)
                {
                    return false;
                }
            }

            return true;
        }

        private void ClearLevel()
        {
            if(null != solveData)
            {
                solveData.ClearEvent();
            }
        }
    }
}
