/// <summary>
/// Pairs a name, fixed once constructed, with a changeable value; either stays null when not
/// supplied.
/// </summary>
internal sealed class NameValue
{
    internal readonly string name;
    internal string value;

    internal NameValue() { }

    internal NameValue(string name) : this()
    {
        this.name = name;
    }

    internal NameValue(string name, string value) : this(name)
    {
        this.value = value;
    }
}
