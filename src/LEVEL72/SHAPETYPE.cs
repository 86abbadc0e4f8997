/*
 * Triangle and square shape kinds, a separate type from LEVEL58's enum.
 */
namespace LEVEL72 {
    public enum SHAPETYPE {
        TRIANGLE,
        SQUARE,
    }
}
