using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Provides access to a color scheme that uses the prevailing Windows color scheme
/// </summary>
internal sealed class WindowsScheme : ColorSchemeBase
{
	public WindowsScheme()
	{
		// Copies ActiveTextColor before ApplyScheme() sets it, so WarningColor keeps the earlier ActiveTextColor rather than WindowText.
		this.WarningColor = this.ActiveTextColor;
		this.BackgroundTextColor = Color.Red;
		this.DangerColor = SystemColors.Window;
		this.SuccessColor = Color.Green;
		this.InvalidColor = Color.Red;
		ApplyScheme();
	}

	/// <summary>
	/// Re-reads system colours on each call; WarningColor, BackgroundTextColor, DangerColor, SuccessColor and InvalidColor are set only in the constructor
	/// and stay unchanged.
	/// </summary>
	public override void ApplyScheme()
	{
		ProfessionalColorTable professionalColorTable = new ProfessionalColorTable();
		this.PrimaryColor = SystemColors.Window;
		this.HighlightColor = SystemColors.Control;
		this.SecondaryColor = professionalColorTable.ButtonCheckedHighlight;
		this.ShadeColor = professionalColorTable.ButtonPressedHighlight;
		this.PrimaryLinkedColor = Color.FromKnownColor(KnownColor.ControlDark);
		this.SecondaryLinkedColor = professionalColorTable.ButtonCheckedHighlightBorder;
		this.BaseColor = SystemColors.Control;
		this.ActiveTextColor = SystemColors.WindowText;
		this.BackgroundColor = SystemColors.WindowText;
		this.BorderTextColor = this.ActiveTextColor;
	}
}
