using System;
using System.Drawing;

/// <summary>
/// One entry of a feed as the ticker shows it: a header, a news item, a text, an image or an
/// error.
/// </summary>
internal sealed class FeedItem
{
	public enum FeedItemKind { Error, Header, Text, NewsItem, Image }

	private readonly FeedItemKind kind;
	private readonly FeedBase feed;
	private string title = string.Empty;
	private string detail = string.Empty;
	private string link = string.Empty;
	private string key;
	private string imageLocation = string.Empty;
	private DateTime timestamp = DateTime.MinValue;
	private Bitmap image;
	private int imageSize;
	private MediaLink media;

	/// <param name="blink">Whether the item is new and flashes when shown.</param>
	public FeedItem(FeedItemKind kind, FeedBase feed, bool blink)
	{
		this.kind = kind;
		this.feed = feed;
	}

	public FeedItemKind GetKind()                  { return kind; }
	public FeedBase GetFeed()                      { return feed; }
	public string GetTitle()                       { return title; }
	public void SetTitle(string value)             { title = value; }
	public string GetDetail()                      { return detail; }
	public void SetDetail(string value)            { detail = value; }
	public string GetLink()                        { return link; }
	public void SetLink(string value)              { link = value; }
	/// <summary>
	/// The key that identifies the item among refreshes; null when the feed gives none.
	/// </summary>
	public string GetKey()                         { return key; }
	public void SetKey(string value)               { key = value; }
	public string GetImageLocation()               { return imageLocation; }
	public void SetImageLocation(string value)     { imageLocation = value; }
	public DateTime GetTimestamp()                 { return timestamp; }
	public void SetTimestamp(DateTime value)       { timestamp = value; }
	public Bitmap GetImage()                       { return image; }
	public void SetImage(Bitmap value)             { image = value; }
	public void SetImageSize(int value)            { imageSize = value; }
	public MediaLink GetMedia()                    { return media; }
	public void SetMedia(MediaLink value)          { media = value; }

	/// <summary>
	/// Called by the feed once the item is taken out of it: the image is no longer shown.
	/// </summary>
	public void OnRemoved()
	{
		if (image != null)
		{
			image.Dispose();
			image = null;
		}
	}
}
