// Replacement for Lean.Localization (not in this repository and not on NuGet): the phrase lookup the game
// calls. It reads the game's own phrase file (src/Data/Phrases.tsv, shipped inside the game's assembly):
// one phrase a line, its name, then its English and Korean text, tab-separated.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Lean.Localization
{
    public static class LeanLocalization
    {
        static Dictionary<string, string[]> phrases;
        static string[] languages;

        /// <summary>Korean on a Korean device, English anywhere else.</summary>
        public static string CurrentLanguage => Application.systemLanguage == SystemLanguage.Korean ? "Korean" : "English";

        public static string GetTranslationText(string phraseName, string fallback = null)
        {
            Load();
            if (!phrases.TryGetValue(phraseName, out string[] row)) return fallback;
            int column = System.Array.IndexOf(languages, CurrentLanguage);
            if (column < 1 || column >= row.Length || row[column].Length == 0) column = 1;
            return row[column].Replace("\\n", "\n");
        }

        static void Load()
        {
            if (phrases != null) return;
            phrases = new Dictionary<string, string[]>();
            using (Stream stream = typeof(LeanLocalization).Assembly.GetManifestResourceStream("Phrases.tsv"))
            using (var reader = new StreamReader(stream))
            {
                languages = reader.ReadLine().Split('\t');
                string line;
                while ((line = reader.ReadLine()) != null)
                    if (line.Length > 0) { string[] row = line.Split('\t'); phrases[row[0]] = row; }
            }
        }
    }
}
