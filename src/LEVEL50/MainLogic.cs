/*
 * Starts and finishes the level, and also maps the device's system language to a small language
 * enum. ClearEvent ignores repeat calls and calls LevelClear one second later. No clear sound
 * plays in this class.
 */
using UnityEngine;

namespace LEVEL50
{
    public class MainLogic : MonoBehaviour
    {
        public int PatternIndex;
        
        [SerializeField]
        private SolveData solveData = null;
              
        private bool isCleared = false;

        private void Awake()
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }

        private void Start()
        {
            PlaySceneController.Instance.CurrentPatternIndex = PatternIndex;
            if (solveData != null)
            {
                solveData.Initialize(this);
            }
        }

        public void ClearEvent()
        {
            if (isCleared)
            {
                return;
            }

            isCleared = true;
            // Invoke finds ClearLevel by its name string, so renaming that method would stop the
            // clear without any compile error.
            Invoke("ClearLevel", 1.0f);
        }

        public void ClearLevel()
        {
            Debug.Log("Level 50 Clear!");
            PlaySceneController.Instance.LevelClear();
        }
    }

    public enum STRING_LANGUAGE
    {
        KOREAN,
        ENGLISH,
        JAPANESE,
        INDONESIA,
        END,
    };

    public static class EnumHelper
    {
        /// <summary>
        /// Only Korean, English and Japanese are recognised; every other language, Indonesian
        /// included, maps to ENGLISH, so this method never returns INDONESIA or END.
        /// </summary>
        public static STRING_LANGUAGE GetSystemLanguageEnum()
        {
            STRING_LANGUAGE strLangEnum;
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    strLangEnum = STRING_LANGUAGE.KOREAN;
                    break;
                case SystemLanguage.English:
                    strLangEnum = STRING_LANGUAGE.ENGLISH;
                    break;
                case SystemLanguage.Japanese:
                    strLangEnum = STRING_LANGUAGE.JAPANESE;
                    break;
                default:
                    strLangEnum = STRING_LANGUAGE.ENGLISH;
                    break;
            }

            return strLangEnum;
        }
    }
}
