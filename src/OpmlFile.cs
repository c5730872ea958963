using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Reads and writes feed lists as OPML: one outline per feed, with its title and address and the
/// flags the list keeps (checked, active, heading).
/// </summary>
internal static class OpmlFile
{
	/// <summary>
	/// Reads every outline that has a feed address, at any depth.
	/// </summary>
	/// <param name="withHeadings">Keep the feeds marked as headings.</param>
	/// <param name="withInactive">Keep the feeds marked inactive.</param>
	/// <param name="withUnchecked">Keep the feeds that are not checked.</param>
	public static List<FeedBase> Load(string path, bool withHeadings, bool withInactive, bool withUnchecked)
	{
		XmlDocument document = new XmlDocument();
		document.XmlResolver = null;
		document.Load(path);
		List<FeedBase> feeds = new List<FeedBase>();
		foreach (XmlElement outline in document.GetElementsByTagName("outline"))
		{
			string url = outline.GetAttribute("xmlUrl");
			if (string.IsNullOrEmpty(url))
			{
				continue;
			}
			string title = outline.GetAttribute("title");
			NewsFeed feed = new NewsFeed(url, Flag(outline, "checked", true), string.IsNullOrEmpty(title) ? outline.GetAttribute("text") : title);
			feed.SetActive(Flag(outline, "active", true));
			feed.SetHeading(Flag(outline, "heading", false));
			if ((withHeadings || !feed.IsHeading()) && (withInactive || feed.IsActive()) && (withUnchecked || feed.IsChecked()))
			{
				feeds.Add(feed);
			}
		}
		return feeds;
	}

	private static bool Flag(XmlElement outline, string name, bool missing)
	{
		string value = outline.GetAttribute(name);
		return string.IsNullOrEmpty(value) ? missing : XmlConvert.ToBoolean(value);
	}

	/// <summary>
	/// Writes the feeds of the list; other entries have no address and are left out.
	/// </summary>
	/// <param name="withFlags">Write the checked, active and heading flags.</param>
	/// <param name="onlyChecked">Write only the checked feeds.</param>
	public static void Save(string path, List<FeedBase> feeds, bool withFlags, bool onlyChecked)
	{
		XmlWriterSettings settings = new XmlWriterSettings();
		settings.Indent = true;
		using (XmlWriter writer = XmlWriter.Create(path, settings))
		{
			writer.WriteStartElement("opml");
			writer.WriteAttributeString("version", "1.0");
			writer.WriteStartElement("head");
			writer.WriteElementString("title", AppHelper.GetProductName());
			writer.WriteEndElement();
			writer.WriteStartElement("body");
			foreach (FeedBase item in feeds)
			{
				NewsFeed feed = item as NewsFeed;
				if (feed == null || (onlyChecked && !feed.IsChecked()))
				{
					continue;
				}
				writer.WriteStartElement("outline");
				writer.WriteAttributeString("type", "rss");
				writer.WriteAttributeString("text", feed.Name);
				writer.WriteAttributeString("title", feed.Name);
				writer.WriteAttributeString("xmlUrl", feed.GetFeedUrl());
				if (withFlags)
				{
					writer.WriteAttributeString("checked", XmlConvert.ToString(feed.IsChecked()));
					writer.WriteAttributeString("active", XmlConvert.ToString(feed.IsActive()));
					writer.WriteAttributeString("heading", XmlConvert.ToString(feed.IsHeading()));
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
	}
}
