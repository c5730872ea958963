/*
 * Declares sixteen internal enumerations of display and behavior options. None sets explicit
 * values, so members number from zero in declaration order, and reordering them changes any
 * numbers already stored for them.
 */
namespace DesktopTicker {
  #region Enums

  enum BrandingType {
    TickerItem,
    Splash
  }

  enum ColorScheme {
    Blue,
    Black,
    Grey,
    White,
    Windows,
    Custom
  }

  enum ControlClickFunction {
    Nothing,
    HideItem,
    ReadLater,
  }

  enum FeedImageStyle {
    Icon,
    Background
  }

  enum FeedItemOrder {
    Original,
    Reverse,
    NewestFirst,
    OldestFirst,
    Alphabetical,
    AlphabeticalReverse
  }

  enum FeedItemFormat {
    TextOnly,
    TextAndImage
  }

  enum FeedTitleFormat {
    TextOnly,
    TextAndImage,
    ImageOnly
  }

  enum NewItemSound {
    None,
    Asterisk,
    Beep,
    Exclamation,
    Hand,
    Question,
    Custom
  }

  enum ReadLaterButtonFunction {
    ReadOldest,
    ReadNewest,
    ShowList
  }

  /// <summary>
  /// Original is 1, so a default or zero-valued TextCase is Lowercase.
  /// </summary>
  enum TextCase {
    Lowercase,
    Original,
    Uppercase,
  }

  enum ShowItems {
    All,
    Recent,
    New,
  }

  /// <summary>
  /// There is no Flags attribute, so MinimizedNewItems is its own value 3, even though that number
  /// equals Minimized | NewItems.
  /// </summary>
  enum ShowNotificationIcon {
    Never,
    Minimized,
    NewItems,
    MinimizedNewItems,
    Always,
  }

  enum ShowTaskbarIcon {
    Never,
    Minimized,
    Always,
  }

  enum StockIndicator {
    None,
    Text,
    Icon,
    TextIcon,
  }

  enum TextFilterType {
    AnyTextTitle,
    AnyTextTitleSummary,
    AllTextTitle,
    AllTextTitleSummary,
  }

  enum TickerDirection {
    RightToLeft,
    LeftToRight
  }

  #endregion
}
