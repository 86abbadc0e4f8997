namespace LEVEL30 {
    /// <summary>
    /// CIRCLE is value 0 and the default; reordering members changes the numbers any stored value
    /// maps to.
    /// </summary>
    public enum SHAPETYPE {
        /// <summary>
        /// 원
        /// </summary>
        CIRCLE,

        /// <summary>
        /// 삼각형
        /// </summary>
        TRIANGLE,

        /// <summary>
        /// 사각형
        /// </summary>
        SQUARE,

        /// <summary>
        /// 오각형
        /// </summary>
        PENTAGON,
    }
}
