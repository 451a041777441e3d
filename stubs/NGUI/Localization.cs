// Stand-in for the NGUI interface library: Localization reads the CSV "Localization" from the
// project's Resources (header `KEY,<language>,...`) and answers in the language kept in PlayerPrefs
// "Language" (the first column when none is kept). A key it lacks comes back as the key itself.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    static string[] languages;
    static Dictionary<string, string[]> rows;

    public static string language
    {
        get
        {
            Load();
            string l = PlayerPrefs.GetString("Language");
            return System.Array.IndexOf(languages, l) > 0 ? l : languages.Length > 1 ? languages[1] : "";
        }
    }

    public static void Reload() { rows = null; }

    static void Load()
    {
        if (rows != null) return;
        rows = new Dictionary<string, string[]>();
        languages = new string[0];
        TextAsset asset = Resources.Load("Localization") as TextAsset;
        if (asset == null) return;
        bool header = true;
        foreach (string line in asset.text.Split('\n'))
        {
            if (line.Trim().Length == 0) continue;
            string[] cells = Split(line.TrimEnd('\r'));
            if (header) { languages = cells; header = false; }
            else rows[cells[0]] = cells;
        }
    }

    // One CSV line: commas split cells, double quotes hold commas and "" stands for a quote.
    static string[] Split(string line)
    {
        List<string> cells = new List<string>();
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
            else if (c == '"') quoted = !quoted;
            else if (c == ',' && !quoted) { cells.Add(cell.ToString()); cell.Length = 0; }
            else cell.Append(c);
        }
        cells.Add(cell.ToString());
        return cells.ToArray();
    }

    public static bool Exists(string key) { Load(); return key != null && rows.ContainsKey(key); }

    public static string Get(string key)
    {
        Load();
        string[] row;
        if (key == null || !rows.TryGetValue(key, out row)) return key;
        int column = System.Array.IndexOf(languages, language);
        return column > 0 && column < row.Length ? row[column].Replace("\\n", "\n") : key;
    }
}

public class UILocalize : MonoBehaviour
{
    public string key;

    void OnEnable() { Localize(); }

    public void Localize()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null && !string.IsNullOrEmpty(key)) label.text = Localization.Get(key);
    }
}
