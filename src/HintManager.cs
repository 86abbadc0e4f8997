using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Persistent hint bookkeeping: the hints of every level pattern, read from the game's hint file
/// (src/Data/Hints.tsv: pattern index, English, Korean), the hint shown and how far the player has
/// unlocked. The first hint of a pattern is free.
/// </summary>
public class HintManager : MonoBehaviour
{
    public static HintManager Instance { get; private set; }

    public int CurrentIndex { get; set; }

    public int AllowIndex { get; set; }

    private Dictionary<int, HintData> hints;

    private int currentPattern = -1;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Moving to another pattern locks its hints again, but for the first.
    /// </summary>
    public HintData GetHint(int patternIndex)
    {
        LoadHints();

        if (patternIndex != currentPattern)
        {
            currentPattern = patternIndex;
            CurrentIndex = 0;
            AllowIndex = 0;
        }

        HintData data;
        if (hints.TryGetValue(patternIndex, out data) == false)
        {
            data = new HintData();
        }

        return data;
    }

    private void LoadHints()
    {
        if (hints != null)
        {
            return;
        }

        hints = new Dictionary<int, HintData>();

        using (Stream stream = typeof(HintManager).Assembly.GetManifestResourceStream("Hints.tsv"))
        using (StreamReader reader = new StreamReader(stream))
        {
            reader.ReadLine();

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] row = line.Split('\t');
                if (row.Length < 3)
                {
                    continue;
                }

                int pattern = int.Parse(row[0]);
                if (hints.ContainsKey(pattern) == false)
                {
                    hints[pattern] = new HintData();
                }

                hints[pattern].AddMessage(row[1], row[2]);
            }
        }
    }
}
