/*
 * Builds a small log-in dialog titled with the feed's URL. It fills in any stored user name but
 * never the password, and on OK it hands a new NetworkCredential to the feed.
 */
using System.Drawing;
using System.Net;
using System.Windows.Forms;

/// <summary>
/// Asks for the user name and password of a feed that answered 401; OK gives them to the feed,
/// so its next refresh sends them.
/// </summary>
internal sealed class CredentialsDialog : BaseForm
{
	private readonly NewsFeed feed;
	private readonly TextBox userNameTextBox = new TextBox();
	private readonly TextBox passwordTextBox = new TextBox();

	public CredentialsDialog(NewsFeed feed, bool readOnlyMode)
		: base(readOnlyMode, true)
	{
		this.feed = feed;
		this.Text = feed.GetFeedUrl();
		// The base lays out a 392 by 332 dialog; these values shrink it and move OK and Cancel up
		// under the shorter tab control.
		this.ClientSize = new Size(392, 160);
		this.tabControl.Size = new Size(376, 116);
		this.tabPage.Text = "Log in";
		this.okButton.Location = new Point(228, 129);
		this.cancelButton.Location = new Point(309, 129);
		this.helpPictureBox.Visible = false;
		Label userNameLabel = new Label { Text = "User name:", Location = new Point(10, 16), AutoSize = true };
		Label passwordLabel = new Label { Text = "Password:", Location = new Point(10, 48), AutoSize = true };
		this.userNameTextBox.SetBounds(100, 13, 250, 20);
		this.passwordTextBox.SetBounds(100, 45, 250, 20);
		this.passwordTextBox.UseSystemPasswordChar = true;
		NetworkCredential credential = feed.GetCredential();
		// A feed without a credential leaves both boxes empty.
		if (credential != null)
		{
			this.userNameTextBox.Text = credential.UserName;
		}
		this.tabPage.Controls.AddRange(new Control[] { userNameLabel, this.userNameTextBox, passwordLabel, this.passwordTextBox });
		// Only OK stores a credential, even one with empty fields. Cancel leaves the feed's
		// credential as it was, and so does read-only mode, where the base hides OK.
		this.okButton.Click += delegate
		{
			this.feed.SetCredential(new NetworkCredential(this.userNameTextBox.Text, this.passwordTextBox.Text));
		};
	}
}
