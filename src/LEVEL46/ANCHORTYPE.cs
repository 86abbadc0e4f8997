namespace LEVEL46 {
    /// <summary>
    /// There is no center member, so the default value 0 is LEFT_TOP.
    /// </summary>
    public enum ANCHORTYPE {
        /// <summary>
        /// 왼쪽 상단
        /// </summary>
        LEFT_TOP,

        /// <summary>
        /// 왼쪽 하단
        /// </summary>
        LEFT_BOTTOM,

        /// <summary>
        /// 오른쪽 상단
        /// </summary>
        RIGHT_TOP,

        /// <summary>
        /// 오른쪽 하단
        /// </summary>
        RIGHT_BOTTOM,
    }
}
