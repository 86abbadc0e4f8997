using UnityEngine;

/// <summary>
/// Persistent level bookkeeping: the level picked to play and the best level cleared, which is
/// kept in PlayerPrefs.
/// </summary>
public class LevelController : MonoBehaviour
{
    public static LevelController Instance { get; private set; }

    private const string BestLevelKey = "BestLevel";

    public int LevelCount { get; private set; } = 81;

    /// <summary>
    /// Starts on the first level not yet cleared.
    /// </summary>
    public int SelectedLevel { get; set; }

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        SelectedLevel = Mathf.Min(GetBestLevel() + 1, LevelCount);
    }

    public int GetPrevLevel()
    {
        return SelectedLevel - 1;
    }

    public int GetNextLevel()
    {
        return SelectedLevel + 1;
    }

    public int GetBestLevel()
    {
        return PlayerPrefs.GetInt(BestLevelKey, 0);
    }

    /// <summary>
    /// Records a cleared level: the best level only rises, and the level after it is selected
    /// (the last level stays selected).
    /// </summary>
    public void ClearLevel(int level)
    {
        if (level > GetBestLevel())
        {
            PlayerPrefs.SetInt(BestLevelKey, level);
        }

        SelectedLevel = Mathf.Min(level + 1, LevelCount);
    }

    public void ResetBestLevel()
    {
        PlayerPrefs.SetInt(BestLevelKey, 0);
        SelectedLevel = 1;
    }
}
