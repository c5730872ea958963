/*
 * A dialog for editing the ordered list of feed entries: every edit changes _list and then calls
 * Initialize, which rebuilds the checked list box from scratch so that row i always shows
 * _list[i]. New URLs go through Test, which refreshes a trial NewsFeed, retries after a
 * credentials prompt on HTTP 401, and may fall back to LinkPickerDialog to collect feeds linked
 * from the page. The maintenance tab imports and exports OPML through OpmlFile and can replace the
 * whole list from an automatic backup file. The per-entry context menu relies on
 * chklstFeeds_MouseDown storing the clicked entry in _contextMenuItem before the menu opens.
 * Callers read the result through GetFeedItems, because a restore swaps in a new list object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using DesktopTicker;

/// <summary>
/// Inherits the OK and Cancel buttons, tab control, first tab page, help picture box and tooltip
/// from BaseForm; InitializeComponent only adds to and lays out those inherited controls.
/// </summary>
internal sealed class FeedListForm : BaseForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.Button btnUp;
    private System.Windows.Forms.Label lblUrl;
    private System.Windows.Forms.TextBox txtFeedUrl;
    private System.Windows.Forms.Button btnTest;
    private System.Windows.Forms.CheckedListBox chklstFeeds;
    private System.Windows.Forms.Button btnShowInBrowser;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.PictureBox picFeedSources;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem tsmiHeading;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem tsmiCheckAll;
    private System.Windows.Forms.ToolStripMenuItem tsmiUncheckAll;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
    private System.Windows.Forms.ToolStripMenuItem tsmiSortAscending;
    private System.Windows.Forms.ToolStripMenuItem tsmiSortDescending;
    private System.Windows.Forms.Button btnSort;
    private System.Windows.Forms.ToolStripMenuItem tsmiTimestamp;
    private System.Windows.Forms.ToolStripMenuItem tsmiTimestampPublished;
    private System.Windows.Forms.ToolStripMenuItem tsmiTimestampUpdated;
    private System.Windows.Forms.ToolStripMenuItem tsmiActive;
    private System.Windows.Forms.TabPage tabPageMaintenance;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnLoad;
    private System.Windows.Forms.Label labelRestore;
    private System.Windows.Forms.Button btnRestoreFromBackup;
    private System.Windows.Forms.Label labelSave;
    private System.Windows.Forms.Label labelLoad;

    /// <summary>
    /// The entries being edited, in display order. Every handler that indexes it with
    /// chklstFeeds.SelectedIndex depends on Initialize keeping rows and entries aligned.
    /// </summary>
    private List<FeedBase> _list;
    /// <summary>
    /// Used only to fill FeedSourcesDialog.
    /// </summary>
    private List<NewsFeed> _listNewsFeeds;
    /// <summary>
    /// The NewsFeed under the last right-click, or null. The heading and active toggles reset it to
    /// null after use.
    /// </summary>
    private FeedBase _contextMenuItem;
    /// <summary>
    /// Full path of the backup file in the application data folder; its file name depends on
    /// isMultiFeedsFile.
    /// </summary>
    private string _backup;

    /// <summary>
    /// The caller's list is kept by reference, so edits change that same object until a restore
    /// from backup replaces _list.
    /// </summary>
    public FeedListForm(List<FeedBase> list, List<NewsFeed> listNewsFeeds, bool readOnlyMode, bool okEnabled, bool isMultiFeedsFile)
        : base(readOnlyMode, okEnabled)
    {
        InitializeComponent();

        // This replaces the Hand cursor set in InitializeComponent, so it has to come after that
        // call.
        picFeedSources.Cursor = AppHelper.GetHelpCursor();

        _list = list;
        _listNewsFeeds = listNewsFeeds;
        _backup = AppHelper.Ensured(Path.Combine(AppHelper.EnsureFolderPathAppEnd(AppHelper.GetAppDataLocation()), AppHelper.AutoBackupMultiFeedsFileName(isMultiFeedsFile)));

        // Needs _list to be assigned first, because it builds the rows from it.
        Initialize();

        ActiveControl = txtFeedUrl;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.btnShowInBrowser = new System.Windows.Forms.Button();
        this.btnDelete = new System.Windows.Forms.Button();
        this.btnDown = new System.Windows.Forms.Button();
        this.btnUp = new System.Windows.Forms.Button();
        this.lblUrl = new System.Windows.Forms.Label();
        this.txtFeedUrl = new System.Windows.Forms.TextBox();
        this.btnTest = new System.Windows.Forms.Button();
        this.chklstFeeds = new System.Windows.Forms.CheckedListBox();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiCheckAll = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiUncheckAll = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.tsmiHeading = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiActive = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiTimestamp = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiTimestampPublished = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiTimestampUpdated = new System.Windows.Forms.ToolStripMenuItem();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.picFeedSources = new System.Windows.Forms.PictureBox();
        this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiSortAscending = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSortDescending = new System.Windows.Forms.ToolStripMenuItem();
        this.btnSort = new System.Windows.Forms.Button();
        this.tabPageMaintenance = new System.Windows.Forms.TabPage();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnLoad = new System.Windows.Forms.Button();
        this.labelRestore = new System.Windows.Forms.Label();
        this.btnRestoreFromBackup = new System.Windows.Forms.Button();
        this.labelSave = new System.Windows.Forms.Label();
        this.labelLoad = new System.Windows.Forms.Label();
        this.tabControl.SuspendLayout();
        this.tabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
        this.contextMenuStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picFeedSources)).BeginInit();
        this.contextMenuStrip2.SuspendLayout();
        this.tabPageMaintenance.SuspendLayout();
        this.SuspendLayout();
        // 
        // okButton
        // 
        this.okButton.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.okButton.Location = new System.Drawing.Point(228, 334);
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        // 
        // cancelButton
        // 
        this.cancelButton.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cancelButton.Location = new System.Drawing.Point(309, 334);
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageMaintenance);
        this.tabControl.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tabControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.tabControl.Size = new System.Drawing.Size(376, 320);
        this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
        this.tabControl.Controls.SetChildIndex(this.tabPageMaintenance, 0);
        this.tabControl.Controls.SetChildIndex(this.tabPage, 0);
        // 
        // tabPage
        // 
        this.tabPage.Controls.Add(this.btnSort);
        this.tabPage.Controls.Add(this.btnShowInBrowser);
        this.tabPage.Controls.Add(this.btnDelete);
        this.tabPage.Controls.Add(this.btnDown);
        this.tabPage.Controls.Add(this.btnUp);
        this.tabPage.Controls.Add(this.lblUrl);
        this.tabPage.Controls.Add(this.txtFeedUrl);
        this.tabPage.Controls.Add(this.btnTest);
        this.tabPage.Controls.Add(this.chklstFeeds);
        this.tabPage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.tabPage.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.tabPage.Size = new System.Drawing.Size(368, 294);
        this.tabPage.Text = ResourceDecoder.GetString(1673246189);
        // 
        // helpPictureBox
        // 
        this.helpPictureBox.Font = new System.Drawing.Font(ResourceDecoder.GetString(1673241853), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.helpPictureBox.Location = new System.Drawing.Point(364, 6);
        this.toolTip.SetToolTip(this.helpPictureBox, ResourceDecoder.GetString(1673241732));
        this.helpPictureBox.Click += new System.EventHandler(this.picHelp_Click);
        // 
        // btnShowInBrowser
        // 
        this.btnShowInBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnShowInBrowser.Location = new System.Drawing.Point(287, 127);
        this.btnShowInBrowser.Size = new System.Drawing.Size(75, 23);
        this.btnShowInBrowser.TabIndex = 6;
        this.btnShowInBrowser.Text = ResourceDecoder.GetString(1673246733);
        this.toolTip.SetToolTip(this.btnShowInBrowser, ResourceDecoder.GetString(1673246750));
        this.btnShowInBrowser.UseVisualStyleBackColor = true;
        this.btnShowInBrowser.Click += new System.EventHandler(this.btnShowInBrowser_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnDelete.Location = new System.Drawing.Point(287, 97);
        this.btnDelete.Size = new System.Drawing.Size(75, 23);
        this.btnDelete.TabIndex = 5;
        this.btnDelete.Text = ResourceDecoder.GetString(1673247168);
        this.toolTip.SetToolTip(this.btnDelete, ResourceDecoder.GetString(1673247186));
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // btnDown
        // 
        this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnDown.Location = new System.Drawing.Point(287, 37);
        this.btnDown.Size = new System.Drawing.Size(75, 23);
        this.btnDown.TabIndex = 3;
        this.btnDown.Text = ResourceDecoder.GetString(1673247109);
        this.toolTip.SetToolTip(this.btnDown, ResourceDecoder.GetString(1673247124));
        this.btnDown.UseVisualStyleBackColor = true;
        this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
        // 
        // btnUp
        // 
        this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnUp.Location = new System.Drawing.Point(287, 7);
        this.btnUp.Size = new System.Drawing.Size(75, 23);
        this.btnUp.TabIndex = 2;
        this.btnUp.Text = ResourceDecoder.GetString(1673247049);
        this.toolTip.SetToolTip(this.btnUp, ResourceDecoder.GetString(1673247066));
        this.btnUp.UseVisualStyleBackColor = true;
        this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
        // 
        // lblUrl
        // 
        this.lblUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblUrl.AutoSize = true;
        this.lblUrl.Location = new System.Drawing.Point(7, 268);
        this.lblUrl.Size = new System.Drawing.Size(30, 13);
        this.lblUrl.TabIndex = 5;
        this.lblUrl.Text = ResourceDecoder.GetString(1673247089);
        // 
        // txtFeedUrl
        // 
        this.txtFeedUrl.AcceptsReturn = true;
        this.txtFeedUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.txtFeedUrl.AutoCompleteCustomSource.AddRange(new string[] {
        ResourceDecoder.GetString(1673244728),
        ResourceDecoder.GetString(1673242683),
        ResourceDecoder.GetString(1673246981)});
        this.txtFeedUrl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        this.txtFeedUrl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.txtFeedUrl.Location = new System.Drawing.Point(42, 265);
        this.txtFeedUrl.Size = new System.Drawing.Size(239, 21);
        this.txtFeedUrl.TabIndex = 10;
        this.txtFeedUrl.WordWrap = false;
        this.txtFeedUrl.TextChanged += new System.EventHandler(this.txtFeedUrl_TextChanged);
        this.txtFeedUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFeedUrl_KeyDown);
        // 
        // btnTest
        // 
        this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnTest.Location = new System.Drawing.Point(287, 265);
        this.btnTest.Size = new System.Drawing.Size(75, 23);
        this.btnTest.TabIndex = 11;
        this.btnTest.Text = ResourceDecoder.GetString(1673246999);
        this.toolTip.SetToolTip(this.btnTest, ResourceDecoder.GetString(1673247020));
        this.btnTest.UseVisualStyleBackColor = true;
        this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
        // 
        // chklstFeeds
        // 
        this.chklstFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.chklstFeeds.ContextMenuStrip = this.contextMenuStrip1;
        this.chklstFeeds.FormattingEnabled = true;
        this.chklstFeeds.HorizontalScrollbar = true;
        this.chklstFeeds.Location = new System.Drawing.Point(7, 7);
        this.chklstFeeds.ScrollAlwaysVisible = true;
        this.chklstFeeds.Size = new System.Drawing.Size(273, 244);
        this.chklstFeeds.TabIndex = 1;
        this.toolTip.SetToolTip(this.chklstFeeds, ResourceDecoder.GetString(1673247429));
        this.chklstFeeds.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklstFeeds_ItemCheck);
        this.chklstFeeds.SelectedIndexChanged += new System.EventHandler(this.chklstFeeds_SelectedIndexChanged);
        this.chklstFeeds.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chklstFeeds_MouseDown);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiCheckAll,
        this.tsmiUncheckAll,
        this.toolStripSeparator1,
        this.tsmiHeading,
        this.tsmiActive,
        this.tsmiTimestamp});
        this.contextMenuStrip1.Size = new System.Drawing.Size(262, 120);
        this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
        // 
        // tsmiCheckAll
        // 
        this.tsmiCheckAll.Size = new System.Drawing.Size(261, 22);
        this.tsmiCheckAll.Text = ResourceDecoder.GetString(1673247473);
        this.tsmiCheckAll.Click += new System.EventHandler(this.tsmiCheckAll_Click);
        // 
        // tsmiUncheckAll
        // 
        this.tsmiUncheckAll.Size = new System.Drawing.Size(261, 22);
        this.tsmiUncheckAll.Text = ResourceDecoder.GetString(1673247360);
        this.tsmiUncheckAll.Click += new System.EventHandler(this.tsmiUncheckAll_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Size = new System.Drawing.Size(258, 6);
        // 
        // tsmiHeading
        // 
        this.tsmiHeading.Size = new System.Drawing.Size(261, 22);
        this.tsmiHeading.Text = ResourceDecoder.GetString(1673247406);
        this.tsmiHeading.Click += new System.EventHandler(this.tsmiHeading_Click);
        // 
        // tsmiActive
        // 
        this.tsmiActive.Size = new System.Drawing.Size(261, 22);
        this.tsmiActive.Text = ResourceDecoder.GetString(1673247300);
        this.tsmiActive.Click += new System.EventHandler(this.tsmiActive_Click);
        // 
        // tsmiTimestamp
        // 
        this.tsmiTimestamp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiTimestampPublished,
        this.tsmiTimestampUpdated});
        this.tsmiTimestamp.Size = new System.Drawing.Size(261, 22);
        this.tsmiTimestamp.Text = ResourceDecoder.GetString(1673247342);
        // 
        // tsmiTimestampPublished
        // 
        this.tsmiTimestampPublished.Size = new System.Drawing.Size(155, 22);
        this.tsmiTimestampPublished.Text = ResourceDecoder.GetString(1673247352);
        this.tsmiTimestampPublished.Click += new System.EventHandler(this.tsmiTimestampPublished_Click);
        // 
        // tsmiTimestampUpdated
        // 
        this.tsmiTimestampUpdated.Size = new System.Drawing.Size(155, 22);
        this.tsmiTimestampUpdated.Text = ResourceDecoder.GetString(1673247235);
        this.tsmiTimestampUpdated.Click += new System.EventHandler(this.tsmiTimestampUpdated_Click);
        // 
        // openFileDialog1
        // 
        this.openFileDialog1.Filter = ResourceDecoder.GetString(1673247248);
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.Filter = ResourceDecoder.GetString(1673247248);
        // 
        // picFeedSources
        // 
        this.picFeedSources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.picFeedSources.BackColor = System.Drawing.Color.Transparent;
        this.picFeedSources.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picFeedSources.Image = ImageResources.LoadFeedSourcesImage();
        this.picFeedSources.Location = new System.Drawing.Point(340, 6);
        this.picFeedSources.Size = new System.Drawing.Size(17, 17);
        this.picFeedSources.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.picFeedSources.TabIndex = 104;
        this.picFeedSources.TabStop = false;
        this.toolTip.SetToolTip(this.picFeedSources, ResourceDecoder.GetString(1673247626));
        this.picFeedSources.Click += new System.EventHandler(this.picFeedSources_Click);
        // 
        // contextMenuStrip2
        // 
        this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsmiSortAscending,
        this.tsmiSortDescending});
        this.contextMenuStrip2.Size = new System.Drawing.Size(184, 48);
        // 
        // tsmiSortAscending
        // 
        this.tsmiSortAscending.Size = new System.Drawing.Size(183, 22);
        this.tsmiSortAscending.Text = ResourceDecoder.GetString(1673247662);
        this.tsmiSortAscending.Click += new System.EventHandler(this.tsmiSortAscending_Click);
        // 
        // tsmiSortDescending
        // 
        this.tsmiSortDescending.Size = new System.Drawing.Size(183, 22);
        this.tsmiSortDescending.Text = ResourceDecoder.GetString(1673247675);
        this.tsmiSortDescending.Click += new System.EventHandler(this.tsmiSortDescending_Click);
        // 
        // btnSort
        // 
        this.btnSort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSort.ContextMenuStrip = this.contextMenuStrip2;
        this.btnSort.Location = new System.Drawing.Point(286, 67);
        this.btnSort.Size = new System.Drawing.Size(75, 23);
        this.btnSort.TabIndex = 4;
        this.btnSort.Text = ResourceDecoder.GetString(1673247552);
        this.btnSort.UseVisualStyleBackColor = true;
        this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
        // 
        // tabPageMaintenance
        // 
        this.tabPageMaintenance.Controls.Add(this.btnSave);
        this.tabPageMaintenance.Controls.Add(this.btnLoad);
        this.tabPageMaintenance.Controls.Add(this.labelRestore);
        this.tabPageMaintenance.Controls.Add(this.btnRestoreFromBackup);
        this.tabPageMaintenance.Controls.Add(this.labelSave);
        this.tabPageMaintenance.Controls.Add(this.labelLoad);
        this.tabPageMaintenance.Location = new System.Drawing.Point(4, 22);
        this.tabPageMaintenance.Size = new System.Drawing.Size(368, 294);
        this.tabPageMaintenance.TabIndex = 1;
        this.tabPageMaintenance.Text = ResourceDecoder.GetString(1673247572);
        this.tabPageMaintenance.UseVisualStyleBackColor = true;
        // 
        // btnSave
        // 
        this.btnSave.Location = new System.Drawing.Point(141, 71);
        this.btnSave.Size = new System.Drawing.Size(75, 23);
        this.btnSave.TabIndex = 2040;
        this.btnSave.Text = ResourceDecoder.GetString(1673247584);
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnLoad
        // 
        this.btnLoad.Location = new System.Drawing.Point(141, 14);
        this.btnLoad.Size = new System.Drawing.Size(75, 23);
        this.btnLoad.TabIndex = 2020;
        this.btnLoad.Text = ResourceDecoder.GetString(1673247503);
        this.btnLoad.UseVisualStyleBackColor = true;
        this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
        // 
        // labelRestore
        // 
        this.labelRestore.AutoSize = true;
        this.labelRestore.Location = new System.Drawing.Point(16, 133);
        this.labelRestore.Size = new System.Drawing.Size(102, 13);
        this.labelRestore.TabIndex = 2050;
        this.labelRestore.Text = ResourceDecoder.GetString(1673247518);
        // 
        // btnRestoreFromBackup
        // 
        this.btnRestoreFromBackup.Enabled = false;
        this.btnRestoreFromBackup.Location = new System.Drawing.Point(141, 128);
        this.btnRestoreFromBackup.Size = new System.Drawing.Size(75, 23);
        this.btnRestoreFromBackup.TabIndex = 2060;
        this.btnRestoreFromBackup.Text = ResourceDecoder.GetString(1673247524);
        this.btnRestoreFromBackup.UseVisualStyleBackColor = true;
        this.btnRestoreFromBackup.Click += new System.EventHandler(this.btnRestoreFromBackup_Click);
        // 
        // labelSave
        // 
        this.labelSave.AutoSize = true;
        this.labelSave.Location = new System.Drawing.Point(16, 76);
        this.labelSave.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelSave.Size = new System.Drawing.Size(108, 13);
        this.labelSave.TabIndex = 2030;
        this.labelSave.Text = ResourceDecoder.GetString(1673247538);
        // 
        // labelLoad
        // 
        this.labelLoad.AutoSize = true;
        this.labelLoad.Location = new System.Drawing.Point(16, 19);
        this.labelLoad.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelLoad.Size = new System.Drawing.Size(120, 13);
        this.labelLoad.TabIndex = 2010;
        this.labelLoad.Text = ResourceDecoder.GetString(1673233621);
        // 
        // FeedListForm
        // 
        this.AcceptButton = null;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.ClientSize = new System.Drawing.Size(392, 365);
        this.Controls.Add(this.picFeedSources);
        this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        this.MinimumSize = new System.Drawing.Size(258, 365);
        this.Controls.SetChildIndex(this.tabControl, 0);
        this.Controls.SetChildIndex(this.cancelButton, 0);
        this.Controls.SetChildIndex(this.okButton, 0);
        this.Controls.SetChildIndex(this.helpPictureBox, 0);
        this.Controls.SetChildIndex(this.picFeedSources, 0);
        this.tabControl.ResumeLayout(false);
        this.tabPage.ResumeLayout(false);
        this.tabPage.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
        this.contextMenuStrip1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.picFeedSources)).EndInit();
        this.contextMenuStrip2.ResumeLayout(false);
        this.tabPageMaintenance.ResumeLayout(false);
        this.tabPageMaintenance.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Returns the current _list. After btnRestoreFromBackup_Click this is a different object from
    /// the one passed to the constructor.
    /// </summary>
    public List<FeedBase> GetFeedItems()
    {
        return _list;
    }

    /// <summary>
    /// Refills the list box from _list and refreshes the button states. BeginUpdate and EndUpdate
    /// suppress repainting while the rows are rebuilt.
    /// </summary>
    private void Initialize()
    {
        try
        {
            chklstFeeds.BeginUpdate();
            chklstFeeds.Items.Clear();

            foreach (FeedBase item in _list)
            {
                string text = item.Name;
                // Long names are shortened for display only. A 250-character name shows as its
                // first 197 characters plus a decoded suffix; the entry's Name is not changed.
                if (text.Length > 200)
                {
                    text = text.Substring(0, 197) + ResourceDecoder.GetString(1673248134);
                }

                // Headings and inactive entries get a decoded prefix so they stand apart in the
                // list.
                if (item.IsHeading() || !item.IsActive())
                {
                    text = ResourceDecoder.GetString(1673233654) + text;
                }
                chklstFeeds.Items.Add(text, item.IsChecked());
            }
        }
        finally
        {
            // In finally so repainting resumes even if an entry throws, for example a null Name
            // failing at text.Length.
            chklstFeeds.EndUpdate();
        }

        // Clearing the items drops the selection, so the button states are recomputed afterwards.
        InitializeButtons();
    }

    private bool IsNewUrl(string url)
    {
        bool ret = true;
        url = url.Trim();

        foreach (FeedBase item in _list)
        {
            NewsFeed nf = item as NewsFeed;
            if (nf != null && nf.GetFeedUrl().Trim().Equals(url, StringComparison.OrdinalIgnoreCase))
            {
                ret = false;
                break;
            }
        }

        return ret;
    }

    private void InitializeButtons()
    {
        // With 3 rows and row 2 selected, Up is enabled and Down is not. With no selection, Up,
        // Down, Delete and Show in browser are all disabled. Save needs at least one entry and
        // Sort needs two.
        btnTest.Enabled = (txtFeedUrl.Text.Trim().Length > 0);
        btnUp.Enabled = (chklstFeeds.SelectedIndex > 0);
        btnDown.Enabled = ((chklstFeeds.SelectedIndex > -1) &
                           (chklstFeeds.SelectedIndex < chklstFeeds.Items.Count - 1));
        btnDelete.Enabled = chklstFeeds.SelectedIndex > -1;
        btnShowInBrowser.Enabled = chklstFeeds.SelectedIndex > -1;
        btnSave.Enabled = (_list.Count > 0);
        btnSort.Enabled = (_list.Count > 1);
    }

    /// <summary>
    /// Copies the selected feed's URL into the text box, or clears it for other entry types.
    /// Setting Text also raises txtFeedUrl_TextChanged.
    /// </summary>
    private void chklstFeeds_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (chklstFeeds.SelectedIndex != -1)
        {
            if (_list[chklstFeeds.SelectedIndex] is NewsFeed)
            {
                txtFeedUrl.Text = ((NewsFeed)_list[chklstFeeds.SelectedIndex]).GetFeedUrl();
            }
            else
            {
                txtFeedUrl.Text = string.Empty;
            }
        }
        InitializeButtons();
    }
    private void btnTest_Click(object sender, EventArgs e)
    {
        Test();
    }

    /// <summary>
    /// Adds a feed from the text box URL. It refreshes a trial NewsFeed, handles authentication,
    /// may fall back to link discovery, asks the user about errors, and finally rebuilds the list
    /// if anything was added.
    /// </summary>
    private void Test()
    {
        AppHelper.LogEnter(ResourceDecoder.GetString(1673233549), false);

        Cursor previousCursor = Cursor;
        try
        {
            Cursor = Cursors.WaitCursor;

            // Normalised before the duplicate check so that the comparison uses the same form that
            // is stored.
            string url = AddHttpIfNecessary(txtFeedUrl.Text);

            // The duplicate prompt appears only when the URL is already present; answering No ends
            // Test with nothing added.
            if (IsNewUrl(url) || MessageBox.Show(ResourceDecoder.GetString(1673233570), ResourceDecoder.GetString(1673233488), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                bool isValid = true;
                bool willAddFeed = false;
                bool retry = false;
                bool wasValid = false;

                // The same testFeed instance is given to CredentialsDialog and refreshed again on
                // each retry.
                NewsFeed testFeed = new NewsFeed(url, true);
                TickerSettings settings;
                EntryStore store;
                FeedContext context;
                do
                {
                    retry = false;

                    // Each attempt gets fresh text-only settings and a new EntryStore, so no state
                    // from a failed attempt carries over.
                    settings = new TickerSettings();
                    settings.SetFeedTitleFormat(FeedTitleFormat.TextOnly);
                    settings.SetFeedItemFormat(FeedItemFormat.TextOnly);

                    store = new EntryStore();

                    context = new FeedContext(settings, store);
                    testFeed.Refresh(context);

                    // Only an HTTP 401 inside a protocol-error WebException offers the credentials
                    // dialog. Cancelling it ends the loop with the 401 error still recorded.
                    if (testFeed.GetLastError() != null &&
                        testFeed.GetLastError() is WebException &&
                        ((WebException)testFeed.GetLastError()).Response is HttpWebResponse &&
                        ((WebException)testFeed.GetLastError()).Status == WebExceptionStatus.ProtocolError &&
                        ((HttpWebResponse)((WebException)testFeed.GetLastError()).Response).StatusCode == HttpStatusCode.Unauthorized)
                    {
                        using (CredentialsDialog dlg = new CredentialsDialog(testFeed, false))
                        {
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                retry = true;
                            }
                        }
                    }
                }
                while (retry);

                // Link discovery is tried when the refresh failed or the format could not be
                // recognised.
                bool willTestFile = (testFeed.GetLastError() != null) || (testFeed.GetFeedFormat() == NewsFeed.NewsFeedTypeEnum.Unknown);
                if (testFeed.GetLastError() != null &&
                    testFeed.GetLastError() is WebException)
                {
                    // A connection failure, a 404, a 401, or a protocol error with no
                    // HttpWebResponse skips link discovery and goes straight to the error prompt.
                    if (((WebException)testFeed.GetLastError()).Status == WebExceptionStatus.ConnectFailure)
                    {
                        willTestFile = false;
                    }

                    if (((WebException)testFeed.GetLastError()).Status == WebExceptionStatus.ProtocolError)
                    {
                        if (!(((WebException)testFeed.GetLastError()).Response is HttpWebResponse) ||
                            ((HttpWebResponse)((WebException)testFeed.GetLastError()).Response).StatusCode == HttpStatusCode.NotFound ||
                            ((HttpWebResponse)((WebException)testFeed.GetLastError()).Response).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            willTestFile = false;
                        }
                    }
                }

                // Holds any exception from link discovery so it can be reported in place of the
                // feed's own error.
                Exception ex = null;
                if (willTestFile)
                {
                    try
                    {
                        using (LinkPickerDialog dlg = new LinkPickerDialog(url))
                        {
                            // Finding links means the URL itself is not added (isValid false), and
                            // wasValid stops the feed's own error from being reported. A single
                            // candidate is added without a dialog; with several, everything
                            // GetCandidates returns is added only if the dialog ends with OK.
                            if (dlg.FetchLinks() > 0)
                            {
                                wasValid = true;
                                isValid = false;

                                if (dlg.GetCandidates().Count == 1)
                                {
                                    willAddFeed = true;
                                    _list.Add(dlg.GetCandidates()[0]);
                                }
                                else
                                {
                                    if (dlg.ShowDialog() == DialogResult.OK)
                                    {
                                        foreach (NewsFeed nf in dlg.GetCandidates())
                                        {
                                            _list.Add(nf);
                                        }
                                        willAddFeed = true;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        ex = exc;
                    }
                }

                // Asks whether to keep the URL after a failure. Answering Yes leaves isValid true,
                // so the failing testFeed is still added. If FetchLinks finds nothing and there
                // was no error, for example with an Unknown format, testFeed is added without any
                // prompt.
                if ((!wasValid && testFeed.GetLastError() != null) || ex != null)
                {
                    Exception exception;
                    if (ex != null)
                    {
                        exception = ex;
                    }
                    else
                    {
                        exception = testFeed.GetLastError();
                    }

                    string message = exception.Message;

                    // XML parse errors are shown as one of two decoded messages, chosen by whether
                    // the upper-cased message contains a decoded marker.
                    if (exception is XmlException)
                    {
                        if (exception.Message.ToUpper(CultureInfo.InvariantCulture).Contains(ResourceDecoder.GetString(1673233532)))
                        {
                            message = ResourceDecoder.GetString(1673233418);
                        }
                        else
                        {
                            message = ResourceDecoder.GetString(1673233862);
                        }
                    }

                    if (MessageBox.Show(ResourceDecoder.GetString(1673233894) + Environment.NewLine + Environment.NewLine +
                                        message, ResourceDecoder.GetString(1673233809), MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        isValid = false;
                    }
                }

                if (isValid)
                {
                    _list.Add(testFeed);
                    willAddFeed = true;
                }

                // Selects the last row, which is the newest entry. When several candidates were
                // added, that is the last one.
                if (willAddFeed)
                {
                    Initialize();

                    chklstFeeds.SelectedIndex = chklstFeeds.Items.Count - 1;
                    txtFeedUrl.Text = string.Empty;
                }
            }
        }
        finally
        {
            Cursor = previousCursor;
        }

        AppHelper.LogExit();
    }

    private void txtFeedUrl_TextChanged(object sender, EventArgs e)
    {
        InitializeButtons();
    }

    /// <summary>
    /// Keeps the selection at the same position. Deleting row 2 of 3 selects the new row 1.
    /// Deleting the only row sets SelectedIndex to -1, which clears the selection.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        int index = chklstFeeds.SelectedIndex;
        _list.RemoveAt(index);

        Initialize();

        if (index < chklstFeeds.Items.Count)
        {
            chklstFeeds.SelectedIndex = index;
        }
        else
        {
            chklstFeeds.SelectedIndex = chklstFeeds.Items.Count - 1;
        }

        txtFeedUrl.Text = string.Empty;
    }

    /// <summary>
    /// ItemCheck fires before the list box stores the change, so the handler reads e.NewValue
    /// rather than the current state.
    /// </summary>
    private void chklstFeeds_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        _list[e.Index].SetChecked(e.NewValue == CheckState.Checked);
    }

    /// <summary>
    /// Runs only when index &gt; 0 (see InitializeButtons), so index - 1 is always valid. With 4
    /// rows, selecting row 2 moves that entry to row 1 and the selection follows it.
    /// </summary>
    private void btnUp_Click(object sender, EventArgs e)
    {
        int index = chklstFeeds.SelectedIndex;
        FeedBase item = _list[index];
        _list.RemoveAt(index);
        _list.Insert(index - 1, item);
        Initialize();

        chklstFeeds.SelectedIndex = index - 1;
    }

    /// <summary>
    /// After RemoveAt the list has one entry fewer. Because index &lt; Count - 1 before the
    /// removal, index + 1 is at most the new Count; from 4 rows, row 2 is inserted at 3, the end.
    /// </summary>
    private void btnDown_Click(object sender, EventArgs e)
    {
        int index = chklstFeeds.SelectedIndex;
        FeedBase item = _list[index];
        _list.RemoveAt(index);
        _list.Insert(index + 1, item);
        Initialize();

        chklstFeeds.SelectedIndex = index + 1;
    }

    /// <summary>
    /// Enter runs Test only when the text is not blank, and marks the key as handled.
    /// </summary>
    private void txtFeedUrl_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return && txtFeedUrl.Text.Trim().Length > 0)
        {
            Test();
            e.Handled = true;
        }
    }

    private void btnShowInBrowser_Click(object sender, EventArgs e)
    {
        if (_list[chklstFeeds.SelectedIndex] is NewsFeed)
        {
            AppHelper.OpenLink(((NewsFeed)_list[chklstFeeds.SelectedIndex]).GetFeedUrl(), this);
        }
    }

    /// <summary>
    /// Trims the input. If it is longer than 3 characters and characters 1–2 equal one decoded
    /// marker, it prepends one decoded prefix. Otherwise, if a second decoded marker appears
    /// nowhere in it (ignoring case), it prepends another decoded prefix. Both prefixes are also in
    /// the text box's autocomplete list.
    /// </summary>
    private static string AddHttpIfNecessary(string s)
    {
        s = s.Trim();
        if (s.Length > 3 && s.Substring(1, 2) == ResourceDecoder.GetString(1673233829))
        {
            s = ResourceDecoder.GetString(1673246981) + s;
        }
        else if (s.IndexOf(ResourceDecoder.GetString(1673244706), StringComparison.OrdinalIgnoreCase) == -1)
        {
            s = ResourceDecoder.GetString(1673244728) + s;
        }

        return s;
    }

    private void picHelp_Click(object sender, EventArgs e)
    {
        AppHelper.OpenLink(AppHelper.GetWebsiteUrl(), this);
    }

    /// <summary>
    /// Imports only NewsFeed entries whose URL is new. IsNewUrl checks against _list as it grows,
    /// so a URL repeated inside the file is added once; n counts the additions shown in the
    /// message.
    /// </summary>
    private void btnLoad_Click(object sender, EventArgs e)
    {
        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                List<FeedBase> listToLoad = OpmlFile.Load(openFileDialog1.FileName, false, true, true);
                int n = 0;

                foreach (FeedBase item in listToLoad)
                {
                    NewsFeed nf = item as NewsFeed;
                    if (nf != null && IsNewUrl(nf.GetFeedUrl()))
                    {
                        _list.Add(item);
                        n++;
                    }
                }

                Initialize();
                MessageBox.Show(string.Format(CultureInfo.CurrentCulture, ResourceDecoder.GetString(1673233852), n), ResourceDecoder.GetString(1673233730), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceDecoder.GetString(1673233775) + Environment.NewLine + Environment.NewLine + ex.Message, ResourceDecoder.GetString(1673233730), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Sets Default rather than restoring the earlier cursor.
                Cursor = Cursors.Default;
            }
        }

    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Writes every entry in _list, including unchecked ones and headings, in list
                // order.
                OpmlFile.Save(saveFileDialog1.FileName, _list, true, false);
                MessageBox.Show(ResourceDecoder.GetString(1673233667),
                                ResourceDecoder.GetString(1673233709), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceDecoder.GetString(1673233722) + Environment.NewLine + Environment.NewLine + ex.Message,
                                ResourceDecoder.GetString(1673233709), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }

    private void picFeedSources_Click(object sender, EventArgs e)
    {
        // The dialog's result is not used; it only displays _listNewsFeeds.
        using (FeedSourcesDialog dialog = new FeedSourcesDialog(_listNewsFeeds))
        {
            dialog.ShowDialog();
        }
    }

    private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // _contextMenuItem is set only by a right-click on a news feed row, so the per-item
        // entries stay disabled after a click on empty space or on another entry type.
        if (_contextMenuItem == null)
        {
            tsmiHeading.Enabled = false;
            tsmiActive.Enabled = false;
            tsmiTimestamp.Enabled = false;
        }
        else
        {
            // The check marks mirror the entry's current heading and active state at the moment
            // the menu opens.
            tsmiHeading.Enabled = true;
            tsmiHeading.Checked = _contextMenuItem.IsHeading();
            tsmiActive.Enabled = true;
            tsmiActive.Checked = _contextMenuItem.IsActive();

            try
            {
                NewsFeed newsFeed = _contextMenuItem as NewsFeed;
                // The timestamp submenu is enabled only for Atom feeds, and exactly one of its two
                // items is checked.
                if (newsFeed != null && newsFeed.GetFeedFormat() == NewsFeed.NewsFeedTypeEnum.Atom)
                {
                    tsmiTimestamp.Enabled = true;
                    if (newsFeed.GetTimestampKind() == NewsFeed.NewsFeedTimestampEnum.Updated)
                    {
                        tsmiTimestampUpdated.Checked = true;
                        tsmiTimestampPublished.Checked = false;
                    }
                    else
                    {
                        tsmiTimestampUpdated.Checked = false;
                        tsmiTimestampPublished.Checked = true;
                    }
                }
                else
                {
                    tsmiTimestamp.Enabled = false;
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Toggles the heading flag and rebuilds the list. The entry is reselected by reference, since
    /// its row text changed. Clearing _contextMenuItem means the next menu needs a new right-click.
    /// </summary>
    private void tsmiHeading_Click(object sender, EventArgs e)
    {
        if (_contextMenuItem != null)
        {
            _contextMenuItem.SetHeading(!_contextMenuItem.IsHeading());
            Initialize();

            try
            {
                chklstFeeds.SelectedIndex = _list.IndexOf(_contextMenuItem);
            }
            catch
            {
            }
            _contextMenuItem = null;
        }
    }

    /// <summary>
    /// Fires before the context menu opens, so contextMenuStrip1_Opening sees the entry that was
    /// clicked. A right-click below the last row gives index -1 and leaves the selection unchanged.
    /// </summary>
    private void chklstFeeds_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            int index = chklstFeeds.IndexFromPoint(e.Location);
            if (index != -1)
            {
                chklstFeeds.SelectedIndex = index;
            }

            try
            {
                if (index != -1 && (_list[index] is NewsFeed))
                {
                    _contextMenuItem = _list[index];
                }
                else
                {
                    _contextMenuItem = null;
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// The rebuild clears the selection, so the previous index is saved and reapplied. The same
    /// applies in tsmiUncheckAll_Click.
    /// </summary>
    private void tsmiCheckAll_Click(object sender, EventArgs e)
    {
        foreach (FeedBase item in _list)
        {
            item.SetChecked(true);
        }
        int selectedIndex = chklstFeeds.SelectedIndex;
        Initialize();
        chklstFeeds.SelectedIndex = selectedIndex;
    }

    private void tsmiUncheckAll_Click(object sender, EventArgs e)
    {
        foreach (FeedBase item in _list)
        {
            item.SetChecked(false);
        }
        int selectedIndex = chklstFeeds.SelectedIndex;
        Initialize();
        chklstFeeds.SelectedIndex = selectedIndex;
    }

    /// <summary>
    /// Uses culture-sensitive string comparison of Name. The descending version swaps the
    /// arguments. List.Sort is not stable, so entries with equal names may change order.
    /// </summary>
    private static int SortUsingAsc(FeedBase item1, FeedBase item2)
    {
        return item1.Name.CompareTo(item2.Name);
    }

    private static int SortUsingDesc(FeedBase item1, FeedBase item2)
    {
        return item2.Name.CompareTo(item1.Name);
    }

    private void tsmiSortAscending_Click(object sender, EventArgs e)
    {
        Cursor previousCursor = Cursor;
        try
        {
            Cursor = Cursors.WaitCursor;
            _list.Sort(SortUsingAsc);
            Initialize();
        }
        finally
        {
            Cursor = previousCursor;
        }
    }

    private void tsmiSortDescending_Click(object sender, EventArgs e)
    {
        Cursor previousCursor = Cursor;
        try
        {
            Cursor = Cursors.WaitCursor;
            _list.Sort(SortUsingDesc);
            Initialize();
        }
        finally
        {
            Cursor = previousCursor;
        }
    }

    /// <summary>
    /// Opens the sort menu just below the button; a right-click opens the same menu through its
    /// ContextMenuStrip.
    /// </summary>
    private void btnSort_Click(object sender, EventArgs e)
    {
        contextMenuStrip2.Show(btnSort, new Point(0, btnSort.Height));
    }

    /// <summary>
    /// Only changes the Atom timestamp choice; the row text does not change, so no rebuild is
    /// needed.
    /// </summary>
    private void tsmiTimestampUpdated_Click(object sender, EventArgs e)
    {
        NewsFeed newsFeed = _contextMenuItem as NewsFeed;
        if (newsFeed != null &&
            newsFeed.GetFeedFormat() == NewsFeed.NewsFeedTypeEnum.Atom)
        {
            newsFeed.SetTimestampKind(NewsFeed.NewsFeedTimestampEnum.Updated);
        }
    }

    private void tsmiTimestampPublished_Click(object sender, EventArgs e)
    {
        NewsFeed newsFeed = _contextMenuItem as NewsFeed;
        if (newsFeed != null &&
            newsFeed.GetFeedFormat() == NewsFeed.NewsFeedTypeEnum.Atom)
        {
            newsFeed.SetTimestampKind(NewsFeed.NewsFeedTimestampEnum.Published);
        }
    }

    /// <summary>
    /// Toggles the active flag, which changes the row prefix, and then reselects the entry by
    /// reference as tsmiHeading_Click does.
    /// </summary>
    private void tsmiActive_Click(object sender, EventArgs e)
    {
        if (_contextMenuItem != null)
        {
            _contextMenuItem.SetActive(!_contextMenuItem.IsActive());
            Initialize();

            try
            {
                chklstFeeds.SelectedIndex = _list.IndexOf(_contextMenuItem);
            }
            catch
            {
            }
            _contextMenuItem = null;
        }
    }

    /// <summary>
    /// After confirmation, which shows the file's last write time, replaces _list with a newly
    /// loaded list instead of merging. If loading throws, _list stays unchanged. A missing file
    /// disables the button and shows a warning.
    /// </summary>
    private void btnRestoreFromBackup_Click(object sender, EventArgs e)
    {
        if (File.Exists(_backup))
        {
            DateTime time = File.GetLastWriteTime(_backup);
            if (MessageBox.Show(ResourceDecoder.GetString(1673234158) + time.ToString() + ResourceDecoder.GetString(1673234058), ResourceDecoder.GetString(1673234050), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Cursor previousCursor = Cursor;
                try
                {
                    Cursor = Cursors.WaitCursor;
                    List<FeedBase> listFromFile = OpmlFile.Load(_backup, false, true, true);
                    _list = listFromFile;
                    Initialize();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ResourceDecoder.GetString(1673233775) + Environment.NewLine + Environment.NewLine + ex.Message, ResourceDecoder.GetString(1673234050), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = previousCursor;
                }
            }
        }
        else
        {
            btnRestoreFromBackup.Enabled = false;
            MessageBox.Show(ResourceDecoder.GetString(1673234094), ResourceDecoder.GetString(1673234050), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    /// <summary>
    /// Rechecks whether the backup file exists each time the maintenance tab is selected, because
    /// the restore button starts disabled.
    /// </summary>
    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (tabControl.SelectedTab == tabPageMaintenance)
        {
            Cursor previousCursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                btnRestoreFromBackup.Enabled = File.Exists(_backup);
            }
            finally
            {
                Cursor = previousCursor;
            }
        }
    }
}
