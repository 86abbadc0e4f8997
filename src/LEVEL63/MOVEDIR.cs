/*
 * The same four directions as LEVEL36's MOVEDIR, but a distinct type.
 */
namespace LEVEL63 {
    public enum MOVEDIR {
        LEFT,
        RIGHT,
        UP,
        DOWN,
    }
}
