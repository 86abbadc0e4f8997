/*
 * Fills an Image from empty to full over one second, then tells the LevelClear set through
 * Initialize that the fill is done. If no LevelClear was set, nothing is notified.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ClearMark : MonoBehaviour 
{
	/*
	 * 참조 변수 선언
	 */
	private LevelClear levelClear = null;
	private Image image = null;
	
	        
	/*
	 * 초기화 함수 -> Awake
	 */
	private void Awake()
    {
		image = GetComponent<Image>();

        if(image != null)
        {
			// Starts empty so ShowClearMark has a fill to animate.
			image.fillAmount = 0.0f;
		}
	}
	
	public void Initialize(LevelClear parent)
    {
		levelClear = parent;
	}
	
	public void ShowClearMark()
    {
        if(image != null)
        {
			image.DOFillAmount(1.0f, 1.0f).OnComplete(ShowClearMarkDone);
		}
	}

	private void ShowClearMarkDone()
    {
		if(levelClear != null)
        {
			levelClear.ClearMarkDone();
		}
	}
}
