/// <summary>
/// Holds where a name sits in its source: the owning SpanSource, line, column and length, plus the
/// name split into prefix and local name. Values are set only by the internal constructor and are
/// read back through getters.
/// </summary>
public sealed class SourceSpan
{
    private SpanSource owner;
    private int line;
    private int column;
    private string localName;
    private string prefix;
    private int length;

    internal SourceSpan(SpanSource owner, int line, int column, int length, string prefix,
        string localName)
    {
        this.owner = owner;
        this.line = line;
        this.column = column;
        this.length = length;
        this.prefix = prefix;
        this.localName = localName;
    }

    public SpanSource GetOwner()
    {
        return owner;
    }
    public int GetLine()
    {
        return line;
    }

    public int GetColumn()
    {
        return column;
    }

    public string GetLocalName()
    {
        return localName;
    }

    public string GetPrefix()
    {
        return prefix;
    }

    public int GetLength()
    {
        return length;
    }
}
