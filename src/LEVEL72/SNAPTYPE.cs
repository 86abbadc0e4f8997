/*
 * Snap modes; DEFAULT is 0, so an unset field holds DEFAULT.
 */
namespace LEVEL72 {
    public enum SNAPTYPE {
        DEFAULT,
        SQUARE,
        TRIANGLE,
    }
}
