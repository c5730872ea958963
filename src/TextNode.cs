/// <summary>
/// A text node whose content comes from the base node until a string is assigned. After
/// Value(string) or SetText assigns one, ReadValue, Value() and GetText return it; assigning null
/// falls back to the base value.
/// </summary>
public sealed class TextNode : DocNode
{
    private string text;

    internal TextNode(HtmlDocument document, int index) : base(NodeKind.Text, document, index)
    {
    }
    public override string Value()
    {
        return ReadValue();
    }
    public override void Value(string value)
    {
        text = value;
    }

    public override string ReadValue()
    {
        if (text == null)
        {
            return base.ReadValue();
        }
        return text;
    }
    public string GetText()
    {
        if (text == null)
        {
            return base.ReadValue();
        }
        return text;
    }
    public void SetText(string value)
    {
        text = value;
    }
}
