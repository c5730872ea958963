/*
 * A fixed blue scheme that keeps these colours as set, because ApplyScheme is not overridden; the
 * ticker draws white text on a blue background.
 */
using System.Drawing;

internal sealed class BlueScheme : ColorSchemeBase
{
	internal BlueScheme()
	{
		this.PrimaryColor = Color.FromArgb(33, 89, 222);
		this.HighlightColor = this.PrimaryColor;
		this.SecondaryColor = Color.FromArgb(82, 162, 255);
		this.ShadeColor = Color.FromArgb(20, 60, 135);
		this.PrimaryLinkedColor = this.PrimaryColor;
		this.SecondaryLinkedColor = this.SecondaryColor;
		this.ActiveTextColor = Color.White;
		this.BackgroundColor = this.ActiveTextColor;
		this.BaseColor = Color.FromArgb(3, 60, 192);
		this.BorderTextColor = this.ActiveTextColor;
		this.WarningColor = Color.White;
		this.BackgroundTextColor = Color.FromArgb(20, 60, 135);
		// The ticker background reuses the primary blue (33, 89, 222), and its border colour (20,
		// 60, 135) matches ShadeColor.
		this.DangerColor = Color.FromArgb(33, 89, 222);
		this.SuccessColor = Color.FromArgb(160, 255, 160);
		this.InvalidColor = Color.FromArgb(255, 160, 160);
	}
}
