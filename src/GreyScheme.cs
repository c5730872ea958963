/*
 * A fixed grey scheme that keeps these colours as set, because ApplyScheme is not overridden; the
 * ticker draws white text on mid grey.
 */
using System.Drawing;

internal sealed class GreyScheme : ColorSchemeBase
{
	internal GreyScheme()
	{
		this.PrimaryColor = Color.FromArgb(160, 160, 160);
		this.HighlightColor = this.PrimaryColor;
		this.SecondaryColor = Color.FromArgb(192, 192, 192);
		this.ShadeColor = Color.FromArgb(96, 96, 96);
		this.PrimaryLinkedColor = this.PrimaryColor;
		this.SecondaryLinkedColor = this.SecondaryColor;
		this.ActiveTextColor = Color.Black;
		this.BackgroundColor = this.ActiveTextColor;
		this.BaseColor = Color.FromArgb(128, 128, 128);
		this.BorderTextColor = this.ActiveTextColor;
		this.WarningColor = Color.White;
		this.BackgroundTextColor = Color.FromArgb(64, 64, 64);
		// The ticker background (128, 128, 128) is the same grey as BaseColor; the highlight and
		// accent are the same light green and red as in the black and blue schemes.
		this.DangerColor = Color.FromArgb(128, 128, 128);
		this.SuccessColor = Color.FromArgb(160, 255, 160);
		this.InvalidColor = Color.FromArgb(255, 160, 160);
	}
}
