namespace DesktopTicker
{
    /// <summary>
    /// Specifies how feed titles are displayed on the ticker.
    /// </summary>
    internal enum FeedTitles
    {
        /// <summary>
        /// The feed titles are displayed in the ticker as text only.
        /// </summary>
        TextOnly,
        /// <summary>
        /// Both feed titles and feed logo images are drawn on the ticker.
        /// </summary>
        TextAndImage,
        /// <summary>
        /// A feed image is drawn in place of its title text on the ticker.
        /// </summary>
        ImageOnly
    }
}
