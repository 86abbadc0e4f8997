/*
 * Lets one puzzle level show exactly one of four square groups and report completion back to its
 * MainLogic. Initialize hands this instance to every child it holds, so the children can call back
 * into it later. UpdateSquare activates the group that matches a SQUARETYPE and hides the other
 * three. GetEnabledSquare reads back whichever group is currently active. When a SquareGroup has
 * all its pieces placed, it calls ClearEvent to show the blind, and ClearLevel forwards to
 * MainLogic.
 */
using DG.Tweening;
using UnityEngine;

namespace LEVEL24
{
    public class SolveData : MonoBehaviour
    {
        [SerializeField] private SquareGroup group_Single;
        [SerializeField] private SquareGroup group_LURD;
        [SerializeField] private SquareGroup group_LDRU;
        [SerializeField] private SquareGroup group_Cross;

        [SerializeField] private AnchorGroup anchorGroup;
        [SerializeField] private ExampleGroup exampleGroup;

        [SerializeField] private CompleteBlind blind;
        
        private MainLogic levelData;

        /// <summary>
        /// Each reference is null-checked, so a level can leave any group, the anchor group, the
        /// example group or the blind unassigned.
        /// </summary>
        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            if (group_Single != null)
                group_Single.Initialize(this);

            if (group_LURD != null)
                group_LURD.Initialize(this);

            if (group_LDRU != null)
                group_LDRU.Initialize(this);

            if (group_Cross != null)
                group_Cross.Initialize(this);

            if (anchorGroup != null)
                anchorGroup.Initialize(this);

            if (exampleGroup != null)
                exampleGroup.Initialize(this);

            if (blind != null)
                blind.Initialize(this);
        }

        /// <summary>
        /// Groups are tested in a fixed order (Single, LURD, LDRU, Cross) and the first one that is
        /// active and enabled wins. When none is active, for example because all are hidden or
        /// unassigned, the result falls back to SINGLE rather than NONE.
        /// </summary>
        public SQUARETYPE GetEnabledSquare()
        {
            if (group_Single && group_Single.isActiveAndEnabled)
                return group_Single.squareType;

            if (group_LURD && group_LURD.isActiveAndEnabled)
                return group_LURD.squareType;

            if (group_LDRU && group_LDRU.isActiveAndEnabled)
                return group_LDRU.squareType;

            if (group_Cross && group_Cross.isActiveAndEnabled)
                return group_Cross.squareType;

            return SQUARETYPE.SINGLE;
        }

        /// <summary>
        /// NONE returns early and leaves the current visibility untouched. Any value outside the
        /// four cases below also passes through the switch without changing anything.
        /// </summary>
        public void UpdateSquare(SQUARETYPE square)
        {
            if (square == SQUARETYPE.NONE)
                return;

            switch (square)
            {
                case SQUARETYPE.SINGLE:
                    if (group_Single != null)
                        group_Single.gameObject.SetActive(true);

                    if (group_LDRU != null)
                        group_LDRU.gameObject.SetActive(false);

                    if (group_LURD != null)
                        group_LURD.gameObject.SetActive(false);

                    if (group_Cross != null)
                        group_Cross.gameObject.SetActive(false);
                    break;
                // The DOUBLE_LD_RU type maps to group_LDRU, and DOUBLE_LU_RD below maps to
                // group_LURD.
                case SQUARETYPE.DOUBLE_LD_RU:
                    if (group_Single != null)
                        group_Single.gameObject.SetActive(false);

                    if (group_LDRU != null)
                        group_LDRU.gameObject.SetActive(true);

                    if (group_LURD != null)
                        group_LURD.gameObject.SetActive(false);

                    if (group_Cross != null)
                        group_Cross.gameObject.SetActive(false);
                    break;
                case SQUARETYPE.DOUBLE_LU_RD:
                    if (group_Single != null)
                        group_Single.gameObject.SetActive(false);

                    if (group_LDRU != null)
                        group_LDRU.gameObject.SetActive(false);

                    if (group_LURD != null)
                        group_LURD.gameObject.SetActive(true);

                    if (group_Cross != null)
                        group_Cross.gameObject.SetActive(false);
                    break;
                case SQUARETYPE.CROSS:
                    if (group_Single != null)
                        group_Single.gameObject.SetActive(false);

                    if (group_LDRU != null)
                        group_LDRU.gameObject.SetActive(false);

                    if (group_LURD != null)
                        group_LURD.gameObject.SetActive(false);

                    if (group_Cross != null)
                        group_Cross.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// Called by a SquareGroup once every one of its pieces is snapped.
        /// </summary>
        public void ClearEvent()
        {
            if (blind != null)
                blind.ShowBlind();
        }

        public void ClearLevel()
        {
            if (levelData != null)
                levelData.ClearLevel();
        }
    }
}
