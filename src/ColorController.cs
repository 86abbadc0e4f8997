using UnityEngine;

/// <summary>
/// Persistent holder of the named colours the levels paint with, taken from GameConfig's palette.
/// </summary>
public class ColorController : MonoBehaviour
{
    public static ColorController Instance { get; private set; }

    public Color COLOR_WHITE = GameConfig.BlankColor_4;
    public Color COLOR_RED = GameConfig.ColorRed;
    public Color COLOR_BLUE = GameConfig.ColorBlue;
    public Color COLOR_YELLOW = GameConfig.ColorYellow;
    public Color COLOR_GREY = GameConfig.BlankColor_2;
    public Color COLOR_GREEN = GameConfig.ColorGreen;
    public Color COLOR_BLACK = GameConfig.BlankColor;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
