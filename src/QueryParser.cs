/*
 * Splits a semicolon-separated list of name=value parts into pairs, keeping them both in input
 * order and grouped by trimmed, lowercased name. Parsing happens once in the constructor. GetPairs
 * returns every pair for a null name, or the group for one name. GetFirstValue and the static
 * ParseValue return the trimmed value of the first pair with that name.
 */
using System;
using System.Collections.Generic;

internal sealed class QueryParser
{
    internal readonly string source;

    private List<KeyValuePair<string, string>> pairs;

    private Dictionary<
        string, List<KeyValuePair<string, string>>> pairsByName;

    internal QueryParser() : this(null) { }

    internal QueryParser(string text)
    {
        source = text;
        pairs = new List<KeyValuePair<string, string>>();
        pairsByName = new Dictionary<
            string, List<KeyValuePair<string, string>>>();
        Parse(text);
    }
    internal static string ParseValue(string text, string name)
    {
        QueryParser parser = new QueryParser(text);
        return parser.GetFirstValue(name);
    }

    internal List<KeyValuePair<string, string>> GetPairs(string name)
    {
        if (name == null)
        {
            // These are the stored lists themselves, not copies, so changes made by a caller alter
            // the parser's contents.
            return pairs;
        }
        // Keys are stored lowercased and looked up exactly, so a name containing capitals always
        // gets a new empty list.
        if (!pairsByName.ContainsKey(name))
        {
            return new List<KeyValuePair<string, string>>();
        }
        return pairsByName[name];
    }

    internal string GetFirstValue(string name)
    {
        if (name == null)
        {
            throw new ArgumentNullException();
        }
        List<KeyValuePair<string, string>> found = this.GetPairs(name);
        if (found.Count == 0)
        {
            return String.Empty;
        }
        // For "a=1; b= x ;b=2", GetFirstValue("b") finds the values " x " and "2" and returns "x".
        return found[0].Value.Trim();
    }
    

    private void Parse(string text)
    {
        pairs.Clear();
        pairsByName.Clear();
        if (text == null)
        {
            return;
        }
        foreach (string part in text.Split(';'))
        {
            // Empty parts from doubled or trailing semicolons are skipped, but a whitespace-only
            // part is kept as a pair with an empty name.
            if (part.Length == 0) {
                continue;
            }
            // A limit of 2 splits at the first '=' only, so "k=a=b" keeps "a=b" as its value,
            // while a part without '=' gets an empty value.
            string[] items = part.Split(new char[] { '=' }, 2);
            if (items.Length == 0) {
                continue;
            }
            KeyValuePair<string, string> pair =
                new KeyValuePair<string, string>(
                    items[0].Trim().ToLowerInvariant(),
                    items.Length < 2 ? String.Empty : items[1]
                );
            pairs.Add(pair);
            List<KeyValuePair<string, string>> list;
            if (!pairsByName.ContainsKey(pair.Key))
            {
                list = new List<KeyValuePair<string, string>>();
                pairsByName[pair.Key] = list;
            }
            else
            {
                list = pairsByName[pair.Key];
            }
            list.Add(pair);
        }
    }

}
