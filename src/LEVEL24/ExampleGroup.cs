/*
 * On Initialize, finds every active Example on this object and its children and initialises each
 * one with a reference to this group.
 */
using UnityEngine;

namespace LEVEL24
{
    public class ExampleGroup : MonoBehaviour
    {
        private Example[] exampleList;

        public void Initialize(SolveData solve)
        {
            exampleList = GetComponentsInChildren<Example>();
            foreach (Example example in exampleList)
            {
                example.Initialize(this);
            }
        }
    }
}
