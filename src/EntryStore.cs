/*
 * Keeps an in-memory list of recent entries and saves them as an XML file in the app data folder.
 * Each entry holds a feed URL, an item key, a timestamp and an upload-success flag, and the file
 * name depends on album mode. Load fills the list once per instance. AddEntry, PruneEntries and
 * ReloadEntries change the list and then call Save, which rewrites the whole file from it. To
 * reconcile the list with current items, callers run ResetMarks, then MarkMatchingEntry or
 * MarkByName for each item still present, then PruneEntries to drop and persist away whatever
 * stayed unmarked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

internal sealed class EntryStore
{
    /// <summary>
    /// Set by the first Load call before any reading, so later calls return at once even when that
    /// first read failed.
    /// </summary>
    private bool    _initialized;
    /// <summary>
    /// Holds entries in file order; PruneEntries swaps in a new list instance instead of editing
    /// this one.
    /// </summary>
    private List<RecentEntry>   _recentEntries;

    public EntryStore() { _recentEntries = new List<RecentEntry>(); }

    public void Load(bool isAlbumMode)
    {
        if (_initialized)
        {
            return;
        }

        _initialized = true;

        try
        {
            // Any failure inside this try, such as an unparsable date or boolean, abandons the
            // rest of the file but keeps the entries already added, since each is appended as soon
            // as it is read.
            _recentEntries.Clear();
            string fileName = Path.Combine(AppHelper.EnsureFolderPathAppEnd(AppHelper.GetAppDataLocation()), AppHelper.GetEntryFileName(isAlbumMode));

            if (File.Exists(fileName))
            {
                XmlTextReader xmlReader = new XmlTextReader(File.OpenText(fileName));
                // Both the reader and the document get a null XmlResolver, so no external DTD or
                // entity is fetched while parsing.
                xmlReader.XmlResolver = null;

                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(xmlReader);

                    // Only nodes whose names match the decoded root and entry names, compared
                    // case-insensitively, are read; any other node is skipped.
                    foreach (XmlNode settingsNode in doc.ChildNodes)
                    {
                        if (settingsNode.Name.Equals(ResourceDecoder.GetString(1673234274), StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (XmlNode recentNode in settingsNode.ChildNodes)
                            {
                                if (recentNode.Name.Equals(ResourceDecoder.GetString(1673234183), StringComparison.OrdinalIgnoreCase))
                                {
                                    // Fields missing from an entry keep these defaults, and if a
                                    // field appears twice the last one wins.
                                    string name = string.Empty;
                                    string uri = string.Empty;
                                    DateTime timeAdded = DateTime.MinValue;
                                    bool successfulUpload = false;

                                    foreach (XmlNode childNode in recentNode.ChildNodes)
                                    {
                                        if (childNode.Name.Equals(ResourceDecoder.GetString(1673234197), StringComparison.OrdinalIgnoreCase))
                                        {
                                            name = childNode.InnerText;
                                        }
                                        else if (childNode.Name.Equals(ResourceDecoder.GetString(1673234215), StringComparison.OrdinalIgnoreCase))
                                        {
                                            uri = childNode.InnerText;
                                        }
                                        else if (childNode.Name.Equals(ResourceDecoder.GetString(1673234234), StringComparison.OrdinalIgnoreCase))
                                        {
                                            // An empty time element, which Save writes for
                                            // DateTime.MinValue, reads back as MinValue.
                                            if (string.IsNullOrEmpty(childNode.InnerText))
                                            {
                                                timeAdded = DateTime.MinValue;
                                            }
                                            else
                                            {
                                                // Convert.ToDateTime parses with the current
                                                // culture, so the format string Save uses must
                                                // produce text that parses back under it.
                                                timeAdded = Convert.ToDateTime(childNode.InnerText);
                                            }
                                        }
                                        else if (childNode.Name.Equals(ResourceDecoder.GetString(1673246125), StringComparison.OrdinalIgnoreCase))
                                        {
                                            successfulUpload = Convert.ToBoolean(childNode.InnerText);
                                        }
                                    }

                                    // Entries without a name are dropped, even if their other
                                    // fields were present.
                                    if (!string.IsNullOrEmpty(name))
                                    {
                                        RecentEntry entry = new RecentEntry(name, uri, timeAdded, successfulUpload);
                                        _recentEntries.Add(entry);
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    xmlReader.Close();
                }
            }
        }
        catch
        {
            // Something wrong with settings file; ignore
        }
    }

    /// <summary>
    /// Rewrites the whole file from the current list, replacing any existing content; errors are
    /// swallowed like those in Load.
    /// </summary>
    public void Save(bool isAlbumMode, bool createFileIfMissing)
    {
        try
        {
            string path = AppHelper.EnsureFolderPathAppEnd(AppHelper.GetAppDataLocation());
            // Creates the folder given by Path.GetDirectoryName of the app data path if it is
            // missing, so the writer can open the file.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            string entriesPath = Path.Combine(path, AppHelper.GetEntryFileName(isAlbumMode));

            if (createFileIfMissing)
            {
                AppHelper.CreateFileIfMissing(entriesPath);
            }

            XmlTextWriter xmlWriter = new XmlTextWriter(entriesPath, System.Text.Encoding.Unicode);

            try
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteWhitespace(Environment.NewLine);

                xmlWriter.WriteStartElement(ResourceDecoder.GetString(1673234274));

                // These whitespace writes only lay out the file; the version element is written
                // once, ahead of all entries.
                xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
                xmlWriter.WriteElementString(ResourceDecoder.GetString(1673232580), AppHelper.GetAppVersion());

                foreach (RecentEntry recentEntry in _recentEntries)
                {
                    xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
                    xmlWriter.WriteStartElement(ResourceDecoder.GetString(1673234183));

                    xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    xmlWriter.WriteElementString(ResourceDecoder.GetString(1673234197), recentEntry.GetName());

                    xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    xmlWriter.WriteElementString(ResourceDecoder.GetString(1673234215), recentEntry.GetPath());

                    xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    // MinValue is written as an empty element, which Load maps back to MinValue.
                    if (recentEntry.GetTimeAdded() == DateTime.MinValue)
                    {
                        xmlWriter.WriteElementString(ResourceDecoder.GetString(1673234234), string.Empty);
                    }
                    else
                    {
                        xmlWriter.WriteElementString(ResourceDecoder.GetString(1673234234), recentEntry.GetTimeAdded().ToString(ResourceDecoder.GetString(1673232623)));
                    }

                    xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
                    // This is the flag passed as successfulUpload when the entry was created;
                    // bool.ToString gives True or False, which Convert.ToBoolean reads back.
                    xmlWriter.WriteElementString(ResourceDecoder.GetString(1673246125), recentEntry.GetHasBeenRead().ToString());

                    xmlWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteWhitespace(Environment.NewLine);

                xmlWriter.WriteEndElement();
            }
            finally
            {
                // Close runs even after an error, so a failure midway leaves whatever was written
                // before it.
                xmlWriter.Close();
            }
        }
        catch
        {
            // Unable to save; ignore
        }
    }

    public void AddEntry(FeedItem item, bool isAlbumMode, bool successfulUpload, bool createFileIfMissing)
    {
        // Items whose feed is not a NewsFeed add nothing, yet the file is still rewritten below.
        NewsFeed feed = item.GetFeed() as NewsFeed;

        if (feed != null)
        {
            string name = feed.GetFeedUrl();

            RecentEntry recentEntry = new RecentEntry(name, item.GetKey(), item.GetTimestamp(), successfulUpload);
            _recentEntries.Add(recentEntry);
        }

        // Save the new settings
        Save(isAlbumMode, createFileIfMissing);
    }

    /// <summary>
    /// Call before a round of MarkMatchingEntry or MarkByName so marks from an earlier round cannot
    /// protect stale entries from PruneEntries.
    /// </summary>
    public void ResetMarks()
    {
        foreach (RecentEntry recentEntry in _recentEntries)
        {
            recentEntry.SetMarked(false);
        }
    }

    /// <summary>
    /// Keeps only marked entries; for example, three entries with one marked leave one. The file is
    /// rewritten only when something was removed.
    /// </summary>
    public void PruneEntries(bool isAlbumMode, bool createFileIfMissing)
    {
        List<RecentEntry> keptEntries = new List<RecentEntry>();
        bool removedAny = false;

        foreach (RecentEntry recentEntry in _recentEntries)
        {
            if (recentEntry.IsMarked())
            {
                keptEntries.Add(recentEntry);
            }
            else
            {
                removedAny = true;
            }
        }

        _recentEntries = keptEntries;

        if (removedAny)
        {
            Save(isAlbumMode, createFileIfMissing);
        }
    }

    /// <summary>
    /// Empties the list and writes an empty file, doing nothing when the list is already empty; the
    /// file is not read again, and Load will not read it either once it has run on this instance.
    /// </summary>
    public void ReloadEntries(bool isAlbumMode, bool createFileIfMissing)
    {
        if (_recentEntries.Count > 0)
        {
            _recentEntries.Clear();
            Save(isAlbumMode, createFileIfMissing);
        }
    }

    /// <summary>
    /// Name and URI must both match. With onlySuccessfulUploads false, any such entry counts;
    /// otherwise only one whose upload succeeded with the same timestamp. Only the first match is
    /// marked.
    /// </summary>
    public bool MarkMatchingEntry(FeedItem item, bool onlySuccessfulUploads)
    {
        bool retVal = false;

        NewsFeed feed = item.GetFeed() as NewsFeed;

        if (feed != null)
        {
            string name = feed.GetFeedUrl();

            foreach (RecentEntry recentEntry in _recentEntries)
            {
                // Names and keys compare by ordinal equality and timestamps exactly; because the
                // loop stops at the first hit, a later duplicate stays unmarked and PruneEntries
                // will remove it.
                if (recentEntry.GetName() == name && recentEntry.GetPath() == item.GetKey()  && 
                    ((recentEntry.GetTimeAdded() == item.GetTimestamp() && recentEntry.GetHasBeenRead()) || !onlySuccessfulUploads))
                {
                    retVal = true;

                    recentEntry.SetMarked(true);
                    break;
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Unlike MarkMatchingEntry, this marks every entry with the name, whatever its key or
    /// timestamp.
    /// </summary>
    public void MarkByName(string name)
    {
        foreach (RecentEntry recentEntry in _recentEntries)
        {
            if (recentEntry.GetName() == name)
            {
                recentEntry.SetMarked(true);
            }
        }
    }

    public int GetEntryCount()
    {
        return _recentEntries.Count;
    }
}
