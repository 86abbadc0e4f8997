public enum TILETYPE
{
    STRAIT,
    CORNER,
    NONE
}
