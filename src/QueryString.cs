/*
 * Parses a string of semicolon-separated key=value entries into an ordered list and a per-key
 * index that hold the same pairs. Keys are trimmed and lowercased, and values are kept raw until
 * GetFirstValue trims the first match.
 */
using System;
using System.Collections.Generic;

internal sealed class QueryString
{
    internal readonly string Source;
    private List<KeyValuePair<string, string>> m_orderCollection;
    private Dictionary<string, List<KeyValuePair<string, string>>> m_allItemCollection;

    internal QueryString()
        : this(null)
    {
    }

    internal QueryString(string source)
    {
        this.Source = source;
        this.m_orderCollection = new List<KeyValuePair<string, string>>();
        this.m_allItemCollection = new Dictionary<string, List<KeyValuePair<string, string>>>();
        this.Initialize(source);
    }

    internal static string GetValue(string str, string key)
    {
        return new QueryString(str).GetFirstValue(key);
    }

    internal List<KeyValuePair<string, string>> GetValues(string key)
    {
        if (key == null)
        {
            return this.m_orderCollection;
        }

        // Lookups use the key as given, and stored keys are lowercased, so a key such as "A" finds
        // nothing; an unknown key gets a new empty list, while a null key returns the internal
        // ordered list itself.
        return !this.m_allItemCollection.ContainsKey(key) ? new List<KeyValuePair<string, string>>() : this.m_allItemCollection[key];
    }

    internal string GetFirstValue(string key)
    {
        if (key == null)
        {
            throw new ArgumentNullException();
        }

        List<KeyValuePair<string, string>> valuePair = this.GetValues(key);

        return valuePair.Count == 0 ? string.Empty : valuePair[0].Value.Trim();
    }

    private void Initialize(string str)
    {
        this.m_orderCollection.Clear();
        this.m_allItemCollection.Clear();
        if (str == null)
        {
            return;
        }

        string[] splits = str.Split(';');

        foreach (string s in splits)
        {
            if (s.Length == 0)
            {
                continue;
            }

            // Splitting into at most two parts keeps any further '=' in the value, and an entry
            // with no '=' gets an empty value.
            string[] ss = s.Split(new[] { '=' }, 2);

            if (ss.Length == 0)
            {
                continue;
            }

            // For "A=1; b= x=y ;a=2" the entries are (a,"1"), (b," x=y ") and (a,"2"), so
            // GetFirstValue("a") returns "1" and GetFirstValue("b") returns "x=y".
            KeyValuePair<string, string> oneLine = new KeyValuePair<string, string>(ss[0].Trim().ToLower(), ss.Length < 2 ? string.Empty : ss[1]);

            this.m_orderCollection.Add(oneLine);

            List<KeyValuePair<string, string>> lines;

            if (!this.m_allItemCollection.ContainsKey(oneLine.Key))
            {
                lines = new List<KeyValuePair<string, string>>();
                this.m_allItemCollection[oneLine.Key] = lines;
            }
            else
            {
                lines = this.m_allItemCollection[oneLine.Key];
            }

            lines.Add(oneLine);
        }
    }
}
