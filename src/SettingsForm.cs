/*
 * Lets the user edit the colours in a copy of a TickerSettings object and shows a live preview of
 * them on the tab page. The constructor clones the settings it is given. Each colour button opens
 * the shared ColorDialog, starting from the current colour. On OK it writes the choice back to the
 * copy and calls UpdateColorPanels, which refreshes the swatches and repaints the tab; the tab's
 * Paint handler then draws the preview. When automatic colours are on, UpdateControlStates
 * disables the hand-picked colour buttons, and changing the base or background colour recomputes
 * the derived colours. The caller reads the edited copy back through GetPreferences.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

sealed class SettingsForm : BaseForm
{
    private IContainer components;
    private Label activeTextLabel;
    private Label shadeLabel;
    private Label secondaryLabel;
    private Label baseColorLabel;
    private Label backgroundLabel;
    private Label highlightLabel;
    private Label primaryLabel;
    private Button primaryButton;
    private Panel primaryPanel;
    private Button highlightButton;
    private Panel highlightPanel;
    private Button backgroundButton;
    private Panel backgroundPanel;
    private Button baseColorButton;
    private Panel baseColorPanel;
    private Button shadeButton;
    private Panel shadePanel;
    private Button secondaryButton;
    private Panel secondaryPanel;
    private Button textColorButton;
    private Panel textColorPanel;
    private Label textColorLabel;
    private Button backColorButton;
    private Panel backColorPanel;
    private Label backColorLabel;
    private ColorDialog colorDialog;
    private Button resetButton;
    private CheckBox autoColorsCheckBox;
    private Button borderColorButton;
    private Panel borderColorPanel;
    private Label borderColorLabel;
    private CheckBox systemAccentCheckBox;
    private Button activeTextButton;
    private Panel activeTextPanel;
    /// <summary>
    /// Working copy made in the constructor; every handler reads and writes this object and not the
    /// one passed in.
    /// </summary>
    private TickerSettings settings;
    /// <summary>
    /// Top-left corner of the preview in unscaled units, below the last colour row (189 + 21 =
    /// 210). DrawPreview multiplies it by dpiScale, so at a scale of 1.5 it lands at (142.5,
    /// 337.5).
    /// </summary>
    private readonly Point previewLocation = new Point(95, 225);

    /// <summary>
    /// Order matters here: InitializeComponent must run first because both update calls touch the
    /// controls, and the clone must exist before they read from it.
    /// </summary>
    public SettingsForm(TickerSettings tickerSettings) : base(false, true)
    {
        this.InitializeComponent();
        // Because edits go to the clone, closing the dialog without reading GetPreferences leaves
        // the caller's object as it was.
        this.settings = tickerSettings.Clone();
        this.UpdateControlStates();
        // If the stored auto flag is true, setting the checkbox here raises its CheckedChanged
        // event, which recomputes the derived colours once while the form is being built.
        this.UpdateColorPanels();
    }

    protected override void Dispose(bool disposing)
    {
        // The container is released only on an explicit Dispose, not from a finalizer, as in the
        // standard dispose pattern.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the tab's controls in two columns. The left column has labels at x 6, swatch panels
    /// at 108 and buttons at 135; the right column uses 188, 290 and 317. Rows sit 27 units apart,
    /// starting at y 9. Each colour has a bordered swatch panel and a small button next to it that
    /// opens the dialog. The OK, Cancel, tab control and help controls are inherited and are only
    /// resized or moved here.
    /// </summary>
    private void InitializeComponent()
    {
        this.textColorButton = new Button();
        this.textColorPanel = new Panel();
        this.textColorLabel = new Label();
        this.backColorButton = new Button();
        this.backColorPanel = new Panel();
        this.backColorLabel = new Label();
        this.backgroundButton = new Button();
        this.backgroundPanel = new Panel();
        this.baseColorButton = new Button();
        this.baseColorPanel = new Panel();
        this.shadeButton = new Button();
        this.shadePanel = new Panel();
        this.secondaryButton = new Button();
        this.secondaryPanel = new Panel();
        this.primaryButton = new Button();
        this.primaryPanel = new Panel();
        this.highlightButton = new Button();
        this.highlightPanel = new Panel();
        this.primaryLabel = new Label();
        this.activeTextLabel = new Label();
        this.shadeLabel = new Label();
        this.secondaryLabel = new Label();
        this.baseColorLabel = new Label();
        this.backgroundLabel = new Label();
        this.highlightLabel = new Label();
        this.colorDialog = new ColorDialog();
        this.resetButton = new Button();
        this.autoColorsCheckBox = new CheckBox();
        this.borderColorLabel = new Label();
        this.borderColorButton = new Button();
        this.borderColorPanel = new Panel();
        this.systemAccentCheckBox = new CheckBox();
        this.activeTextButton = new Button();
        this.activeTextPanel = new Panel();
        this.tabControl.SuspendLayout();
        this.tabPage.SuspendLayout();
        ((ISupportInitialize) this.helpPictureBox).BeginInit();
        base.SuspendLayout();
        this.okButton.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.okButton.Location = new Point(229, 302);
        this.okButton.Size = new Size(75, 23);
        this.cancelButton.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.cancelButton.Location = new Point(310, 302);
        this.cancelButton.Size = new Size(75, 23);
        this.tabControl.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.tabControl.Size = new Size(378, 289);
        this.tabPage.Controls.Add(this.activeTextButton);
        this.tabPage.Controls.Add(this.systemAccentCheckBox);
        this.tabPage.Controls.Add(this.activeTextPanel);
        this.tabPage.Controls.Add(this.borderColorButton);
        this.tabPage.Controls.Add(this.borderColorPanel);
        this.tabPage.Controls.Add(this.borderColorLabel);
        this.tabPage.Controls.Add(this.autoColorsCheckBox);
        this.tabPage.Controls.Add(this.textColorButton);
        this.tabPage.Controls.Add(this.textColorPanel);
        this.tabPage.Controls.Add(this.textColorLabel);
        this.tabPage.Controls.Add(this.backColorButton);
        this.tabPage.Controls.Add(this.backColorPanel);
        this.tabPage.Controls.Add(this.backColorLabel);
        this.tabPage.Controls.Add(this.backgroundButton);
        this.tabPage.Controls.Add(this.backgroundPanel);
        this.tabPage.Controls.Add(this.baseColorButton);
        this.tabPage.Controls.Add(this.baseColorPanel);
        this.tabPage.Controls.Add(this.shadeButton);
        this.tabPage.Controls.Add(this.shadePanel);
        this.tabPage.Controls.Add(this.secondaryButton);
        this.tabPage.Controls.Add(this.secondaryPanel);
        this.tabPage.Controls.Add(this.primaryButton);
        this.tabPage.Controls.Add(this.primaryPanel);
        this.tabPage.Controls.Add(this.highlightButton);
        this.tabPage.Controls.Add(this.highlightPanel);
        this.tabPage.Controls.Add(this.primaryLabel);
        this.tabPage.Controls.Add(this.activeTextLabel);
        this.tabPage.Controls.Add(this.shadeLabel);
        this.tabPage.Controls.Add(this.secondaryLabel);
        this.tabPage.Controls.Add(this.baseColorLabel);
        this.tabPage.Controls.Add(this.backgroundLabel);
        this.tabPage.Controls.Add(this.highlightLabel);
        this.tabPage.Size = new Size(370, 263);
        this.tabPage.Text = ResourceDecoder.GetString(1673248255);
        this.tabPage.Paint += new PaintEventHandler(this.TabPage_Paint);
        this.helpPictureBox.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.toolTip.SetToolTip(this.helpPictureBox, ResourceDecoder.GetString(1673241732));
        this.helpPictureBox.Click += new EventHandler(this.HelpPictureBox_Click);
        this.textColorButton.Location = new Point(317, 36);
        this.textColorButton.Size = new Size(27, 21);
        this.textColorButton.TabIndex = 1080;
        this.textColorButton.Text = ResourceDecoder.GetString(1673248134);
        this.textColorButton.UseVisualStyleBackColor = true;
        this.textColorButton.Click += new EventHandler(this.TextColorButton_Click);
        this.textColorPanel.BorderStyle = BorderStyle.FixedSingle;
        this.textColorPanel.Location = new Point(290, 36);
        this.textColorPanel.Size = new Size(27, 21);
        this.textColorPanel.TabIndex = 1070;
        this.textColorLabel.AutoSize = true;
        this.textColorLabel.Location = new Point(188, 40);
        this.textColorLabel.Size = new Size(91, 13);
        this.textColorLabel.TabIndex = 1060;
        this.textColorLabel.Text = ResourceDecoder.GetString(1673248156);
        this.backColorButton.Location = new Point(317, 9);
        this.backColorButton.Size = new Size(27, 21);
        this.backColorButton.TabIndex = 1050;
        this.backColorButton.Text = ResourceDecoder.GetString(1673248134);
        this.backColorButton.UseVisualStyleBackColor = true;
        this.backColorButton.Click += new EventHandler(this.BackColorButton_Click);
        this.backColorPanel.BorderStyle = BorderStyle.FixedSingle;
        this.backColorPanel.Location = new Point(290, 9);
        this.backColorPanel.Size = new Size(27, 21);
        this.backColorPanel.TabIndex = 1040;
        this.backColorLabel.AutoSize = true;
        this.backColorLabel.Location = new Point(188, 13);
        this.backColorLabel.Size = new Size(78, 13);
        this.backColorLabel.TabIndex = 1030;
        this.backColorLabel.Text = ResourceDecoder.GetString(1673248163);
        this.backgroundButton.Location = new Point(135, 9);
        this.backgroundButton.Size = new Size(27, 21);
        this.backgroundButton.TabIndex = 1020;
        this.backgroundButton.Text = ResourceDecoder.GetString(1673248134);
        this.backgroundButton.UseVisualStyleBackColor = true;
        this.backgroundButton.Click += new EventHandler(this.BackgroundButton_Click);
        this.backgroundPanel.BorderStyle = BorderStyle.FixedSingle;
        this.backgroundPanel.Location = new Point(108, 9);
        this.backgroundPanel.Size = new Size(27, 21);
        this.backgroundPanel.TabIndex = 1010;
        this.baseColorButton.Location = new Point(135, 108);
        this.baseColorButton.Size = new Size(27, 21);
        this.baseColorButton.TabIndex = 1190;
        this.baseColorButton.Text = ResourceDecoder.GetString(1673248134);
        this.baseColorButton.UseVisualStyleBackColor = true;
        this.baseColorButton.Click += new EventHandler(this.BaseColorButton_Click);
        this.baseColorPanel.BorderStyle = BorderStyle.FixedSingle;
        this.baseColorPanel.Location = new Point(108, 108);
        this.baseColorPanel.Size = new Size(27, 21);
        this.baseColorPanel.TabIndex = 1180;
        this.shadeButton.Location = new Point(317, 162);
        this.shadeButton.Size = new Size(27, 21);
        this.shadeButton.TabIndex = 1340;
        this.shadeButton.Text = ResourceDecoder.GetString(1673248134);
        this.shadeButton.UseVisualStyleBackColor = true;
        this.shadeButton.Click += new EventHandler(this.ShadeButton_Click);
        this.shadePanel.BorderStyle = BorderStyle.FixedSingle;
        this.shadePanel.Location = new Point(290, 162);
        this.shadePanel.Size = new Size(27, 21);
        this.shadePanel.TabIndex = 1330;
        this.secondaryButton.Location = new Point(317, 135);
        this.secondaryButton.Size = new Size(27, 21);
        this.secondaryButton.TabIndex = 1310;
        this.secondaryButton.Text = ResourceDecoder.GetString(1673248134);
        this.secondaryButton.UseVisualStyleBackColor = true;
        this.secondaryButton.Click += new EventHandler(this.SecondaryButton_Click);
        this.secondaryPanel.BorderStyle = BorderStyle.FixedSingle;
        this.secondaryPanel.Location = new Point(290, 135);
        this.secondaryPanel.Size = new Size(27, 21);
        this.secondaryPanel.TabIndex = 1300;
        this.primaryButton.Location = new Point(317, 108);
        this.primaryButton.Size = new Size(27, 21);
        this.primaryButton.TabIndex = 1280;
        this.primaryButton.Text = ResourceDecoder.GetString(1673248134);
        this.primaryButton.UseVisualStyleBackColor = true;
        this.primaryButton.Click += new EventHandler(this.PrimaryButton_Click);
        this.primaryPanel.BorderStyle = BorderStyle.FixedSingle;
        this.primaryPanel.Location = new Point(290, 108);
        this.primaryPanel.Size = new Size(27, 21);
        this.primaryPanel.TabIndex = 1270;
        this.highlightButton.Location = new Point(135, 162);
        this.highlightButton.Size = new Size(27, 21);
        this.highlightButton.TabIndex = 1250;
        this.highlightButton.Text = ResourceDecoder.GetString(1673248134);
        this.highlightButton.UseVisualStyleBackColor = true;
        this.highlightButton.Click += new EventHandler(this.HighlightButton_Click);
        this.highlightPanel.BorderStyle = BorderStyle.FixedSingle;
        this.highlightPanel.Location = new Point(108, 162);
        this.highlightPanel.Size = new Size(27, 21);
        this.highlightPanel.TabIndex = 1240;
        this.primaryLabel.AutoSize = true;
        this.primaryLabel.Location = new Point(188, 112);
        this.primaryLabel.Size = new Size(43, 13);
        this.primaryLabel.TabIndex = 1260;
        this.primaryLabel.Text = ResourceDecoder.GetString(1673248077);
        this.activeTextLabel.AutoSize = true;
        this.activeTextLabel.Location = new Point(188, 193);
        this.activeTextLabel.Size = new Size(79, 13);
        this.activeTextLabel.TabIndex = 1350;
        this.activeTextLabel.Text = ResourceDecoder.GetString(1673248094);
        this.shadeLabel.AutoSize = true;
        this.shadeLabel.Location = new Point(188, 166);
        this.shadeLabel.Size = new Size(92, 13);
        this.shadeLabel.TabIndex = 1320;
        this.shadeLabel.Text = ResourceDecoder.GetString(1673248104);
        this.secondaryLabel.AutoSize = true;
        this.secondaryLabel.Location = new Point(188, 139);
        this.secondaryLabel.Size = new Size(82, 13);
        this.secondaryLabel.TabIndex = 1290;
        this.secondaryLabel.Text = ResourceDecoder.GetString(1673248015);
        this.baseColorLabel.AutoSize = true;
        this.baseColorLabel.Location = new Point(6, 112);
        this.baseColorLabel.Size = new Size(92, 13);
        this.baseColorLabel.TabIndex = 1170;
        this.baseColorLabel.Text = ResourceDecoder.GetString(1673248024);
        this.backgroundLabel.AutoSize = true;
        this.backgroundLabel.Location = new Point(6, 13);
        this.backgroundLabel.Size = new Size(33, 13);
        this.backgroundLabel.TabIndex = 1000;
        this.backgroundLabel.Text = ResourceDecoder.GetString(1673248032);
        this.highlightLabel.AutoSize = true;
        this.highlightLabel.Location = new Point(6, 166);
        this.highlightLabel.Size = new Size(43, 13);
        this.highlightLabel.TabIndex = 1230;
        this.highlightLabel.Text = ResourceDecoder.GetString(1673248051);
        this.colorDialog.FullOpen = true;
        this.resetButton.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        this.resetButton.Location = new Point(7, 302);
        this.resetButton.Size = new Size(75, 23);
        this.resetButton.TabIndex = 4000;
        this.resetButton.Text = ResourceDecoder.GetString(1673248452);
        this.resetButton.UseVisualStyleBackColor = true;
        this.resetButton.Click += new EventHandler(this.ResetButton_Click);
        this.autoColorsCheckBox.AutoSize = true;
        this.autoColorsCheckBox.Location = new Point(9, 64);
        this.autoColorsCheckBox.Size = new Size(107, 17);
        this.autoColorsCheckBox.TabIndex = 1150;
        this.autoColorsCheckBox.Text = ResourceDecoder.GetString(1673248472);
        this.autoColorsCheckBox.UseVisualStyleBackColor = true;
        this.autoColorsCheckBox.CheckedChanged += new EventHandler(this.AutoColorsCheckBox_CheckedChanged);
        this.borderColorLabel.AutoSize = true;
        this.borderColorLabel.Location = new Point(6, 139);
        this.borderColorLabel.Size = new Size(68, 13);
        this.borderColorLabel.TabIndex = 1200;
        this.borderColorLabel.Text = ResourceDecoder.GetString(1673248511);
        this.borderColorButton.Location = new Point(135, 135);
        this.borderColorButton.Size = new Size(27, 21);
        this.borderColorButton.TabIndex = 1220;
        this.borderColorButton.Text = ResourceDecoder.GetString(1673248134);
        this.borderColorButton.UseVisualStyleBackColor = true;
        this.borderColorButton.Click += new EventHandler(this.BorderColorButton_Click);
        this.borderColorPanel.BorderStyle = BorderStyle.FixedSingle;
        this.borderColorPanel.Location = new Point(108, 135);
        this.borderColorPanel.Size = new Size(27, 21);
        this.borderColorPanel.TabIndex = 1210;
        this.systemAccentCheckBox.AutoSize = true;
        this.systemAccentCheckBox.Location = new Point(9, 87);
        this.systemAccentCheckBox.Size = new Size(167, 17);
        this.systemAccentCheckBox.TabIndex = 1160;
        this.systemAccentCheckBox.Text = ResourceDecoder.GetString(1673248394);
        this.systemAccentCheckBox.UseVisualStyleBackColor = true;
        this.systemAccentCheckBox.CheckedChanged += new EventHandler(this.SystemAccentCheckBox_CheckedChanged);
        this.activeTextButton.Location = new Point(317, 189);
        this.activeTextButton.Size = new Size(27, 21);
        this.activeTextButton.TabIndex = 1342;
        this.activeTextButton.Text = ResourceDecoder.GetString(1673248134);
        this.activeTextButton.UseVisualStyleBackColor = true;
        this.activeTextButton.Click += new EventHandler(this.ActiveTextButton_Click);
        this.activeTextPanel.BorderStyle = BorderStyle.FixedSingle;
        this.activeTextPanel.Location = new Point(290, 189);
        this.activeTextPanel.Size = new Size(27, 21);
        this.activeTextPanel.TabIndex = 1341;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        this.ClientSize = new Size(392, 332);
        base.Controls.Add(this.resetButton);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Controls.SetChildIndex(this.resetButton, 0);
        base.Controls.SetChildIndex(this.cancelButton, 0);
        base.Controls.SetChildIndex(this.okButton, 0);
        base.Controls.SetChildIndex(this.tabControl, 0);
        base.Controls.SetChildIndex(this.helpPictureBox, 0);
        this.tabControl.ResumeLayout(false);
        this.tabPage.ResumeLayout(false);
        this.tabPage.PerformLayout();
        ((ISupportInitialize) this.helpPictureBox).EndInit();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Copies every colour from the settings into its swatch and sets both checkboxes. Setting a
    /// checkbox to a new value raises its CheckedChanged handler, which may call this method again.
    /// The Invalidate at the end makes the tab page repaint, so the preview always follows the
    /// swatches.
    /// </summary>
    private void UpdateColorPanels()
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673248421), false);
        this.highlightPanel.BackColor = this.settings.DisplayOptions().GetHighlightColor();
        this.primaryPanel.BackColor = this.settings.DisplayOptions().GetPrimaryColor();
        this.secondaryPanel.BackColor = this.settings.DisplayOptions().GetSecondaryColor();
        this.shadePanel.BackColor = this.settings.DisplayOptions().GetShadeColor();
        this.backColorPanel.BackColor = this.settings.BackColor();
        this.textColorPanel.BackColor = this.settings.TextColor();
        // The border swatch shows the DisplayOptions background text colour, not the settings' own
        // border colour. The handlers below keep the two equal by writing both.
        this.borderColorPanel.BackColor = this.settings.DisplayOptions().GetBackgroundTextColor();
        this.baseColorPanel.BackColor = this.settings.DisplayOptions().GetBaseColor();
        this.backgroundPanel.BackColor = this.settings.DisplayOptions().GetBackgroundColor();
        this.autoColorsCheckBox.Checked = this.settings.DisplayOptions().GetEnabled();
        this.systemAccentCheckBox.Checked = this.settings.DisplayOptions().GetUseSystemAccent();
        this.activeTextPanel.BackColor = this.settings.DisplayOptions().GetActiveTextColor();
        this.tabPage.Invalidate();
        AppHelper.LogExit();
    }

    /// <summary>
    /// Returns the working copy with every edit made so far.
    /// </summary>
    public TickerSettings GetPreferences()
    {
        return this.settings;
    }

    private void HighlightButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetHighlightColor();
        // Every picker follows the same pattern: on Cancel nothing changes, and on OK the colour
        // is stored and the swatches and preview are refreshed.
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetHighlightColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    private void PrimaryButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetPrimaryColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetPrimaryColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    private void SecondaryButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetSecondaryColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetSecondaryColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    private void ShadeButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetShadeColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetShadeColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    private void BaseColorButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetBaseColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetBaseColor(this.colorDialog.Color);
            // With auto colours on, the derived colours are rebuilt from the new base colour, and
            // the recomputed background text colour is also copied to the settings' border colour.
            if (this.autoColorsCheckBox.Checked)
            {
                this.settings.DisplayOptions().UpdateDerivedColors();
                this.settings.SetBorderColor(this.settings.DisplayOptions().GetBackgroundTextColor());
            }
            this.UpdateColorPanels();
        }
    }

    private void BackgroundButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetBackgroundColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetBackgroundColor(this.colorDialog.Color);
            if (this.autoColorsCheckBox.Checked)
            {
                this.settings.DisplayOptions().UpdateDerivedColors();
                this.settings.SetBorderColor(this.settings.DisplayOptions().GetBackgroundTextColor());
            }
            this.UpdateColorPanels();
        }
    }

    private void BackColorButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.BackColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            // The chosen colour is stored in two places, the DisplayOptions danger colour and the
            // settings' back colour. ResetButton_Click copies it back the same way.
            this.settings.DisplayOptions().SetDangerColor(this.colorDialog.Color);
            this.settings.SetBackColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    private void TextColorButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.TextColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            // Like the back colour, this colour is stored both as the DisplayOptions warning
            // colour and as the settings' text colour.
            this.settings.DisplayOptions().SetWarningColor(this.colorDialog.Color);
            this.settings.SetTextColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    /// <summary>
    /// Resets DisplayOptions first, then copies its defaults onto the settings' own colours: danger
    /// to back, warning to text, background text to border, success to highlight and invalid to
    /// accent.
    /// </summary>
    private void ResetButton_Click(object obj, EventArgs eventArgs)
    {
        this.settings.DisplayOptions().ResetToDefaults();
        this.settings.SetBackColor(this.settings.DisplayOptions().GetDangerColor());
        this.settings.SetTextColor(this.settings.DisplayOptions().GetWarningColor());
        this.settings.SetBorderColor(this.settings.DisplayOptions().GetBackgroundTextColor());
        this.settings.SetHighlightColor(this.settings.DisplayOptions().GetSuccessColor());
        this.settings.SetAccentColor(this.settings.DisplayOptions().GetInvalidColor());
        this.UpdateColorPanels();
    }

    private void TabPage_Paint(object obj, PaintEventArgs e)
    {
        // Runs on every repaint of the tab page, including those started by the Invalidate in
        // UpdateColorPanels.
        this.DrawPreview(e.Graphics, this.previewLocation);
    }

    /// <summary>
    /// Draws a 180 by 25 strip. First a highlight-coloured frame, then primary, secondary, shade
    /// and base fills inset 4 units from the top and bottom (height 25 - 8 = 17). Three text
    /// samples and three icons are drawn on top of these fills. Every coordinate is multiplied by
    /// dpiScale.
    /// </summary>
    private void DrawPreview(Graphics graphics, Point location)
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673248346), false);
        var previewSize = new Size(180, 25);
        using (Font font = AppHelper.CreateFont(AppHelper.GetFontName(), 8.25f))
        {
            var highlightBrush = new SolidBrush(this.settings.DisplayOptions().GetHighlightColor());
            try
            {
                graphics.FillRectangle(highlightBrush, new RectangleF(location.X * this.dpiScale.Width, location.Y * this.dpiScale.Height, previewSize.Width * this.dpiScale.Width, previewSize.Height * this.dpiScale.Height));
            }
            finally
            {
                highlightBrush.Dispose();
            }
            var primaryBrush = new SolidBrush(this.settings.DisplayOptions().GetPrimaryColor());
            try
            {
                // The strips sit side by side: primary from x+4 (width 17), secondary from x+21
                // (17), shade from x+38 (11). Base starts at x+49 with width 180 - 49 = 131, so it
                // reaches the frame's right edge at x+180.
                graphics.FillRectangle(primaryBrush, new RectangleF((location.X + 4) * this.dpiScale.Width, (location.Y + 4) * this.dpiScale.Height, 17 * this.dpiScale.Width, (previewSize.Height - 8) * this.dpiScale.Height));
            }
            finally
            {
                primaryBrush.Dispose();
            }
            var secondaryBrush = new SolidBrush(this.settings.DisplayOptions().GetSecondaryColor());
            try
            {
                graphics.FillRectangle(secondaryBrush, new RectangleF((location.X + 21) * this.dpiScale.Width, (location.Y + 4) * this.dpiScale.Height, 17 * this.dpiScale.Width, (previewSize.Height - 8) * this.dpiScale.Height));
            }
            finally
            {
                secondaryBrush.Dispose();
            }
            var shadeBrush = new SolidBrush(this.settings.DisplayOptions().GetShadeColor());
            try
            {
                graphics.FillRectangle(shadeBrush, new RectangleF((location.X + 38) * this.dpiScale.Width, (location.Y + 4) * this.dpiScale.Height, 11 * this.dpiScale.Width, (previewSize.Height - 8) * this.dpiScale.Height));
            }
            finally
            {
                shadeBrush.Dispose();
            }
            var baseBrush = new SolidBrush(this.settings.DisplayOptions().GetBaseColor());
            try
            {
                graphics.FillRectangle(baseBrush, new RectangleF((location.X + 49) * this.dpiScale.Width, (location.Y + 4) * this.dpiScale.Height, (previewSize.Width - 49) * this.dpiScale.Width, (previewSize.Height - 8) * this.dpiScale.Height));
            }
            finally
            {
                baseBrush.Dispose();
            }
            var backgroundBrush = new SolidBrush(this.settings.DisplayOptions().GetBackgroundColor());
            try
            {
                graphics.DrawString(ResourceDecoder.GetString(1673248271), font, backgroundBrush, new RectangleF((location.X + 56) * this.dpiScale.Width, (location.Y + 5) * this.dpiScale.Height, 30 * this.dpiScale.Width, (previewSize.Height - 10) * this.dpiScale.Height));
            }
            finally
            {
                backgroundBrush.Dispose();
            }
            var backColorBrush = new SolidBrush(this.settings.BackColor());
            try
            {
                graphics.DrawString(ResourceDecoder.GetString(1673248260), font, backColorBrush, new RectangleF((location.X + 91) * this.dpiScale.Width, (location.Y + 5) * this.dpiScale.Height, 30 * this.dpiScale.Width, (previewSize.Height - 8) * this.dpiScale.Height));
            }
            finally
            {
                backColorBrush.Dispose();
            }
            var textColorBrush = new SolidBrush(this.settings.TextColor());
            try
            {
                graphics.DrawString(ResourceDecoder.GetString(1673248282), font, textColorBrush, new RectangleF((location.X + 125) * this.dpiScale.Width, (location.Y + 5) * this.dpiScale.Height, 60 * this.dpiScale.Width, (previewSize.Height - 8) * this.dpiScale.Height));
            }
            finally
            {
                textColorBrush.Dispose();
            }
            Image image = this.settings.DisplayOptions().GetPrimaryImage(this.dpiScale, false);
            // Each icon is centred vertically in the scaled strip. At scale 1 with a 16-unit-high
            // image, y = 225 + (25 - 16) / 2 = 229.5, which rounds to even and gives 230. The
            // icons sit 4, 4 and 3 units inside their strips at x+8, x+25 and x+41.
            graphics.DrawImage(image, new Point(Convert.ToInt32(Math.Round((location.X + 8) * this.dpiScale.Width)), Convert.ToInt32(Math.Round((location.Y * this.dpiScale.Height) + (((previewSize.Height * this.dpiScale.Height) - image.Height) / 2f)))));
            image = this.settings.DisplayOptions().GetSecondaryImage(this.dpiScale, false);
            graphics.DrawImage(image, new PointF(Convert.ToInt32(Math.Round((location.X + 25) * this.dpiScale.Width, MidpointRounding.ToEven)), Convert.ToInt32(Math.Round((location.Y * this.dpiScale.Height) + (((previewSize.Height * this.dpiScale.Height) - image.Height) / 2f), MidpointRounding.ToEven))));
            image = this.settings.DisplayOptions().GetShadeImage(this.dpiScale, false);
            graphics.DrawImage(image, new PointF(Convert.ToInt32(Math.Round((location.X + 41) * this.dpiScale.Width, MidpointRounding.ToEven)), Convert.ToInt32(Math.Round((location.Y * this.dpiScale.Height) + ((previewSize.Height * this.dpiScale.Height) - image.Height) / 2f, MidpointRounding.ToEven))));
        }
        AppHelper.LogExit();
    }

    private void HelpPictureBox_Click(object obj, EventArgs eventArgs)
    {
        AppHelper.ShowHelp(AppHelper.GetHelpTopic(), this);
    }

    private void AutoColorsCheckBox_CheckedChanged(object obj, EventArgs eventArgs)
    {
        // The flag is stored before UpdateControlStates runs, because that method reads the flag
        // and not the checkbox.
        this.settings.DisplayOptions().SetEnabled(this.autoColorsCheckBox.Checked);
        this.UpdateControlStates();
        // Turning auto colours off keeps the current colours and only unlocks the buttons; turning
        // it on recomputes them right away.
        if (this.settings.DisplayOptions().GetEnabled())
        {
            this.settings.DisplayOptions().UpdateDerivedColors();
            this.settings.SetBorderColor(this.settings.DisplayOptions().GetBackgroundTextColor());
            this.UpdateColorPanels();
        }
    }

    private void UpdateControlStates()
    {
        // With auto colours on, the highlight, primary, secondary, shade, active text and border
        // buttons are locked. The background, back colour and text colour buttons are not changed
        // here.
        this.highlightButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        this.primaryButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        this.secondaryButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        this.shadeButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        this.activeTextButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        this.borderColorButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        this.activeTextButton.Enabled = !this.settings.DisplayOptions().GetEnabled();
        // Example: auto on, accent supported and accent checked gives a disabled base button. With
        // auto off the accent checkbox is disabled, so the base button stays usable even if the
        // accent box is checked.
        this.systemAccentCheckBox.Enabled = this.settings.DisplayOptions().GetEnabled() && ThemeColors.IsAccentSupported();
        // The base colour can be picked unless the accent checkbox is both enabled and checked.
        // This reads the checkbox's Enabled as the line above has just set it.
        this.baseColorButton.Enabled = !this.systemAccentCheckBox.Enabled || !this.systemAccentCheckBox.Checked;
    }

    private void BorderColorButton_Click(object obj, EventArgs eventArgs)
    {
        // The dialog starts from the settings' border colour, but the choice is written both to it
        // and to the DisplayOptions background text colour, which is what the swatch shows.
        this.colorDialog.Color = this.settings.BorderColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetBackgroundTextColor(this.colorDialog.Color);
            this.settings.SetBorderColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }

    private void SystemAccentCheckBox_CheckedChanged(object obj, EventArgs eventArgs)
    {
        this.settings.DisplayOptions().SetUseSystemAccent(this.systemAccentCheckBox.Checked);
        // The flag is always stored, but the accent is applied to the colours only while auto
        // colours are on.
        if (this.settings.DisplayOptions().GetEnabled())
        {
            this.settings.DisplayOptions().ApplySystemAccent();
            this.UpdateColorPanels();
        }
    }

    private void ActiveTextButton_Click(object obj, EventArgs eventArgs)
    {
        this.colorDialog.Color = this.settings.DisplayOptions().GetActiveTextColor();
        if (this.colorDialog.ShowDialog() == DialogResult.OK)
        {
            this.settings.DisplayOptions().SetActiveTextColor(this.colorDialog.Color);
            this.UpdateColorPanels();
        }
    }
}
