namespace LEVEL22 {
    /// <summary>
    /// Where a slider has snapped: NONE until it passes 90 % of its travel toward either end.
    /// </summary>
    public enum SLIDERDIR {
        NONE,
        TOP,
        BOTTOM,
    }
}
