namespace LEVEL21
{
    /// <summary>
    /// Which way the curtain moves this frame: NONE holds it, SHOW lowers it, HIDE raises it.
    /// </summary>
    public enum BLINDSTATE
    {
        NONE,
        SHOW,
        HIDE,
    }
}
