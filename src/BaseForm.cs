using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Common base of the program's dialogs: one tab control with one page, OK and Cancel buttons
/// that close the dialog with OK and Cancel, a help picture at the top right, a tool tip and the
/// display's scale. Derived dialogs size and fill these in their own designer code.
/// </summary>
internal class BaseForm : Form
{
	protected Button okButton;
	protected Button cancelButton;
	protected TabControl tabControl;
	protected TabPage tabPage;
	protected PictureBox helpPictureBox;
	protected ToolTip toolTip;
	protected SizeF dpiScale;

	public BaseForm() : this(false, true)
	{
	}

	/// <param name="readOnlyMode">The dialog only shows its content: OK is hidden.</param>
	/// <param name="okEnabled">Whether OK can be pressed when the dialog opens.</param>
	public BaseForm(bool readOnlyMode, bool okEnabled)
	{
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.tabControl = new TabControl();
		this.tabPage = new TabPage();
		this.helpPictureBox = new PictureBox();
		this.toolTip = new ToolTip();
		this.SuspendLayout();
		this.ClientSize = new Size(392, 332);
		this.okButton.Text = "OK";
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Size = new Size(75, 23);
		this.okButton.Location = new Point(this.ClientSize.Width - 164, this.ClientSize.Height - 31);
		this.okButton.Enabled = okEnabled;
		this.okButton.Visible = !readOnlyMode;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Size = new Size(75, 23);
		this.cancelButton.Location = new Point(this.ClientSize.Width - 83, this.ClientSize.Height - 31);
		this.helpPictureBox.Size = new Size(16, 16);
		this.helpPictureBox.Location = new Point(this.ClientSize.Width - 28, 6);
		this.helpPictureBox.Cursor = Cursors.Hand;
		this.tabControl.Location = new Point(8, 8);
		this.tabControl.Size = new Size(376, 288);
		this.tabPage.Padding = new Padding(3);
		this.tabControl.Controls.Add(this.tabPage);
		this.Controls.Add(this.helpPictureBox);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.tabControl);
		this.AcceptButton = this.okButton;
		this.CancelButton = this.cancelButton;
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		using (Graphics graphics = this.CreateGraphics())
		{
			this.dpiScale = new SizeF(graphics.DpiX / 96f, graphics.DpiY / 96f);
		}
		this.ResumeLayout(false);
	}

	/// <summary>
	/// The derived designer code places the controls for its own size, so they are anchored only
	/// now and then follow a resized dialog.
	/// </summary>
	protected override void OnLoad(EventArgs e)
	{
		this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.helpPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		base.OnLoad(e);
	}
}
