/*
 * Forwards HandleRestart to SolveData's PreClearEvent when a SolveData is assigned.
 */
using UnityEngine;

namespace LEVEL14
{
    public class HandleGUI : MonoBehaviour
    {
        [SerializeField] private SolveData solveData;

        public void HandleRestart()
        {
            if (solveData != null) solveData.PreClearEvent();
        }
    }
}
