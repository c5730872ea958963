using System.Drawing;

/// <summary>
/// Base of the colour schemes. The first group of colours styles the program's own controls and
/// may be re-read from the system by ApplyScheme; the second group (text, border, background,
/// highlight and accent) gives the ticker its colours through the getters below.
/// </summary>
internal abstract class ColorSchemeBase
{
	protected Color PrimaryColor;
	protected Color HighlightColor;
	protected Color SecondaryColor;
	protected Color ShadeColor;
	protected Color PrimaryLinkedColor;
	protected Color SecondaryLinkedColor;
	protected Color BaseColor;
	protected Color ActiveTextColor;
	protected Color BorderTextColor;
	protected Color BackgroundColor;

	protected Color WarningColor;
	protected Color BackgroundTextColor;
	protected Color DangerColor;
	protected Color SuccessColor;
	protected Color InvalidColor;

	protected ColorSchemeBase()
	{
	}

	/// <summary>
	/// Re-reads the colours that a scheme takes from its surroundings; fixed schemes keep theirs.
	/// </summary>
	public virtual void ApplyScheme()
	{
	}

	public Color GetTextColor()       { return WarningColor; }
	public Color GetBorderColor()     { return BackgroundTextColor; }
	public Color GetBackgroundColor() { return DangerColor; }
	public Color GetHighlightColor()  { return SuccessColor; }
	public Color GetAccentColor()     { return InvalidColor; }
}
