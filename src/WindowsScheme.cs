using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Provides access to a color scheme that uses the prevailing Windows color scheme
/// </summary>
internal sealed class WindowsScheme : ColorSchemeBase
{
	public WindowsScheme()
	{
		// Copies hb before hk() sets it, so hd keeps the earlier hb rather than WindowText.
		this.hd = this.hb;
		this.he = Color.Red;
		this.hf = SystemColors.Window;
		this.hg = Color.Green;
		this.hh = Color.Red;
		hk();
	}

	/// <summary>
	/// Re-reads system colours on each call; hd, he, hf, hg and hh are set only in the constructor
	/// and stay unchanged.
	/// </summary>
	public override void hk()
	{
		ProfessionalColorTable professionalColorTable = new ProfessionalColorTable();
		this.gu = SystemColors.Window;
		this.gv = SystemColors.Control;
		this.gw = professionalColorTable.ButtonCheckedHighlight;
		this.gx = professionalColorTable.ButtonPressedHighlight;
		this.gy = Color.FromKnownColor(KnownColor.ControlDark);
		this.gz = professionalColorTable.ButtonCheckedHighlightBorder;
		this.ha = SystemColors.Control;
		this.hb = SystemColors.WindowText;
		this.hi = SystemColors.WindowText;
		this.hc = this.hb;
	}
}
