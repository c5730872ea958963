/*
 * Forwards every Add and Get to a wrapped System.Xml.NameTable, so equal names resolve to one
 * shared string instance. GetOrAdd looks a name up first and adds it only when Get returns null.
 */
using System.Xml;

internal sealed class StringNameTable : XmlNameTable
{
    private NameTable table = new NameTable();

    public StringNameTable()
    {
    }
    public override string Add(string key)
    {
        return table.Add(key);
    }
    public override string Add(char[] key, int start, int length)
    {
       return table.Add(key, start, length);
    }
    public override string Get(string value)
    {
        return table.Get(value);
    }
    public override string Get(char[] key, int start, int length)
    {
        return table.Get(key, start, length);
    }

    internal string GetOrAdd(string name)
    {
        string existing = Get(name);
        if (existing == null)
        {
            return Add(name);
        }
        return existing;
    }
}
