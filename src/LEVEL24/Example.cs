/*
 * Marks one target spot with an inspector-set PIECETYPE, which defaults to UP, and a SnapPiece
 * slot that other code can set. GetPosition gives its world position, or the origin before
 * Initialize has cached the RectTransform.
 */
using UnityEngine;

namespace LEVEL24
{
    public class Example : MonoBehaviour
    {
        private RectTransform rect;
        [SerializeField] private PIECETYPE type = PIECETYPE.UP;
        public PIECETYPE PieceType
        {
            get => type;
        }

        public SquarePiece SnapPiece { get; set; }

        public void Initialize(ExampleGroup group)
        {
            rect = GetComponent<RectTransform>();
        }

        public Vector3 GetPosition()
        {
            if (rect != null)
            {
                return rect.position;
            }

            return Vector3.zero;
        }
    }
}
