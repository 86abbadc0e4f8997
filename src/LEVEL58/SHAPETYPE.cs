/*
 * Two shape kinds for this level: TRIANGLE is 0, SQUARE is 1.
 */
namespace LEVEL58 {
    public enum SHAPETYPE {
        TRIANGLE,
        SQUARE,
    }
}
