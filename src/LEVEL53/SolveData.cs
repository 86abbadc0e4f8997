/*
 * Coordinates the car-assembly puzzle: it initializes the body, both tires and both wheels,
 * decides when the body may be swiped, and relays the finished swipe up to MainLogic. Tires call
 * CheckAllAttatchedTire after a drop. The swiped body calls LockTire, RotateTire and ClearLevel in
 * that order. Once IsClear is set, the tires ignore input. GetParentSize reads the two guides that
 * size the blind offset and the body's slide.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LEVEL53
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField] private RectTransform guideWidth;
        [SerializeField] private RectTransform guideHeight;
        
        [Header("[Game Data]")]
        [SerializeField] private Body body;
        [SerializeField] private Tire tire1;
        [SerializeField] private Tire tire2;
        [SerializeField] private Wheel wheel1;
        [SerializeField] private Wheel wheel2;

        private MainLogic levelData;
		
		/// <summary>
		/// Set only by ClearLevel and never reset; tires check it to stop all dragging after the
		/// level is won.
		/// </summary>
		public bool IsClear { get; private set; }
		
        public void Initialize(MainLogic logic)
        {
            levelData = logic;
            
            if (body != null)
            {
                body.Initialize(this);
            }
            
            if (tire1 != null)
            {
                tire1.Initialize(this);
            }

            if (tire2 != null)
            {
                tire2.Initialize(this);
            }

            if (wheel1 != null)
            {
                wheel1.Initialize();
            }
            
            if (wheel2 != null)
            {
                wheel2.Initialize();
            }
        }
        
        public void CheckAllAttatchedTire()
        {
            if (body != null)
            {
                // The result is stored on the body as well as tested, and a failed check disables
                // the collider again, so a check made after a tire was pulled off locks the body
                // once more.
                body.IsAllTireAttatched = IsAllAttatchedTire();
                if (body.IsAllTireAttatched)
                {
                    Debug.Log("Ready for body!");
                    body.EnableCollider();
                }
                else
                {
                    body.DisableCollider();
                }
            }
        }
        
        private bool IsAllAttatchedTire()
        {
            // A tire counts as attached only when its AttatchBody is set, which happens only after
            // it landed on the body's BodyCollapse point; a missing tire reference also fails.
            if (tire1 == null || tire1.AttatchBody == null)
            {
                return false;
            }
            
            if (tire2 == null || tire2.AttatchBody == null)
            {
                return false;
            }
            
            return true;
        }
        
        public void LockTire()
        {
            if (tire1 != null)
            {
                tire1.DisableCollider();
            }
            
            if (tire2 != null)
            {
                tire2.DisableCollider();
            }
        }
        
        public void RotateTire()
        {
            if (tire1 != null)
            {
                tire1.RotateTire();
            }
            
            if (tire2 != null)
            {
                tire2.RotateTire();
            }
        }
        
        public void ClearLevel()
        {
            IsClear = true;
            
            if (levelData != null)
            {
                levelData.ClearEvent();
            }
        }
        
        public Vector2 GetParentSize()
        {
            // Width comes from one guide and height from the other, so the two guides are sized
            // independently of this object.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
