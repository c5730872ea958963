/*
 * Dialog that downloads one web page, scans its text for link fragments that pass a chain of
 * decoded regular-expression tests, and lists each address found as a checkable candidate.
 * FetchLinks fills the list box and _resources in the same order and pre-checks the first row. The
 * OK button stays enabled only while at least one row is checked. Clicking OK cuts _resources down
 * to the checked rows, so GetCandidates returns every found link before that and only the chosen
 * ones after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed class LinkPickerDialog: BaseForm
{
    string                          _pageUrl;
    /// <summary>
    /// Parallel to the list box rows: row i describes _resources[i].
    /// </summary>
    List<FeedBase>                  _resources;
    IContainer                      _components;
    private CheckedListBox          _checkedListBoxResources;
    private Label                   _labelResources;

    /// <summary>
    /// The list stays empty until FetchLinks is called.
    /// </summary>
    public LinkPickerDialog(string pageUrl) : base(false, true)
    {
        InitializeComponent();
        _resources = new List<FeedBase>();
        _pageUrl = pageUrl;
    }

    /// <summary>
    /// Returns how many candidates were added; errors from the web request or response are not
    /// caught here and reach the caller.
    /// </summary>
    public int FetchLinks()
    {
        int retVal = 0;

        // Get data from URI
        WebRequest request               = AppHelper.CreateWebRequest(_pageUrl, null, false, false, true);
        using (WebResponse response = request.GetResponse())
        using (Stream stream = response.GetResponseStream())
        {
            StreamReader reader = new StreamReader(stream);

            try
            {
                string line;
                StringBuilder builder = new StringBuilder();

                while ((line = reader.ReadLine()) != null)
                {
                    builder.AppendLine(line);
                }
                line = builder.ToString();

                // Line breaks become spaces so the page is one line; the replacement below then
                // starts a new line at each occurrence of the decoded marker, so each fragment is
                // tested on its own.
                line = line.Replace('\n', ' ');
                line = line.Replace('\r', ' ');
                line = line.Replace(Environment.NewLine, ResourceDecoder.GetString(1673246165));
                line = line.Replace(ResourceDecoder.GetString(1673232615), Environment.NewLine + ResourceDecoder.GetString(1673232615));

                // Parse data
                StringReader stringReader = new StringReader(line);

                try
                {
                    string lineNotTrimmed;

                    while ((lineNotTrimmed = stringReader.ReadLine()) != null)
                    {
                        // remove the trailing and leading white spaces
                        var trimmedLine = lineNotTrimmed.Trim();

                        string url;

                        // A fragment is kept only if it passes every nested test in turn: the
                        // first pattern, then either of the next two, then one of two patterns or
                        // the upper-cased marker text, then the last; a failed test skips it
                        // silently.
                        if (Regex.IsMatch(trimmedLine, ResourceDecoder.GetString(1673232634), RegexOptions.IgnoreCase))
                        {
                            if (Regex.IsMatch(trimmedLine, ResourceDecoder.GetString(1673232522), RegexOptions.IgnoreCase) || Regex.IsMatch(trimmedLine, ResourceDecoder.GetString(1673232556), RegexOptions.IgnoreCase))
                            {
                                if (Regex.IsMatch(trimmedLine, ResourceDecoder.GetString(1673232563), RegexOptions.IgnoreCase) ||
                                    Regex.IsMatch(trimmedLine, ResourceDecoder.GetString(1673232489), RegexOptions.IgnoreCase) ||
                                    trimmedLine.ToUpperInvariant().Contains(ResourceDecoder.GetString(1673232414)))
                                {
                                    if (Regex.IsMatch(trimmedLine, ResourceDecoder.GetString(1673232404), RegexOptions.IgnoreCase))
                                    {
                                        url = null;
                                        // Group 1 of this pattern is the address; a fragment where
                                        // it is missing or empty adds nothing.
                                        Match match = Regex.Match(trimmedLine, ResourceDecoder.GetString(1673232417), RegexOptions.IgnoreCase);

                                        if (match.Success && match.Groups.Count > 0)
                                        {
                                            url = match.Groups[1].ToString();
                                        }

                                        if (!string.IsNullOrEmpty(url))
                                        {
                                            // Resolve a relative source against the page's address
                                            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
                                            {
                                                // HttpWebRequest.Address is the address that
                                                // actually answered, after any redirects, so
                                                // relative links resolve against it; for other
                                                // request types a relative link is kept as found.
                                                HttpWebRequest httpWebRequest = request as HttpWebRequest;

                                                if (httpWebRequest != null)
                                                {      
                                                    url = new Uri(httpWebRequest.Address, url).ToString();
                                                }
                                            }

                                            // Try to determine the text to show
                                            match = Regex.Match(trimmedLine, ResourceDecoder.GetString(1673232876), RegexOptions.IgnoreCase);

                                            NewsFeed resource;

                                            if (match.Success && match.Groups.Count > 0)
                                            {
                                                resource = new NewsFeed(url, true, match.Groups[1].ToString());
                                            }
                                            else
                                            {
                                                match = Regex.Match(trimmedLine, ResourceDecoder.GetString(1673232882), RegexOptions.IgnoreCase);

                                                if (match.Success && match.Groups.Count > 0)
                                                {
                                                    resource = new NewsFeed(url, true, match.Groups[1].ToString());
                                                }
                                                else
                                                {
                                                    resource = new NewsFeed(url, true);
                                                }
                                            }

                                            // A row shows the name together with the URL only when
                                            // the two differ; the row text is only for display and
                                            // is never parsed back.
                                            if (resource.Name != resource.GetFeedUrl())
                                            {
                                                _checkedListBoxResources.Items.Add(resource.Name + ResourceDecoder.GetString(1673245008) + resource.GetFeedUrl() + ResourceDecoder.GetString(1673245016));
                                            }
                                            else
                                            {
                                                _checkedListBoxResources.Items.Add(resource.GetFeedUrl());
                                            }

                                            _resources.Add(resource);
                                            retVal++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    stringReader.Dispose();
                }
            }
            finally
            {
                reader.Dispose();
            }
        }

        // Pre-checking the first row means OK starts enabled whenever anything was found.
        if (_checkedListBoxResources.Items.Count > 0)
        {
            _checkedListBoxResources.SetItemChecked(0, true);
        }

        CheckDownloadEnabled();
        return retVal;
    }

    /// <summary>
    /// Rows were added in the same order as _resources, so a checked row i selects _resources[i];
    /// the narrowed list then replaces the full one.
    /// </summary>
    void _buttonDownload_Click(object sender, EventArgs e)
    {
        List<FeedBase> newResources = new List<FeedBase>();

        for (int i = 0; i < _resources.Count; i++)
        {
            if (_checkedListBoxResources.CheckedItems.Contains(_checkedListBoxResources.Items[i]))
            {
                newResources.Add(_resources[i]);
            }
        }

        _resources = newResources;
    }

    /// <summary>
    /// Re-evaluates the OK button after a click may have toggled a row.
    /// </summary>
    void _checkedListBoxResources_MouseUp(object sender, MouseEventArgs e)
    {
        CheckDownloadEnabled();
    }

    /// <summary>
    /// By key-up the space bar has already changed the check state, as a click has by mouse-up.
    /// </summary>
    void _checkedListBoxResources_KeyUp(object sender, KeyEventArgs e)
    {
        CheckDownloadEnabled();
    }

    /// <summary>
    /// Because OK is disabled with nothing checked, the narrowed list built on OK always holds at
    /// least one candidate.
    /// </summary>
    void CheckDownloadEnabled()
    {
        okButton.Enabled = _checkedListBoxResources.CheckedItems.Count > 0;
    }

    /// <summary>
    /// Returns the live list rather than a copy; after OK it holds only the checked candidates.
    /// </summary>
    public List<FeedBase> GetCandidates()
    {
        return _resources;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && _components != null)
        {
            _components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the list box and label on the inherited tab page, wires OK to _buttonDownload_Click,
    /// and hooks the list box's mouse-up and key-up events to the enable check.
    /// </summary>
    private void InitializeComponent() {
        this._checkedListBoxResources = new System.Windows.Forms.CheckedListBox();
        this._labelResources = new System.Windows.Forms.Label();
        this.tabControl.SuspendLayout();
        this.tabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // okButton
        // 
        this.okButton.Location = new System.Drawing.Point(228, 305);
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.Click += new System.EventHandler(this._buttonDownload_Click);
        // 
        // cancelButton
        // 
        this.cancelButton.Location = new System.Drawing.Point(309, 305);
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        // 
        // tabControl
        // 
        this.tabControl.Size = new System.Drawing.Size(376, 291);
        // 
        // tabPage
        // 
        this.tabPage.Controls.Add(this._checkedListBoxResources);
        this.tabPage.Controls.Add(this._labelResources);
        this.tabPage.Size = new System.Drawing.Size(368, 265);
        this.tabPage.Text = ResourceDecoder.GetString(1673246189);
        // 
        // toolTip
        // 
        this.toolTip.SetToolTip(this.helpPictureBox, ResourceDecoder.GetString(1673241732));
        // 
        // helpPictureBox
        // 
        this.helpPictureBox.Visible = false;
        // 
        // _checkedListBoxResources
        // 
        this._checkedListBoxResources.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right);
        this._checkedListBoxResources.FormattingEnabled = true;
        this._checkedListBoxResources.HorizontalScrollbar = true;
        this._checkedListBoxResources.Location = new System.Drawing.Point(10, 24);
        this._checkedListBoxResources.Size = new System.Drawing.Size(346, 228);
        this._checkedListBoxResources.TabIndex = 1;
        this._checkedListBoxResources.MouseUp += new System.Windows.Forms.MouseEventHandler(this._checkedListBoxResources_MouseUp);
        this._checkedListBoxResources.KeyUp += new System.Windows.Forms.KeyEventHandler(this._checkedListBoxResources_KeyUp);
        // 
        // _labelResources
        // 
        this._labelResources.AutoSize = true;
        this._labelResources.Location = new System.Drawing.Point(7, 7);
        this._labelResources.Size = new System.Drawing.Size(119, 13);
        this._labelResources.TabIndex = 0;
        this._labelResources.Text = ResourceDecoder.GetString(1673232792);
        // 
        // LinkPickerDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.ClientSize = new System.Drawing.Size(392, 336);
        this.MinimumSize = new System.Drawing.Size(180, 175);
        this.tabControl.ResumeLayout(false);
        this.tabPage.ResumeLayout(false);
        this.tabPage.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.helpPictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
