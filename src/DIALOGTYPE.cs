/// <summary>
/// Which button group a Dialog shows.
/// </summary>
public enum DIALOGTYPE
{
    YESNO,
    OKCANCEL,
    CLOSE,
    OK,
    SPINNER,
}
