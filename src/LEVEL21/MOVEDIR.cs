namespace LEVEL21
{
    /// <summary>
    /// Which way the moving circle travels; NONE (the default, before Initialize) keeps it still.
    /// </summary>
    public enum MOVEDIR
    {
        NONE,
        LEFT,
        RIGHT,
    }
}
