/*
 * Holds a ball in place until SuccessCollapse moves it up one level in the hierarchy and makes its
 * Rigidbody2D dynamic, handing it over to physics.
 */
using UnityEngine;

namespace LEVEL67
{
    public class Ball : MonoBehaviour
    {
        private Rigidbody2D rigid;
        
        public void Initialize(SolveData solve)
        {
            rigid = GetComponent<Rigidbody2D>();
        }

        public void SuccessCollapse()
        {
            transform.SetParent(transform.parent.parent);
            if (rigid != null)
                rigid.bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
