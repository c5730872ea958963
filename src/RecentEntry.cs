using System;

/// <summary>
/// Holds notification window information.
/// </summary>
sealed class RecentEntry
{
    /// <summary>Added DateTime.</summary>
    private DateTime dateTimeAdded;

    /// <summary>Has been read.</summary>
    private bool hasBeenRead;

    /// <summary>Notification window feed data.</summary>
    private string feedData = string.Empty;

    /// <summary>Notification window title data.</summary>
    private string titleData = string.Empty;

    /// <summary>Notification window news URL.</summary>
    private string newsUrl = string.Empty;

    /// <summary>Notification window image URL.</summary>
    private string imageUrl = string.Empty;

    /// <summary>Still seen in the current refresh (EntryStore's mark-and-sweep).</summary>
    private bool marked;

    /// <summary>
    /// Initializes a new instance of the RecentEntry class.
    /// </summary>
    /// <param name="feedData">Feed data.</param>
    /// <param name="titleData">Title data.</param>
    /// <param name="newsUrl">News URL.</param>
    /// <param name="imageUrl">Image URL.</param>
    /// <param name="dateTimeAdded">Added date time.</param>
    public RecentEntry(string feedData, string titleData, string newsUrl, string imageUrl, DateTime dateTimeAdded)
    {
        // A record of one shown news item; the accessor names differ from the fields they return,
        // as each comment notes.
        this.feedData = feedData;
        this.titleData = titleData;
        this.newsUrl = newsUrl;
        this.imageUrl = imageUrl;
        this.dateTimeAdded = dateTimeAdded;
    }

    /// <summary>
    /// Initializes a seen-item entry for EntryStore: the feed's name, the item's URI, its time
    /// and whether it was taken successfully (kept in the read flag).
    /// </summary>
    public RecentEntry(string name, string uri, DateTime timeAdded, bool successfulUpload)
        : this(string.Empty, name, uri, string.Empty, timeAdded)
    {
        this.hasBeenRead = successfulUpload;
    }

    public bool IsMarked()
    {
        return this.marked;
    }

    public void SetMarked(bool value)
    {
        this.marked = value;
    }

    /// <summary>
    /// Gets feed data.
    /// </summary>
    /// <returns>Feed data.</returns>
    public string GetOwner()
    {
        return this.feedData;
    }

    /// <summary>
    /// Gets title data.
    /// </summary>
    /// <returns>Title data.</returns>
    public string GetName()
    {
        return this.titleData;
    }

    /// <summary>
    /// Gets news URL.
    /// </summary>
    /// <returns>News URL.</returns>
    public string GetPath()
    {
        return this.newsUrl;
    }

    /// <summary>
    /// Gets image URL.
    /// </summary>
    /// <returns>Image URL.</returns>
    public string GetImageUrl()
    {
        return this.imageUrl;
    }

    /// <summary>
    /// Gets date time added.
    /// </summary>
    /// <returns>Date time added.</returns>
    public DateTime GetTimeAdded()
    {
        return this.dateTimeAdded;
    }

    /// <summary>
    /// Gets whether item has been read.
    /// </summary>
    /// <returns>Whether item has been read.</returns>
    public bool GetHasBeenRead()
    {
        return this.hasBeenRead;
    }

    /// <summary>
    /// Sets whether item has been read.
    /// </summary>
    /// <param name="value">New whether item has been read.</param>
    public void SetHasBeenRead(bool value)
    {
        this.hasBeenRead = value;
    }
}
