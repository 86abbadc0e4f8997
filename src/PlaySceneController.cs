using UnityEngine;
using UnityEngine.SceneManagement;
using BraviDex;
using Lean.Localization;

/// <summary>
/// Play scene root: covers the screen while the selected level's prefab loads, records a clear,
/// and runs the in-game menu, the hint panel, the options and the dialogs.
/// </summary>
public class PlaySceneController : MonoBehaviour
{
    public static PlaySceneController Instance { get; private set; }

    [Header("[Contents]")]
    [SerializeField]
    private LoadingScreen loadingScreen;
    [SerializeField]
    private Transform levelRoot;
    [SerializeField]
    private MenuPanel menuPanel;
    [SerializeField]
    private HintPanel hintPanel;
    [SerializeField]
    private Options options;
    [SerializeField]
    private Dialog dialog;
    [SerializeField]
    private LevelClear levelClear;
    [SerializeField]
    private TransitionBlind transitionBlind;

    /// <summary>
    /// Set by the loaded level's MainLogic; picks the level's hints.
    /// </summary>
    public int CurrentPatternIndex { get; set; }

    private GameObject currentLevel;
    private int currentLevelNumber;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        if (menuPanel != null)
        {
            menuPanel.IsDisabled = true;
        }

        if (loadingScreen != null)
        {
            loadingScreen.ShowPanel();
        }
    }

    /// <summary>
    /// Called by the loading screen once it covers the screen: level N is the prefab of src/LEVELN.
    /// </summary>
    public void LoadLevel()
    {
        currentLevelNumber = LevelController.Instance.SelectedLevel;
        InstantiateLevel();

        if (loadingScreen != null)
        {
            loadingScreen.HidePanel();
        }

        if (menuPanel != null)
        {
            menuPanel.IsDisabled = false;
        }
    }

    private void InstantiateLevel()
    {
        GameObject prefab = Resources.Load<GameObject>("LEVEL" + currentLevelNumber);
        if (prefab == null)
        {
            Debug.LogError("No prefab for level " + currentLevelNumber);
            return;
        }

        currentLevel = Instantiate(prefab, levelRoot);
    }

    public void ClearSound()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.levelClearClip);
    }

    /// <summary>
    /// Records the clear and shows the clear overlay; the overlay starts a frame after it wakes.
    /// </summary>
    public void LevelClear()
    {
        LevelController.Instance.ClearLevel(currentLevelNumber);

        if (menuPanel != null)
        {
            menuPanel.IsDisabled = true;
        }

        if (hintPanel != null && hintPanel.IsShowing)
        {
            hintPanel.CloseHint();
        }

        if (levelClear != null)
        {
            levelClear.gameObject.SetActive(true);
            Invoke("ShowLevelClear", 0f);
        }
    }

    private void ShowLevelClear()
    {
        levelClear.ShowClear();
    }

    public void ToggleHint()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        if (hintPanel == null)
        {
            return;
        }

        if (hintPanel.IsShowing)
        {
            hintPanel.CloseHint();
        }
        else
        {
            hintPanel.ShowHint();
        }
    }

    public void ShowOption()
    {
        if (options != null)
        {
            options.ShowOption();
        }
    }

    /// <summary>
    /// From the clear overlay the overlay hides first; otherwise the blind covers the screen.
    /// </summary>
    public void ExitToMainMenu()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        if (menuPanel != null)
        {
            menuPanel.IsDisabled = true;
        }

        if (levelClear != null && levelClear.IsShowing)
        {
            levelClear.ExitFromGame(ProcessExitToMainMenu);
        }
        else if (transitionBlind != null)
        {
            transitionBlind.ShowBlind(ProcessExitToMainMenu);
        }
        else
        {
            ProcessExitToMainMenu();
        }
    }

    public void ProcessExitToMainMenu()
    {
        SceneManager.LoadSceneAsync("MainScene", LoadSceneMode.Single);
    }

    public void RestartLevel()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.buttonClip);

        if (currentLevel != null)
        {
            Destroy(currentLevel);
        }

        InstantiateLevel();
    }

    public void ShowHintDialog()
    {
        ShowUnlockDialog("MSG_HINT_Show");
    }

    public void ShowNextHintDialog()
    {
        ShowUnlockDialog("MSG_HINT_Next");
    }

    private void ShowUnlockDialog(string phrase)
    {
        if (dialog != null && hintPanel != null)
        {
            dialog.ShowDialog(DIALOGTYPE.YESNO, LeanLocalization.GetTranslationText(phrase), hintPanel.IncreaseAllowIndex);
        }
    }

    public void ShowNoMoreHintDialog()
    {
        if (dialog != null)
        {
            dialog.ShowDialog(DIALOGTYPE.OK, LeanLocalization.GetTranslationText("MSG_HINT_NoMore"), null);
        }
    }
}
