namespace LEVEL34 {
    /// <summary>
    /// COMPLETE is value 0, so a default SHAPETYPE reads as a finished shape, not a piece.
    /// </summary>
    public enum SHAPETYPE {

        /// <summary>
        /// 완성된 도형
        /// </summary>
        COMPLETE,

        /// <summary>
        /// 1/2 도형
        /// </summary>
        PIECE_1,

        /// <summary>
        /// 1/3 도형
        /// </summary>
        PIECE_2,
    }
}
