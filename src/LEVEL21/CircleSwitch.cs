/*
 * Fades its own Image, if present, to transparent over one second when SolveData reports the level
 * cleared.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LEVEL21
{
    public class CircleSwitch : MonoBehaviour
    {
        public void Success()
        {
            var img = this.GetComponent<Image>();

            if (img != null)
            {
                img.DOFade(0, 1f);
            }
        }
    }
}
