namespace LEVEL35 {
    /// <summary>
    /// NONE is value 0, so a default DIRTYPE means no direction rather than LEFT.
    /// </summary>
    public enum DIRTYPE {
        /// <summary>
        /// 방향 없음
        /// </summary>
        NONE,

        /// <summary>
        /// 왼쪽
        /// </summary>
        LEFT,

        /// <summary>
        /// 오른쪽
        /// </summary>
        RIGHT,

        /// <summary>
        /// 위쪽
        /// </summary>
        UP,

        /// <summary>
        /// 아래쪽
        /// </summary>
        DOWN,
    }
}
