namespace LEVEL24 {
    /// <summary>
    /// NONE is value 0, so a default SQUARETYPE means no square; CROSS combines both diagonal
    /// pairs.
    /// </summary>
    public enum SQUARETYPE {
        /// <summary>
        /// 없음
        /// </summary>
        NONE,

        /// <summary>
        /// 하나
        /// </summary>
        SINGLE,

        /// <summary>
        /// 왼쪽 위 & 오른쪽 아래
        /// </summary>
        DOUBLE_LU_RD,

        /// <summary>
        /// 왼쪽 아래 & 오른쪽 위
        /// </summary>
        DOUBLE_LD_RU,

        /// <summary>
        /// 왼쪽 위 & 오른쪽 아래 & 왼쪽 아래 & 오른쪽 위
        /// </summary>
        CROSS,
    }
}
