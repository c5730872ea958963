/*
 * Fetches one feed URL and turns the response into FeedItem entries held in the inherited
 * newsItems list. Refresh picks a reader from the response content type or the URL ending: images
 * and plain text become one or a few items directly, and anything else is loaded as XML and handed
 * to the RSS, Atom or RDF reader chosen by the top-level element. Each reader builds items and
 * checks them against the context's entry store, an age window and include/exclude word filters,
 * then appends the ones that pass; ReadXml then sorts, trims and fetches item images. Failures
 * become a single error item, and Refresh finally puts a header item at the front. Counters and
 * timestamps kept in fields tell callers how many items were parsed, whether newer ones arrived
 * and when the feed was last fetched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Net;	//NetworkCredential
using System.Text;
using System.Web;
using System.Xml;
using DesktopTicker;
using HtmlAgilityPack;

/// <summary>
/// This class contains all settings about a feed, as well as the list of news items itself.
/// </summary>
internal sealed class NewsFeed : FeedBase {
	/// <summary>
	/// Address requested on every refresh. It is also compared against channel and Atom links, so
	/// the feed's own URL is not stored as its site link, and Name falls back to it.
	/// </summary>
	private string _feedUrl = string.Empty;
	/// <summary>
	/// Newest accepted item timestamp. Refresh does not reset it, so it carries over between
	/// refreshes and HasNewerItems only turns true for items newer than anything accepted before.
	/// </summary>
	private DateTime _latestItemStamp = DateTime.MinValue;
	private NewsFeedTypeEnum _feedType = NewsFeedTypeEnum.Unknown;
	/// <summary>
	/// Set or cleared by every ParseTimestamp call, so it describes the most recently parsed item.
	/// While it is set, the readers neither append the time to the detail nor update the
	/// newest-stamp tracking.
	/// </summary>
	private bool _feedDateError;
	private System.Net.NetworkCredential _credential;
	/// <summary>
	/// Local time at which the latest refresh started; returned by GetLastFetchTime.
	/// </summary>
	private DateTime _refreshStarted = DateTime.MinValue;
	/// <summary>
	/// Counts the items found during the current refresh, including ones later dropped by the entry
	/// store, the age window or the word filters. It is reset at the start of each refresh.
	/// </summary>
	private int _itemCount;
	private bool _hasNewerItems;
	/// <summary>
	/// Set at the end of Refresh whether parsing succeeded or failed; returned by GetLastParseTime.
	/// </summary>
	private DateTime _lastChecked = System.DateTime.MinValue;
	/// <summary>
	/// Chooses which Atom date element wins when an entry has several. The default value is
	/// Updated, because it is the first enum member.
	/// </summary>
	private NewsFeedTimestampEnum _timestamp;

	/// <summary>Lists the different feed types</summary>
	public enum NewsFeedTypeEnum { RSS, Atom, RDF, Unknown }
	/// <summary>
	/// Read only by the Atom reader, where it decides which date element may overwrite an existing
	/// one.
	/// </summary>
	public enum NewsFeedTimestampEnum { Updated, Published }

	#region Constructors

	public NewsFeed(string feedUrl, bool loadNow)
	{
		_feedUrl = feedUrl;
		_feedName = feedUrl;
		DoConstructor(loadNow);
	}

	public NewsFeed(string feedUrl, bool loadNow, string name)
	{
		_feedUrl = feedUrl;
		_feedName = name;
		DoConstructor(loadNow);
	}
	#endregion

	public string GetFeedUrl()
	{
		return _feedUrl;
	}

	#region Properties

	/// <summary>
	/// Falls back to the URL when the stored name is null or empty, so the header item still gets
	/// some title text.
	/// </summary>
	public override string Name
	{
		get
		{
			if (!String.IsNullOrEmpty(_feedName)) {
				return _feedName;
			}
			return _feedUrl;
		}
		set { _feedName = value; }
	}

	public NetworkCredential GetCredential()
	{
		return _credential;
	}

	public void SetCredential(NetworkCredential credential)
	{
		_credential = credential;
	}
	#endregion

	/// <summary>
	/// Resets per-refresh state, downloads the feed, routes the body to one reader, and on any
	/// exception replaces the result with an error item. Both outcomes can then receive a header
	/// item, and finally the parse time is stamped.
	/// </summary>
	public override void Refresh(object feedContext)
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673240540), false);
		LastException = null;
		_hasNewerItems = false;
		bool addTitleItem = false;
		bool loadFeedImage = true;
		FeedContext context = feedContext as FeedContext;
		// The feed's header image is fetched later only when the title format shows more than
		// text.
		loadFeedImage = (context.GetSettings().FeedTitleFormat() != DesktopTicker.FeedTitleFormat.TextOnly);

		try {

			// Clears the items and counters first, so a failed or non-XML refresh never shows
			// values left over from the previous one.
			ClearNews();
			_itemCount = 0;
			_refreshStarted = System.DateTime.Now;
			// Cleared so that a location from an earlier refresh cannot be used for this header.
			// Only the RSS image element and one Atom element set it again.
			_feedImageLocation = string.Empty;
			WebRequest request = AppHelper.CreateWebRequest(GetFeedUrl(), _credential, false,
				GetProxy(), GetProxyAddress());

			using (WebResponse response = request.GetResponse()) {
				using (Stream stream = response.GetResponseStream()) {

					// The content type is checked first. A matching type prefix sends the body to
					// ReadImage under the server's own type, and an exact type match sends it to
					// ReadPlainText.
					if (response.ContentType.StartsWith(ResourceDecoder.GetString(1673240561), true, CultureInfo.InvariantCulture)) {
						ReadImage(request.RequestUri, response.ContentType, stream, context);
					} else if (response.ContentType.Equals(ResourceDecoder.GetString(1673240452), StringComparison.InvariantCultureIgnoreCase)) {
						ReadPlainText(request.RequestUri, response.ContentType, stream, context.GetEntryStore(), context.GetSettings());
					} else if (request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240467), true, CultureInfo.InvariantCulture) ||
						request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240488), true, CultureInfo.InvariantCulture) ||
						request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240509), true, CultureInfo.InvariantCulture) ||
						request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240498), true, CultureInfo.InvariantCulture) ||
						request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240391), true, CultureInfo.InvariantCulture) ||
						request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240411), true, CultureInfo.InvariantCulture) ||
						request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240400), true, CultureInfo.InvariantCulture)) {
						// When the content type did not decide, the URL is compared against seven
						// endings (URL upper-cased, comparison case-insensitive). A match reads
						// the body as an image under a fixed content type.
						ReadImage(request.RequestUri, ResourceDecoder.GetString(1673240420), stream, context);
					} else if (request.RequestUri.ToString().ToUpper(CultureInfo.InvariantCulture).EndsWith(ResourceDecoder.GetString(1673240440), true, CultureInfo.InvariantCulture)) {
						// One further URL ending routes the body to the plain-text reader with a
						// fixed content type.
						ReadPlainText(request.RequestUri, ResourceDecoder.GetString(1673234022), stream, context.GetEntryStore(), context.GetSettings());
					} else {
						// Only the XML path and the error path ask for a header item. The
						// plain-text reader adds its own header, and images get none.
						addTitleItem = true;
						ReadXml(context, stream);
					}
				}
			}
		} catch (Exception e) {
			// Any failure while fetching or parsing lands here, including one thrown partway
			// through a reader. Items already appended stay, and the error item is added after
			// them.
			addTitleItem = true;

			FeedItem item = new FeedItem(FeedItem.FeedItemKind.Error, this, false);
			// XML parse errors whose upper-cased message contains a fixed marker get a fixed title
			// and detail. Other XML errors keep the parser message as the detail. Non-XML errors
			// put the message into the title after a prefix.
			if (e is XmlException) {
				if (e.Message.ToUpper(CultureInfo.InvariantCulture).Contains(ResourceDecoder.GetString(1673233532))) {
					item.SetTitle(ResourceDecoder.GetString(1673240333));
					item.SetDetail(ResourceDecoder.GetString(1673233418));
				} else {
					item.SetTitle(ResourceDecoder.GetString(1673240363));
					item.SetDetail(e.Message);
				}
			} else {
				item.SetTitle(ResourceDecoder.GetString(1673245085) + e.Message);
			}

			newsItems.Add(item);
			context.GetEntryStore().MarkByName(_feedUrl);
			// Kept so that callers can inspect the failure after Refresh returns; it is cleared at
			// the start of every refresh.
			LastException = e;
		}
		// A header is inserted at index 0 only when items exist, a header was requested, and the
		// first item is not already a header. Because the error path always adds an item, a failed
		// refresh also gets a header.
		if (CountNewsItems() > 0) {
			if (addTitleItem && newsItems[0].GetKind() != FeedItem.FeedItemKind.Header) {
				FeedItem item = new FeedItem(FeedItem.FeedItemKind.Header, this, context.GetSettings().BlinkNewItems());
				item.SetTitle(Name);
				item.SetDetail(_descriptionText);
				item.SetLink(_feedLink);
				newsItems.Insert(0, item);

				// The header image is loaded with the feed's credential and proxy, unlike the item
				// images in ReadXml, which are requested without a credential.
				if (loadFeedImage && !string.IsNullOrEmpty(_feedImageLocation)) {
					Bitmap image = null;
					int imageSize = 0;
					LoadFeedImage(_feedImageLocation, _credential, GetProxy(), GetProxyAddress(), ref image, ref imageSize);
					item.SetImage(image);
					item.SetImageSize(imageSize);
				}
			}
		}
		_lastChecked = System.DateTime.Now;
		AppHelper.LogExit();
	}

	/// <summary>
	/// Names the feed after the last URL path segment and turns the text body into either one text
	/// item or one news item per line.
	/// </summary>
	private void ReadPlainText(Uri uri, string contentType, Stream stream, EntryStore store, TickerSettings settings)
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673238724), false);
		int segments = uri.Segments.Length;
		if (segments > 0) {
			_feedName = uri.Segments[segments - 1];
		}

		StreamReader reader = new StreamReader(stream);
		try {
			List<string> lines = new List<string>();
			int totalLines = 0;

			// Reads until Peek reports the end of the stream. Blank lines are kept in lines, but
			// only non-blank ones count toward totalLines.
			while (reader.Peek() >= 0) {
				lines.Add(reader.ReadLine());
				if (!string.IsNullOrEmpty(lines[lines.Count - 1].Trim())) {
					totalLines++;
				}
			}

			// Example: with ScrollOnStart on and a three-line body whose middle line is blank,
			// totalLines is 2, so the per-line branch runs. With only one non-blank line, the
			// whole body becomes a single item whatever the setting.
			if ((!settings.ScrollOnStart()) || (totalLines == 1)) {
				// Single Text item: the title is the trimmed first line, the detail is the tidied
				// whole body, and the URL serves as both link and media.
				FeedItem item = new FeedItem(FeedItem.FeedItemKind.Text, this, false);
				item.SetTitle(lines[0].Trim());
				StringBuilder bigString = new StringBuilder();
				foreach (string line in lines) {
					bigString.AppendLine(line);
				}

				item.SetLink(uri.ToString());
				item.SetDetail(TidyText(bigString.ToString()));
				item.SetMedia(new MediaLink(uri.ToString(), contentType));
				// Only this branch applies the include/exclude filters. Items the entry store
				// reports as matching are also left out, but every item is counted.
				if (!store.MarkMatchingEntry(item, settings.StripHtml()) &&
					IsFeedFilterPass(settings.IncludeWords(), settings.IncludeFilterType(), settings.ExcludeWords(),
						settings.ExcludeFilterType(), item.GetTitle(), item.GetDetail())) {
					newsItems.Add(item);
				}
				_itemCount++;
			} else {
				// Starts at 1 because the first line becomes the header. Each non-blank line after
				// it becomes a news item keyed by its trimmed text, so identical lines share one
				// key in the entry store.
				for (int count = 1; count < lines.Count; count++) {
					if (!string.IsNullOrEmpty(lines[count].Trim())) {
						FeedItem item = new FeedItem(FeedItem.FeedItemKind.NewsItem, this, false);
						item.SetTitle(lines[count].Trim());
						item.SetKey(lines[count].Trim());
						if (!store.MarkMatchingEntry(item, settings.StripHtml())) {
							newsItems.Add(item);
						}
						_itemCount++;
					}
				}

				// The header is added only when at least one line passed the entry-store check,
				// and it uses the untrimmed first line.
				if (newsItems.Count > 0) {
					FeedItem item = new FeedItem(FeedItem.FeedItemKind.Header, this, false);
					item.SetTitle(lines[0]);
					newsItems.Insert(0, item);
				}
			}
		} finally {
			reader.Dispose();
		}

		AppHelper.LogExit();
	}

	/// <summary>
	/// Builds one Image item holding the decoded bitmap, its byte size, and the URL as link and
	/// media. The feed is named after the last URL segment.
	/// </summary>
	private void ReadImage(Uri uri, string contentType, Stream stream, FeedContext context)
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673238777), false);
		int segments = uri.Segments.Length;
		if (segments > 0) {
			_feedName = uri.Segments[segments - 1];
		}

		FeedItem item = new FeedItem(FeedItem.FeedItemKind.Image, this, context.GetSettings().BlinkNewItems());
		byte[] data = AppHelper.ReadAllBytes(stream);
		item.SetImageSize(data.Length);
		// The MemoryStream stays open because a GDI+ image created by Image.FromStream needs its
		// source stream for as long as the image is used.
		MemoryStream imageStream = new MemoryStream(data);
		item.SetImage((Bitmap)Image.FromStream(imageStream));
		item.SetLink(uri.ToString());
		item.SetMedia(new MediaLink(uri.ToString(), contentType));
		// Images get no word filtering; only the entry-store check decides whether the item is
		// added.
		if (!context.GetEntryStore().MarkMatchingEntry(item, context.GetSettings().StripHtml())) {
			newsItems.Add(item);
		}
		_itemCount++;
		AppHelper.LogExit();
	}

	/// <summary>
	/// Reads the settings once, loads the whole document, and hands the first recognized top-level
	/// node to its reader. It then orders, trims and loads images for the resulting items.
	/// </summary>
	private void ReadXml(FeedContext context, Stream stream)
	{
		AppHelper.LogEnter(ResourceDecoder.GetString(1673238702), false);
		// Zero means there is no age limit; the readers test TotalMinutes != 0 before skipping old
		// items.
		TimeSpan publishedWithin = new TimeSpan(0L);
		FeedItemOrder order = FeedItemOrder.Original;
		bool loadImages = false;
		int maxItems = 0;
		TickerSettings feedSettings = context.GetSettings();

		// Recent takes the window in minutes from ItemWidth and New takes it from ItemHeight;
		// other modes keep zero. Example: Recent with ItemWidth 30 drops items stamped more than
		// 30 minutes ago.
		switch (feedSettings.ShowItems()) {
			case ShowItems.Recent:
				publishedWithin = TimeSpan.FromMinutes(feedSettings.ItemWidth());
				break;
			case ShowItems.New:
				publishedWithin = TimeSpan.FromMinutes(feedSettings.ItemHeight());
				break;
		}

		order = feedSettings.FeedItemOrder();
		loadImages = feedSettings.FeedItemFormat() == FeedItemFormat.TextAndImage;
		// The limit applies only when ShowFeedCount is on. Zero or less means no trimming.
		if (feedSettings.ShowFeedCount()) {
			maxItems = feedSettings.FeedItemLimit();
		}

		XmlReader reader = XmlReader.Create(stream);
		try {
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading the document does not fetch external DTDs or entities that
			// the feed references.
			doc.XmlResolver = null;
			doc.Load(reader);

			// Scans the top-level nodes in order and stops at the first one a reader handles. An
			// Atom candidate is passed over unless the attribute fetched into namespaceAttribute
			// exists and, upper-cased, contains a fixed marker, in which case the scan continues.
			foreach (XmlNode node in doc.ChildNodes) {
				if (node.Name.Equals(ResourceDecoder.GetString(1673232414), StringComparison.OrdinalIgnoreCase)) {
					ReadRssNodes(node, publishedWithin, loadImages, context);
					break;
				}
				if (node.Name.Equals(ResourceDecoder.GetString(1673238595), StringComparison.OrdinalIgnoreCase)) {
					XmlNode namespaceAttribute = node.Attributes.GetNamedItem(ResourceDecoder.GetString(1673238616));
					if ((namespaceAttribute == null) || !namespaceAttribute.Value.ToString().ToUpper(CultureInfo.InvariantCulture).Contains(ResourceDecoder.GetString(1673238636))) {
						continue;
					}
					ReadAtomNodes(node, publishedWithin, loadImages, context);
					break;
				}
				if (node.Name.Equals(ResourceDecoder.GetString(1673238625), StringComparison.OrdinalIgnoreCase)) {
					ReadRdfNodes(node, publishedWithin, loadImages, context);
					break;
				}
			}
		} finally {
			//always close your reader when done with it.
			if ((reader != null)) {
				reader.Dispose();
			}
		}

		// Ordering runs after parsing, so it covers items from any reader. Original keeps document
		// order.
		switch (order) {
			case FeedItemOrder.Reverse:
				newsItems.Reverse();
				break;
			case FeedItemOrder.NewestFirst:
				newsItems.Sort(SortNewestFirst);
				break;
			case FeedItemOrder.OldestFirst:
				newsItems.Sort(SortOldestFirst);
				break;
			case FeedItemOrder.Alphabetical:
				newsItems.Sort(SortAlphabetical);
				break;
			case FeedItemOrder.AlphabeticalReverse:
				newsItems.Sort(SortAlphabeticalReverse);
				break;
		}

		// Trimming follows sorting, so the limit keeps the first maxItems items in the chosen
		// order. Example: with a limit of 10, NewestFirst and 25 parsed items, the 10 newest stay.
		if (maxItems > 0 && newsItems.Count > maxItems) {
			newsItems.RemoveRange(maxItems, newsItems.Count - maxItems);
		}
		// Images are fetched only after trimming, so dropped items cost no download. Each item's
		// failure is swallowed, so one bad image does not stop the rest.
		if (loadImages) {
			foreach (FeedItem item in newsItems) {
				try {
					if (!string.IsNullOrEmpty(item.GetImageLocation())) {
						Bitmap image = null;
						int imageSize = 0;
						LoadFeedImage(item.GetImageLocation(), null, GetProxy(), GetProxyAddress(), ref image, ref imageSize);
						item.SetImage(image);
						item.SetImageSize(imageSize);
					}
				} catch {
				}
			}
		}
		AppHelper.LogExit();
	}

	/// <summary>
	/// Walks the top-level node's children to the first channel element and reads its title, link,
	/// description and image. Each item child with a non-empty title becomes a FeedItem.
	/// </summary>
	private void ReadRssNodes(XmlNode node, TimeSpan publishedWithin, bool loadImages, FeedContext context)
	{
		_feedType = NewsFeedTypeEnum.RSS;

		// The element names are looked up once and reused for both channel children and item
		// children.
		string titleName = ResourceDecoder.GetString(1673238643);
		string linkName = ResourceDecoder.GetString(1673238535);
		string descriptionName = ResourceDecoder.GetString(1673238556);

		List<string> includeWords = context.GetSettings().IncludeWords();
		TextFilterType includeType = context.GetSettings().IncludeFilterType();
		List<string> excludeWords = context.GetSettings().ExcludeWords();
		TextFilterType excludeType = context.GetSettings().ExcludeFilterType();

		foreach (XmlNode rssNode in node.ChildNodes) {
			if (rssNode.Name.Equals(ResourceDecoder.GetString(1673238570), StringComparison.OrdinalIgnoreCase)) {
				foreach (XmlNode channelNode in rssNode.ChildNodes) {
					if (channelNode.Name.Equals(titleName, StringComparison.OrdinalIgnoreCase)) {
						_feedName = DecodeText(channelNode.InnerText, false);
					} else if (channelNode.Name.Equals(linkName, StringComparison.OrdinalIgnoreCase)) {
						if (!_feedUrl.Equals(channelNode.InnerText, StringComparison.OrdinalIgnoreCase)) {
							_feedLink = channelNode.InnerText;
						}
					} else if (channelNode.Name.Equals(descriptionName, StringComparison.OrdinalIgnoreCase)) {
						_descriptionText = TidyText(DecodeText(channelNode.InnerText, true));
					} else if (channelNode.Name.Equals(ResourceDecoder.GetString(1673238588), StringComparison.OrdinalIgnoreCase)) {
						// Takes the feed image location from the matching child of the channel's
						// image element; if several match, the last one wins.
						foreach (XmlNode imageNode in channelNode.ChildNodes) {
							if (imageNode.Name.Equals(ResourceDecoder.GetString(1673234284), StringComparison.OrdinalIgnoreCase)) {
								_feedImageLocation = imageNode.InnerText;
							}
						}
					} else if (channelNode.Name.Equals(ResourceDecoder.GetString(1673238576), StringComparison.OrdinalIgnoreCase)) {
						string title = string.Empty;
						string url = string.Empty;
						string timestamp = string.Empty;
						string description = string.Empty;
						string imageLocation = string.Empty;
						string key = string.Empty;
						bool imageLocationFound = false;
						MediaLink media = null;

						// Each recognized child fills one field, so a repeated element overwrites
						// the earlier value.
						foreach (XmlNode innerNode in channelNode.ChildNodes) {
							if (innerNode.Name.Equals(titleName, StringComparison.OrdinalIgnoreCase)) {
								title = DecodeText(innerNode.InnerText, false);
							} else if (innerNode.Name.Equals(linkName, StringComparison.OrdinalIgnoreCase)) {
								url = innerNode.InnerText;
							} else if (innerNode.Name.Equals(ResourceDecoder.GetString(1673238981), StringComparison.OrdinalIgnoreCase)) {
								timestamp = innerNode.InnerText;
							} else if (innerNode.Name.Equals(ResourceDecoder.GetString(1673238999), StringComparison.OrdinalIgnoreCase)) {
								// Rules for the image sources: this element is searched only while
								// imageLocation is empty. The description is searched only until a
								// search there has succeeded. The thumbnail-style element is read
								// only until a description image was found.
								if (loadImages && string.IsNullOrEmpty(imageLocation)) {
									trySeekHtmlImage(innerNode.InnerText, ref imageLocation);
								}
							} else if (innerNode.Name.Equals(descriptionName, StringComparison.OrdinalIgnoreCase)) {
								description = TidyText(DecodeText(innerNode.InnerText, true));
								if (loadImages && !imageLocationFound && trySeekHtmlImage(innerNode.InnerText, ref imageLocation)) {
									imageLocationFound = true;
								}
							} else if (innerNode.Name.Equals(ResourceDecoder.GetString(1673239009), StringComparison.OrdinalIgnoreCase)) {
								media = new MediaLink(innerNode);
							} else if (innerNode.Name.Equals(ResourceDecoder.GetString(1673239025), StringComparison.OrdinalIgnoreCase)) {
								if (loadImages && !imageLocationFound) {
									try {
										// Uses the first attribute with the matching name. The
										// empty catch covers a node whose attribute collection is
										// null.
										foreach (XmlNode thumbAttrib in innerNode.Attributes) {
											if (thumbAttrib.Name.Equals(ResourceDecoder.GetString(1673234284), StringComparison.OrdinalIgnoreCase)) {
												imageLocation = thumbAttrib.Value;
												break;
											}
										}
									} catch {
									}
								}
							} else if (innerNode.Name.Equals(ResourceDecoder.GetString(1673238939), StringComparison.OrdinalIgnoreCase)) {
								key = innerNode.InnerText.Trim();
							}
						}

						// Items without a title are ignored entirely and are not counted.
						if (!string.IsNullOrEmpty(title)) {
							_itemCount++;
							DateTime nodeDateTime = ParseTimestamp(timestamp);
							FeedItem item = new FeedItem(FeedItem.FeedItemKind.NewsItem, this, context.GetSettings().BlinkNewItems());
							item.SetTitle(title);
							item.SetDetail(description);
							item.SetLink(url);
							item.SetTimestamp(nodeDateTime);
							item.SetImageLocation(imageLocation);
							if ((media != null) && media.IsValid()) {
								item.SetMedia(media);
							}
							// The key is chosen in this order: an explicit key element, then the
							// link, then the title, then the image location.
							if (!string.IsNullOrEmpty(key)) {
								item.SetKey(key);
							} else if (!string.IsNullOrEmpty(url)) {
								item.SetKey(url);
							} else if (!string.IsNullOrEmpty(title)) {
								item.SetKey(title);
							} else if (!string.IsNullOrEmpty(imageLocation)) {
								item.SetKey(imageLocation);
							}

							// A new item is checked in this order: entry-store match, then age
							// window, then words. Example: with a 60-minute window, an item
							// stamped 90 minutes ago in UTC meets nodeDateTime + 60 min <= now and
							// is skipped; continue moves on to the next channel child. An
							// unparsable date yields MinValue and is skipped whenever a window is
							// set.
							if (!context.GetEntryStore().MarkMatchingEntry(item, context.GetSettings().StripHtml())) {
								if ((publishedWithin.TotalMinutes != 0) && (nodeDateTime.Add(publishedWithin) <= System.DateTime.Now.ToUniversalTime())) {
									continue;
								}

								if (IsFeedFilterPass(includeWords, includeType, excludeWords, excludeType, title, description)) {
									newsItems.Add(item);
									// The detail gains the media caption and the local time only
									// when the date parsed. Only accepted items can advance the
									// newest stamp and set _hasNewerItems.
									if (!_feedDateError) {
										if ((media != null) && media.IsValid()) {
											item.SetDetail(combinePlainTextWithTimeStamp(item.GetDetail(), item.GetMedia().GetCaption(), item.GetTimestamp()));
										} else {
											item.SetDetail(combinePlainTextWithTimeStamp(item.GetDetail(), string.Empty, item.GetTimestamp()));
										}
										if (item.GetTimestamp() > _latestItemStamp) {
											_hasNewerItems = true;
											_latestItemStamp = item.GetTimestamp();
										}
									}
								}
							}
						}
					}
				}
				// Only the first channel element is read; any later ones are ignored.
				break;
			}
		}
	}

	/// <summary>
	/// Reads the feed-level title, description text, image and link straight from the top-level
	/// node's children. Each entry child becomes a FeedItem and goes through the same filtering as
	/// in RSS.
	/// </summary>
	private void ReadAtomNodes(XmlNode node, TimeSpan publishedWithin, bool loadImages, FeedContext context)
	{
		_feedType = NewsFeedTypeEnum.Atom;

		string titleName = ResourceDecoder.GetString(1673238643);
		string linkName = ResourceDecoder.GetString(1673238535);
		string hrefName = ResourceDecoder.GetString(1673238928);

		List<string> includeWords = context.GetSettings().IncludeWords();
		TextFilterType includeType = context.GetSettings().IncludeFilterType();
		List<string> excludeWords = context.GetSettings().ExcludeWords();
		TextFilterType excludeType = context.GetSettings().ExcludeFilterType();

		foreach (XmlNode atomNode in node.ChildNodes) {
			if (atomNode.Name.Equals(titleName, StringComparison.OrdinalIgnoreCase)) {
				_feedName = DecodeText(atomNode.InnerText, false);
			} else if (atomNode.Name.Equals(ResourceDecoder.GetString(1673238949), StringComparison.OrdinalIgnoreCase)) {
				_descriptionText = TidyText(DecodeText(atomNode.InnerText, true));
			} else if (atomNode.Name.Equals(ResourceDecoder.GetString(1673238966), StringComparison.OrdinalIgnoreCase)) {
				_feedImageLocation = atomNode.InnerText;
			} else if (atomNode.Name.Equals(linkName, StringComparison.OrdinalIgnoreCase)) {
				try {
					// The feed link is taken only from a link element that has a rel attribute
					// whose value differs from a fixed one, and whose href differs from the feed
					// URL. A link without rel is skipped, and if several qualify, the last one
					// wins.
					XmlNode relAttrib = atomNode.Attributes.GetNamedItem(ResourceDecoder.GetString(1673238859));
					if ((relAttrib != null) && (!relAttrib.Value.ToString().Equals(ResourceDecoder.GetString(1673238849), StringComparison.OrdinalIgnoreCase))) {
						XmlNode hrefAttrib = atomNode.Attributes.GetNamedItem(hrefName);
						if ((hrefAttrib != null) && (!_feedUrl.Equals(hrefAttrib.Value.ToString(), StringComparison.OrdinalIgnoreCase))) {
							_feedLink = hrefAttrib.Value.ToString();
						}
					}
				} catch { }
			} else if (atomNode.Name.Equals(ResourceDecoder.GetString(1673238870), StringComparison.OrdinalIgnoreCase)) {
				string title = string.Empty;
				string url = string.Empty;
				string timestamp = string.Empty;
				string description = string.Empty;
				string imageLocation = string.Empty;
				string key = string.Empty;
				MediaLink media = null;
				bool linkFound = false;

				foreach (XmlNode entryNode in atomNode.ChildNodes) {
					if (entryNode.Name.Equals(titleName, StringComparison.OrdinalIgnoreCase)) {
						title = DecodeText(entryNode.InnerText, false);
					} else if (entryNode.Name.Equals(linkName, StringComparison.OrdinalIgnoreCase) && !linkFound) {
						try {
							bool relFound = false;
							foreach (XmlAttribute attrib in entryNode.Attributes) {
								if (attrib.Name.Equals(ResourceDecoder.GetString(1673238890), StringComparison.OrdinalIgnoreCase)) {
									relFound = true;
									if (!attrib.Value.Equals(ResourceDecoder.GetString(1673238880), StringComparison.OrdinalIgnoreCase)) {
										break;
									}
									url = entryNode.Attributes.GetNamedItem(hrefName).Value;
									linkFound = true;
									break;
								}
							}
							if (!relFound) {
								url = entryNode.Attributes.GetNamedItem(hrefName).Value;
								linkFound = true;
							}
						} catch {
						}
					} else if ((entryNode.Name.Equals(ResourceDecoder.GetString(1673238896), StringComparison.OrdinalIgnoreCase) || entryNode.Name.Equals(ResourceDecoder.GetString(1673238786), StringComparison.OrdinalIgnoreCase)) &&
						(string.IsNullOrEmpty(timestamp) || _timestamp == NewsFeedTimestampEnum.Updated)) {
						// The first two element names fill timestamp when it is empty or the
						// preferred kind is Updated; the third fills it when it is empty or the
						// kind is Published. Example: with Published preferred and entries of the
						// first, second and third names in that order, the first fills timestamp,
						// the second is ignored, and the third overwrites it.
						timestamp = entryNode.InnerText;
					} else if (entryNode.Name.Equals(ResourceDecoder.GetString(1673238803), StringComparison.OrdinalIgnoreCase) &&
						(string.IsNullOrEmpty(timestamp) || _timestamp == NewsFeedTimestampEnum.Published)) {
						timestamp = entryNode.InnerText;
					} else if (entryNode.Name.Equals(ResourceDecoder.GetString(1673238819), StringComparison.OrdinalIgnoreCase)) {
						// Both this element and the description are searched for an HTML image, so
						// a later success overwrites an earlier one.
						if (loadImages) {
							trySeekHtmlImage(entryNode.InnerText, ref imageLocation);
						}
					} else if (entryNode.Name.Equals(ResourceDecoder.GetString(1673238837), StringComparison.OrdinalIgnoreCase)) {
						description = TidyText(DecodeText(entryNode.InnerText, true));
						if (loadImages) {
							trySeekHtmlImage(entryNode.InnerText, ref imageLocation);
						}
					} else if (entryNode.Name.Equals(ResourceDecoder.GetString(1673239009), StringComparison.OrdinalIgnoreCase)) {
						media = new MediaLink(entryNode);
					} else if (entryNode.Name.Equals(ResourceDecoder.GetString(1673239239), StringComparison.OrdinalIgnoreCase)) {
						key = entryNode.InnerText.Trim();
					}
				}

				if (!string.IsNullOrEmpty(title)) {
					_itemCount++;
					// nodeDateTime feeds the age window, and the item's timestamp is parsed again
					// from the same text.
					DateTime nodeDateTime = ParseTimestamp(timestamp);
					FeedItem foundItem = new FeedItem(FeedItem.FeedItemKind.NewsItem, this, context.GetSettings().BlinkNewItems());
					foundItem.SetTitle(title);
					foundItem.SetDetail(description);
					foundItem.SetLink(url);
					foundItem.SetTimestamp(ParseTimestamp(timestamp));
					foundItem.SetImageLocation(imageLocation);
					if ((media != null) && media.IsValid()) {
						foundItem.SetMedia(media);
					}
					if (!string.IsNullOrEmpty(key)) {
						foundItem.SetKey(key);
					} else if (!string.IsNullOrEmpty(url)) {
						foundItem.SetKey(url);
					} else if (!string.IsNullOrEmpty(title)) {
						foundItem.SetKey(title);
					} else if (!string.IsNullOrEmpty(imageLocation)) {
						foundItem.SetKey(imageLocation);
					}

					// Same order as in RSS: entry store, then age window, then word filters. Here
					// continue moves on to the next top-level child.
					if (!context.GetEntryStore().MarkMatchingEntry(foundItem, context.GetSettings().StripHtml())) {
						if ((publishedWithin.TotalMinutes != 0) && (nodeDateTime.Add(publishedWithin) <= System.DateTime.Now.ToUniversalTime())) {
							continue;
						}

						if (IsFeedFilterPass(includeWords, includeType, excludeWords, excludeType, title, description)) {
							newsItems.Add(foundItem);
							if (!_feedDateError) {
								if ((media != null) && media.IsValid()) {
									foundItem.SetDetail(combinePlainTextWithTimeStamp(foundItem.GetDetail(), foundItem.GetMedia().GetCaption(), foundItem.GetTimestamp()));
								} else {
									foundItem.SetDetail(combinePlainTextWithTimeStamp(foundItem.GetDetail(), string.Empty, foundItem.GetTimestamp()));
								}
								if (foundItem.GetTimestamp() > _latestItemStamp) {
									_hasNewerItems = true;
									_latestItemStamp = foundItem.GetTimestamp();
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the feed metadata from channel children. Items are siblings of the channel under the
	/// top-level node, not children of it, and each becomes a FeedItem with the shared filtering.
	/// </summary>
	private void ReadRdfNodes(XmlNode node, TimeSpan publishedWithin, bool loadImages, FeedContext context)
	{
		_feedType = NewsFeedTypeEnum.RDF;

		string titleName = ResourceDecoder.GetString(1673238643);
		string linkName = ResourceDecoder.GetString(1673238535);
		string descriptionName = ResourceDecoder.GetString(1673238556);

		List<string> includeWords = context.GetSettings().IncludeWords();
		TextFilterType includeType = context.GetSettings().IncludeFilterType();
		List<string> excludeWords = context.GetSettings().ExcludeWords();
		TextFilterType excludeType = context.GetSettings().ExcludeFilterType();

		foreach (XmlNode rdfNode in node.ChildNodes) {
			if (rdfNode.Name.Equals(ResourceDecoder.GetString(1673238570), StringComparison.OrdinalIgnoreCase)) {
				foreach (XmlNode channelNode in rdfNode.ChildNodes) {
					if (channelNode.Name.Equals(titleName, StringComparison.OrdinalIgnoreCase)) {
						_feedName = DecodeText(channelNode.InnerText, false);
					} else if (channelNode.Name.Equals(linkName, StringComparison.OrdinalIgnoreCase)) {
						if (!_feedUrl.Equals(channelNode.InnerText, StringComparison.OrdinalIgnoreCase)) {
							_feedLink = channelNode.InnerText;
						}
					} else if (channelNode.Name.Equals(descriptionName, StringComparison.OrdinalIgnoreCase)) {
						_descriptionText = TidyText(DecodeText(channelNode.InnerText, true));
					}
				}
				// Every channel child is read, so when there are several, the last one's values
				// win.
				continue;
			}
			if (rdfNode.Name.Equals(ResourceDecoder.GetString(1673238576), StringComparison.OrdinalIgnoreCase)) {
				string title = string.Empty;
				string url = string.Empty;
				string timestamp = string.Empty;
				string description = string.Empty;
				string imageLocation = string.Empty;

				foreach (XmlNode itemNode in rdfNode.ChildNodes) {
					if (itemNode.Name.Equals(titleName, StringComparison.OrdinalIgnoreCase)) {
						title = DecodeText(itemNode.InnerText, false);
					} else if (itemNode.Name.Equals(linkName, StringComparison.OrdinalIgnoreCase)) {
						url = itemNode.InnerText;
					} else if (itemNode.Name.Equals(ResourceDecoder.GetString(1673239262), StringComparison.OrdinalIgnoreCase)) {
						timestamp = itemNode.InnerText;
					} else if (itemNode.Name.Equals(descriptionName, StringComparison.OrdinalIgnoreCase)) {
						description = TidyText(DecodeText(itemNode.InnerText, true));
						if (loadImages) {
							trySeekHtmlImage(itemNode.InnerText, ref imageLocation);
						}
					}
					// Stops reading an item's children once title, link, date and description are
					// all filled and either an image was found or images are off. Any later
					// duplicates are never seen.
					if (!string.IsNullOrEmpty(title) && !string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(timestamp) &&
						!string.IsNullOrEmpty(description) && (!string.IsNullOrEmpty(imageLocation) || !loadImages)) {
						break;
					}
				}

				if (!string.IsNullOrEmpty(title)) {
					_itemCount++;
					DateTime nodeDateTime = ParseTimestamp(timestamp);
					FeedItem item = new FeedItem(FeedItem.FeedItemKind.NewsItem, this, context.GetSettings().BlinkNewItems());
					item.SetTitle(title);
					item.SetDetail(description);
					item.SetLink(url);
					item.SetTimestamp(nodeDateTime);
					item.SetImageLocation(imageLocation);
					// There is no explicit key element here; the key comes from the link, then the
					// title, then the image location.
					if (!string.IsNullOrEmpty(url)) {
						item.SetKey(url);
					} else if (!string.IsNullOrEmpty(title)) {
						item.SetKey(title);
					} else if (!string.IsNullOrEmpty(imageLocation)) {
						item.SetKey(imageLocation);
					}

					// Same filter order as the other readers. There is no media caption, so only
					// the time is appended to the detail.
					if (!context.GetEntryStore().MarkMatchingEntry(item, context.GetSettings().StripHtml())) {
						if ((publishedWithin.TotalMinutes != 0) && (nodeDateTime.Add(publishedWithin) <= System.DateTime.Now.ToUniversalTime())) {
							continue;
						}

						if (IsFeedFilterPass(includeWords, includeType, excludeWords, excludeType, title, description)) {
							newsItems.Add(item);
							if (!_feedDateError) {
								item.SetDetail(combinePlainTextWithTimeStamp(item.GetDetail(), string.Empty, item.GetTimestamp()));
								if (item.GetTimestamp() > _latestItemStamp) {
									_hasNewerItems = true;
									_latestItemStamp = item.GetTimestamp();
								}
							}
						}
					}
				}
			}
		}
	}

	#region Support methods for feed parsing

	/// <summary>
	/// This method deletes an item from the list that is managed by this class.
	/// </summary>
	/// <param name="newsItem"></param>
	/// <returns></returns>
	public bool RemoveItem(FeedItem newsItem)
	{
		// Returns false when the item was not in the list; OnRemoved fires only after an actual
		// removal. If a lone header is left afterwards, it is dropped too, so the feed never shows
		// an empty header.
		bool bReturn = false;

		//Remove the item from the list if it exists
		bReturn = this.newsItems.Remove(newsItem);

		if (bReturn)
		{
			newsItem.OnRemoved();
			if (CountNewsItems() == 1 && this.newsItems[0].GetKind() == FeedItem.FeedItemKind.Header)
			{
				this.newsItems.RemoveAt(0);
			}
		}

		return bReturn;
	}

	/// <summary>
	/// Tries DateParser first, then Convert.ToDateTime with the invariant culture, converted to
	/// UTC. If both throw, it returns DateTime.MinValue and sets _feedDateError. The flag is reset
	/// on every call, so it reflects only this parse.
	/// </summary>
	private DateTime ParseTimestamp(string text) {
		DateTime dtReturn = DateTime.MinValue;
		_feedDateError = false;

		try {
			dtReturn = DateParser.ParseDate(text);
		} catch {
			try {
				dtReturn = Convert.ToDateTime(text, CultureInfo.InvariantCulture).ToUniversalTime();
			} catch {
				_feedDateError = true;
			}
		}

		return dtReturn;
	}

	public bool HasNewerItems()
	{
		return _hasNewerItems;
	}

	public NewsFeedTypeEnum GetFeedFormat()
	{
		return _feedType;
	}

	public void SetFeedFormat(NewsFeedTypeEnum newFeedType)
	{
		_feedType = newFeedType;
	}

	public NewsFeedTimestampEnum GetTimestampKind()
	{
		return _timestamp;
	}

	public void SetTimestampKind(NewsFeedTimestampEnum newTimestampType)
	{
		_timestamp = newTimestampType;
	}

	/// <summary>
	/// Example: plain text "Body" with caption "Cap" becomes "Body", a blank line, prefix plus
	/// "Cap", a blank line, then prefix plus the local time. With no text and no caption, only the
	/// prefixed local time remains. The time uses the current culture's default format.
	/// </summary>
	private static string combinePlainTextWithTimeStamp(string plainText, string captionText, DateTime timestamp)
	{
		string combinedText = plainText;

		if (!string.IsNullOrEmpty(captionText))
		{
			if (string.IsNullOrEmpty(combinedText))
			{
				combinedText = ResourceDecoder.GetString(1673239248) + captionText;
			}
			else
			{
				combinedText = combinedText + Environment.NewLine + Environment.NewLine + ResourceDecoder.GetString(1673239248) + captionText;
			}
		}
		if (string.IsNullOrEmpty(combinedText))
		{
			combinedText = ResourceDecoder.GetString(1673239292) + timestamp.ToLocalTime().ToString();
		}
		else
		{
			combinedText = combinedText + Environment.NewLine + Environment.NewLine + ResourceDecoder.GetString(1673239292) + timestamp.ToLocalTime().ToString();
		}

		return combinedText;
	}

	public int GetItemCount()
	{
		return _itemCount;
	}

	public DateTime GetLastFetchTime()
	{
		return _refreshStarted;
	}

	public DateTime GetLastParseTime()
	{
		return _lastChecked;
	}

	/// <summary>
	/// Titles are compared with string.CompareTo, which is culture-sensitive.
	/// </summary>
	private static int SortAlphabetical(FeedItem item, FeedItem value)
	{
		return item.GetTitle().CompareTo(value.GetTitle());
	}

	private static int SortAlphabeticalReverse(FeedItem item, FeedItem value)
	{
		return value.GetTitle().CompareTo(item.GetTitle());
	}

	/// <summary>
	/// Null items sort before non-null ones, and any exception during comparison counts as equal.
	/// Timestamps are in ascending order.
	/// </summary>
	private static int SortOldestFirst(FeedItem item, FeedItem value)
	{
		try {
			if (item == null) {
				if (value == null) {
					return 0;
				}
				return -1;
			}
			if (value == null) {
				return 1;
			}
			return item.GetTimestamp().CompareTo(value.GetTimestamp());
		} catch {
			return 0;
		}
	}

	/// <summary>
	/// Looks for an image source in HTML text. It writes imageResult and returns true only when a
	/// non-empty source is found; otherwise the caller's value is left unchanged.
	/// </summary>
	private static bool trySeekHtmlImage(string htmlContent, ref string imageResult)
	{
		string imageSource = string.Empty;

		try {
			// Both markers must occur after the first character (index > 0), so a match at
			// position 0 does not count.
			if ((htmlContent.IndexOf(ResourceDecoder.GetString(1673239176), StringComparison.OrdinalIgnoreCase) > 0) &&
				(htmlContent.IndexOf(ResourceDecoder.GetString(1673239198), StringComparison.OrdinalIgnoreCase) > 0)) {
				string strContent = string.Empty;
				// If a third marker is present, the text from nine characters past it up to a
				// fourth marker is parsed. Otherwise the whole content is HTML-decoded and parsed.
				// A missing or earlier fourth marker makes Substring throw, and the method returns
				// false.
				if (htmlContent.IndexOf(ResourceDecoder.GetString(1673239188), StringComparison.OrdinalIgnoreCase) > 0) {
					strContent = htmlContent.Substring(htmlContent.IndexOf(ResourceDecoder.GetString(1673239188)) + 9, (htmlContent.IndexOf(ResourceDecoder.GetString(1673239204), StringComparison.OrdinalIgnoreCase) - (htmlContent.IndexOf(ResourceDecoder.GetString(1673239188)) + 9)));
				} else {
					strContent = HttpUtility.HtmlDecode(htmlContent);
				}

				HtmlDocument htmlDocument = new HtmlDocument();
				htmlDocument.LoadHtml(strContent);
				// Takes the first descendant element with a fixed name and reads a fixed attribute
				// from it. If there is no such element, First throws; if the attribute is missing,
				// Value throws; both end in the empty catch. A source starting with a fixed prefix
				// is discarded.
				imageSource = System.Linq.Enumerable.First(htmlDocument.DocumentNode.Descendants(ResourceDecoder.GetString(1673239225))).Attributes[ResourceDecoder.GetString(1673239198)].Value;
				if (imageSource.StartsWith(ResourceDecoder.GetString(1673239117), StringComparison.OrdinalIgnoreCase)) {
					imageSource = string.Empty;
				}
			}
		} catch { }

		if (!string.IsNullOrEmpty(imageSource)) {
			imageResult = imageSource;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Swaps the arguments to reverse the timestamp order. Null handling matches the oldest-first
	/// comparer, so nulls still sort first.
	/// </summary>
	private static int SortNewestFirst(FeedItem x, FeedItem y)
	{
		try {
			if (x == null) {
				if (y == null) {
					return 0;
				}
				return -1;
			}
			if (y == null) {
				return 1;
			}
			return y.GetTimestamp().CompareTo(x.GetTimestamp());
		} catch {
			return 0;
		}
	}
	#endregion

	/// <summary>
	/// Exclude words are checked before include words, and an empty list skips its part. All
	/// matching is a case-insensitive substring search.
	/// </summary>
	private bool IsFeedFilterPass(List<string> includeWords, TextFilterType includeType,
		List<string> excludeWords, TextFilterType excludeType,
		string title, string detail)
	{
		if (excludeWords.Count > 0) {
			// In the Any modes, an item is rejected if any exclude word occurs in the title, or,
			// for AnyTextTitleSummary, in the detail too.
			if ((excludeType == TextFilterType.AnyTextTitle) || excludeType == TextFilterType.AnyTextTitleSummary) {
				foreach (string str in excludeWords) {
					if (title.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) > -1) {
						return false;
					}
					if ((excludeType == TextFilterType.AnyTextTitleSummary) && (detail.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) > -1)) {
						return false;
					}
				}
			} else {
				// In the other modes, an item is rejected only when every exclude word is present:
				// in the title for AllTextTitle, or in title or detail otherwise. Example: with
				// excludes "sale" and "promo" under AllTextTitle, the title "Big sale" lacks
				// "promo", so it is not rejected here.
				bool wordMissing = false;
				foreach (string str in excludeWords) {
					if ((title.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) == -1) && ((excludeType == TextFilterType.AllTextTitle) || (detail.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) == -1))) {
						wordMissing = true;
						break;
					}
				}
				if (!wordMissing) {
					return false;
				}
			}
		}
		if (includeWords.Count > 0) {
			// In the Any modes, the item passes as soon as one include word is found, and fails if
			// none is found.
			if ((includeType == TextFilterType.AnyTextTitle) || includeType == TextFilterType.AnyTextTitleSummary) {
				foreach (string str in includeWords) {
					if (title.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) > -1) {
						return true;
					}
					if ((includeType == TextFilterType.AnyTextTitleSummary) && (detail.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) > -1)) {
						return true;
					}
				}
				return false;
			}

			// In the All modes, every include word must appear: in the title for AllTextTitle, or
			// in title or detail otherwise. Example: with includes "rust" and "release", "Rust 2
			// release" passes and "Rust news" fails.
			bool includeWordMissing = false;
			foreach (string str in includeWords)
			{
				if ((title.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) == -1) &&
					((includeType == TextFilterType.AllTextTitle) || (detail.IndexOf(str, 0, StringComparison.InvariantCultureIgnoreCase) == -1)))
				{
					includeWordMissing = true;
					break;
				}
			}
			if (includeWordMissing)
			{
				return false;
			}
		}

		// Reached when neither list rejected the item, including when both lists are empty.
		return true;
	}
}
