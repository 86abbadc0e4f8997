/*
 * Groups shared helpers and constants for the game: odd-number tests, conversions between 0–1
 * float colors and 0–255 byte colors, a drag-rotation angle step, a palette of fixed Color32
 * values and a leaderboard string. The fields are static and not readonly, so any code can
 * reassign them for every caller.
 */
using UnityEngine;

public static class GameConfig
{
    /// <summary>
    /// Also true for negative odd values: -3 % 2 is -1, which is not 0.
    /// </summary>
    public static bool IsOdd(int value)
    {
        return !(value % 2 == 0);
    }

    /// <summary>
    /// Divides each byte by 255, so 255 becomes 1.0 and 128 becomes about 0.502.
    /// </summary>
    public static Color Color32ToColor(byte r, byte g, byte b, byte a)
    {
        float _r = r / 255.0f;
        float _g = g / 255.0f;
        float _b = b / 255.0f;
        float _a = a / 255.0f;

        return new Color(_r, _g, _b, _a);
    }

    /// <summary>
    /// Rounds to the nearest integer after scaling, for example 0.5 gives 127.5, which rounds to
    /// 128. Inputs are expected in the 0–1 range.
    /// </summary>
    public static Color32 ColorToColor32(float r, float g, float b, float a)
    {
        byte _r = (byte)Mathf.RoundToInt(r * 255.0f);
        byte _g = (byte)Mathf.RoundToInt(g * 255.0f);
        byte _b = (byte)Mathf.RoundToInt(b * 255.0f);
        byte _a = (byte)Mathf.RoundToInt(a * 255.0f);

        return new Color32(_r, _g, _b, _a);
    }

    /// <summary>
    /// Returns the signed change in degrees of the direction from pivot, counter-clockwise
    /// positive. Atan2 gives angles from -180 to 180, so crossing that seam makes the difference
    /// jump near ±360. For example, 179° to -179° gives -358, and any magnitude of 340 or more is
    /// treated as 0 for that step.
    /// </summary>
    public static float GetAngleOffset(Vector2 curPos, Vector2 prevPos, Vector2 pivot)
    {
        Vector2 _vectorA = prevPos - pivot;
        Vector2 _vectorB = curPos - pivot;

        float _angleA = Mathf.Atan2(_vectorA.y, _vectorA.x) * Mathf.Rad2Deg;
        float _angleB = Mathf.Atan2(_vectorB.y, _vectorB.x) * Mathf.Rad2Deg;

        float _offset = _angleB - _angleA;
        if (Mathf.Abs(_offset) >= 340.0f)
        {
            _offset = 0.0f;
        }

        return _offset;
    }

    //    Blue: (0, 100, 255, 255)
    //HexCode #0064FF
    public static Color32 BaseColor = new Color32(0, 100, 255, 255);

    /// <summary>
    /// Two lighter steps of BaseColor's blue, with the green channel raised to 150 and then 200.
    /// </summary>
    public static Color32 BaseColor_1 = new Color32(0, 150, 255, 255);
    public static Color32 BaseColor_2 = new Color32(0, 200, 255, 255);


    //Black: (25, 25, 25, 255)
    //HexCode #191919
    public static Color32 BlankColor = new Color32(25, 25, 25, 255);

    //Gray: (50, 50, 50, 255)
    //HexCode #323232
    public static Color32 BlankColor_0 = new Color32(50, 50, 50, 255);

    //Gray: (70, 70, 70, 255)
    //HexCode #464646
    public static Color32 BlankColor_1 = new Color32(70, 70, 70, 255);

    //Gray: (90, 90, 90, 255)
    //HexCode #5A5A5A
    public static Color32 BlankColor_2 = new Color32(90, 90, 90, 255);

    //White: (150, 150, 150, 255)
    //HexCode #969696
    public static Color32 BlankColor_3 = new Color32(150, 150, 150, 255);

    //White: (200, 200, 200, 255)
    //HexCode #C8C8C8
    public static Color32 BlankColor_4 = new Color32(200, 200, 200, 255);


    //Blue: (0, 150, 255, 255)
    //HexCode #0096FF
    public static Color32 BaseInActiveColor = new Color32(0, 150, 255, 255);

    //Black: (60, 60, 60, 255)
    //HexCode #3C3C3C
    public static Color32 BlankInActiveColor = new Color32(60, 60, 60, 255);



    //Bright Violet: (172, 168, 252, 255)
    //HexCode #ACA8FC
    public static Color32 ColorBrightViolet = new Color32(172, 168, 252, 255);

    //Dark Violet: (64, 62, 73, 255)
    //HexCode #403E49
    public static Color32 ColorDarkViolet = new Color32(64, 62, 73, 255);

    //Green: (48, 215, 197, 255)
    //HexCode #30D7C5
    public static Color32 ColorGreen = new Color32(48, 215, 197, 255);

    //Yellow: (253, 199, 91, 255)
    //HexCode #FDC75B
    public static Color32 ColorYellow = new Color32(253, 199, 91, 255);

    //Red: (252, 130, 129, 255)
    //HexCode #FC8281
    public static Color32 ColorRed = new Color32(252, 130, 129, 255);

    //Blue: (48, 176, 222, 255)
    //HexCode #30B0DE
    public static Color32 ColorBlue = new Color32(48, 176, 222, 255);

    public static string SubmitToLeaderboard = "SUBMIT_FIRST_SCORE";
}
