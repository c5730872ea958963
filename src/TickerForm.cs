using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The ticker: a borderless, top-most strip in the settings' colours that scrolls the items of
/// the checked feeds. A click opens an item's link; its right-click menu opens the program's
/// dialogs.
/// </summary>
internal sealed class TickerForm : Form
{
	private TickerSettings settings;
	private readonly string settingsPath;
	private readonly ContextMenuStrip menu = new ContextMenuStrip();
	private List<FeedBase> feeds;
	private readonly RecentList recentList;
	private readonly EntryStore entryStore = new EntryStore();
	private readonly IntervalTimer scrollTimer;
	private readonly System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer();
	private List<FeedItem> items = new List<FeedItem>();
	private int offset;
	private int refreshing;

	public TickerForm(TickerSettings settings, string settingsPath, List<FeedBase> feeds, RecentList recentList)
	{
		this.settings = settings;
		this.settingsPath = settingsPath;
		this.feeds = feeds;
		this.recentList = recentList;
		this.entryStore.Load(false);
		this.scrollTimer = new IntervalTimer(this, 100);
		this.scrollTimer.AddTick(this.ScrollTimer_Tick);
		this.refreshTimer.Tick += delegate { this.RefreshFeeds(); };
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
		this.menu.Items.Add("Feeds...", null, delegate { this.ShowFeedList(); });
		this.menu.Items.Add("Read later...", null, delegate { this.ShowReadLater(); });
		this.menu.Items.Add("Options...", null, delegate { this.ShowOptions(); });
		this.menu.Items.Add("Check for updates", null, delegate { this.CheckForUpdates(); });
		this.menu.Items.Add("About", null, delegate { new SplashForm(Screen.FromControl(this), true).Show(this); });
		this.menu.Items.Add(new ToolStripSeparator());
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
		this.Font = new Font(this.settings.FontName(), this.settings.FontSize());
		// ScrollSpeed runs from 20 to 100; the strip moves one pixel a tick, every 20 ms at 100.
		this.scrollTimer.SetInterval(2000 / this.settings.ScrollSpeed());
		this.refreshTimer.Interval = this.settings.FeedRefreshMinutes() * 60000;
		this.Invalidate();
	}

	protected override void OnShown(EventArgs e)
	{
		base.OnShown(e);
		this.scrollTimer.Start();
		this.refreshTimer.Start();
		this.RefreshFeeds();
		if (this.settings.BrandingType() == DesktopTicker.BrandingType.Splash)
		{
			new SplashForm(Screen.FromControl(this), false).Show(this);
		}
	}

	/// <summary>
	/// The options work on a copy; OK takes the edited settings, shows and saves them.
	/// </summary>
	public void ShowOptions()
	{
		using (OptionsForm options = new OptionsForm(this.settings, false, false))
		{
			if (options.ShowDialog(this) == DialogResult.OK)
			{
				this.settings = options.GetSettings();
				this.ApplySettings();
				this.settings.SaveSettings(this.settingsPath, false, true);
			}
		}
	}

	/// <summary>
	/// The feed list works on a copy; OK takes the new list, saves it and refreshes.
	/// </summary>
	public void ShowFeedList()
	{
		List<NewsFeed> newsFeeds = new List<NewsFeed>();
		foreach (FeedBase feed in this.feeds)
		{
			if (feed is NewsFeed)
			{
				newsFeeds.Add((NewsFeed)feed);
			}
		}
		// The dialog sets the flags on the feeds themselves; Cancel puts them back.
		List<bool[]> flags = this.feeds.ConvertAll(feed => new[] { feed.IsChecked(), feed.IsActive(), feed.IsHeading() });
		using (FeedListForm feedList = new FeedListForm(new List<FeedBase>(this.feeds), newsFeeds, false, true, false))
		{
			if (feedList.ShowDialog(this) == DialogResult.OK)
			{
				this.feeds = feedList.GetFeedItems();
				this.SaveFeedList();
				this.RefreshFeeds();
				return;
			}
		}
		for (int index = 0; index < this.feeds.Count; index++)
		{
			this.feeds[index].SetChecked(flags[index][0]);
			this.feeds[index].SetActive(flags[index][1]);
			this.feeds[index].SetHeading(flags[index][2]);
		}
	}

	/// <summary>
	/// Writes the feed list, keeping the list it replaces as the backup the feed list can restore.
	/// </summary>
	private void SaveFeedList()
	{
		string path = AppHelper.GetFeedListPath();
		if (File.Exists(path))
		{
			File.Copy(path, Path.Combine(AppHelper.GetAppDataLocation(), AppHelper.AutoBackupMultiFeedsFileName(false)), true);
		}
		OpmlFile.Save(path, this.feeds, true, false);
	}

	/// <summary>
	/// The read-later list; the dialog keeps its place and size in the settings.
	/// </summary>
	public void ShowReadLater()
	{
		using (BookmarkListForm readLater = new BookmarkListForm(false, true, this.settings, this.recentList))
		{
			readLater.ShowDialog(this);
		}
		this.settings.SaveSettings(this.settingsPath, false, true);
	}

	public void CheckForUpdates()
	{
		if (UpdateChecker.IsUpdateAvailable())
		{
			UpdateChecker.ShowUpdatePrompt();
		}
		else
		{
			MessageBox.Show(this, "There is no newer version.", AppHelper.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	/// <summary>
	/// Refreshes the checked, active feeds off the UI thread, then shows their items. The seen
	/// entries that no feed marks in a full refresh are dropped from the store.
	/// </summary>
	private void RefreshFeeds()
	{
		if (Interlocked.Exchange(ref this.refreshing, 1) == 1)
		{
			return;
		}
		FeedContext context = new FeedContext(this.settings, this.entryStore);
		List<FeedBase> toRefresh = this.feeds.FindAll(feed => feed.IsChecked() && feed.IsActive() && !feed.IsHeading());
		ThreadPool.QueueUserWorkItem(delegate
		{
			this.entryStore.ResetMarks();
			foreach (FeedBase feed in toRefresh)
			{
				feed.Refresh(context);
			}
			this.entryStore.PruneEntries(false, true);
			List<FeedItem> refreshed = new List<FeedItem>();
			foreach (FeedBase feed in toRefresh)
			{
				refreshed.AddRange(feed.GetNewsItems());
			}
			this.refreshing = 0;
			if (this.IsHandleCreated && !this.IsDisposed)
			{
				this.BeginInvoke((MethodInvoker)delegate { this.ShowItems(refreshed); });
			}
		});
	}

	private void ShowItems(List<FeedItem> shown)
	{
		this.items = shown;
		this.Invalidate();
	}

	private int ItemStep()
	{
		return this.settings.ItemWidth() + this.settings.ItemSpacing();
	}

	/// <summary>
	/// The left edge of each item: they follow one another from the scroll offset and come round
	/// again once all have passed.
	/// </summary>
	private int ItemLeft(int index)
	{
		int cycle = Math.Max(this.items.Count * this.ItemStep(), this.ClientSize.Width + this.ItemStep());
		int left = ((this.offset + index * this.ItemStep()) % cycle + cycle) % cycle;
		return (left > this.ClientSize.Width) ? left - cycle : left;
	}

	/// <summary>
	/// The item under a point of the strip, or null.
	/// </summary>
	private FeedItem ItemAt(Point point)
	{
		for (int index = 0; index < this.items.Count; index++)
		{
			int left = this.ItemLeft(index);
			if (point.X >= left && point.X < left + this.settings.ItemWidth())
			{
				return this.items[index];
			}
		}
		return null;
	}

	private void ScrollTimer_Tick(object sender, EventArgs e)
	{
		this.offset += (this.settings.TickerDirection() == DesktopTicker.TickerDirection.RightToLeft) ? -1 : 1;
		this.Invalidate();
	}

	/// <summary>
	/// A click opens the item's link. Ctrl+click does what the settings say: hide the item (it
	/// leaves the feed and goes into the seen entries, so the next refresh leaves it out too) or
	/// keep it in the read-later list.
	/// </summary>
	protected override void OnMouseClick(MouseEventArgs e)
	{
		base.OnMouseClick(e);
		FeedItem item = this.ItemAt(e.Location);
		if (e.Button != MouseButtons.Left || item == null)
		{
			return;
		}
		if ((Control.ModifierKeys & Keys.Control) == 0)
		{
			if (!string.IsNullOrEmpty(item.GetLink()))
			{
				AppHelper.OpenLink(item.GetLink(), this);
			}
		}
		else if (this.settings.ControlClickFunction() == DesktopTicker.ControlClickFunction.HideItem)
		{
			this.HideItem(item);
		}
		else if (this.settings.ControlClickFunction() == DesktopTicker.ControlClickFunction.ReadLater)
		{
			this.recentList.AddFromSession(item);
		}
	}

	private void HideItem(FeedItem item)
	{
		NewsFeed feed = item.GetFeed() as NewsFeed;
		if (feed != null && feed.RemoveItem(item))
		{
			this.entryStore.AddEntry(item, false, true, true);
			List<FeedItem> left = feed.GetNewsItems();
			this.items.RemoveAll(shown => shown.GetFeed() == feed && !left.Contains(shown));
			this.Invalidate();
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		int width = this.settings.ItemWidth();
		Rectangle strip = this.ClientRectangle;
		for (int index = 0; index < this.items.Count; index++)
		{
			FeedItem item = this.items[index];
			Rectangle place = new Rectangle(this.ItemLeft(index), strip.Top, width, strip.Height);
			if (place.Right < 0 || place.Left > strip.Right)
			{
				continue;
			}
			if (item.GetKind() == FeedItem.FeedItemKind.Image && item.GetImage() != null)
			{
				Image image = item.GetImage();
				float scale = Math.Min((float)place.Width / image.Width, (float)place.Height / image.Height);
				e.Graphics.DrawImage(image, place.Left, place.Top + (place.Height - image.Height * scale) / 2, image.Width * scale, image.Height * scale);
				continue;
			}
			Color color = this.settings.TextColor();
			if (item.GetKind() == FeedItem.FeedItemKind.Header)
			{
				color = this.settings.HighlightColor();
			}
			else if (item.GetKind() == FeedItem.FeedItemKind.Error)
			{
				color = this.settings.AccentColor();
			}
			TextRenderer.DrawText(e.Graphics, item.GetTitle(), this.Font, place, color, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
		}
		using (Pen border = new Pen(this.settings.BorderColor()))
		{
			e.Graphics.DrawRectangle(border, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
		}
	}

	/// <summary>
	/// Saves the settings, with the window's place and size; the start gives up the instance lock.
	/// </summary>
	protected override void OnFormClosed(FormClosedEventArgs e)
	{
		this.settings.SetLocation(this.Location);
		this.settings.SetSize(this.Size);
		this.settings.SaveSettings(this.settingsPath, false, true);
		this.scrollTimer.Dispose();
		this.refreshTimer.Dispose();
		base.OnFormClosed(e);
	}
}
