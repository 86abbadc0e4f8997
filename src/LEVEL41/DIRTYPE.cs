namespace LEVEL41 {
    /// <summary>
    /// NONE is value 0; the four diagonal members follow in the same order as ANCHORTYPE.
    /// </summary>
    public enum DIRTYPE {
        /// <summary>
        /// 없음
        /// </summary>
        NONE,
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
