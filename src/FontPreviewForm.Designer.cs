using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

internal sealed partial class FontPreviewForm : BaseForm
{
	private IContainer components;
	private ComboBox fontComboBox;
	private Label fontNameLabel;
	private Label fontSizeLabel;
	private NumericUpDown fontSizeNumeric;
	private GroupBox sampleGroupBox;
	private Button defaultButton;
	private ErrorProvider errorProvider;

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
		components = new System.ComponentModel.Container();
		fontComboBox = new ComboBox();
		fontNameLabel = new Label();
		fontSizeNumeric = new NumericUpDown();
		fontSizeLabel = new Label();
		sampleGroupBox = new GroupBox();
		defaultButton = new Button();
		errorProvider = new ErrorProvider(components);
		tabControl.SuspendLayout();
		tabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)helpPictureBox).BeginInit();
		((System.ComponentModel.ISupportInitialize)fontSizeNumeric).BeginInit();
		((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
		SuspendLayout();
		// 
		// okButton
		// 
		okButton.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		okButton.Location = new System.Drawing.Point(228, 302);
		okButton.Size = new System.Drawing.Size(75, 23);
		// 
		// cancelButton
		// 
		cancelButton.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		cancelButton.Location = new System.Drawing.Point(309, 302);
		cancelButton.Size = new System.Drawing.Size(75, 23);
		// 
		// tabControl
		// 
		tabControl.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		tabControl.Size = new System.Drawing.Size(378, 290);
		// 
		// tabPage
		// 
		tabPage.Controls.Add(this.sampleGroupBox);
		tabPage.Controls.Add(this.fontSizeLabel);
		tabPage.Controls.Add(this.fontSizeNumeric);
		tabPage.Controls.Add(this.fontNameLabel);
		tabPage.Controls.Add(this.fontComboBox);
		tabPage.Padding = new System.Windows.Forms.Padding(12);
		tabPage.Text = ResourceDecoder.GetString(1673248628);
		// 
		// helpPictureBox
		// 
		helpPictureBox.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		helpPictureBox.Location = new System.Drawing.Point(364, 6);
		toolTip.SetToolTip(helpPictureBox, ResourceDecoder.GetString(1673241732));
		helpPictureBox.Click += new System.EventHandler(HelpButton_Click);
		// 
		// fontComboBox
		// 
		fontComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		fontComboBox.FormattingEnabled = true;
		fontComboBox.Location = new System.Drawing.Point(54, 15);
		fontComboBox.Size = new System.Drawing.Size(296, 21);
		fontComboBox.TabIndex = 0;
		// 
		// fontNameLabel
		// 
		fontNameLabel.AutoSize = true;
		fontNameLabel.Location = new System.Drawing.Point(15, 18);
		fontNameLabel.Size = new System.Drawing.Size(33, 13);
		fontNameLabel.TabIndex = 1;
		fontNameLabel.Text = ResourceDecoder.GetString(1673248516);
		// 
		// fontSizeNumeric
		// 
		fontSizeNumeric.Location = new System.Drawing.Point(54, 48);
		fontSizeNumeric.Size = new System.Drawing.Size(48, 21);
		fontSizeNumeric.TabIndex = 2;
		// 
		// fontSizeLabel
		// 
		fontSizeLabel.AutoSize = true;
		fontSizeLabel.Location = new System.Drawing.Point(15, 50);
		fontSizeLabel.Size = new System.Drawing.Size(30, 13);
		fontSizeLabel.TabIndex = 3;
		fontSizeLabel.Text = ResourceDecoder.GetString(1673248535);
		// 
		// sampleGroupBox
		// 
		sampleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		sampleGroupBox.Font = new Font(ResourceDecoder.GetString(1673241853), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		sampleGroupBox.Location = new System.Drawing.Point(18, 83);
		sampleGroupBox.Size = new System.Drawing.Size(332, 161);
		sampleGroupBox.TabIndex = 4;
		sampleGroupBox.TabStop = false;
		sampleGroupBox.Text = ResourceDecoder.GetString(1673248554);
		sampleGroupBox.Paint += new System.Windows.Forms.PaintEventHandler(SampleGroupBox_Paint);
		// 
		// defaultButton
		// 
		defaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		defaultButton.Location = new System.Drawing.Point(8, 302);
		defaultButton.Size = new System.Drawing.Size(75, 23);
		defaultButton.TabIndex = 5002;
		defaultButton.Text = ResourceDecoder.GetString(1673248452);
		defaultButton.UseVisualStyleBackColor = true;
		defaultButton.Click += new System.EventHandler(DefaultButton_Click);
		// 
		// errorProvider
		// 
		errorProvider.ContainerControl = this;
		// 
		// FontPreviewForm
		// 
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(392, 333);
		Controls.Add(this.defaultButton);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		Shown += new System.EventHandler(FontPreviewForm_Shown);
		Controls.SetChildIndex(this.cancelButton, 0);
		Controls.SetChildIndex(this.okButton, 0);
		Controls.SetChildIndex(this.tabControl, 0);
		Controls.SetChildIndex(this.helpPictureBox, 0);
		Controls.SetChildIndex(this.defaultButton, 0);
		tabControl.ResumeLayout(false);
		tabPage.ResumeLayout(false);
		tabPage.PerformLayout();
		((System.ComponentModel.ISupportInitialize)helpPictureBox).EndInit();
		((System.ComponentModel.ISupportInitialize)fontSizeNumeric).EndInit();
		((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
		ResumeLayout(false);
	}
}
