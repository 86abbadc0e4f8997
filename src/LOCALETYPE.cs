/// <summary>
/// The languages a hint is written in.
/// </summary>
public enum LOCALETYPE
{
    ENGLISH,
    KOREAN,
}
