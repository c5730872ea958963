/*
 * A fixed dark scheme that keeps these colours as set, because ApplyScheme is not overridden; the
 * ticker draws light grey text on a black background.
 */
using System.Drawing;

internal sealed class BlackScheme : ColorSchemeBase
{
	internal BlackScheme()
	{
		this.PrimaryColor = Color.FromArgb(64, 64, 64);
		this.HighlightColor = this.PrimaryColor;
		this.SecondaryColor = Color.FromArgb(96, 96, 96);
		this.ShadeColor = Color.FromArgb(32, 32, 32);
		this.PrimaryLinkedColor = this.PrimaryColor;
		this.SecondaryLinkedColor = this.SecondaryColor;
		this.ActiveTextColor = Color.White;
		this.BackgroundColor = this.ActiveTextColor;
		this.BaseColor = Color.FromArgb(16, 16, 16);
		this.BorderTextColor = this.ActiveTextColor;
		// The last five colours reach the ticker through the base getters as its text, border,
		// background, highlight and accent.
		this.WarningColor = Color.FromArgb(230, 230, 230);
		this.BackgroundTextColor = Color.FromArgb(64, 64, 64);
		this.DangerColor = Color.Black;
		this.SuccessColor = Color.FromArgb(160, 255, 160);
		this.InvalidColor = Color.FromArgb(255, 160, 160);
	}
}
