using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal sealed class SplashForm : BaseForm
{
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.Panel backgroundPanel;
  private System.Windows.Forms.Label infoLinkLabel;
  private System.Windows.Forms.Label websiteLabel;
  private System.Windows.Forms.PictureBox logoPictureBox;
  private System.Windows.Forms.Label versionLabel;
  private System.Windows.Forms.Label copyrightLabel;
  private System.Windows.Forms.Label titleLabel;
  private System.Windows.Forms.Timer closeTimer;
  private System.Windows.Forms.Label actionLabel;

  public SplashForm(Screen screen, bool showActionButton)
  {
    AppHelper.LogEnter(ResourceDecoder.GetString(1673261193), false);

    InitializeComponent();

    Type t = typeof(Panel);
    BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty;
    // Sets a non-public instance property of backgroundPanel, named by a resource string, to true
    // through reflection.
    t.InvokeMember(ResourceDecoder.GetString(1673261246), flags, null, this.backgroundPanel, new object[] { true });
    
    // If the first font name throws, a second name is tried. If that also fails, the designer
    // fonts are kept.
    try
    {
      SetFonts(ResourceDecoder.GetString(1673241853));
    }
    catch
    {
      try { SetFonts(ResourceDecoder.GetString(1673245744)); } catch { }
    }
    Icon = ImageResources.LoadIcon();
    titleLabel.Text = AppHelper.GetProductName();
      
    titleLabel.Cursor = AppHelper.GetHandCursor();

    // A URL that begins with the prefix, compared ignoring case, is shown without it. The click
    // handler still opens the full URL.
    string prefix = ResourceDecoder.GetString(1673241803);
    if (AppHelper.GetWebsiteUrl().StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
      websiteLabel.Text = AppHelper.GetWebsiteUrl().Substring(prefix.Length, AppHelper.GetWebsiteUrl().Length - prefix.Length);
    else
      websiteLabel.Text = AppHelper.GetWebsiteUrl();

    websiteLabel.Cursor = AppHelper.GetHandCursor();

    infoLinkLabel.Cursor = AppHelper.GetHandCursor();
    actionLabel.Cursor = AppHelper.GetHandCursor();

    // The edition suffix is appended only when IsAlternateEdition is true.
    versionLabel.Text = ResourceDecoder.GetString(1673241821) + AppHelper.GetAppVersion() + (AppHelper.IsAlternateEdition() ? ResourceDecoder.GetString(1673241838) : string.Empty);
    copyrightLabel.Text = AppHelper.GetCopyright();

    // Replaces the designer's 7000 ms interval with the configured duration.
    closeTimer.Interval = AppHelper.GetSplashDuration();
    actionLabel.Visible = showActionButton;

    // Width and height are both scaled by dpiScale.Height, never below 1. A base width of 400 at
    // scale 1.5 gives 600. Any exception in this block falls back to centring the form on screen.
    try
    {
      if (!showActionButton)
        Height = Convert.ToInt32(AppHelper.GetSplashHeight()*Math.Max(1f,dpiScale.Height));
      else
        Height = Convert.ToInt32(AppHelper.GetSplashHeightWithButton()*Math.Max(1f,dpiScale.Height));

      Width = Convert.ToInt32(AppHelper.GetSplashWidth()*Math.Max(1f,dpiScale.Height));

      if (screen != null)
      {
        // Centres within the working-area size, offset from the screen's bounds. Bounds.Left 1920,
        // working width 1920 and Width 600 give Left 1920 + 660 = 2580.
        Left = screen.Bounds.Left + (screen.WorkingArea.Width - Width)/2;
        Top = screen.Bounds.Top + (screen.WorkingArea.Height - Height)/2;
      }
      else
        StartPosition = FormStartPosition.CenterScreen;

      if (!DesignMode)
      {
        // The panel's designer left offset becomes an equal margin on all four sides, leaving a
        // DimGray border.
        int margin = backgroundPanel.Left;
        backgroundPanel.Width = ClientSize.Width - 2*margin;
        backgroundPanel.Top = margin;
        backgroundPanel.Height = ClientSize.Height - 2*margin;
      }
      // Centring comes after the text and fonts are set, so AutoSize labels use their final
      // widths.
      titleLabel.Left = (backgroundPanel.ClientSize.Width - titleLabel.Width)/2;
      versionLabel.Left = (backgroundPanel.ClientSize.Width - versionLabel.Width)/2;
      copyrightLabel.Left = (backgroundPanel.ClientSize.Width - copyrightLabel.Width)/2;
      websiteLabel.Left = (backgroundPanel.ClientSize.Width - websiteLabel.Width)/2;
      infoLinkLabel.Left = (backgroundPanel.ClientSize.Width - infoLinkLabel.Width)/2;
      actionLabel.Left = (backgroundPanel.ClientSize.Width - actionLabel.Width)/2;
    }
    catch
    {
      StartPosition = FormStartPosition.CenterScreen;
    }
    AppHelper.LogExit();
  }
  
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
      components.Dispose();

    base.Dispose(disposing);
  }

  #region Windows Form Designer generated code

  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    this.backgroundPanel = new System.Windows.Forms.Panel();
    this.actionLabel = new System.Windows.Forms.Label();
    this.infoLinkLabel = new System.Windows.Forms.Label();
    this.websiteLabel = new System.Windows.Forms.Label();
    this.logoPictureBox = new System.Windows.Forms.PictureBox();
    this.versionLabel = new System.Windows.Forms.Label();
    this.copyrightLabel = new System.Windows.Forms.Label();
    this.titleLabel = new System.Windows.Forms.Label();
    this.closeTimer = new System.Windows.Forms.Timer(this.components);
    this.tabControl.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize) (this.helpPictureBox)).BeginInit();
    this.backgroundPanel.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize) (this.logoPictureBox)).BeginInit();
    this.SuspendLayout();
    // 
    // okButton
    // 
    this.okButton.Enabled = false;
    this.okButton.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.okButton.Location = new System.Drawing.Point(261, 319);
    this.okButton.Visible = false;
    // 
    // cancelButton
    // 
    this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.None;
    this.cancelButton.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.cancelButton.Location = new System.Drawing.Point(342, 319);
    this.cancelButton.Visible = false;
    // 
    // tabControl
    // 
    this.tabControl.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.tabControl.Size = new System.Drawing.Size(409, 305);
    this.tabControl.Visible = false;
    // 
    // tabPage
    // 
    this.tabPage.Size = new System.Drawing.Size(401, 279);
    // 
    // helpPictureBox
    // 
    this.helpPictureBox.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.helpPictureBox.Location = new System.Drawing.Point(397, 6);
    this.toolTip.SetToolTip(this.helpPictureBox, ResourceDecoder.GetString(1673241732));
    // 
    // backgroundPanel
    // 
    this.backgroundPanel.Anchor = ((System.Windows.Forms.AnchorStyles) (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
          | System.Windows.Forms.AnchorStyles.Left) 
          | System.Windows.Forms.AnchorStyles.Right))));
    this.backgroundPanel.BackColor = System.Drawing.Color.White;
    this.backgroundPanel.Controls.Add(this.actionLabel);
    this.backgroundPanel.Controls.Add(this.infoLinkLabel);
    this.backgroundPanel.Controls.Add(this.websiteLabel);
    this.backgroundPanel.Controls.Add(this.logoPictureBox);
    this.backgroundPanel.Controls.Add(this.versionLabel);
    this.backgroundPanel.Controls.Add(this.copyrightLabel);
    this.backgroundPanel.Controls.Add(this.titleLabel);
    this.backgroundPanel.Location = new System.Drawing.Point(1, 1);
    this.backgroundPanel.Size = new System.Drawing.Size(423, 348);
    this.backgroundPanel.TabIndex = 5002;
    this.backgroundPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.backgroundPanel_Paint);
    // 
    // actionLabel
    // 
    this.actionLabel.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (192)))), ((int) (((byte) (0)))));
    this.actionLabel.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673245744), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.actionLabel.ForeColor = System.Drawing.Color.White;
    this.actionLabel.Location = new System.Drawing.Point(126, 269);
    this.actionLabel.Size = new System.Drawing.Size(170, 40);
    this.actionLabel.TabIndex = 12;
    this.actionLabel.Text = ResourceDecoder.GetString(1673261129);
    this.actionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.actionLabel.Visible = false;
    this.actionLabel.Click += new System.EventHandler(this.actionLabel_Click);
    // 
    // infoLinkLabel
    // 
    this.infoLinkLabel.AutoSize = true;
    this.infoLinkLabel.BackColor = System.Drawing.Color.Transparent;
    this.infoLinkLabel.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673245744), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.infoLinkLabel.ForeColor = System.Drawing.Color.Blue;
    this.infoLinkLabel.Location = new System.Drawing.Point(170, 185);
    this.infoLinkLabel.Size = new System.Drawing.Size(97, 16);
    this.infoLinkLabel.TabIndex = 10;
    this.infoLinkLabel.TabStop = true;
    this.infoLinkLabel.Text = ResourceDecoder.GetString(1673241753);
    this.infoLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.infoLinkLabel.Click += new System.EventHandler(this.infoLinkLabel_Click);
    // 
    // websiteLabel
    // 
    this.websiteLabel.AutoSize = true;
    this.websiteLabel.BackColor = System.Drawing.Color.Transparent;
    this.websiteLabel.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673245744), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.websiteLabel.ForeColor = System.Drawing.Color.Blue;
    this.websiteLabel.Location = new System.Drawing.Point(152, 227);
    this.websiteLabel.Size = new System.Drawing.Size(54, 16);
    this.websiteLabel.TabIndex = 11;
    this.websiteLabel.TabStop = true;
    this.websiteLabel.Tag = "";
    this.websiteLabel.Text = ResourceDecoder.GetString(1673241765);
    this.websiteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.websiteLabel.Click += new System.EventHandler(this.websiteLabel_Click);
    // 
    // logoPictureBox
    // 
    this.logoPictureBox.BackColor = System.Drawing.Color.Transparent;
    this.logoPictureBox.Image = ImageResources.LoadLogoImage();
    this.logoPictureBox.Location = new System.Drawing.Point(35, 35);
    this.logoPictureBox.Size = new System.Drawing.Size(40, 40);
    this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
    this.logoPictureBox.TabIndex = 6;
    this.logoPictureBox.TabStop = false;
    // 
    // versionLabel
    // 
    this.versionLabel.AutoSize = true;
    this.versionLabel.BackColor = System.Drawing.Color.Transparent;
    this.versionLabel.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673245744), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.versionLabel.Location = new System.Drawing.Point(127, 101);
    this.versionLabel.Size = new System.Drawing.Size(54, 16);
    this.versionLabel.TabIndex = 8;
    this.versionLabel.Text = ResourceDecoder.GetString(1673241717);
    this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // copyrightLabel
    // 
    this.copyrightLabel.AutoSize = true;
    this.copyrightLabel.BackColor = System.Drawing.Color.Transparent;
    this.copyrightLabel.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673245744), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.copyrightLabel.Location = new System.Drawing.Point(130, 143);
    this.copyrightLabel.Size = new System.Drawing.Size(65, 16);
    this.copyrightLabel.TabIndex = 9;
    this.copyrightLabel.Text = ResourceDecoder.GetString(1673241607);
    this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // titleLabel
    // 
    this.titleLabel.AutoSize = true;
    this.titleLabel.BackColor = System.Drawing.Color.Transparent;
    this.titleLabel.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673245744), 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    this.titleLabel.Location = new System.Drawing.Point(131, 40);
    this.titleLabel.Size = new System.Drawing.Size(104, 29);
    this.titleLabel.TabIndex = 7;
    this.titleLabel.TabStop = true;
    this.titleLabel.Text = ResourceDecoder.GetString(1673241623);
    this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    this.titleLabel.Click += new System.EventHandler(this.titleLabel_Click);
    // 
    // closeTimer
    // 
    this.closeTimer.Interval = 7000;
    this.closeTimer.Tick += new System.EventHandler(this.closeTimer_Tick);
    // 
    // SplashForm
    // 
    this.AcceptButton = null;
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.Color.DimGray;
    this.CancelButton = null;
    this.ClientSize = new System.Drawing.Size(425, 350);
    this.ControlBox = false;
    this.Controls.Add(this.backgroundPanel);
    this.DoubleBuffered = true;
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
    this.Text = ResourceDecoder.GetString(1673261178);
    this.TopMost = true;
    this.Shown += new System.EventHandler(this.SplashForm_Shown);
    this.Controls.SetChildIndex(this.helpPictureBox, 0);
    this.Controls.SetChildIndex(this.tabControl, 0);
    this.Controls.SetChildIndex(this.okButton, 0);
    this.Controls.SetChildIndex(this.backgroundPanel, 0);
    this.Controls.SetChildIndex(this.cancelButton, 0);
    this.tabControl.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize) (this.helpPictureBox)).EndInit();
    this.backgroundPanel.ResumeLayout(false);
    this.backgroundPanel.PerformLayout();
    ((System.ComponentModel.ISupportInitialize) (this.logoPictureBox)).EndInit();
    this.ResumeLayout(false);
  }

  #endregion

  /// <summary>
  /// Changes only the font family, keeping each label's size and style. Any exception propagates to
  /// the constructor's try blocks.
  /// </summary>
  private void SetFonts(string fontName)
  {
    titleLabel.Font = new Font(fontName, titleLabel.Font.Size, titleLabel.Font.Style);
    websiteLabel.Font = new Font(fontName, websiteLabel.Font.Size, websiteLabel.Font.Style);
    infoLinkLabel.Font = new Font(fontName, infoLinkLabel.Font.Size, infoLinkLabel.Font.Style);
    copyrightLabel.Font = new Font(fontName, copyrightLabel.Font.Size, copyrightLabel.Font.Style);
    versionLabel.Font = new Font(fontName, versionLabel.Font.Size, versionLabel.Font.Style);
    actionLabel.Font = new Font(fontName, actionLabel.Font.Size, actionLabel.Font.Style);
  }

  private void titleLabel_Click(object sender, EventArgs e)
  {
    AppHelper.OpenLink(AppHelper.GetProductUrl(), this);
  }

  private void infoLinkLabel_Click(object sender, EventArgs e)
  {
    AppHelper.OpenLink(AppHelper.GetInfoUrl(), this);
  }

  private void websiteLabel_Click(object sender, EventArgs e)
  {
    AppHelper.OpenLink(AppHelper.GetWebsiteUrl(), this);
  }

  private void closeTimer_Tick(object sender, EventArgs e)
  {
    // The timer is disabled first so it cannot tick again while the form closes.
    closeTimer.Enabled = false;
    Close();
  }

  private void SplashForm_Shown(object sender, EventArgs e)
  {
    closeTimer.Enabled = true;
  }

  private void backgroundPanel_Paint(object sender, PaintEventArgs e)
  {
    AppHelper.LogEnter(ResourceDecoder.GetString(1673261065), false);

    Graphics graphics = e.Graphics;
    graphics.SetClip(new Rectangle(new Point(0, 0), backgroundPanel.Size));
    // The fill colour depends on the edition. A white ellipse is then offset up and left so only
    // its lower-right arc crosses the panel. For a 400x300 panel it spans x from -320 to 520 and y
    // from -315 to 285.
    Brush br = new SolidBrush(AppHelper.IsAlternateEdition() ? Color.FromArgb(172, 200, 249) : Color.FromArgb(252, 187, 126));
    graphics.FillRectangle(br, backgroundPanel.ClientRectangle);
    br.Dispose();

    Color colorTL = Color.FromArgb(255, 255, 255);
    Brush b = new SolidBrush(colorTL);
    graphics.FillEllipse(b, Convert.ToSingle(-backgroundPanel.Width) + (backgroundPanel.Width*0.2f), Convert.ToSingle(-backgroundPanel.Height) - (backgroundPanel.Height*0.05f), backgroundPanel.Width*2.1f, backgroundPanel.Height*2);
    b.Dispose();

    AppHelper.LogExit();
  }

  private void actionLabel_Click(object sender, EventArgs e)
  {
    // Unlike the other link handlers, this passes null rather than the form as the second
    // argument.
    AppHelper.OpenLink(AppHelper.GetDownloadUrl(), null);
  }
}
