/*
 * Three bar kinds, LEFT, RIGHT and BAR, valued 0 through 2.
 */
namespace LEVEL6 {
    public enum BARTYPE
    {
        LEFT,
        RIGHT,
        BAR,
    }
}
