namespace LEVEL29 {
    /// <summary>
    /// NONE is value 0 and sits apart from ON and OFF, so an unset state never reads as off.
    /// </summary>
    public enum COMPLETETYPE {
        /// <summary>
        /// 없음
        /// </summary>
        NONE,

        /// <summary>
        /// 켜짐
        /// </summary>
        ON,

        /// <summary>
        /// 꺼짐
        /// </summary>
        OFF,
    }
}
