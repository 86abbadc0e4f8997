namespace LEVEL24 {
    /// <summary>
    /// CENTER is listed first, so it has value 0 and is what a default or unassigned ANCHORTYPE
    /// holds.
    /// </summary>
    public enum ANCHORTYPE {
        /// <summary>
        /// 중심
        /// </summary>
        CENTER,

        /// <summary>
        /// 왼쪽 위
        /// </summary>
        LEFT_UP,

        /// <summary>
        /// 왼쪽 아래
        /// </summary>
        LEFT_DOWN,

        /// <summary>
        /// 오른쪽 위
        /// </summary>
        RIGHT_UP,

        /// <summary>
        /// 오른쪽 아래
        /// </summary>
        RIGHT_DOWN,
    }
}
