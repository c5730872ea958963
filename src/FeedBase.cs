using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// An entry of the feed list: its name, its items, the error of its last refresh and the flags
/// the list keeps for it (checked for the ticker, active, shown as a heading).
/// </summary>
internal abstract class FeedBase
{
	protected string _feedName = string.Empty;
	protected string _feedImageLocation = string.Empty;
	protected string _descriptionText = string.Empty;
	protected string _feedLink = string.Empty;
	protected List<FeedItem> newsItems = new List<FeedItem>();
	private bool heading;
	private bool active = true;
	private bool isChecked = true;

	public abstract string Name { get; set; }

	/// <summary>
	/// Fetches the feed again; the argument is the FeedContext of the refresh.
	/// </summary>
	public abstract void Refresh(object context);

	/// <summary>
	/// The error of the last refresh, or null when it succeeded.
	/// </summary>
	protected Exception LastException { get; set; }

	public Exception GetLastError()
	{
		return LastException;
	}

	/// <summary>
	/// A feed made to be loaded now starts checked, so the ticker shows it.
	/// </summary>
	protected void DoConstructor(bool loadNow)
	{
		isChecked = loadNow;
	}

	public bool IsHeading()                { return heading; }
	public void SetHeading(bool value)     { heading = value; }
	public bool IsActive()                 { return active; }
	public void SetActive(bool value)      { active = value; }
	public bool IsChecked()                { return isChecked; }
	public void SetChecked(bool value)     { isChecked = value; }

	/// <summary>
	/// A copy of the items as they stand.
	/// </summary>
	public List<FeedItem> GetNewsItems()
	{
		return new List<FeedItem>(newsItems);
	}

	protected void ClearNews()
	{
		newsItems.Clear();
	}

	protected int CountNewsItems()
	{
		return newsItems.Count;
	}

	/// <summary>
	/// Feeds connect directly; the list keeps no proxy for them.
	/// </summary>
	protected bool GetProxy()         { return false; }
	protected bool GetProxyAddress()  { return false; }

	/// <summary>
	/// Fetches an image; when it cannot be had the image stays null and the feed goes on.
	/// </summary>
	protected void LoadFeedImage(string location, NetworkCredential credential, bool useProxy, bool useProxyAddress, ref Bitmap image, ref int imageSize)
	{
		try
		{
			WebRequest request = AppHelper.CreateWebRequest(location, credential, false, useProxy, useProxyAddress);
			using (WebResponse response = request.GetResponse())
			using (Stream stream = response.GetResponseStream())
			{
				byte[] data = AppHelper.ReadAllBytes(stream);
				image = new Bitmap(new MemoryStream(data));
				imageSize = data.Length;
			}
		}
		catch (Exception)
		{
			image = null;
			imageSize = 0;
		}
	}

	/// <summary>
	/// Decodes character references; for HTML text the tags are removed first.
	/// </summary>
	protected string DecodeText(string text, bool html)
	{
		if (html)
		{
			text = Regex.Replace(text, "<[^>]*>", " ");
		}
		return HttpUtility.HtmlDecode(text);
	}

	/// <summary>
	/// Collapses runs of white space to one space and trims the ends.
	/// </summary>
	protected string TidyText(string text)
	{
		return Regex.Replace(text, @"\s+", " ").Trim();
	}
}
