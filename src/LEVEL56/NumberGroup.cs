/*
 * Collects the Number tiles under this object and initializes them. After a failed pair it resets
 * every tile's position, and after a success it fades each tile not marked matched. Initialize
 * must run before the other two methods.
 */
using UnityEngine;

namespace LEVEL56
{
    public class NumberGroup : MonoBehaviour
    {
        private Number[] numberList;

        public void Initialize(SolveData solve)
        {
            numberList = GetComponentsInChildren<Number>();

            foreach (Number item in numberList)
            {
                item.Initialize(this);
            }
        }

        public void ResetNumbers()
        {
            foreach (Number item in numberList)
            {
                item.ResetPos();
            }
        }

        public void RemoveNumbers()
        {
            foreach (Number item in numberList)
            {
                if (!item.IsMatched)
                {
                    item.UpdateRemove();
                }
            }
        }
    }
}
