namespace LEVEL24 {
    /// <summary>
    /// The first five kinds fall under the "불가능" region and the last four under "가능", so a range
    /// check on the numeric value splits the two groups.
    /// </summary>
    public enum PIECETYPE {
        #region 불가능

        /// <summary>
        /// 도형 그대로 하나
        /// </summary>
        SINGLE,

        /// <summary>
        /// 왼쪽 위만
        /// </summary>
        LEFT_UP,

        /// <summary>
        /// 오른쪽 아래만
        /// </summary>
        RIGHT_DOWN,

        /// <summary>
        /// 왼쪽 아래만
        /// </summary>
        LEFT_DOWN,

        /// <summary>
        /// 오른쪽 위만
        /// </summary>
        RIGHT_UP,

        #endregion

        #region 가능

        /// <summary>
        /// 왼쪽만
        /// </summary>
        LEFT,

        /// <summary>
        /// 오른쪽만
        /// </summary>
        RIGHT,

        /// <summary>
        /// 위만
        /// </summary>
        UP,

        /// <summary>
        /// 아래만
        /// </summary>
        DOWN,

        #endregion
    }
}
