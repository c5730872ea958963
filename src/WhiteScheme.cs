using System.Drawing;
using System.Windows.Forms;

internal sealed class WhiteScheme : ColorSchemeBase
{
	internal WhiteScheme()
	{
		this.gu = Color.FromArgb(240, 240, 240);
		// Color is a struct, so an alias copies the value already assigned; keep each source
		// assignment above its aliases.
		this.gv = this.gu;
		this.gw = Color.FromArgb(250, 130, 50);
		this.gx = Color.FromArgb(224, 62, 0);
		this.gy = this.gu;
		this.gz = this.gw;
		this.hb = Color.FromArgb(96, 96, 96);
		this.hi = this.hb;
		this.ha = Color.FromArgb(230, 230, 230);
		this.hc = this.hb;
		this.hd = Color.FromArgb(96, 96, 96);
		this.he = Color.FromArgb(0, 0, 0);
		this.hf = Color.FromArgb(220, 220, 220);
		this.hg = Color.Green;
		this.hh = Color.Red;
	}
}
