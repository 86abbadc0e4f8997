/*
 * Shows or hides its own GameObject so the level can cover or reveal whatever lies behind it.
 */
using UnityEngine;

namespace LEVEL7
{
    public class Blind : MonoBehaviour
    {
        public void ResetData()
        {
            gameObject.SetActive(true);
        }
        
        public void Clear()
        {
            gameObject.SetActive(false);
        }
    }
}
