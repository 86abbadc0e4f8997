/*
 * One clickable square of the ordering puzzle. A click hands the square to SquareGroup, which
 * colours it through SetDone, undoes it through ResetData after a wrong order, and marks every
 * square with Success on a win. Squares flagged static are skipped by SquareGroup.Initialize, so
 * they keep no group reference and a click on them only plays the sound.
 */
using BraviDex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LEVEL55
{
    public class Square : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// The position this square must take in the pick order, counted from 1.
        /// </summary>
        [SerializeField] private int index = 0;
        [SerializeField] private bool isStatic = false;
        [SerializeField] private Image innerMark;
        
        private SquareGroup squareGroup;
        private Image image;
        
        public int SquareIndex
        {
            get
            {
                return index;
            }
        }
        
        public bool IsStatic
        {
            get
            {
                return isStatic;
            }
        }
        
        public bool IsDone { get; private set; }

        public int Initialize(SquareGroup group)
        {
            squareGroup = group;
            image = GetComponent<Image>();
            return index;
        }
        
        public void SetDone()
        {
            // SetDone and ResetData swap the same two colours: done is red with a blue mark, reset
            // is blue with a red mark.
            IsDone = true;
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_RED;
            }
            
            if (innerMark != null)
            {
                innerMark.color = ColorController.Instance.COLOR_BLUE;
            }
        }
        
        public void ResetData()
        {
            IsDone = false;
            
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_BLUE;
            }
            
            if (innerMark != null)
            {
                innerMark.color = ColorController.Instance.COLOR_RED;
            }
        }
        
        public void Success()
        {
            // Static squares were never initialised, so their image is fetched here.
            image = GetComponent<Image>();
            if (image != null)
            {
                image.color = ColorController.Instance.COLOR_YELLOW;
            }
            
            if (innerMark != null)
            {
                // On success the inner mark is hidden rather than recoloured.
                innerMark.gameObject.SetActive(false);
            }
        }
        
        public void OnPointerClick(PointerEventData eventData)
        {
            if (squareGroup != null)
            {
                squareGroup.SelectSquare(this);
            }
            
            AudioManager.Instance.PlaySound(AudioManager.Instance.clickClip);
        }
    }
}
