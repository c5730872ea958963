using System;
using System.IO;
using System.Xml;

/// <summary>
/// A media file attached to a feed item: an RSS enclosure or the item's own address.
/// </summary>
internal sealed class MediaLink
{
	private readonly string url;
	private readonly string contentType;

	public MediaLink(string url, string contentType)
	{
		this.url = url ?? string.Empty;
		this.contentType = contentType ?? string.Empty;
	}

	/// <summary>
	/// Reads the url and type attributes of an enclosure element.
	/// </summary>
	public MediaLink(XmlNode node)
		: this(AttributeOf(node, "url"), AttributeOf(node, "type"))
	{
	}

	private static string AttributeOf(XmlNode node, string name)
	{
		XmlNode attribute = (node.Attributes == null) ? null : node.Attributes.GetNamedItem(name);
		return (attribute == null) ? string.Empty : attribute.Value;
	}

	public bool IsValid()
	{
		return Uri.IsWellFormedUriString(url, UriKind.Absolute);
	}

	/// <summary>
	/// The file name and its type, for example "talk.mp3 (audio/mpeg)".
	/// </summary>
	public string GetCaption()
	{
		string name = Path.GetFileName(new Uri(url).AbsolutePath);
		return string.IsNullOrEmpty(contentType) ? name : name + " (" + contentType + ")";
	}
}
