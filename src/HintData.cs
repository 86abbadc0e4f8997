using System.Collections.Generic;

/// <summary>
/// The hints of one level pattern, in order, each in English and Korean.
/// </summary>
public class HintData
{
    private readonly List<string[]> messages = new List<string[]>();

    public void AddMessage(string english, string korean)
    {
        messages.Add(new[] { english, korean });
    }

    public int GetCount()
    {
        return messages.Count;
    }

    /// <summary>
    /// An index outside the hints gives an empty string.
    /// </summary>
    public string GetMessage(int index, LOCALETYPE locale)
    {
        if (index < 0 || index >= messages.Count)
        {
            return string.Empty;
        }

        return messages[index][locale == LOCALETYPE.KOREAN ? 1 : 0];
    }
}
