/*
 * Lets the user pick a ticker font name and size and previews the result. The constructor fills
 * the font list, loads the values from a clone of the given settings, and only then attaches
 * change handlers. Each change writes into that clone, clears any shown error and invalidates the
 * sample box, whose Paint handler calls DrawSample to redraw. A failed draw disables OK until a
 * later draw succeeds, and GetSettings returns the edited clone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

internal sealed partial class FontPreviewForm : BaseForm
{
	private TickerSettings settings;

	public FontPreviewForm(TickerSettings currentSettings): base(false, true)
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673248301), false);
		InitializeComponent();

		// Edits go to the object returned by Clone, and GetSettings hands that same object back.
		settings = currentSettings.Clone();

		// Font Size
		fontSizeNumeric.Maximum = 96;
		// The range must be set before SyncControls, because NumericUpDown throws when Value falls
		// outside Minimum..Maximum.
		fontSizeNumeric.Minimum = 5;

		// Font Name
		InstalledFontCollection installedFonts = new InstalledFontCollection();
		List<string> fontNames = new List<string>();

		for (int i = 0; i < installedFonts.Families.Length; i++)
		{
			// Only families that offer all four styles are listed.
			if (installedFonts.Families[i].IsStyleAvailable(FontStyle.Regular) && installedFonts.Families[i].IsStyleAvailable(FontStyle.Bold) && installedFonts.Families[i].IsStyleAvailable(FontStyle.Italic) && installedFonts.Families[i].IsStyleAvailable(FontStyle.Underline))
			{
				fontNames.Add(installedFonts.Families[i].Name);
			}
		}
		installedFonts.Dispose();
		fontNames.Sort();

		fontComboBox.Items.AddRange(fontNames.ToArray());

		// Runs before the handlers are attached, so filling the controls does not call SetFontName
		// or SetFontSize.
		SyncControls();

		// events
		fontComboBox.SelectedIndexChanged += new EventHandler(FontComboBox_SelectedIndexChanged);
		fontSizeNumeric.ValueChanged += new EventHandler(FontSizeNumeric_ValueChanged);

		AppHelper.LogExit();
	}

	private void DrawSample() // on Paint
	{
		try
		{
			string sampleText = ResourceDecoder.GetString(1673248706);

			Application.DoEvents();

			Font font = new Font(settings.FontName(), settings.FontSize(), FontStyle.Regular);
			try
			{
				using (Graphics graphics = sampleGroupBox.CreateGraphics())
				{
					try
					{
						// Limits drawing to the group box display area, inset by its padding.
						graphics.SetClip(new Rectangle(sampleGroupBox.DisplayRectangle.X + sampleGroupBox.Padding.Left, sampleGroupBox.DisplayRectangle.Y + sampleGroupBox.Padding.Top, sampleGroupBox.DisplayRectangle.Width - sampleGroupBox.Padding.Horizontal, sampleGroupBox.DisplayRectangle.Height - sampleGroupBox.Padding.Vertical));

						SizeF textSize = graphics.MeasureString(sampleText, font);
						// Centres the text, e.g. a 100-wide text in a 320-wide area starts 110 in;
						// text wider than the area gives a negative offset, so Math.Max pins it to
						// the padded left edge.
						int x = Math.Max(sampleGroupBox.DisplayRectangle.X + sampleGroupBox.Padding.Left, sampleGroupBox.DisplayRectangle.Left + (sampleGroupBox.DisplayRectangle.Width - Convert.ToInt32(textSize.Width)) / 2);
						int y = Math.Max(sampleGroupBox.DisplayRectangle.Y + sampleGroupBox.Padding.Top, sampleGroupBox.DisplayRectangle.Top + (sampleGroupBox.DisplayRectangle.Height - Convert.ToInt32(textSize.Height)) / 2);

						// An alpha of 96 out of 255 makes the dashed frame fainter than the text.
						Pen pen = new Pen(Color.FromArgb(96, ForeColor));
						try
						{
							pen.DashStyle = DashStyle.Dash;
							graphics.DrawRectangle(pen, x, y, textSize.Width, textSize.Height);
						}
						finally
						{
							pen.Dispose();
						}
						Brush brush = new SolidBrush(ForeColor);
						try
						{
							graphics.DrawString(sampleText, font, brush, x, y);
						}
						finally
						{
							brush.Dispose();
						}
					}
					finally
					{
						graphics.ResetClip();
					}
				}
			}
			finally
			{
				font.Dispose();
			}

			okButton.Enabled = true;
		}
		catch (Exception ex)
		{
			// Any failure, such as a font that cannot be created, blocks OK and shows the message
			// beside the sample box.
			okButton.Enabled = false;
			errorProvider.SetError(sampleGroupBox, ResourceDecoder.GetString(1673248720) + Environment.NewLine + Environment.NewLine + ex.Message);
		}
	}

	private void FontComboBox_SelectedIndexChanged(object sender, EventArgs e) // font name
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673248757), false);
		// Clears the previous draw error so the repaint reports only its own outcome.
		errorProvider.Clear();
		settings.SetFontName(fontComboBox.Text);
		sampleGroupBox.Invalidate();

		AppHelper.LogExit();
	}

	private void FontSizeNumeric_ValueChanged(object sender, EventArgs e) // font size
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673248682), false);
		errorProvider.Clear();
		settings.SetFontSize(Convert.ToInt32(fontSizeNumeric.Value));
		sampleGroupBox.Invalidate();

		AppHelper.LogExit();
	}

	private void SyncControls() // sync UI
	{
		fontSizeNumeric.Value = settings.FontSize();
		fontComboBox.SelectedIndex = fontComboBox.Items.IndexOf(settings.FontName());
		// IndexOf gives -1 for a name not in the list, so the default name is tried; if that is
		// missing too, nothing stays selected.
		if (fontComboBox.SelectedIndex == -1)
		{
			fontComboBox.SelectedIndex = fontComboBox.Items.IndexOf(TickerSettings.TickerDefaults.FontName);
		}
	}

	private void DefaultButton_Click(object sender, EventArgs e) // default
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673248607), false);
		errorProvider.Clear();
		settings.SetFontName(TickerSettings.TickerDefaults.FontName);
		// SyncControls then pushes these values into the controls, which also fires the change
		// handlers.
		settings.SetFontSize(8);

		SyncControls();

		sampleGroupBox.Invalidate();

		AppHelper.LogExit();
	}

	public TickerSettings GetSettings()
	{
		return settings;
	}

	private void SampleGroupBox_Paint(object sender, PaintEventArgs e)
	{
		DrawSample();
	}

	private void FontPreviewForm_Shown(object sender, EventArgs e)
	{
		ActiveControl = fontComboBox;
	}

	private void HelpButton_Click(object sender, EventArgs e) // help
	{
		AppHelper.ShowHelp(AppHelper.GetHelpTopic(), this);
	}
}
