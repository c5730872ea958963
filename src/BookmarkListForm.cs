/*
 * Shows the saved recordings of a RecentList in a resizable list window and lets the user open,
 * open and remove, delete or copy the URL of the selected entries. The constructor restores the
 * window's saved size and position from TickerSettings and keeps them on screen, then fills the
 * list and sets which buttons are enabled. Every action that changes the list rebuilds it with
 * Populate, which keeps the selection and scroll position, and then writes the RecentList back to
 * file. Moving or resizing the window stores its new bounds in the settings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class BookmarkListForm : BaseForm
{
	#region Constructor & Destructor

	public BookmarkListForm(bool readOnlyMode, bool okEnabled, TickerSettings config, RecentList recordBank)
		: base(readOnlyMode, okEnabled)
	{
		AppHelper.LogEnter("FormRecordings.Constructor", false);

		InitializeComponent();

		// Both fields are set before Size and Location change below, so the SizeChanged and
		// LocationChanged handlers that InitializeComponent attached write these values back into
		// the settings.
		this.config = config;
		this.recordBank = recordBank;

		// A saved size is used only if both sides reach MinimumSize (300 by 300). A position is
		// used only if neither coordinate is int.MinValue.
		if (config.ExtraSettings().GetBookmarkFormWidth() >= this.MinimumSize.Width)
			if (config.ExtraSettings().GetBookmarkFormHeight() >= this.MinimumSize.Height)
				this.Size = new Size(config.ExtraSettings().GetBookmarkFormWidth(), config.ExtraSettings().GetBookmarkFormHeight());

		if (config.ExtraSettings().GetBookmarkFormX() != int.MinValue && config.ExtraSettings().GetBookmarkFormY() != int.MinValue)
			this.Location = new Point(config.ExtraSettings().GetBookmarkFormX(), config.ExtraSettings().GetBookmarkFormY());
		else this.StartPosition = FormStartPosition.CenterScreen;

		// Keeps the window on the screen that holds its location. A side larger than the working
		// area shrinks to 90% of it: a saved width of 2000 on a 1920-wide area becomes 1728. A
		// location outside the area moves to the area's top-left corner.
		Screen scr = Screen.FromPoint(this.Location);
		if (scr != null)
		{
			if (this.Size.Width > scr.WorkingArea.Width)
				this.Size = new Size(Convert.ToInt32(scr.WorkingArea.Width * 0.9), this.Size.Height);

			if (this.Size.Height > scr.WorkingArea.Height)
				this.Size = new Size(this.Size.Width, Convert.ToInt32(scr.WorkingArea.Height * 0.9));

			if (!scr.WorkingArea.Contains(this.Location)) this.Location = scr.WorkingArea.Location;
		}

		Populate();

		// Delete and Open and Remove are enabled only if this data folder exists. The value must
		// be known before SetState runs on the next line.
		allowDelete = AppHelper.DirExists(Path.Combine(AppHelper.GetFolderPath(AppHelper.GetProgramFolder()), AppHelper.GetDataFolder(config.StartWithWindows())));

		SetState();

		AppHelper.LogExit();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion

	#region Private Variables

	private IContainer components;
	private ItemListView listView1;
	private Button buttonOpenRemove;
	private ColumnHeader columnHeaderWhen;
	private ColumnHeader columnHeaderBy;
	private ColumnHeader columnHeaderSent;
	private ColumnHeader columnHeaderMessage;
	private ColumnHeader columnHeaderUrl;
	private Button buttonOpen;
	private Button buttonCopyUrl;
	private Button buttonDelete;
	private RecentList recordBank;
	private TickerSettings config;
	/// <summary>
	/// The constructor always replaces this default before SetState first reads it.
	/// </summary>
	private bool allowDelete = true;
	#endregion

	#region Initialize Component

	/// <summary>
	/// Builds the list view with five columns and the four action buttons on the base form's tab
	/// page. It hides OK, renames Cancel to Close and makes Close the AcceptButton, so Enter closes
	/// the window.
	/// </summary>
	private void InitializeComponent()
	{
		listView1 = new ItemListView();
		columnHeaderWhen = new System.Windows.Forms.ColumnHeader();
		columnHeaderSent = new System.Windows.Forms.ColumnHeader();
		columnHeaderBy = new System.Windows.Forms.ColumnHeader();
		columnHeaderMessage = new System.Windows.Forms.ColumnHeader();
		columnHeaderUrl = new System.Windows.Forms.ColumnHeader();
		buttonOpen = new System.Windows.Forms.Button();
		buttonOpenRemove = new System.Windows.Forms.Button();
		buttonCopyUrl = new System.Windows.Forms.Button();
		buttonDelete = new System.Windows.Forms.Button();
		tabControl.SuspendLayout();
		tabPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
		this.SuspendLayout();
		// 
		// okButton
		// 
		this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.okButton.Location = new System.Drawing.Point(519, 331);
		this.okButton.Size = new System.Drawing.Size(75, 23);
		this.okButton.Visible = false;
		// 
		// cancelButton
		// 
		this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.cancelButton.Location = new System.Drawing.Point(600, 331);
		this.cancelButton.Size = new System.Drawing.Size(75, 23);
		this.cancelButton.Text = "Close";
		// 
		// tabControl
		// 
		this.tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.tabControl.Size = new System.Drawing.Size(667, 317);
		// 
		// tabPage
		// 
		this.tabPage.Controls.Add(buttonCopyUrl);
		this.tabPage.Controls.Add(buttonDelete);
		this.tabPage.Controls.Add(buttonOpenRemove);
		this.tabPage.Controls.Add(buttonOpen);
		this.tabPage.Controls.Add(listView1);
		this.tabPage.Size = new System.Drawing.Size(659, 291);
		this.tabPage.Text = "Recording Log";
		// 
		// helpPictureBox
		// 
		this.helpPictureBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.helpPictureBox.Location = new System.Drawing.Point(655, 6);
		this.toolTip.SetToolTip(this.helpPictureBox, "Help");
		this.helpPictureBox.Click += new System.EventHandler(helpPictureBox_Click);
		// 
		// listView1
		// 
		this.listView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
					| System.Windows.Forms.AnchorStyles.Left
					| System.Windows.Forms.AnchorStyles.Right;
		this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeaderWhen,
        this.columnHeaderBy,
        this.columnHeaderSent,
        this.columnHeaderMessage,
        this.columnHeaderUrl});
		this.listView1.FullRowSelect = true;
		this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.listView1.HideSelection = false;
		this.listView1.Location = new System.Drawing.Point(7, 7);
		this.listView1.Size = new System.Drawing.Size(564, 278);
		this.listView1.TabIndex = 0;
		this.listView1.UseCompatibleStateImageBehavior = false;
		this.listView1.View = System.Windows.Forms.View.Details;
		this.listView1.SelectedIndexChanged += new System.EventHandler(listView1_SelectedIndexChanged);
		this.listView1.DoubleClick += new System.EventHandler(listView1_DoubleClick);
		// 
		// columnHeaderWhen
		// 
		this.columnHeaderWhen.DisplayIndex = 2;
		this.columnHeaderWhen.Text = "When";
		this.columnHeaderWhen.Width = 300;
		// 
		// columnHeaderBy
		// 
		this.columnHeaderBy.DisplayIndex = 0;
		this.columnHeaderBy.Text = "By";
		this.columnHeaderBy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.columnHeaderBy.Width = 75;
		// 
		// columnHeaderSent
		// 
		this.columnHeaderSent.DisplayIndex = 1;
		this.columnHeaderSent.Text = "Sent";
		this.columnHeaderSent.Width = 110;
		// 
		// columnHeaderMessage
		// 
		this.columnHeaderMessage.Text = "Message";
		this.columnHeaderMessage.Width = 200;
		// 
		// columnHeaderUrl
		// 
		this.columnHeaderUrl.Text = "URL";
		this.columnHeaderUrl.Width = 500;
		// 
		// buttonOpen
		// 
		this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonOpen.Location = new System.Drawing.Point(577, 7);
		this.buttonOpen.Size = new System.Drawing.Size(75, 23);
		this.buttonOpen.TabIndex = 1;
		this.buttonOpen.Text = "Open";
		this.buttonOpen.UseVisualStyleBackColor = true;
		this.buttonOpen.Click += new System.EventHandler(buttonOpen_Click);
		// 
		// buttonOpenRemove
		// 
		this.buttonOpenRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonOpenRemove.Location = new System.Drawing.Point(577, 37);
		this.buttonOpenRemove.Size = new System.Drawing.Size(75, 46);
		this.buttonOpenRemove.TabIndex = 2;
		this.buttonOpenRemove.Text = "Open and Remove";
		this.buttonOpenRemove.UseVisualStyleBackColor = true;
		this.buttonOpenRemove.Click += new System.EventHandler(buttonOpenRemove_Click);
		// 
		// buttonDelete
		// 
		this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonDelete.Location = new System.Drawing.Point(577, 90);
		this.buttonDelete.Size = new System.Drawing.Size(75, 23);
		this.buttonDelete.TabIndex = 3;
		this.buttonDelete.Text = "Delete";
		this.buttonDelete.UseVisualStyleBackColor = true;
		this.buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
		// 
		// buttonCopyUrl
		// 
		this.buttonCopyUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonCopyUrl.Location = new System.Drawing.Point(577, 120);
		this.buttonCopyUrl.Size = new System.Drawing.Size(75, 23);
		this.buttonCopyUrl.TabIndex = 4;
		this.buttonCopyUrl.Text = "Copy URL";
		this.buttonCopyUrl.UseVisualStyleBackColor = true;
		this.buttonCopyUrl.Click += new System.EventHandler(buttonCopyUrl_Click);
		// 
		// BookmarkListForm
		// 
		this.AcceptButton = cancelButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.ClientSize = new System.Drawing.Size(683, 362);
		this.MinimumSize = new System.Drawing.Size(300, 300);
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.LocationChanged += new System.EventHandler(BookmarkListForm_LocationChanged);
		this.SizeChanged += new System.EventHandler(BookmarkListForm_SizeChanged);
		this.tabControl.ResumeLayout(false);
		this.tabPage.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
		this.ResumeLayout(false);

	}

	#endregion

	#region Private Functions

	/// <summary>
	/// Rebuilds the list from the record bank, keeping the scroll position and the selection across
	/// the rebuild.
	/// </summary>
	private void Populate()
	{
		AppHelper.LogEnter("FormRecordings.Populate", false);
		{
			int topIndex = 0;
			if (this.listView1.TopItem != null)
				topIndex = this.listView1.TopItem.Index;

			// Selected entries are matched again by object, so they stay selected even when their
			// rows move.
			List<RecentEntry> selections = new List<RecentEntry>();
			foreach (ListViewItem lvi in this.listView1.SelectedItems)
			{
				RecentEntry entry = lvi.Tag as RecentEntry;
				if (entry != null) selections.Add(entry);
			}

			int selectedIndex = -1;
			if (this.listView1.SelectedItems.Count > 0)
				selectedIndex = this.listView1.SelectedItems[0].Index;

			this.listView1.BeginUpdate();
			this.listView1.Items.Clear();
			foreach (RecentEntry record in recordBank.GetEntries())
			{
				ListViewItem lvi = new ListViewItem(record.GetName());
				// The sub-item order must follow the column order: name, read mark, date, owner,
				// path. DisplayIndex only changes where those columns appear.
				lvi.SubItems.Add(record.GetHasBeenRead() ? "X" : string.Empty);
				lvi.SubItems.Add(record.GetTimeAdded().Date.ToString("MM/dd/yyyy"));
				lvi.SubItems.Add(record.GetOwner());
				lvi.SubItems.Add(record.GetPath());
				lvi.Tag = record;
				this.listView1.Items.Add(lvi);
				if (selections.IndexOf(record) > -1) lvi.Selected = true;
			}

			// If no old entry remains, for example after it was deleted, the row at the old index
			// is selected instead, capped at the last row. If row 4 of 5 is removed, 4 rows remain
			// and row 3 is selected.
			if (listView1.SelectedItems.Count == 0 && selectedIndex >= 0 && listView1.Items.Count > 0)
			{
				listView1.Items[Math.Min(selectedIndex, listView1.Items.Count - 1)].Selected = true;
			}
			this.listView1.EndUpdate();

			// The top row is restored after EndUpdate and capped at the last row. A top index of 0
			// needs no change.
			if (topIndex > 0 && this.listView1.Items.Count > 0)
				this.listView1.TopItem = listView1.Items[Math.Min(listView1.Items.Count - 1, topIndex)];
		}
		AppHelper.LogExit();
	}

	/// <summary>
	/// Opens each selected entry that has a path. Entries with an empty path are skipped without a
	/// message. The list is rebuilt and saved only if at least one open worked, which shows the new
	/// read marks.
	/// </summary>
	private void OpenSelected()
	{
		AppHelper.LogEnter("FormRecordings.buttonOpen_Click", false);
		{
			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				bool changes = false;
				foreach (ListViewItem lvi in this.listView1.SelectedItems)
				{
					RecentEntry result = lvi.Tag as RecentEntry;
					if (result != null && !string.IsNullOrEmpty(result.GetPath()))
					{
						try
						{
							AppHelper.OpenLink(result.GetPath(), this);
							// A successful open marks the entry as read. A failure is reported
							// per entry and the loop goes on with the rest.
							result.SetHasBeenRead(true);
							changes = true;
						}
						catch (Exception ex)
						{
							MessageBox.Show("Unable to open recording:" + Environment.NewLine + Environment.NewLine + "From:" + result.GetName() + Environment.NewLine + Environment.NewLine + "Error: " + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}

				if (changes)
				{
					Populate();
					recordBank.SaveToFile(config.StartWithWindows(), config.ShowFeedBranding());
				}
			}
			finally
			{
				// The finally block puts the cursor back even if Populate or SaveToFile throws.
				this.Cursor = oldCursor;
			}
		}
		AppHelper.LogExit();
	}

	private void buttonOpen_Click(object sender, EventArgs e)
	{
		OpenSelected();
	}

	private void buttonOpenRemove_Click(object sender, EventArgs e)
	{
		AppHelper.LogEnter("FormRecordings.buttonOpenRemove_Click", false);
		{
			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				try
				{
					bool changes = false;
					foreach (ListViewItem lvi in this.listView1.SelectedItems)
					{
						RecentEntry result = lvi.Tag as RecentEntry;
						if (result != null && !string.IsNullOrEmpty(result.GetPath()))
						{
							try
							{
								AppHelper.OpenLink(result.GetPath(), this);
								// The entry is removed from the bank only after OpenLink returns
								// without an error. The list view rows are not touched until
								// Populate runs, so the loop over SelectedItems stays valid.
								recordBank.Remove(result);
								changes = true;
							}
							catch (Exception ex)
							{
								MessageBox.Show("Unable to open recording:" + Environment.NewLine + Environment.NewLine + "From:" + result.GetName() + Environment.NewLine + Environment.NewLine + "Error: " + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}

					if (changes)
					{
						Populate();
						// SetState runs after the rebuild because the selection can change when
						// rows disappear.
						SetState();
						recordBank.SaveToFile(config.StartWithWindows(), config.ShowFeedBranding());
					}
				}
				catch (Exception ex)
				{
					// Catches errors from the rebuild or the save. Errors for single entries are
					// already reported inside the loop.
					MessageBox.Show("Unable to open recording:" + Environment.NewLine + Environment.NewLine + "Error: " + ex.Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			finally
			{
				this.Cursor = oldCursor;
			}
		}
		AppHelper.LogExit();
	}

	/// <summary>
	/// Removes every selected entry that has a tag, whether or not it has a path. It asks for no
	/// confirmation.
	/// </summary>
	private void buttonDelete_Click(object sender, EventArgs e)
	{
		AppHelper.LogEnter("FormRecordings.buttonDelete_Click", false);
		{
			Cursor oldCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				bool changes = false;
				foreach (ListViewItem lvi in this.listView1.SelectedItems)
				{
					RecentEntry result = lvi.Tag as RecentEntry;
					if (result != null)
					{
						recordBank.Remove(result);
						changes = true;
					}
				}

				if (changes)
				{
					Populate();
					SetState();
					recordBank.SaveToFile(config.StartWithWindows(), config.ShowFeedBranding());
				}
			}
			finally
			{
				this.Cursor = oldCursor;
			}
		}
		AppHelper.LogExit();
	}

	private void buttonCopyUrl_Click(object sender, EventArgs e)
	{
		AppHelper.LogEnter("FormRecordings.buttonCopyUrl_Click", false);
		{
			// Works only with exactly one selected row, which matches SetState disabling Copy URL
			// for a multiple selection.
			if (this.listView1.SelectedItems.Count == 1)
			{
				RecentEntry entry = this.listView1.SelectedItems[0].Tag as RecentEntry;
				if (entry != null && !string.IsNullOrEmpty(entry.GetPath()))
				{
					Clipboard.SetText(entry.GetPath());
					MessageBox.Show("The URL has been copied to the clipboard.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		AppHelper.LogExit();
	}

	/// <summary>
	/// Zero selected rows disable all four buttons. One row enables Open and Copy URL. More than
	/// one row enables Open but not Copy URL. Delete and Open and Remove follow allowDelete
	/// whenever at least one row is selected.
	/// </summary>
	private void SetState()
	{
		AppHelper.LogEnter("FormRecordings.SetState", false);
		{
			if (listView1.SelectedItems.Count == 0)
			{
				buttonCopyUrl.Enabled = false;
				buttonDelete.Enabled = false;
				buttonOpen.Enabled = false;
				buttonOpenRemove.Enabled = false;
			}
			else if (listView1.SelectedItems.Count == 1)
			{
				buttonCopyUrl.Enabled = true;
				buttonDelete.Enabled = allowDelete;
				buttonOpen.Enabled = true;
				buttonOpenRemove.Enabled = allowDelete;
			}
			else if (listView1.SelectedItems.Count > 1)
			{
				buttonCopyUrl.Enabled = false;
				buttonDelete.Enabled = allowDelete;
				buttonOpen.Enabled = true;
				buttonOpenRemove.Enabled = allowDelete;
			}
        }
		AppHelper.LogExit();
	}

	private void listView1_SelectedIndexChanged(object sender, EventArgs e)
	{
		SetState();
	}

	/// <summary>
	/// Stores the outer Width and Height, the same size the constructor restores through Size. The
	/// config check covers the event firing while config is still null.
	/// </summary>
	private void BookmarkListForm_SizeChanged(object sender, EventArgs e)
	{
		if (config != null)
		{
			config.ExtraSettings().SetBookmarkFormWidth(this.Width);
			config.ExtraSettings().SetBookmarkFormHeight(this.Height);
		}
	}

	private void BookmarkListForm_LocationChanged(object sender, EventArgs e)
	{
		if (config != null)
		{
			config.ExtraSettings().SetBookmarkFormX(this.Left);
			config.ExtraSettings().SetBookmarkFormY(this.Top);
		}
	}

	/// <summary>
	/// A double-click opens an entry only when exactly one row is selected.
	/// </summary>
	private void listView1_DoubleClick(object sender, EventArgs e)
	{
		if (listView1.SelectedItems.Count == 1)
			OpenSelected();
	}

	private void helpPictureBox_Click(object sender, EventArgs e)
	{
		AppHelper.OpenLink(AppHelper.GetHelpUrl(), this);
	}
	#endregion
}
