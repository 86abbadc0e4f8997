namespace LEVEL68 {
    /// <summary>
    /// NONE is value 0, so a default tile is empty; the names STRAIT and CONER are used as spelled.
    /// </summary>
    public enum TILETYPE {
        /// <summary>
        /// 빈 타일
        /// </summary>
        NONE,

        /// <summary>
        /// 시작
        /// </summary>
        BEGIN,

        /// <summary>
        /// 마지막
        /// </summary>
        END,

        /// <summary>
        /// 직선형
        /// </summary>
        STRAIT,

        /// <summary>
        /// 꺽인
        /// </summary>
        CONER,

        /// <summary>
        /// 십자형
        /// </summary>
        CROSS,

        ANGLE,
        CURVE
    }
}
