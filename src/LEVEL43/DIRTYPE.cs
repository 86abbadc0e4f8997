/*
 * Two horizontal directions, with LEFT as 0 and RIGHT as 1.
 */
namespace LEVEL43 {
    public enum DIRTYPE {
        LEFT,
        RIGHT,
    }
}
