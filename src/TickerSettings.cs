/*
 * Holds every option of the ticker window, including position, size, font, colours, feed display,
 * notifications and word filters, and stores them as an XML document. Setters clamp numeric
 * options into fixed ranges. SetColorScheme and SetCurrentScheme fill the five display colours
 * from a scheme object, and the ThemeColors object also serves as the Custom scheme. SaveSettings
 * writes elements in a fixed order, and LoadSettings applies them in document order through
 * ReadSettingNode and ReadThemeColorNode. Because of that order, a later element overrides an
 * earlier one, and the version-dependent adjustments need the version element to be read first.
 * Clone makes an independent copy, and ResetToDefaults restores fixed defaults for many options.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Media;
using System.Xml;

/// <summary>
/// A new instance already holds usable defaults, because the field initializers run first and the
/// constructor then applies the Blue scheme and creates the empty collections. LoadSettings
/// therefore only needs to override what the file actually contains.
/// </summary>
internal sealed class TickerSettings
{
	/// <summary>
	/// The field initializers have run before this body, so themeColors already exists.
	/// SetColorScheme(Blue) sets all five display colours, and the three assignments that follow
	/// set back, text and border again from the same scheme object.
	/// </summary>
	public TickerSettings()
	{
		this.SetColorScheme(DesktopTicker.ColorScheme.Blue);
		this.backColor = this.currentScheme.GetBackgroundColor();
		this.textColor = this.currentScheme.GetTextColor();
		this.borderColor = this.currentScheme.GetBorderColor();
		// The custom sound file starts as a path found through an environment variable. It is the
		// empty string when the variable is unset or the file does not exist.
		this.SetCustomSoundFile(TickerSettings.GetWindowsAlertWavPathFilename());
		// The extraSettings object and both word lists must exist before loading, because
		// ReadSettingNode reads into extraSettings and adds to the word lists in place rather than
		// creating new ones.
		this.extraSettings = new OffsetRange();
		this.includeWords = new List<string>();
		this.excludeWords = new List<string>();
	}

	/// <summary>
	/// Returns the running application's version, not the version field read from a file.
	/// SaveSettings writes this value, so every save stamps the file with the current version.
	/// </summary>
	public string GetVersion()
	{
		return AppHelper.GetAppVersion();
	}

	/// <summary>
	/// Stores the version text read from a settings file and adjusts options for files at or below
	/// threshold versions read through ResourceDecoder. SaveSettings writes the version element
	/// first, so any later element in the same file overrides these adjustments. They remain only
	/// for options the file does not contain.
	/// </summary>
	public void SetVersion(string value)
	{
		// The text is stored before it is parsed, so even text that System.Version rejects becomes
		// the version field. Later comparisons on it, such as margin doubling, the tag check and
		// the balloon-tip check, then throw and are skipped by their own catch blocks.
		this.version = value;
		// Text that is not a valid version makes the Version constructor throw. The empty catch
		// then skips every check still to run, while adjustments already applied stay in place.
		try
		{
			// System.Version compares component by component as numbers, so 2.10 counts as newer
			// than 2.9.
			Version version = new Version(this.version);
			// Each threshold is checked on its own, so a version at or below several thresholds
			// receives every matching adjustment.
			if (version <= new Version(ResourceDecoder.GetString(1673265142)))
			{
				this.themeColors.SetEnabled(false);
			}
			if (version <= new Version(ResourceDecoder.GetString(1673265028)))
			{
				this.feedTitleFormat = DesktopTicker.FeedTitleFormat.TextOnly;
			}
			if (version <= new Version(ResourceDecoder.GetString(1673265042)))
			{
				this.showNewItemCount = false;
			}
			if (version <= new Version(ResourceDecoder.GetString(1673265056)))
			{
				this.stockIndicator = DesktopTicker.StockIndicator.None;
			}
			if (version <= new Version(ResourceDecoder.GetString(1673264973)))
			{
				this.startWithWindows = true;
			}
		}
		catch
		{
		}
	}

	public Point Location()
	{
		return this.location;
	}

	public void SetLocation(Point value)
	{
		this.location = value;
	}

	public Size Size()
	{
		return this.size;
	}

	public void SetSize(Size value)
	{
		this.size = value;
	}

	public int FontSize()
	{
		return this.fontSize;
	}

	/// <summary>
	/// Clamps the value to 5..96. For example, 3 becomes 5, 120 becomes 96 and 12 stays 12.
	/// </summary>
	public void SetFontSize(int value)
	{
		this.fontSize = Math.Min(96, Math.Max(5, value));
	}

	public int ScrollSpeed()
	{
		return this.scrollSpeed;
	}

	/// <summary>
	/// Clamps the value to 20..100, so 10 becomes 20 and 150 becomes 100. ResetToDefaults and the
	/// field initializer both use the top value, 100.
	/// </summary>
	public void SetScrollSpeed(int value)
	{
		this.scrollSpeed = Math.Min(100, Math.Max(20, value));
	}

	public int ItemSpacing()
	{
		return this.itemSpacing;
	}

	/// <summary>
	/// Spacing, width and height share the 1..9999 clamp. Zero or a negative value becomes 1, and
	/// 12000 becomes 9999.
	/// </summary>
	public void SetItemSpacing(int value)
	{
		this.itemSpacing = Math.Min(9999, Math.Max(1, value));
	}

	public int ItemWidth()
	{
		return this.itemWidth;
	}

	public void SetItemWidth(int value)
	{
		this.itemWidth = Math.Min(9999, Math.Max(1, value));
	}

	public int ItemHeight()
	{
		return this.itemHeight;
	}

	public void SetItemHeight(int value)
	{
		this.itemHeight = Math.Min(9999, Math.Max(1, value));
	}

	internal ColorSchemeBase CurrentScheme()
	{
		return this.currentScheme;
	}

	/// <summary>
	/// Copies all five display colours from the scheme, replacing any colour set earlier through
	/// SetBackColor and the other colour setters. Custom colours must therefore be set after the
	/// scheme is chosen, which is what Clone and the saved element order both do.
	/// </summary>
	internal void SetCurrentScheme(ColorSchemeBase value)
	{
		this.currentScheme = value;
		this.backColor = this.currentScheme.GetBackgroundColor();
		this.textColor = this.currentScheme.GetTextColor();
		this.borderColor = this.currentScheme.GetBorderColor();
		this.accentColor = this.currentScheme.GetAccentColor();
		this.highlightColor = this.currentScheme.GetHighlightColor();
	}

	/// <summary>
	/// Compares exact runtime types, so a subclass of a listed scheme is reported as Custom.
	/// ThemeColors is also reported as Custom when it is the current scheme.
	/// </summary>
	public DesktopTicker.ColorScheme SchemeKind()
	{
		if (this.currentScheme.GetType() == typeof(BlueScheme))
		{
			return DesktopTicker.ColorScheme.Blue;
		}
		if (this.currentScheme.GetType() == typeof(BlackScheme))
		{
			return DesktopTicker.ColorScheme.Black;
		}
		if (this.currentScheme.GetType() == typeof(GreyScheme))
		{
			return DesktopTicker.ColorScheme.Grey;
		}
		if (this.currentScheme.GetType() == typeof(WhiteScheme))
		{
			return DesktopTicker.ColorScheme.White;
		}
		if (this.currentScheme.GetType() == typeof(WindowsScheme))
		{
			return DesktopTicker.ColorScheme.Windows;
		}
		// Custom is the result for every other type. SetColorScheme maps Custom back to
		// themeColors, so a saved custom scheme is restored on reload through the theme colour
		// block.
		return DesktopTicker.ColorScheme.Custom;
	}

	/// <summary>
	/// Each named scheme gets a new scheme object. Any other value, including Custom, makes
	/// themeColors itself the current scheme, and the five colours are then taken from it.
	/// </summary>
	public void SetColorScheme(DesktopTicker.ColorScheme value)
	{
		switch (value)
		{
		case DesktopTicker.ColorScheme.Blue:
			this.SetCurrentScheme(new BlueScheme());
			return;
		case DesktopTicker.ColorScheme.Black:
			this.SetCurrentScheme(new BlackScheme());
			return;
		case DesktopTicker.ColorScheme.Grey:
			this.SetCurrentScheme(new GreyScheme());
			return;
		case DesktopTicker.ColorScheme.White:
			this.SetCurrentScheme(new WhiteScheme());
			return;
		case DesktopTicker.ColorScheme.Windows:
			this.SetCurrentScheme(new WindowsScheme());
			return;
		default:
			this.SetCurrentScheme(this.DisplayOptions());
			return;
		}
	}

	public Color BackColor()
	{
		return this.backColor;
	}

	/// <summary>
	/// Changes only the stored colour and not the scheme object, so SchemeKind is unaffected. The
	/// next SetColorScheme or SetCurrentScheme call replaces this value.
	/// </summary>
	public void SetBackColor(Color value)
	{
		this.backColor = value;
	}

	public Color TextColor()
	{
		return this.textColor;
	}

	public void SetTextColor(Color value)
	{
		this.textColor = value;
	}

	public Color AccentColor()
	{
		return this.accentColor;
	}

	/// <summary>
	/// SaveSettings writes the accent and highlight colours only when they differ from the current
	/// scheme's own values. A colour set equal to the scheme value is therefore left out of the
	/// file and comes back from the scheme on load.
	/// </summary>
	public void SetAccentColor(Color value)
	{
		this.accentColor = value;
	}

	public Color HighlightColor()
	{
		return this.highlightColor;
	}

	public void SetHighlightColor(Color value)
	{
		this.highlightColor = value;
	}

	/// <summary>
	/// Builds a new instance, whose constructor applies defaults, and copies each option through
	/// its setter. The themeColors, extraSettings and word-list members are copied rather than
	/// shared. The version field is not copied and keeps the value set by the new instance's field
	/// initializer.
	/// </summary>
	public TickerSettings Clone()
	{
		TickerSettings settings = new TickerSettings();
		settings.SetLocation(this.location);
		settings.SetSize(this.size);
		settings.SetScrollSpeed(this.scrollSpeed);
		// This call must come before the colour setters below. SetColorScheme overwrites the back,
		// text, border, accent and highlight colours, and the following calls then restore them
		// from this instance.
		settings.SetColorScheme(this.SchemeKind());
		settings.SetBackColor(this.BackColor());
		settings.SetItemHeight(this.ItemHeight());
		settings.SetTextColor(this.TextColor());
		settings.SetItemWidth(this.ItemWidth());
		settings.SetItemSpacing(this.ItemSpacing());
		settings.SetShowItems(this.ShowItems());
		settings.SetShowHeader(this.ShowHeader());
		settings.SetShowTaskbarIconMode(this.ShowTaskbarIconMode());
		settings.SetShowDescription(this.ShowDescription());
		settings.SetShowTimestamp(this.ShowTimestamp());
		settings.SetShowSourceName(this.ShowSourceName());
		settings.SetShowAuthor(this.ShowAuthor());
		settings.SetShowFeedName(this.ShowFeedName());
		settings.SetDockStyle(this.DockStyle());
		settings.SetLockPosition(this.lockPosition);
		settings.SetCustomTemplate(this.CustomTemplate());
		settings.SetFontSize(this.FontSize());
		settings.SetNewItemSound(this.NewItemSound());
		// For a Custom scheme, the SetColorScheme call above made the new instance's own
		// themeColors its current scheme. SetDisplayOptions detects this and moves currentScheme
		// to this copy as well, so in the clone the scheme and the theme colours remain one
		// object.
		settings.SetDisplayOptions(this.DisplayOptions().CreateCopy());
		settings.SetCustomSoundFile(this.CustomSoundFile());
		settings.SetMargin(this.margin);
		settings.SetMultilineText(this.multilineText);
		settings.SetTextCase(this.TextCase());
		settings.SetAnimateText(this.animateText);
		settings.SetTickerDirection(this.tickerDirection);
		settings.SetFeedTitleFormat(this.feedTitleFormat);
		settings.SetShowFeedCount(this.showFeedCount);
		settings.SetFeedItemLimit(this.feedItemLimit);
		settings.SetFeedItemOrder(this.feedItemOrder);
		settings.SetFeedItemFormat(this.feedItemFormat);
		settings.SetFeedImageStyle(this.feedImageStyle);
		settings.SetFeedRefreshMinutes(this.feedRefreshMinutes);
		settings.SetShowFeedIcon(this.showFeedIcon);
		settings.SetBorderColor(this.borderColor);
		settings.SetShowNewItemCount(this.showNewItemCount);
		// Assigns the field directly, which has the same effect as calling SetUseStockColors.
		settings.useStockColors = this.useStockColors;
		settings.SetPauseOnHover(this.pauseOnHover);
		settings.SetScrollOnStart(this.scrollOnStart);
		settings.SetPadding(this.padding);
		settings.SetStripHtml(this.stripHtml);
		settings.SetScrollDistance(this.scrollDistance);
		settings.SetBlinkNewItems(this.blinkNewItems);
		settings.SetRepeatScroll(this.repeatScroll);
		settings.SetAccentColor(this.accentColor);
		settings.SetHighlightColor(this.highlightColor);
		settings.SetStockIndicator(this.stockIndicator);
		settings.SetHighlightNewItems(this.highlightNewItems);
		settings.SetShowFavicons(this.showFavicons);
		settings.SetShowNotificationIcon(this.showNotificationIcon);
		settings.SetShowBalloonTips(this.showBalloonTips);
		settings.SetNotifyOnNewItem(this.notifyOnNewItem);
		settings.SetFontName(this.fontName);
		settings.SetStartWithWindows(this.startWithWindows);
		settings.SetNotificationDelay(this.notificationDelay);
		// The OffsetRange is copied, so changes through the clone leave this instance unchanged.
		settings.SetExtraSettings(this.extraSettings.Clone());
		settings.SetShowReadLater(this.showReadLater);
		settings.SetReadLaterTitles(this.readLaterTitles);
		settings.SetReadLaterButtonFunction(this.readLaterButtonFunction);
		settings.SetControlClickFunction(this.controlClickFunction);
		// Both word lists are copied into new lists, so adding or removing words on the clone
		// leaves this instance's filters unchanged. The strings themselves are shared, and strings
		// are immutable.
		settings.SetIncludeWords(new List<string>(this.includeWords));
		settings.SetIncludeFilterType(this.includeFilterType);
		settings.SetExcludeWords(new List<string>(this.excludeWords));
		settings.SetExcludeFilterType(this.excludeFilterType);
		settings.SetBrandingType(this.brandingType);
		settings.SetVersionTagged(this.versionTagged);
		settings.SetShowFeedBranding(this.showFeedBranding);
		// Passes the raw field rather than ShowStockTicker(). A stored true therefore survives
		// cloning even where AppHelper reports stock tickers as unsupported.
		settings.SetShowStockTicker(this.showStockTicker);
		settings.SetBrandColor(this.brandColor);
		settings.SetShowMenuHints(this.showMenuHints);
		settings.SetEnableHover(this.enableHover);
		settings.SetShowTooltips(this.showTooltips);
		return settings;
	}

	/// <summary>
	/// Restores fixed defaults for display, feed, notification, sound and filter options. Location,
	/// size, dock style, lock state, margin, padding, custom template, theme colours, brand colour,
	/// repeat scroll, balloon tips, the version tag and the stored version are left as they are.
	/// </summary>
	public void ResetToDefaults()
	{
		// Called first because it overwrites the colour fields. The colour assignments after it
		// take their values from the new Blue scheme.
		this.SetColorScheme(DesktopTicker.ColorScheme.Blue);
		this.backColor = this.currentScheme.GetBackgroundColor();
		this.textColor = this.currentScheme.GetTextColor();
		this.SetItemWidth(240);
		this.SetItemHeight(60);
		this.SetItemSpacing(20);
		this.SetShowItems(DesktopTicker.ShowItems.All);
		this.SetShowTaskbarIconMode(DesktopTicker.ShowTaskbarIcon.Minimized);
		this.SetShowDescription(true);
		this.SetShowHeader(true);
		this.SetShowTimestamp(true);
		this.SetShowSourceName(false);
		this.SetShowAuthor(false);
		this.SetShowFeedName(true);
		this.SetFontSize(8);
		this.SetNewItemSound(DesktopTicker.NewItemSound.None);
		// Reads the environment variable again on each reset. The default sound path therefore
		// follows the current environment, and it is the empty string when the variable is unset
		// or the file is absent.
		this.SetCustomSoundFile(TickerSettings.GetWindowsAlertWavPathFilename());
		this.multilineText = false;
		this.SetTextCase(DesktopTicker.TextCase.Original);
		this.SetAnimateText(true);
		this.SetTickerDirection(DesktopTicker.TickerDirection.RightToLeft);
		this.feedTitleFormat = DesktopTicker.FeedTitleFormat.TextAndImage;
		this.feedItemFormat = DesktopTicker.FeedItemFormat.TextOnly;
		this.showFeedCount = false;
		this.feedItemLimit = 10;
		this.feedItemOrder = DesktopTicker.FeedItemOrder.Original;
		this.feedImageStyle = DesktopTicker.FeedImageStyle.Icon;
		this.feedRefreshMinutes = 50;
		this.showFeedIcon = false;
		this.borderColor = this.currentScheme.GetBorderColor();
		this.showNewItemCount = true;
		this.useStockColors = false;
		this.pauseOnHover = false;
		this.scrollOnStart = true;
		this.stripHtml = false;
		this.scrollDistance = 50;
		this.blinkNewItems = true;
		this.highlightColor = this.currentScheme.GetHighlightColor();
		this.accentColor = this.currentScheme.GetAccentColor();
		this.stockIndicator = DesktopTicker.StockIndicator.Icon;
		this.highlightNewItems = false;
		this.showFavicons = true;
		this.showNotificationIcon = DesktopTicker.ShowNotificationIcon.Never;
		this.notifyOnNewItem = false;
		// Reads the static TickerDefaults.FontName at call time, so any earlier change to that
		// static field is picked up here.
		this.fontName = TickerSettings.TickerDefaults.FontName;
		this.startWithWindows = false;
		this.notificationDelay = 0;
		// Creates a new object instead of clearing the old one. A reference obtained earlier
		// through ExtraSettings keeps pointing at the previous object.
		this.extraSettings = new OffsetRange();
		this.showReadLater = false;
		this.readLaterTitles = false;
		this.readLaterButtonFunction = DesktopTicker.ReadLaterButtonFunction.ShowList;
		this.controlClickFunction = DesktopTicker.ControlClickFunction.HideItem;
		this.scrollSpeed = 100;
		// Both word lists are replaced by new empty lists. Lists handed in through SetIncludeWords
		// or SetExcludeWords, or obtained from the getters, are no longer connected to this
		// instance.
		this.includeWords = new List<string>();
		this.includeFilterType = DesktopTicker.TextFilterType.AnyTextTitle;
		this.excludeWords = new List<string>();
		this.excludeFilterType = DesktopTicker.TextFilterType.AnyTextTitle;
		this.brandingType = DesktopTicker.BrandingType.TickerItem;
		this.showFeedBranding = true;
		this.showStockTicker = false;
		this.showMenuHints = true;
		this.enableHover = true;
		this.showTooltips = true;
	}

	/// <summary>
	/// Writes every option as a single XML document in UTF-16, indenting by hand with
	/// WriteWhitespace instead of using writer formatting. When rethrow is false, any failure from
	/// directory creation through writing is swallowed and a partly written file may remain. When
	/// rethrow is true, the exception propagates after the writer has been disposed.
	/// </summary>
	public void SaveSettings(string path, bool rethrow, bool backup)
	{
		try
		{
			// Creates the parent folder when it is missing. CreateDirectory also builds any
			// missing intermediate folders.
			if (!Directory.Exists(Path.GetDirectoryName(path)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
			}
			// The backup is taken before the writer opens the path, because opening it with
			// XmlTextWriter truncates the existing file.
			if (backup)
			{
				AppHelper.BackupSettings(path);
			}
			// The using block disposes the writer, which flushes and closes the file, including
			// when an exception leaves the block.
			using (XmlTextWriter xmlTextWriter = new XmlTextWriter(path, System.Text.Encoding.Unicode))
			{
				xmlTextWriter.WriteStartDocument();
				// Each element is preceded by a newline plus one of two ResourceDecoder prefixes.
				// The one read with 1673234391 goes before children of the root and before the
				// close of a nested block. The one read with 1673234403 goes before children of a
				// nested block.
				xmlTextWriter.WriteWhitespace(Environment.NewLine);
				xmlTextWriter.WriteStartElement(ResourceDecoder.GetString(1673264986));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// Written first. LoadSettings applies nodes in document order, and later nodes
				// such as margin and the version tag compare against the version read from this
				// element.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264999), this.GetVersion());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// Written only when true. When the element is missing on load, the field keeps its
				// default of false.
				if (this.versionTagged)
				{
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673265009), this.versionTagged.ToString());
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				}
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264919), this.brandingType.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// Location and size are nested elements with one child per coordinate. The reader
				// keeps the previous coordinate for any child that is missing or not an integer.
				xmlTextWriter.WriteStartElement(ResourceDecoder.GetString(1673262138));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673262535), this.location.X.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673262559), this.location.Y.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteStartElement(ResourceDecoder.GetString(1673262551));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673262568), this.size.Width.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673262588), this.size.Height.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264932), this.fontName);
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263311), this.fontSize.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263296), this.scrollSpeed.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263342), this.itemSpacing.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263354), this.itemWidth.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263238), this.itemHeight.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// The scheme is written before the back, text and border colours because loading
				// the scheme overwrites all colour fields. With the colours placed after it, the
				// explicit colours override the scheme values on reload.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263253), this.SchemeKind().ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// AppHelper.ColorToIntValueString and AppHelper.IntStringToColor form the text
				// encoding used for every colour in the file.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263267), AppHelper.ColorToIntValueString(this.backColor));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263280), AppHelper.ColorToIntValueString(this.textColor));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263194), AppHelper.ColorToIntValueString(this.borderColor));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// Some child names in the theme colour block are the same names that stand for the
				// back, text, border, highlight and accent colours at the top level.
				// ReadThemeColorNode maps them to theme fields instead, so an element's meaning
				// depends on where it is nested.
				xmlTextWriter.WriteStartElement(ResourceDecoder.GetString(1673263207));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263119), AppHelper.ColorToIntValueString(this.themeColors.GetBaseColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263125), AppHelper.ColorToIntValueString(this.themeColors.GetPrimaryColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263139), AppHelper.ColorToIntValueString(this.themeColors.GetSecondaryColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263564), AppHelper.ColorToIntValueString(this.themeColors.GetShadeColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263571), AppHelper.ColorToIntValueString(this.themeColors.GetHighlightColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263585), AppHelper.ColorToIntValueString(this.themeColors.GetBackgroundColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263280), AppHelper.ColorToIntValueString(this.themeColors.GetWarningColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263267), AppHelper.ColorToIntValueString(this.themeColors.GetDangerColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263194), AppHelper.ColorToIntValueString(this.themeColors.GetBackgroundTextColor()));
				// Success and invalid colours are written only when they differ from
				// ThemeColors.ThemeDefaults. When the element is absent, the loaded ThemeColors
				// keeps whatever value it already holds.
				if (this.themeColors.GetSuccessColor() != ThemeColors.ThemeDefaults.DefaultSuccess)
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263601), AppHelper.ColorToIntValueString(this.themeColors.GetSuccessColor()));
				}
				if (this.themeColors.GetInvalidColor() != ThemeColors.ThemeDefaults.DefaultInvalid)
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263516), AppHelper.ColorToIntValueString(this.themeColors.GetInvalidColor()));
				}
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263527), AppHelper.ColorToIntValueString(this.themeColors.GetActiveTextColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				// The theme's enabled flag is saved inside the block. The reader also accepts the
				// same flag at the top level through ReadSettingNode.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263537), this.themeColors.GetEnabled().ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263451), this.themeColors.GetUseSystemAccent().ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteEndElement();
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263459), this.margin.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263473), this.padding.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263388), this.showItems.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263404), this.showHeader.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263414), this.showTaskbarIcon.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263808), this.showDescription.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263854), this.showTimestamp.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263869), this.showSourceName.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263746), this.showAuthor.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263782), this.showTooltips.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263689), this.enableHover.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263696), this.showMenuHints.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263738), this.showFeedName.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// The dock style is saved by its enum name, and the reader matches it against
				// every DockStyle name, ignoring case.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673235543), this.dock.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263623), this.lockPosition.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263639), this.newItemSound.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// Written even when empty. On load, empty text is stored unchanged as the sound
				// file path.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263652), this.customSoundFile);
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264075), this.multilineText.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264082), this.textCase.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264099), this.showFeedIcon.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264113), this.animateText.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264018), this.tickerDirection.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673264060), this.feedTitleFormat.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263942), this.feedItemFormat.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263953), this.feedImageStyle.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263996), this.feedRefreshMinutes.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263903), this.showFeedCount.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263914), this.feedItemLimit.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263927), this.feedItemOrder.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249987), this.showNewItemCount.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250027), this.useStockColors.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250036), this.showStockTicker.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249944), AppHelper.ColorToIntValueString(this.BrandColor()));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249971), this.pauseOnHover.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249885), this.scrollOnStart.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249896), this.stripHtml.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249807), this.blinkNewItems.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249818), this.scrollDistance.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				// The timer intervals and the exception display time live in AppHelper's static
				// state, not in this instance, but they are saved here. Loading pushes them back
				// into AppHelper.
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673249824), AppHelper.GetBackgroundUpdateTimerIntervalMilliseconds().ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250240), AppHelper.GetSingleItemAlertTimerIntervalMilliseconds().ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250276), this.repeatScroll.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250186), AppHelper.GetThreadExceptionDisplaySeconds().ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250197), this.highlightNewItems.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250237), this.showFavicons.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250122), this.showNotificationIcon.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250159), this.notifyOnNewItem.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250161), this.startWithWindows.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250076), this.notificationDelay.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250086), this.showReadLater.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250504), this.readLaterTitles.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250537), this.readLaterButtonFunction.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250443), this.controlClickFunction.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250448), this.showFeedBranding.ToString());
				// OffsetRange writes its own XML, receiving the root-level whitespace prefix so
				// its indentation matches the elements around it.
				this.extraSettings.WriteXml(xmlTextWriter, ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250494), this.includeFilterType.ToString());
				xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
				xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250377), this.excludeFilterType.ToString());
				// Each word list is written only when non-empty, as one wrapper element with one
				// child per word. Every word uses the same child name.
				if (this.includeWords.Count > 0)
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteStartElement(ResourceDecoder.GetString(1673250388));
					foreach (string word in this.includeWords)
					{
						xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
						xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250428), word);
					}
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteEndElement();
				}
				if (this.excludeWords.Count > 0)
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteStartElement(ResourceDecoder.GetString(1673250319));
					foreach (string word in this.excludeWords)
					{
						xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234403));
						xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250428), word);
					}
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteEndElement();
				}
				// Written only when the colour differs from the current scheme's highlight colour.
				// Because it comes after the scheme element, on load it overrides the colour that
				// SetColorScheme assigned.
				if (this.highlightColor != this.currentScheme.GetHighlightColor())
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263601), AppHelper.ColorToIntValueString(this.highlightColor));
				}
				// Same rule as the highlight colour: the accent colour is saved only when it
				// differs from the scheme's value.
				if (this.accentColor != this.currentScheme.GetAccentColor())
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673263516), AppHelper.ColorToIntValueString(this.accentColor));
				}
				// An empty or null template is left out of the file, and the field then keeps its
				// empty default on load.
				if (!string.IsNullOrEmpty(this.customTemplate))
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250327), this.customTemplate);
				}
				// Written only when it differs from Icon, which is the field's default. A file
				// without this element therefore loads as Icon.
				if (this.stockIndicator != DesktopTicker.StockIndicator.Icon)
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250340), this.stockIndicator.ToString());
				}
				// Written only when true. A file without this element leaves the field at its
				// default of false.
				if (this.showBalloonTips)
				{
					xmlTextWriter.WriteWhitespace(Environment.NewLine + ResourceDecoder.GetString(1673234391));
					xmlTextWriter.WriteElementString(ResourceDecoder.GetString(1673250767), this.showBalloonTips.ToString());
				}
				// Writes the final newline and the root's closing tag. The using block then closes
				// the file.
				xmlTextWriter.WriteWhitespace(Environment.NewLine);
				xmlTextWriter.WriteEndElement();
			}
		}
		catch
		{
			// A bare throw passes on the original exception with its stack trace.
			if (rethrow)
			{
				throw;
			}
		}
	}

	/// <summary>
	/// Sets the location first so it serves as the fallback. A location element in the file
	/// replaces it, and any coordinate that is missing or not an integer keeps the value passed in.
	/// </summary>
	public bool LoadWithLocation(string path, Point location)
	{
		this.location = location;
		return this.LoadSettings(path);
	}

	/// <summary>
	/// Returns true only when the file exists, parses as XML and has a root element with one of two
	/// accepted names. Failures in individual settings do not change the result. The adjustments
	/// after the read run in every case, even when nothing was read.
	/// </summary>
	public bool LoadSettings(string path)
	{
		bool result = false;
		try
		{
			if (File.Exists(path))
			{
				// File.OpenText returns a StreamReader that detects a byte order mark, so it can
				// decode the UTF-16 file that SaveSettings writes.
				using (XmlTextReader xmlTextReader = new XmlTextReader(File.OpenText(path)))
				{
					// With no resolver, neither the reader nor the document fetches the external
					// DTDs or entities that a file might name.
					xmlTextReader.XmlResolver = null;
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.XmlResolver = null;
					xmlDocument.Load(xmlTextReader);
					// Walks the document's top-level nodes, which also include the XML
					// declaration. Only the first node with an accepted root name is processed.
					foreach (XmlNode rootNode in xmlDocument.ChildNodes)
					{
						if (rootNode.Name.Equals(ResourceDecoder.GetString(1673264986), StringComparison.OrdinalIgnoreCase) || rootNode.Name.Equals(ResourceDecoder.GetString(1673250775), StringComparison.OrdinalIgnoreCase))
						{
							// Children are applied in document order. For a repeated element the
							// last one wins, and settings that depend on the version need the
							// version element to have been read before them.
							foreach (XmlNode node in rootNode.ChildNodes)
							{
								// Each node has its own try block. A bad value, such as boolean
								// text that Convert.ToBoolean rejects, skips only that setting,
								// and the remaining settings still load.
								try
								{
									this.ReadSettingNode(node);
								}
								catch
								{
								}
							}
							result = true;
							break;
						}
					}
				}
			}
		}
		catch
		{
		}
		// When the notification icon can appear, a taskbar mode of Never is raised to Minimized.
		// Other taskbar modes are kept as loaded.
		if (this.showNotificationIcon == DesktopTicker.ShowNotificationIcon.Always || this.showNotificationIcon == DesktopTicker.ShowNotificationIcon.NewItems)
		{
			if (this.showTaskbarIcon == DesktopTicker.ShowTaskbarIcon.Never)
			{
				this.showTaskbarIcon = DesktopTicker.ShowTaskbarIcon.Minimized;
			}
		}
		try
		{
			// Compares the loaded version, or the app version if no version element was read,
			// against a threshold read through ResourceDecoder. Older files get balloon tips
			// turned off, and a version string that System.Version cannot parse skips this step.
			if (new Version(this.version) < new Version(ResourceDecoder.GetString(1673248817)))
			{
				this.showBalloonTips = false;
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Dispatches on the element name, compared ignoring case, and many settings also accept an
	/// alternative name. Unknown names are ignored. Exceptions from Convert.ToBoolean and similar
	/// calls reach LoadSettings, which skips the node, while colour parsing has its own try so a
	/// bad colour keeps the old value.
	/// </summary>
	private void ReadSettingNode(XmlNode node)
	{
		if (node.Name.Equals(ResourceDecoder.GetString(1673264999), StringComparison.OrdinalIgnoreCase))
		{
			this.SetVersion(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673262138), StringComparison.OrdinalIgnoreCase))
		{
			// Starts from the current coordinates, so a missing X or Y child leaves that
			// coordinate unchanged.
			int x = this.location.X;
			int y = this.location.Y;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				if (childNode.Name.Equals(ResourceDecoder.GetString(1673262535), StringComparison.OrdinalIgnoreCase))
				{
					// int.TryParse writes 0 to its out argument on failure, so the previous X is
					// restored here. For example, the text abc first gives 0 and then the old X.
					if (!int.TryParse(childNode.InnerText, out x))
					{
						x = this.location.X;
					}
				}
				else if (childNode.Name.Equals(ResourceDecoder.GetString(1673262559), StringComparison.OrdinalIgnoreCase) && !int.TryParse(childNode.InnerText, out y))
				{
					y = this.location.Y;
				}
			}
			this.location = new Point(x, y);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673262551), StringComparison.OrdinalIgnoreCase))
		{
			int width = this.size.Width;
			int height = this.size.Height;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				if (childNode.Name.Equals(ResourceDecoder.GetString(1673262568), StringComparison.OrdinalIgnoreCase))
				{
					// Uses the same recovery as location: a width or height that is missing or not
					// an integer keeps the current value.
					if (!int.TryParse(childNode.InnerText, out width))
					{
						width = this.size.Width;
					}
				}
				else if (childNode.Name.Equals(ResourceDecoder.GetString(1673262588), StringComparison.OrdinalIgnoreCase) && !int.TryParse(childNode.InnerText, out height))
				{
					height = this.size.Height;
				}
			}
			this.size = new Size(width, height);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263311), StringComparison.OrdinalIgnoreCase))
		{
			int parsedFontSize;
			if (int.TryParse(node.InnerText, out parsedFontSize))
			{
				// Goes through the clamping setter, so 200 in the file loads as 96. Text that is
				// not an integer leaves the size unchanged.
				this.SetFontSize(parsedFontSize);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263296), StringComparison.OrdinalIgnoreCase))
		{
			int parsedScrollSpeed;
			if (int.TryParse(node.InnerText, out parsedScrollSpeed))
			{
				// Clamped by the setter, so 5 in the file loads as 20.
				this.SetScrollSpeed(parsedScrollSpeed);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263342), StringComparison.OrdinalIgnoreCase))
		{
			int parsedItemSpacing;
			if (int.TryParse(node.InnerText, out parsedItemSpacing))
			{
				this.SetItemSpacing(parsedItemSpacing);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263354), StringComparison.OrdinalIgnoreCase))
		{
			int parsedItemWidth;
			if (int.TryParse(node.InnerText, out parsedItemWidth))
			{
				this.SetItemWidth(parsedItemWidth);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263238), StringComparison.OrdinalIgnoreCase))
		{
			int parsedItemHeight;
			if (int.TryParse(node.InnerText, out parsedItemHeight))
			{
				this.SetItemHeight(parsedItemHeight);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263253), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673250811), StringComparison.OrdinalIgnoreCase))
		{
			// Tries every ColorScheme name. A match calls SetColorScheme, which overwrites all
			// five colours, so colour elements must appear later in the file to take effect.
			// Unknown text leaves the scheme unchanged.
			foreach (DesktopTicker.ColorScheme colorScheme in Enum.GetValues(typeof(DesktopTicker.ColorScheme)))
			{
				if (node.InnerText.Equals(colorScheme.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.SetColorScheme(colorScheme);
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263267), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673250696), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				// An unparsable colour makes IntStringToColor throw, and the previous colour is
				// kept.
				this.backColor = AppHelper.IntStringToColor(node.InnerText);
			}
			catch
			{
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263280), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673250708), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.textColor = AppHelper.IntStringToColor(node.InnerText);
			}
			catch
			{
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263601), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673250749), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.highlightColor = AppHelper.IntStringToColor(node.InnerText);
			}
			catch
			{
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263516), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673263516), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.accentColor = AppHelper.IntStringToColor(node.InnerText);
			}
			catch
			{
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263207), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673250631), StringComparison.OrdinalIgnoreCase))
		{
			// Children of the theme colour block go to ReadThemeColorNode, where several names map
			// to theme fields rather than to the top-level colours.
			foreach (XmlNode colorNode in node.ChildNodes)
			{
				this.ReadThemeColorNode(colorNode);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263459), StringComparison.OrdinalIgnoreCase))
		{
			int parsedMargin;
			if (int.TryParse(node.InnerText, out parsedMargin))
			{
				// The margin is first clamped to 0..50. For files older than a threshold version
				// it is then doubled and clamped again, so 10 becomes 20 and 30 becomes 50.
				this.SetMargin(parsedMargin);
				try
				{
					// Depends on the version element having been read earlier in the file.
					// Otherwise this.version still holds the app version or the value from an
					// earlier load.
					if (new Version(this.version) < new Version(ResourceDecoder.GetString(1673248862)))
					{
						this.SetMargin(this.Margin() * 2);
					}
				}
				catch
				{
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263388), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.ShowItems showItems in Enum.GetValues(typeof(DesktopTicker.ShowItems)))
			{
				if (node.InnerText.Equals(showItems.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.showItems = showItems;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263404), StringComparison.OrdinalIgnoreCase))
		{
			// Convert.ToBoolean accepts True or False in any letter case. Any other text throws,
			// and LoadSettings skips the node.
			this.showHeader = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673248851), StringComparison.OrdinalIgnoreCase))
		{
			// An alternative boolean form of the taskbar setting: true maps to Always and false to
			// Minimized.
			if (Convert.ToBoolean(node.InnerText))
			{
				this.showTaskbarIcon = DesktopTicker.ShowTaskbarIcon.Always;
			}
			else
			{
				this.SetShowTaskbarIconMode(DesktopTicker.ShowTaskbarIcon.Minimized);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263808), StringComparison.OrdinalIgnoreCase))
		{
			this.showDescription = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263854), StringComparison.OrdinalIgnoreCase))
		{
			this.showTimestamp = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673248895), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673263869), StringComparison.OrdinalIgnoreCase))
		{
			this.showSourceName = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263746), StringComparison.OrdinalIgnoreCase))
		{
			this.showAuthor = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263738), StringComparison.OrdinalIgnoreCase))
		{
			this.showFeedName = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673235543), StringComparison.OrdinalIgnoreCase))
		{
			foreach (System.Windows.Forms.DockStyle dockStyle in Enum.GetValues(typeof(System.Windows.Forms.DockStyle)))
			{
				if (node.InnerText.Equals(dockStyle.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.dock = dockStyle;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263623), StringComparison.OrdinalIgnoreCase))
		{
			this.lockPosition = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250327), StringComparison.OrdinalIgnoreCase))
		{
			// The template text is stored as is, with no parsing or check.
			this.customTemplate = node.InnerText;
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263639), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.NewItemSound newItemSound in Enum.GetValues(typeof(DesktopTicker.NewItemSound)))
			{
				if (node.InnerText.Equals(newItemSound.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.newItemSound = newItemSound;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263652), StringComparison.OrdinalIgnoreCase))
		{
			// Any text, including an empty string, replaces the sound file path. No file-existence
			// check is made here.
			this.customSoundFile = node.InnerText;
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264075), StringComparison.OrdinalIgnoreCase))
		{
			this.multilineText = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264082), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.TextCase textCase in Enum.GetValues(typeof(DesktopTicker.TextCase)))
			{
				if (node.InnerText.Equals(textCase.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.textCase = textCase;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264113), StringComparison.OrdinalIgnoreCase))
		{
			this.animateText = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264018), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.TickerDirection tickerDirection in Enum.GetValues(typeof(DesktopTicker.TickerDirection)))
			{
				if (node.InnerText.Equals(tickerDirection.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.tickerDirection = tickerDirection;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263537), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673248942), StringComparison.OrdinalIgnoreCase))
		{
			// A top-level form of the theme's enabled flag, with the same effect as the one read
			// inside the theme block.
			this.themeColors.SetEnabled(Convert.ToBoolean(node.InnerText));
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673248776), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673264060), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.FeedTitleFormat feedTitleFormat in Enum.GetValues(typeof(DesktopTicker.FeedTitleFormat)))
			{
				if (node.InnerText.Equals(feedTitleFormat.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.feedTitleFormat = feedTitleFormat;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263942), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.FeedItemFormat feedItemFormat in Enum.GetValues(typeof(DesktopTicker.FeedItemFormat)))
			{
				if (node.InnerText.Equals(feedItemFormat.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.feedItemFormat = feedItemFormat;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263953), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.FeedImageStyle feedImageStyle in Enum.GetValues(typeof(DesktopTicker.FeedImageStyle)))
			{
				if (node.InnerText.Equals(feedImageStyle.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.feedImageStyle = feedImageStyle;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263903), StringComparison.OrdinalIgnoreCase))
		{
			this.showFeedCount = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263914), StringComparison.OrdinalIgnoreCase))
		{
			int parsedFeedItemLimit;
			if (int.TryParse(node.InnerText, out parsedFeedItemLimit))
			{
				// Clamped to 1..9999 by the setter, so 0 loads as 1.
				this.SetFeedItemLimit(parsedFeedItemLimit);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263927), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.FeedItemOrder feedItemOrder in Enum.GetValues(typeof(DesktopTicker.FeedItemOrder)))
			{
				if (node.InnerText.Equals(feedItemOrder.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.feedItemOrder = feedItemOrder;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263996), StringComparison.OrdinalIgnoreCase))
		{
			int parsedRefreshMinutes;
			if (int.TryParse(node.InnerText, out parsedRefreshMinutes))
			{
				// Not clamped, so any integer, including 0 or a negative value, is stored.
				this.SetFeedRefreshMinutes(parsedRefreshMinutes);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264099), StringComparison.OrdinalIgnoreCase))
		{
			this.showFeedIcon = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263194), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673249002), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.borderColor = AppHelper.IntStringToColor(node.InnerText);
			}
			catch
			{
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249987), StringComparison.OrdinalIgnoreCase))
		{
			this.showNewItemCount = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250027), StringComparison.OrdinalIgnoreCase))
		{
			this.useStockColors = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249971), StringComparison.OrdinalIgnoreCase))
		{
			this.pauseOnHover = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249885), StringComparison.OrdinalIgnoreCase))
		{
			this.scrollOnStart = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263473), StringComparison.OrdinalIgnoreCase))
		{
			int parsedPadding;
			if (int.TryParse(node.InnerText, out parsedPadding))
			{
				// Stored without clamping, unlike margin.
				this.padding = parsedPadding;
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249896), StringComparison.OrdinalIgnoreCase))
		{
			this.stripHtml = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249824), StringComparison.OrdinalIgnoreCase))
		{
			int parsedBackgroundInterval;
			if (int.TryParse(node.InnerText, out parsedBackgroundInterval))
			{
				// Intervals below 1000 ms are raised to 1000. For example, 250 in the file becomes
				// 1000 and 60000 stays 60000.
				AppHelper.SetBackgroundUpdateTimerIntervalMilliseconds(Math.Max(parsedBackgroundInterval, 1000));
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250240), StringComparison.OrdinalIgnoreCase))
		{
			int parsedAlertInterval;
			if (int.TryParse(node.InnerText, out parsedAlertInterval))
			{
				AppHelper.SetSingleItemAlertTimerIntervalMilliseconds(Math.Max(parsedAlertInterval, 1000));
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249818), StringComparison.OrdinalIgnoreCase))
		{
			int parsedScrollDistance;
			if (int.TryParse(node.InnerText, out parsedScrollDistance))
			{
				// The setter keeps the sign and clamps the magnitude to 10..250.
				this.SetScrollDistance(parsedScrollDistance);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249807), StringComparison.OrdinalIgnoreCase))
		{
			this.blinkNewItems = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250276), StringComparison.OrdinalIgnoreCase))
		{
			this.repeatScroll = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250186), StringComparison.OrdinalIgnoreCase))
		{
			int parsedDisplaySeconds;
			if (int.TryParse(node.InnerText, out parsedDisplaySeconds))
			{
				// Passed to AppHelper without any bound.
				AppHelper.SetThreadExceptionDisplaySeconds(parsedDisplaySeconds);
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250340), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.StockIndicator stockIndicator in Enum.GetValues(typeof(DesktopTicker.StockIndicator)))
			{
				if (node.InnerText.Equals(stockIndicator.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					// When this element is absent, the field keeps Icon, unless SetVersion has
					// already set it to None for an older file.
					this.stockIndicator = stockIndicator;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250197), StringComparison.OrdinalIgnoreCase))
		{
			this.highlightNewItems = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250237), StringComparison.OrdinalIgnoreCase))
		{
			this.showFavicons = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250767), StringComparison.OrdinalIgnoreCase))
		{
			// A true read here can still be turned off by LoadSettings after the loop when the
			// file's version is older than the threshold.
			this.showBalloonTips = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263414), StringComparison.OrdinalIgnoreCase))
		{
			// Nodes apply in order, so this enum form and the boolean form of the taskbar setting
			// override each other, and whichever appears later wins.
			foreach (DesktopTicker.ShowTaskbarIcon showTaskbarIcon in Enum.GetValues(typeof(DesktopTicker.ShowTaskbarIcon)))
			{
				if (node.InnerText.Equals(showTaskbarIcon.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.showTaskbarIcon = showTaskbarIcon;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250122), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.ShowNotificationIcon showNotificationIcon in Enum.GetValues(typeof(DesktopTicker.ShowNotificationIcon)))
			{
				// Also accepts the enum name with every z replaced by s, so both spellings of a
				// name containing z match. For names without z, both checks compare the same text.
				if (node.InnerText.Equals(showNotificationIcon.ToString(), StringComparison.OrdinalIgnoreCase) || node.InnerText.Equals(showNotificationIcon.ToString().Replace('z', 's'), StringComparison.OrdinalIgnoreCase))
				{
					this.showNotificationIcon = showNotificationIcon;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250159), StringComparison.OrdinalIgnoreCase))
		{
			this.notifyOnNewItem = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264932), StringComparison.OrdinalIgnoreCase))
		{
			// Empty text is ignored, so the default font name stays.
			if (!string.IsNullOrEmpty(node.InnerText))
			{
				this.fontName = node.InnerText;
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250161), StringComparison.OrdinalIgnoreCase))
		{
			this.startWithWindows = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250076), StringComparison.OrdinalIgnoreCase))
		{
			int parsedDelay;
			if (int.TryParse(node.InnerText, out parsedDelay))
			{
				// Stored without bounds.
				this.notificationDelay = parsedDelay;
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673262126), StringComparison.OrdinalIgnoreCase))
		{
			// OffsetRange reads its own children from this node into the existing object.
			this.extraSettings.ReadXml(node);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250086), StringComparison.OrdinalIgnoreCase))
		{
			this.showReadLater = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250504), StringComparison.OrdinalIgnoreCase))
		{
			this.readLaterTitles = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250537), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.ReadLaterButtonFunction readLaterButtonFunction in Enum.GetValues(typeof(DesktopTicker.ReadLaterButtonFunction)))
			{
				if (node.InnerText.Equals(readLaterButtonFunction.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.readLaterButtonFunction = readLaterButtonFunction;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250443), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.ControlClickFunction controlClickFunction in Enum.GetValues(typeof(DesktopTicker.ControlClickFunction)))
			{
				if (node.InnerText.Equals(controlClickFunction.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.controlClickFunction = controlClickFunction;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250388), StringComparison.OrdinalIgnoreCase))
		{
			foreach (XmlNode wordNode in node.ChildNodes)
			{
				if (wordNode.Name.Equals(ResourceDecoder.GetString(1673250428), StringComparison.OrdinalIgnoreCase))
				{
					// Appends to the existing list without clearing it or checking for duplicates.
					// The constructor's list starts empty, but loading twice into the same
					// instance keeps the words from the first load.
					this.includeWords.Add(wordNode.InnerText);
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250319), StringComparison.OrdinalIgnoreCase))
		{
			foreach (XmlNode wordNode in node.ChildNodes)
			{
				if (wordNode.Name.Equals(ResourceDecoder.GetString(1673250428), StringComparison.OrdinalIgnoreCase))
				{
					// Same appending rule as the include list.
					this.excludeWords.Add(wordNode.InnerText);
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250494), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.TextFilterType textFilterType in Enum.GetValues(typeof(DesktopTicker.TextFilterType)))
			{
				if (node.InnerText.Equals(textFilterType.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.includeFilterType = textFilterType;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250377), StringComparison.OrdinalIgnoreCase))
		{
			foreach (DesktopTicker.TextFilterType textFilterType in Enum.GetValues(typeof(DesktopTicker.TextFilterType)))
			{
				if (node.InnerText.Equals(textFilterType.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.excludeFilterType = textFilterType;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673265009), StringComparison.OrdinalIgnoreCase))
		{
			// The tag survives only when the stored version is not older than the running app. A
			// saved version older than GetAppVersion clears it, so the first load after an upgrade
			// drops the tag.
			this.versionTagged = Convert.ToBoolean(node.InnerText);
			// Relies on the version element having been read before this one, which is the order
			// SaveSettings writes them in.
			if (this.versionTagged && !string.IsNullOrEmpty(this.version))
			{
				try
				{
					Version savedVersion = new Version(this.version);
					Version currentVersion = new Version(AppHelper.GetAppVersion());
					if (savedVersion < currentVersion)
					{
						this.versionTagged = false;
					}
				}
				catch
				{
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673264919), StringComparison.OrdinalIgnoreCase))
		{
			// Branding type is matched by enum name ignoring case. Unknown text keeps the current
			// value.
			foreach (DesktopTicker.BrandingType brandingType in Enum.GetValues(typeof(DesktopTicker.BrandingType)))
			{
				if (node.InnerText.Equals(brandingType.ToString(), StringComparison.OrdinalIgnoreCase))
				{
					this.brandingType = brandingType;
				}
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250448), StringComparison.OrdinalIgnoreCase))
		{
			this.showFeedBranding = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673250036), StringComparison.OrdinalIgnoreCase))
		{
			this.showStockTicker = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673249944), StringComparison.OrdinalIgnoreCase) || node.Name.Equals(ResourceDecoder.GetString(1673248791), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				// Brand colour is independent of the colour scheme, and a parse failure keeps the
				// previous colour.
				this.brandColor = AppHelper.IntStringToColor(node.InnerText);
			}
			catch
			{
			}
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263782), StringComparison.OrdinalIgnoreCase))
		{
			this.showTooltips = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263689), StringComparison.OrdinalIgnoreCase))
		{
			this.enableHover = Convert.ToBoolean(node.InnerText);
		}
		else if (node.Name.Equals(ResourceDecoder.GetString(1673263696), StringComparison.OrdinalIgnoreCase))
		{
			this.showMenuHints = Convert.ToBoolean(node.InnerText);
		}
	}

	/// <summary>
	/// Applies one child of the theme colour block to themeColors, and each colour accepts two
	/// names. A failed colour parse leaves that theme colour unchanged, and unknown names are
	/// ignored. A boolean parse failure propagates through ReadSettingNode to LoadSettings's
	/// per-node try, which abandons the remaining children of this block.
	/// </summary>
	private void ReadThemeColorNode(XmlNode colorNode)
	{
		if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263119), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250670), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetBaseColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263125), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250675), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetPrimaryColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263139), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250560), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetSecondaryColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263564), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250600), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetShadeColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263571), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673248974), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetHighlightColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263585), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673248987), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetBackgroundColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263280), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250708), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetWarningColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263267), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250696), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetDangerColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263194), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673249002), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetBackgroundTextColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263601), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673250749), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetSuccessColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263516), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673249014), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetInvalidColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673248896), StringComparison.OrdinalIgnoreCase))
		{
			// An alternative boolean form: true sets black active text and false sets white.
			if (Convert.ToBoolean(colorNode.InnerText))
			{
				this.themeColors.SetActiveTextColor(Color.Black);
			}
			else
			{
				this.themeColors.SetActiveTextColor(Color.White);
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263527), StringComparison.OrdinalIgnoreCase))
		{
			try
			{
				this.themeColors.SetActiveTextColor(AppHelper.IntStringToColor(colorNode.InnerText));
			}
			catch
			{
			}
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263537), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673248942), StringComparison.OrdinalIgnoreCase))
		{
			this.themeColors.SetEnabled(Convert.ToBoolean(colorNode.InnerText));
		}
		else if (colorNode.Name.Equals(ResourceDecoder.GetString(1673263451), StringComparison.OrdinalIgnoreCase) || colorNode.Name.Equals(ResourceDecoder.GetString(1673248951), StringComparison.OrdinalIgnoreCase))
		{
			this.themeColors.SetUseSystemAccent(Convert.ToBoolean(colorNode.InnerText));
		}
	}

	/// <summary>
	/// Returns the live ThemeColors object, not a copy. When the scheme is Custom, this is the same
	/// object that SetColorScheme(Custom) draws its colours from.
	/// </summary>
	public ThemeColors DisplayOptions()
	{
		return this.themeColors;
	}

	/// <summary>
	/// If the current scheme is the same object as the old ThemeColors, it is switched to the new
	/// one so that the Custom scheme follows the replacement. The five colour fields are not
	/// refreshed.
	/// </summary>
	public void SetDisplayOptions(ThemeColors value)
	{
		if (this.themeColors == this.currentScheme)
		{
			this.currentScheme = value;
		}
		this.themeColors = value;
	}

	/// <summary>
	/// Maps the chosen sound to a SystemSound. None and any other unlisted value return null, so
	/// callers must check for null before playing.
	/// </summary>
	internal SystemSound NewItemSystemSound()
	{
		switch (this.NewItemSound())
		{
		case DesktopTicker.NewItemSound.Asterisk:
			return SystemSounds.Asterisk;
		case DesktopTicker.NewItemSound.Beep:
			return SystemSounds.Beep;
		case DesktopTicker.NewItemSound.Exclamation:
			return SystemSounds.Exclamation;
		case DesktopTicker.NewItemSound.Hand:
			return SystemSounds.Hand;
		case DesktopTicker.NewItemSound.Question:
			return SystemSounds.Question;
		default:
			return null;
		}
	}

	public int Margin()
	{
		return this.margin;
	}

	public void SetMargin(int value)
	{
		// Clamps the value to 0..50, so -3 becomes 0 and 80 becomes 50.
		this.margin = Math.Min(Math.Max(value, 0), 50);
	}

	/// <summary>
	/// Returns the empty string when the variable is unset or the combined path does not exist.
	/// That empty value then becomes the custom sound file.
	/// </summary>
	private static string GetWindowsAlertWavPathFilename()
	{
		// Reads a variable whose name comes from ResourceDecoder. An unset or empty variable
		// returns the empty string without touching the file system.
		string environmentVariable = Environment.GetEnvironmentVariable(ResourceDecoder.GetString(1673249216));
		if (!string.IsNullOrEmpty(environmentVariable))
		{
			// Joins the variable's value with a file name read through ResourceDecoder. The result
			// is returned only when the file exists.
			string text = Path.Combine(environmentVariable, ResourceDecoder.GetString(1673249235));
			if (File.Exists(text))
			{
				return text;
			}
		}
		return string.Empty;
	}

	public DesktopTicker.ShowItems ShowItems()
	{
		return this.showItems;
	}

	public void SetShowItems(DesktopTicker.ShowItems value)
	{
		this.showItems = value;
	}

	public bool ShowHeader()
	{
		return this.showHeader;
	}

	public void SetShowHeader(bool value)
	{
		this.showHeader = value;
	}

	public DesktopTicker.ShowTaskbarIcon ShowTaskbarIconMode()
	{
		return this.showTaskbarIcon;
	}

	public void SetShowTaskbarIconMode(DesktopTicker.ShowTaskbarIcon value)
	{
		this.showTaskbarIcon = value;
	}

	public bool ShowDescription()
	{
		return this.showDescription;
	}

	public void SetShowDescription(bool value)
	{
		this.showDescription = value;
	}

	public bool ShowTimestamp()
	{
		return this.showTimestamp;
	}

	public void SetShowTimestamp(bool value)
	{
		this.showTimestamp = value;
	}

	public bool ShowSourceName()
	{
		return this.showSourceName;
	}

	public void SetShowSourceName(bool value)
	{
		this.showSourceName = value;
	}

	public bool ShowAuthor()
	{
		return this.showAuthor;
	}

	public void SetShowAuthor(bool value)
	{
		this.showAuthor = value;
	}

	public bool ShowFeedName()
	{
		return this.showFeedName;
	}

	public void SetShowFeedName(bool value)
	{
		this.showFeedName = value;
	}

	public System.Windows.Forms.DockStyle DockStyle()
	{
		return this.dock;
	}

	public void SetDockStyle(System.Windows.Forms.DockStyle value)
	{
		this.dock = value;
	}

	public bool LockPosition()
	{
		return this.lockPosition;
	}

	public void SetLockPosition(bool value)
	{
		this.lockPosition = value;
	}

	public string CustomTemplate()
	{
		return this.customTemplate;
	}

	public void SetCustomTemplate(string value)
	{
		this.customTemplate = value;
	}

	public DesktopTicker.NewItemSound NewItemSound()
	{
		return this.newItemSound;
	}

	public void SetNewItemSound(DesktopTicker.NewItemSound value)
	{
		this.newItemSound = value;
	}

	/// <summary>
	/// May be the empty string when no default sound file was found, or when the loaded file stored
	/// an empty path.
	/// </summary>
	public string CustomSoundFile()
	{
		return this.customSoundFile;
	}

	public void SetCustomSoundFile(string value)
	{
		this.customSoundFile = value;
	}

	public bool MultilineText()
	{
		return this.multilineText;
	}

	public void SetMultilineText(bool value)
	{
		this.multilineText = value;
	}

	public DesktopTicker.TextCase TextCase()
	{
		return this.textCase;
	}

	public void SetTextCase(DesktopTicker.TextCase value)
	{
		this.textCase = value;
	}

	public bool AnimateText()
	{
		return this.animateText;
	}

	public void SetAnimateText(bool value)
	{
		this.animateText = value;
	}

	public DesktopTicker.TickerDirection TickerDirection()
	{
		return this.tickerDirection;
	}

	public void SetTickerDirection(DesktopTicker.TickerDirection value)
	{
		this.tickerDirection = value;
	}

	public DesktopTicker.FeedTitleFormat FeedTitleFormat()
	{
		return this.feedTitleFormat;
	}

	public void SetFeedTitleFormat(DesktopTicker.FeedTitleFormat value)
	{
		this.feedTitleFormat = value;
	}

	public bool ShowFeedCount()
	{
		return this.showFeedCount;
	}

	public void SetShowFeedCount(bool value)
	{
		this.showFeedCount = value;
	}

	public int FeedItemLimit()
	{
		return this.feedItemLimit;
	}

	public void SetFeedItemLimit(int value)
	{
		// Clamps the limit to 1..9999. For example, 0 becomes 1 and 20000 becomes 9999.
		this.feedItemLimit = Math.Min(9999, Math.Max(1, value));
	}

	public DesktopTicker.FeedItemOrder FeedItemOrder()
	{
		return this.feedItemOrder;
	}

	public void SetFeedItemOrder(DesktopTicker.FeedItemOrder value)
	{
		this.feedItemOrder = value;
	}

	public DesktopTicker.FeedItemFormat FeedItemFormat()
	{
		return this.feedItemFormat;
	}

	public void SetFeedItemFormat(DesktopTicker.FeedItemFormat value)
	{
		this.feedItemFormat = value;
	}

	public DesktopTicker.FeedImageStyle FeedImageStyle()
	{
		return this.feedImageStyle;
	}

	public void SetFeedImageStyle(DesktopTicker.FeedImageStyle value)
	{
		this.feedImageStyle = value;
	}

	public int FeedRefreshMinutes()
	{
		return this.feedRefreshMinutes;
	}

	public void SetFeedRefreshMinutes(int value)
	{
		// Stored without any bound, unlike the item limit.
		this.feedRefreshMinutes = value;
	}

	public bool ShowFeedIcon()
	{
		return this.showFeedIcon;
	}

	public void SetShowFeedIcon(bool value)
	{
		this.showFeedIcon = value;
	}

	public Color BorderColor()
	{
		return this.borderColor;
	}

	public void SetBorderColor(Color value)
	{
		this.borderColor = value;
	}

	public bool ShowNewItemCount()
	{
		return this.showNewItemCount;
	}

	public void SetShowNewItemCount(bool value)
	{
		this.showNewItemCount = value;
	}

	public bool UseStockColors()
	{
		return this.useStockColors;
	}

	public void SetUseStockColors(bool value)
	{
		this.useStockColors = value;
	}

	public bool PauseOnHover()
	{
		return this.pauseOnHover;
	}

	public void SetPauseOnHover(bool value)
	{
		this.pauseOnHover = value;
	}

	public bool ScrollOnStart()
	{
		return this.scrollOnStart;
	}

	public void SetScrollOnStart(bool value)
	{
		this.scrollOnStart = value;
	}

	public int Padding()
	{
		return this.padding;
	}

	public void SetPadding(int value)
	{
		// No clamp is applied, and ResetToDefaults does not change this value.
		this.padding = value;
	}

	public bool StripHtml()
	{
		return this.stripHtml;
	}

	public void SetStripHtml(bool value)
	{
		this.stripHtml = value;
	}

	public int ScrollDistance()
	{
		return this.scrollDistance;
	}

	/// <summary>
	/// Keeps the sign and clamps the magnitude to 10..250. For example, 0 becomes 10, 300 becomes
	/// 250, -5 becomes -10 and -400 becomes -250, so zero is never stored.
	/// </summary>
	public void SetScrollDistance(int value)
	{
		if (value >= 0)
		{
			this.scrollDistance = Math.Min(250, Math.Max(10, value));
			return;
		}
		// Math.Abs throws OverflowException for int.MinValue, which has no positive counterpart.
		// During loading, that exception is absorbed by the per-node try.
		this.scrollDistance = -Math.Min(250, Math.Max(10, Math.Abs(value)));
	}

	public bool BlinkNewItems()
	{
		return this.blinkNewItems;
	}

	public void SetBlinkNewItems(bool value)
	{
		this.blinkNewItems = value;
	}

	public bool RepeatScroll()
	{
		return this.repeatScroll;
	}

	public void SetRepeatScroll(bool value)
	{
		this.repeatScroll = value;
	}

	public DesktopTicker.StockIndicator StockIndicator()
	{
		return this.stockIndicator;
	}

	public void SetStockIndicator(DesktopTicker.StockIndicator value)
	{
		this.stockIndicator = value;
	}

	public bool HighlightNewItems()
	{
		return this.highlightNewItems;
	}

	public void SetHighlightNewItems(bool value)
	{
		this.highlightNewItems = value;
	}

	public bool ShowFavicons()
	{
		return this.showFavicons;
	}

	public void SetShowFavicons(bool value)
	{
		this.showFavicons = value;
	}

	public DesktopTicker.ShowNotificationIcon ShowNotificationIcon()
	{
		return this.showNotificationIcon;
	}

	public void SetShowNotificationIcon(DesktopTicker.ShowNotificationIcon value)
	{
		this.showNotificationIcon = value;
	}

	public bool ShowBalloonTips()
	{
		return this.showBalloonTips;
	}

	public void SetShowBalloonTips(bool value)
	{
		this.showBalloonTips = value;
	}

	public bool NotifyOnNewItem()
	{
		return this.notifyOnNewItem;
	}

	public void SetNotifyOnNewItem(bool value)
	{
		this.notifyOnNewItem = value;
	}

	public string FontName()
	{
		return this.fontName;
	}

	public void SetFontName(string value)
	{
		this.fontName = value;
	}

	public bool StartWithWindows()
	{
		return this.startWithWindows;
	}

	public void SetStartWithWindows(bool value)
	{
		this.startWithWindows = value;
	}

	public int NotificationDelay()
	{
		return this.notificationDelay;
	}

	public void SetNotificationDelay(int value)
	{
		this.notificationDelay = value;
	}

	public OffsetRange ExtraSettings()
	{
		return this.extraSettings;
	}

	public void SetExtraSettings(OffsetRange value)
	{
		this.extraSettings = value;
	}

	public bool ShowReadLater()
	{
		return this.showReadLater;
	}

	public void SetShowReadLater(bool value)
	{
		this.showReadLater = value;
	}

	public bool ReadLaterTitles()
	{
		return this.readLaterTitles;
	}

	public void SetReadLaterTitles(bool value)
	{
		this.readLaterTitles = value;
	}

	public DesktopTicker.ReadLaterButtonFunction ReadLaterButtonFunction()
	{
		return this.readLaterButtonFunction;
	}

	public void SetReadLaterButtonFunction(DesktopTicker.ReadLaterButtonFunction value)
	{
		this.readLaterButtonFunction = value;
	}

	public DesktopTicker.ControlClickFunction ControlClickFunction()
	{
		return this.controlClickFunction;
	}

	public void SetControlClickFunction(DesktopTicker.ControlClickFunction value)
	{
		this.controlClickFunction = value;
	}

	public List<string> IncludeWords()
	{
		return this.includeWords;
	}

	/// <summary>
	/// Stores the list reference as given, so later changes the caller makes to that list also show
	/// up here.
	/// </summary>
	public void SetIncludeWords(List<string> value)
	{
		this.includeWords = value;
	}

	public List<string> ExcludeWords()
	{
		return this.excludeWords;
	}

	public void SetExcludeWords(List<string> value)
	{
		this.excludeWords = value;
	}

	public DesktopTicker.TextFilterType IncludeFilterType()
	{
		return this.includeFilterType;
	}

	public void SetIncludeFilterType(DesktopTicker.TextFilterType value)
	{
		this.includeFilterType = value;
	}

	public DesktopTicker.TextFilterType ExcludeFilterType()
	{
		return this.excludeFilterType;
	}

	public void SetExcludeFilterType(DesktopTicker.TextFilterType value)
	{
		this.excludeFilterType = value;
	}

	public DesktopTicker.BrandingType BrandingType()
	{
		return this.brandingType;
	}

	public void SetBrandingType(DesktopTicker.BrandingType value)
	{
		this.brandingType = value;
	}

	public bool VersionTagged()
	{
		return this.versionTagged;
	}

	public void SetVersionTagged(bool value)
	{
		this.versionTagged = value;
	}

	public bool ShowFeedBranding()
	{
		return this.showFeedBranding;
	}

	public void SetShowFeedBranding(bool value)
	{
		this.showFeedBranding = value;
	}

	/// <summary>
	/// True only when the stored flag is set and AppHelper reports support. SaveSettings and Clone
	/// use the raw field instead.
	/// </summary>
	public bool ShowStockTicker()
	{
		return this.showStockTicker && AppHelper.IsStockTickerSupported();
	}

	public void SetShowStockTicker(bool value)
	{
		this.showStockTicker = value;
	}

	public Color BrandColor()
	{
		return this.brandColor;
	}

	public void SetBrandColor(Color value)
	{
		this.brandColor = value;
	}

	public bool ShowTooltips()
	{
		return this.showTooltips;
	}

	public void SetShowTooltips(bool value)
	{
		this.showTooltips = value;
	}

	public bool EnableHover()
	{
		return this.enableHover;
	}

	public void SetEnableHover(bool value)
	{
		this.enableHover = value;
	}

	public bool ShowMenuHints()
	{
		return this.showMenuHints;
	}

	public void SetShowMenuHints(bool value)
	{
		this.showMenuHints = value;
	}

	/// <summary>
	/// Starts at (0,0) until it is set or loaded. LoadWithLocation sets it before reading so it can
	/// act as the fallback.
	/// </summary>
	private Point location;

	/// <summary>
	/// Starts as an empty size. The reader falls back to the current width and height for a child
	/// that is missing or unreadable.
	/// </summary>
	private Size size;

	/// <summary>
	/// This field and the colour fields after it are filled from currentScheme by SetCurrentScheme,
	/// and each can then be overridden on its own.
	/// </summary>
	private Color backColor;

	private Color textColor;

	private Color borderColor;

	private Color highlightColor;

	private Color accentColor;

	private DesktopTicker.ShowItems showItems;

	private bool showSourceName;

	private bool showAuthor;

	/// <summary>
	/// Holds either a new named scheme object or the same object as themeColors when the scheme is
	/// Custom. SetDisplayOptions relies on that shared identity.
	/// </summary>
	private ColorSchemeBase currentScheme;

	private System.Windows.Forms.DockStyle dock;

	private bool lockPosition;

	private DesktopTicker.NewItemSound newItemSound;

	private bool multilineText;

	private DesktopTicker.TickerDirection tickerDirection;

	private bool showFeedCount;

	private DesktopTicker.FeedItemOrder feedItemOrder;

	private DesktopTicker.FeedItemFormat feedItemFormat;

	private DesktopTicker.FeedImageStyle feedImageStyle;

	private bool showFeedIcon;

	private bool useStockColors;

	private bool pauseOnHover;

	private bool stripHtml;

	private bool repeatScroll;

	private bool highlightNewItems;

	private DesktopTicker.ShowNotificationIcon showNotificationIcon;

	private bool showBalloonTips;

	private bool notifyOnNewItem;

	private bool startWithWindows;

	private int notificationDelay;

	/// <summary>
	/// Each instance owns its own object. Clone copies it, and ReadSettingNode reads into the
	/// existing object.
	/// </summary>
	private OffsetRange extraSettings;

	private bool showReadLater;

	private bool readLaterTitles;

	/// <summary>
	/// Filled in place by ReadSettingNode, and written to the file only when non-empty.
	/// </summary>
	private List<string> includeWords;

	private DesktopTicker.TextFilterType includeFilterType;

	private List<string> excludeWords;

	private DesktopTicker.TextFilterType excludeFilterType;

	private DesktopTicker.BrandingType brandingType;

	/// <summary>
	/// Written only when true, and cleared on load when the file's version is older than the
	/// running app.
	/// </summary>
	private bool versionTagged;

	private bool showStockTicker;

	private int scrollSpeed = 100;

	private int itemWidth = 240;

	private int itemHeight = 60;

	private int itemSpacing = 20;

	private bool showHeader = true;

	private DesktopTicker.ShowTaskbarIcon showTaskbarIcon = DesktopTicker.ShowTaskbarIcon.Minimized;

	private bool showDescription = true;

	private bool showTimestamp = true;

	private bool showFeedName = true;

	private string customTemplate = string.Empty;

	/// <summary>
	/// Holds the version read from the file and starts as the running app version. SetVersion and
	/// the adjustments made during loading compare against it, while SaveSettings writes
	/// GetAppVersion instead.
	/// </summary>
	private string version = AppHelper.GetAppVersion();

	private int fontSize = 8;

	/// <summary>
	/// Exists before the constructor body runs and can also act as the current scheme when the
	/// scheme is Custom.
	/// </summary>
	private ThemeColors themeColors = new ThemeColors();

	private string customSoundFile = string.Empty;

	/// <summary>
	/// The default of 2 lies within SetMargin's 0..50 range. ResetToDefaults leaves the margin
	/// unchanged.
	/// </summary>
	private int margin = 2;

	private DesktopTicker.TextCase textCase = DesktopTicker.TextCase.Original;

	private bool animateText = true;

	private DesktopTicker.FeedTitleFormat feedTitleFormat = DesktopTicker.FeedTitleFormat.TextAndImage;

	private int feedItemLimit = 10;

	private int feedRefreshMinutes = 50;

	private bool showNewItemCount = true;

	private bool scrollOnStart = true;

	/// <summary>
	/// The default is 16. Padding has no clamp, and ResetToDefaults does not restore it.
	/// </summary>
	private int padding = 16;

	private int scrollDistance = 50;

	private bool blinkNewItems = true;

	private DesktopTicker.StockIndicator stockIndicator = DesktopTicker.StockIndicator.Icon;

	private bool showFavicons = true;

	/// <summary>
	/// Copied from the static TickerDefaults.FontName when the instance is created.
	/// </summary>
	private string fontName = TickerSettings.TickerDefaults.FontName;

	private DesktopTicker.ReadLaterButtonFunction readLaterButtonFunction = DesktopTicker.ReadLaterButtonFunction.ShowList;

	private DesktopTicker.ControlClickFunction controlClickFunction = DesktopTicker.ControlClickFunction.HideItem;

	private bool showFeedBranding = true;

	/// <summary>
	/// Starts from TickerDefaults rather than from the colour scheme, and SetColorScheme never
	/// changes it.
	/// </summary>
	private Color brandColor = TickerSettings.TickerDefaults.DefaultBorderColor;

	private bool showTooltips = true;

	private bool enableHover = true;

	private bool showMenuHints = true;

	/// <summary>
	/// Holds static defaults shared by all settings instances. FontName is a mutable static field,
	/// so changing it affects later defaults and resets.
	/// </summary>
	internal sealed class TickerDefaults
	{
		/// <summary>
		/// A private constructor, so the class, which holds only static members, cannot be created
		/// from outside.
		/// </summary>
		private TickerDefaults()
		{
		}

		/// <summary>
		/// Initialized from AppHelper.GetFontName when the type's static fields are initialized.
		/// </summary>
		public static string FontName = AppHelper.GetFontName();

		/// <summary>
		/// Read-only, and used in this file only as brandColor's initial value.
		/// </summary>
		public static readonly Color DefaultBorderColor = Color.FromArgb(10, 0, 10);
	}
}
