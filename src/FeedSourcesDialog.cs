using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// Shows what is known of each feed: its format, how many items it had, when it was last fetched
/// and parsed, and the error of its last refresh.
/// </summary>
internal sealed class FeedSourcesDialog : BaseForm
{
	private readonly ListView listView = new ListView();

	public FeedSourcesDialog(List<NewsFeed> feeds)
		: base(true, true)
	{
		this.Text = "Feed sources";
		this.ClientSize = new Size(640, 332);
		this.tabControl.Size = new Size(624, 289);
		this.tabPage.Text = "Feeds";
		this.cancelButton.Text = "Close";
		this.cancelButton.Location = new Point(557, 302);
		this.helpPictureBox.Visible = false;
		this.listView.Dock = DockStyle.Fill;
		this.listView.View = View.Details;
		this.listView.FullRowSelect = true;
		foreach (string column in new[] { "Feed", "Format", "Items", "Fetched", "Parsed", "Last error" })
		{
			this.listView.Columns.Add(column, 100);
		}
		foreach (NewsFeed feed in feeds)
		{
			Exception error = feed.GetLastError();
			this.listView.Items.Add(new ListViewItem(new[]
			{
				feed.Name,
				feed.GetFeedFormat().ToString(),
				feed.GetItemCount().ToString(CultureInfo.CurrentCulture),
				TimeText(feed.GetLastFetchTime()),
				TimeText(feed.GetLastParseTime()),
				(error == null) ? string.Empty : error.Message
			}));
		}
		this.tabPage.Controls.Add(this.listView);
	}

	private static string TimeText(DateTime time)
	{
		return (time == DateTime.MinValue) ? string.Empty : time.ToString(CultureInfo.CurrentCulture);
	}
}
