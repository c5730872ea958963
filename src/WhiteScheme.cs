/*
 * Sets a light grey and orange colour scheme with dark grey text.
 */
using System.Drawing;

internal sealed class WhiteScheme : ColorSchemeBase
{
	internal WhiteScheme()
	{
		this.PrimaryColor = Color.FromArgb(240, 240, 240);
		// Color is a struct, so these aliases copy the value now and do not follow later changes
		// to PrimaryColor or the other source colours.
		this.HighlightColor = this.PrimaryColor;
		this.SecondaryColor = Color.FromArgb(250, 130, 50);
		this.ShadeColor = Color.FromArgb(224, 62, 0);
		this.PrimaryLinkedColor = this.PrimaryColor;
		this.SecondaryLinkedColor = this.SecondaryColor;
		this.ActiveTextColor = Color.FromArgb(96, 96, 96);
		this.BackgroundColor = this.ActiveTextColor;
		this.BaseColor = Color.FromArgb(230, 230, 230);
		this.BorderTextColor = this.ActiveTextColor;
		this.WarningColor = Color.FromArgb(96, 96, 96);
		this.BackgroundTextColor = Color.FromArgb(0, 0, 0);
		this.DangerColor = Color.FromArgb(220, 220, 220);
		this.SuccessColor = Color.Green;
		this.InvalidColor = Color.Red;
	}
}
