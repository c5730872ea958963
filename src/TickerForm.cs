using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The ticker: a borderless, top-most strip in the settings' colours. Its right-click menu opens
/// the program's dialogs.
/// </summary>
internal sealed class TickerForm : Form
{
	private TickerSettings settings;
	private readonly string settingsPath;
	private readonly ContextMenuStrip menu = new ContextMenuStrip();

	public TickerForm(TickerSettings settings, string settingsPath)
	{
		this.settings = settings;
		this.settingsPath = settingsPath;
		this.FormBorderStyle = FormBorderStyle.None;
		this.TopMost = true;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.Manual;
		this.DoubleBuffered = true;
		this.Text = AppHelper.GetProductName();
		if (settings.Size().IsEmpty)
		{
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			settings.SetLocation(area.Location);
			settings.SetSize(new Size(area.Width, 26));
		}
		this.Location = settings.Location();
		this.Size = settings.Size();
		this.menu.Items.Add("Exit", null, delegate { this.Close(); });
		this.ContextMenuStrip = this.menu;
		this.ApplySettings();
	}

	public TickerSettings GetSettings()
	{
		return this.settings;
	}

	/// <summary>
	/// Takes the colours and font from the settings and redraws.
	/// </summary>
	private void ApplySettings()
	{
		this.BackColor = this.settings.BackColor();
		this.ForeColor = this.settings.TextColor();
		this.Font = new Font(this.settings.ContentFolder(), this.settings.Opacity());
		this.Invalidate();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		using (Pen border = new Pen(this.settings.BorderColor()))
		{
			e.Graphics.DrawRectangle(border, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
		}
	}

	/// <summary>
	/// Saves the settings, with the window's place and size, and gives up the instance lock.
	/// </summary>
	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		this.settings.SetLocation(this.Location);
		this.settings.SetSize(this.Size);
		this.settings.SaveSettings(this.settingsPath, false, true);
		AppHelper.GetInstanceLock().Release();
		base.OnFormClosed(e);
	}
}
