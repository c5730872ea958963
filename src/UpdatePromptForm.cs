/*
 * Builds a fixed, topmost dialog with two labels and Yes and Cancel buttons, whose DialogResult
 * values close it; Enter and Escape trigger them through AcceptButton and CancelButton.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Prompt dialog for auto update
/// </summary>
public sealed class UpdatePromptForm : Form
{
	private IContainer components;

	private Label messageLabel;

	private Label questionLabel;

	private Button yesButton;

	private Button cancelButton;

	public UpdatePromptForm()
	{
		InitializeComponent();
		Icon = ImageResources.LoadIcon();
		// Runs after InitializeComponent, so this caption replaces the one set there.
		this.Text = AppHelper.GetProductName();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		messageLabel = new Label();
		questionLabel = new Label();
		yesButton = new Button();
		cancelButton = new Button();
		this.SuspendLayout();
		// 
		// messageLabel
		// 
		messageLabel.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		messageLabel.AutoSize = true;
		messageLabel.Location = new Point(13, 13);
		messageLabel.Size = new Size(228, 13);
		messageLabel.TabIndex = 0;
		messageLabel.Text = ResourceDecoder.GetString(1673249169);
		// 
		// questionLabel
		// 
		questionLabel.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		questionLabel.AutoSize = true;
		questionLabel.Location = new Point(13, 40);
		questionLabel.Size = new Size(265, 13);
		questionLabel.TabIndex = 1;
		questionLabel.Text = ResourceDecoder.GetString(1673249116);
		// 
		// yesButton
		// 
		yesButton.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		yesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		yesButton.AutoSize = true;
		yesButton.DialogResult = DialogResult.Yes;
		yesButton.Location = new Point(126, 74);
		yesButton.Size = new Size(75, 23);
		yesButton.TabIndex = 2;
		yesButton.Text = ResourceDecoder.GetString(1673249025);
		yesButton.UseVisualStyleBackColor = true;
		// 
		// cancelButton
		// 
		cancelButton.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.AutoSize = true;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(207, 74);
		cancelButton.Size = new Size(75, 23);
		cancelButton.TabIndex = 3;
		cancelButton.Text = ResourceDecoder.GetString(1673249046);
		cancelButton.UseVisualStyleBackColor = true;
		// 
		// UpdatePromptForm
		// 
		AcceptButton = yesButton;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.AutoSize = true;
		CancelButton = cancelButton;
		ClientSize = new Size(294, 111);
		ControlBox = false;
		this.Controls.Add(cancelButton);
		this.Controls.Add(yesButton);
		this.Controls.Add(questionLabel);
		this.Controls.Add(messageLabel);
		this.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceDecoder.GetString(1673249068);
		TopMost = true;
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
