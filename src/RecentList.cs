/*
 * Keeps the in-memory list of recent feed items and stores it as an XML file in the application
 * data folder. AddFromSession builds an entry from a FeedItem and skips it when one with the same
 * feed name, title and link already exists. Otherwise it appends the entry and asks AppHelper to
 * save; Remove and Clear change only memory. SaveToFile rewrites the whole file from the list.
 * LoadFromFile replaces the list with the file's entries, but only on its first call for an
 * instance. GetEntries hands out the list itself, so callers see and change the same state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Holds notification window data list information.
/// </summary>
sealed class RecentList
{
    /// <summary>Internal generic list.</summary>
    private List<RecentEntry> list;

    /// <summary>Whether deserialized list.</summary>
    private bool deserializedList;

    /// <summary>
    /// Initializes a new instance of the RecentList class.
    /// </summary>
    public RecentList()
    {
        // Starts empty, so callers can add or read before any load.
        this.list = new List<RecentEntry>();
    }

    /// <summary>
    /// Adds notification window data.
    /// </summary>
    /// <param name="newsItem">News item.</param>
    public void AddFromSession(FeedItem newsItem)
    {
        AppHelper.Log("--- Add(NewsItem), Deserialized user selection.  ---", false);
        // A FeedItem without a feed gets an empty owner; the time added is the current local time.
        RecentEntry notificationWindowData = new RecentEntry(
            (newsItem.GetFeed() != null) ? newsItem.GetFeed().Name : string.Empty, 
            newsItem.GetTitle(), 
            newsItem.GetLink(), 
            newsItem.GetImageLocation(), 
            DateTime.Now);

        // Avoid duplicates.
        foreach (RecentEntry existingNotificationWindowData in this.list)
        {
            // The duplicate test uses ordinal, case-sensitive equality on owner, title and link
            // only; image URL, time and read flag are ignored.
            if ((existingNotificationWindowData.GetOwner() == notificationWindowData.GetOwner()) &&
                (existingNotificationWindowData.GetName() == notificationWindowData.GetName()) &&
                (existingNotificationWindowData.GetPath() == notificationWindowData.GetPath()))
            {
                // A duplicate causes no save.
                return;
            }
        }

        this.list.Add(notificationWindowData);
        // Only a newly added entry triggers persistence.
        AppHelper.SaveNotificationWindowDataListData();
    }

    /// <summary>
    /// Removes notification window data from list.
    /// </summary>
    /// <param name="notificationWindowData">Notification window data.</param>
    public void Remove(RecentEntry notificationWindowData)
    {
        // RecentEntry defines no Equals, so this removes that same instance, not another with
        // equal fields, and only its first occurrence; nothing is saved here.
        this.list.Remove(notificationWindowData);
    }

    /// <summary>
    /// Clears list.
    /// </summary>
    public void Clear()
    {
        // Also not saved; the file keeps the old entries until the next save.
        this.list.Clear();
    }

    /// <summary>
    /// Whether list contains news URL.
    /// </summary>
    /// <param name="newsUrl"> URL of news.</param>
    /// <returns>Whether list contains news URL.</returns>
    public bool ContainsPath(string newsUrl)
    {
        foreach (RecentEntry notificationWindowData in this.list)
        {
            // Exact, case-sensitive match on the link only; an empty list gives false.
            if (notificationWindowData.GetPath() == newsUrl)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Serializes the notification window data.
    /// </summary>
    /// <param name="isMessagesEnabled">Whether message are enabled.</param>
    /// <param name="prepareFile">Whether to prepare the file first.</param>
    public void SaveToFile(bool isMessagesEnabled, bool prepareFile)
    {
        // Any exception while creating the folder or writing is caught and ignored, so a failed
        // save is invisible to the caller.
        try
        {
            string path = AppHelper.EnsureFolderPathAppEnd(AppHelper.GetAppDataLocation());
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // The flag chooses which file name AppHelper returns, so saving and loading must pass
            // the same flag to reach the same file.
            string filePath = Path.Combine(path, AppHelper.GetMessagesDatFile(isMessagesEnabled));

            if (prepareFile)
            {
                AppHelper.CreateFileIfMissing(filePath);
            }

            // This constructor creates or overwrites the file and writes UTF-16 with a byte-order
            // mark; entries are never appended to an existing file.
            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(filePath, Encoding.Unicode))
            {
                // Always begin file with the XML declaration.
                xmlTextWriter.WriteStartDocument();

                // Indentation is written by hand with these whitespace calls because the writer's
                // own formatting is left off.
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine);
                xmlTextWriter.WriteStartElement("NotificationWindowDataList");

                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391));
                // Written once before the entries; LoadFromFile reads only the entry elements and
                // skips this one.
                xmlTextWriter.WriteElementString("MainFormRssTickerBuildAsDouble", AppHelper.GetAppVersion());

                foreach (RecentEntry notificationWindowData in this.list)
                {
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391));
                    xmlTextWriter.WriteStartElement("NotificationWindowData");
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    // The loader finds children by name, so their order here can change freely,
                    // but the names must match the ones it looks for.
                    xmlTextWriter.WriteElementString("TitleData", notificationWindowData.GetName());
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    xmlTextWriter.WriteElementString("FeedData", notificationWindowData.GetOwner());
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    xmlTextWriter.WriteElementString("NewsUrl", notificationWindowData.GetPath());
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    xmlTextWriter.WriteElementString("ImageUrl", notificationWindowData.GetImageUrl());
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    // bool.ToString gives "True" or "False", which Convert.ToBoolean accepts on
                    // load.
                    xmlTextWriter.WriteElementString("HasBeenRead", notificationWindowData.GetHasBeenRead().ToString());
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    // "r" is the RFC 1123 format, which labels the time as GMT without converting it,
                    // so the local time held here is converted to UTC first.
                    xmlTextWriter.WriteElementString("DateTimeAdded", notificationWindowData.GetTimeAdded().ToUniversalTime().ToString("r"));
                    xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391));
                    xmlTextWriter.WriteEndElement();
                }

                xmlTextWriter.WriteWhitespace(System.Environment.NewLine);
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.Close();
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Deserializes the notification window data.
    /// </summary>
    /// <param name="isMessagesEnabled">Whether message are enabled.</param>
    public void LoadFromFile(bool isMessagesEnabled)
    {
        // The flag is set before the try, so a failed or empty load is not retried, and a later
        // call with a different isMessagesEnabled does nothing.
        if (deserializedList == false)
        {
            deserializedList = true;
            // A failure anywhere, such as a bad HasBeenRead value, ends the load; entries read
            // before it stay in the list.
            try
            {
                // Entries added before this first load are discarded.
                this.list.Clear();

                string filePath = Path.Combine(AppHelper.EnsureFolderPathAppEnd(AppHelper.GetAppDataLocation()), AppHelper.GetMessagesDatFile(isMessagesEnabled));

                // A missing file leaves the list empty.
                if (File.Exists(filePath))
                {
                    // The reader from File.OpenText detects the byte-order mark that SaveToFile's
                    // UTF-16 writer puts at the start.
                    using (XmlTextReader xmlTextReader = new XmlTextReader(File.OpenText(filePath)))
                    {
                        // With both resolvers null, no external DTD or entity is fetched while the
                        // document loads.
                        xmlTextReader.XmlResolver = null;
                        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                        xmlDocument.XmlResolver = null; 
                        xmlDocument.Load(xmlTextReader);
                        foreach (XmlNode xmlNode in xmlDocument.ChildNodes)
                        {
                            // Element names are matched case-insensitively here and below; unknown
                            // elements are skipped.
                            if (xmlNode.Name.Equals("NotificationWindowDataList", System.StringComparison.OrdinalIgnoreCase))
                            {
                                foreach (XmlNode node in xmlNode.ChildNodes)
                                {
                                    if (node.Name.Equals("NotificationWindowData", System.StringComparison.OrdinalIgnoreCase))
                                    {
                                        string feedData = string.Empty;
                                        string titleData = string.Empty;
                                        string newsUrl = string.Empty;
                                        string imageUrl = string.Empty;
                                        bool hasBeenRead = false;
                                        // Kept when DateTimeAdded is missing or cannot be parsed.
                                        DateTime dateTimeAdded = DateTime.Now;

                                        foreach (XmlNode childNode in node.ChildNodes)
                                        {
                                            // If a child name repeats, the last one wins.
                                            if (childNode.Name.Equals("FeedData", System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                feedData = childNode.InnerText;
                                            }
                                            else if (childNode.Name.Equals("TitleData", System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                titleData = childNode.InnerText;
                                            }
                                            if (childNode.Name.Equals("NewsUrl", System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                newsUrl = childNode.InnerText;
                                            }
                                            else if (childNode.Name.Equals("ImageUrl", System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                imageUrl = childNode.InnerText;
                                            }
                                            else if (childNode.Name.Equals("HasBeenRead", System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                // Anything other than true or false, ignoring case,
                                                // throws FormatException, which stops the whole load
                                                // through the outer catch.
                                                hasBeenRead = Convert.ToBoolean(childNode.InnerText);
                                            }
                                            else if (childNode.Name.Equals("DateTimeAdded", System.StringComparison.OrdinalIgnoreCase))
                                            {
                                                try
                                                {
                                                    // Parsed with the current culture; for a saved RFC
                                                    // 1123 value such as "Fri, 21 Nov 1997 15:55:06
                                                    // GMT", the GMT marker makes the result local time
                                                    // again, matching what AddFromSession stores.
                                                    dateTimeAdded = Convert.ToDateTime(childNode.InnerText);
                                                }
                                                catch
                                                {
                                                    // Nevermind date if incorrect format was saved in the past.
                                                }
                                            }
                                        }

                                        // Entries without a link or a title are dropped.
                                        if (!string.IsNullOrEmpty(newsUrl) && !string.IsNullOrEmpty(titleData))
                                        {
                                            RecentEntry notificationWindowData = new RecentEntry(feedData, titleData, newsUrl, imageUrl, dateTimeAdded);

                                            if (hasBeenRead)
                                            {
                                                notificationWindowData.SetHasBeenRead(hasBeenRead);
                                            }
                                            // Unlike AddFromSession, no duplicate check is made
                                            // while loading.
                                            this.list.Add(notificationWindowData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Gets the internal list data.
    /// </summary>
    /// <returns>The internal list data.</returns>
    public List<RecentEntry> GetEntries()
    {
        // Returns the live list, not a copy; changes through it bypass the duplicate check and the
        // save in AddFromSession.
        return this.list;
    }
}
