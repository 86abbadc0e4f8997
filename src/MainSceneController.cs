/*
 * Sets up the main scene's UI on Start: the level select refreshes its level text and the menu
 * initializes, each skipped if unassigned; ShowInfo shows a localized OK dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Lean.Localization;

/// <summary>
/// Main scene root: sets the menu going and loads the play scene when the locker has closed.
/// </summary>
public class MainSceneController : MonoBehaviour
{
    public static MainSceneController Instance { get; private set; }

    [SerializeField]
    private MainMenu mainMenu;
    [SerializeField]
    private LevelSelect levelSelect;
    [SerializeField]
    private Dialog dialog;

    private void Awake()
    {
        // There is no duplicate check, so each load of the main scene replaces Instance with its
        // own controller.
        Instance = this;
    }

    private void Start()
    {
        if (levelSelect != null)
        {
            levelSelect.UpdateLevelText();
        }

        if (mainMenu != null)
        {
            mainMenu.Initialize();
        }
    }

    public void StartGame()
    {
        // Single mode unloads this scene, this controller included.
        SceneManager.LoadSceneAsync("PlayScene", LoadSceneMode.Single);
    }

    public void ShowInfo()
    {
        if (dialog != null)
        {
            dialog.ShowDialog(DIALOGTYPE.OK, LeanLocalization.GetTranslationText("MSG_Info"), null);
        }
    }
}
