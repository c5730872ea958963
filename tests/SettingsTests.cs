/*
 * Checks TickerSettings and the colour and position types behind it. Most tests set a value and
 * read it back through the public getters. OffsetRange goes through an XML round trip, and
 * SaveSettings goes through a real file in a new temporary folder. Custom schemes and clones are
 * checked for which ThemeColors object they share and which they own.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;
using Scheme = DesktopTicker.ColorScheme;

public class SettingsTests {
    [Fact]
    public void EachSchemeGivesItsColoursAndMapsBack() {
        var settings = new TickerSettings();
        Assert.Equal(Scheme.Blue, settings.SchemeKind());
        Assert.Equal(Color.FromArgb(33, 89, 222).ToArgb(), settings.BackColor().ToArgb());
        // For each scheme, SchemeKind must give it back and every settings colour must equal the
        // matching getter of CurrentScheme; the loop ends on the default, Blue.
        foreach (Scheme kind in new[] { Scheme.Black, Scheme.Grey, Scheme.White, Scheme.Windows, Scheme.Custom, Scheme.Blue }) {
            settings.SetColorScheme(kind);
            Assert.Equal(kind, settings.SchemeKind());
            ColorSchemeBase scheme = settings.CurrentScheme();
            Assert.Equal(scheme.GetBackgroundColor(), settings.BackColor());
            Assert.Equal(scheme.GetTextColor(), settings.TextColor());
            Assert.Equal(scheme.GetBorderColor(), settings.BorderColor());
            Assert.Equal(scheme.GetHighlightColor(), settings.HighlightColor());
            Assert.Equal(scheme.GetAccentColor(), settings.AccentColor());
        }
        settings.SetColorScheme(Scheme.White);
        Assert.Equal(Color.FromArgb(220, 220, 220), settings.BackColor());
        Assert.Equal(Color.FromArgb(96, 96, 96), settings.TextColor());
        // The Custom scheme is the settings' own ThemeColors, read through the scheme getters.
        settings.SetColorScheme(Scheme.Custom);
        // Read through the scheme getters, the background slot yields DefaultDanger and the text
        // slot DefaultWarning. The theme's own GetBackgroundColor still yields DefaultBackground.
        Assert.Same(settings.DisplayOptions(), settings.CurrentScheme());
        Assert.Equal(ThemeColors.ThemeDefaults.DefaultDanger, settings.BackColor());
        Assert.Equal(ThemeColors.ThemeDefaults.DefaultWarning, settings.TextColor());
        Assert.Equal(ThemeColors.ThemeDefaults.DefaultBackground, settings.DisplayOptions().GetBackgroundColor());
    }

    [Fact]
    public void CloneKeepsIndependentThemeAndWordLists() {
        var settings = new TickerSettings();
        settings.IncludeWords().Add("news");
        settings.SetColorScheme(Scheme.Custom);
        // The copy's Custom scheme must point at the copy's own ThemeColors, and its word lists
        // must be its own. Edits to the copy then leave the original's highlight at DefaultBase
        // and its include list as just news.
        TickerSettings copy = settings.Clone();
        Assert.Equal(Scheme.Custom, copy.SchemeKind());
        Assert.Same(copy.DisplayOptions(), copy.CurrentScheme());
        copy.DisplayOptions().SetHighlightColor(Color.Lime);
        copy.IncludeWords().Add("sport");
        copy.ExcludeWords().Add("ads");
        Assert.Equal(ThemeColors.ThemeDefaults.DefaultBase, settings.DisplayOptions().GetHighlightColor());
        Assert.Equal(new[] { "news" }, settings.IncludeWords());
        Assert.Empty(settings.ExcludeWords());
        Assert.Equal(new[] { "news", "sport" }, copy.IncludeWords());
    }

    [Fact]
    public void DerivedColoursPickTextByBrightness() {
        var theme = new ThemeColors();
        // A dark background with a light base gives black text on the base and white text on the
        // background. A white background with a dark blue base flips both.
        theme.SetBackgroundColor(Color.FromArgb(20, 20, 20));
        theme.SetBaseColor(Color.FromArgb(240, 240, 200));
        Assert.Equal(Color.Black, theme.GetActiveTextColor());
        Assert.Equal(Color.White, theme.GetBackgroundTextColor());
        Assert.Equal(Color.FromArgb(240, 240, 200), theme.GetPrimaryColor());
        theme.SetBackgroundColor(Color.White);
        theme.SetBaseColor(Color.FromArgb(3, 60, 192));
        Assert.Equal(Color.White, theme.GetActiveTextColor());
        Assert.Equal(Color.Black, theme.GetBackgroundTextColor());
        // With derivation off the base colour changes alone.
        theme.SetEnabled(false);
        theme.SetBaseColor(Color.White);
        Assert.Equal(Color.White, theme.GetActiveTextColor());
        Assert.Equal(Color.FromArgb(3, 60, 192), theme.GetPrimaryColor());
    }

    [Fact]
    public void OffsetRangeRoundTripAndNotRecordedMarker() {
        // Setting all four values makes both the position pair and the size pair complete.
        var range = new OffsetRange();
        range.SetBookmarkFormX(10);
        range.SetBookmarkFormY(20);
        range.SetBookmarkFormWidth(300);
        range.SetBookmarkFormHeight(400);
        var read = new OffsetRange();
        read.ReadXml(WriteAndLoad(range));
        Assert.Equal(new[] { 10, 20, 300, 400 }, new[] { read.GetBookmarkFormX(), read.GetBookmarkFormY(), read.GetBookmarkFormWidth(), read.GetBookmarkFormHeight() });

        // Only a complete pair is written; the other pair reads back as not recorded.
        var partial = new OffsetRange();
        partial.SetBookmarkFormX(5);
        partial.SetBookmarkFormWidth(7);
        partial.SetBookmarkFormHeight(8);
        read = new OffsetRange();
        read.ReadXml(WriteAndLoad(partial));
        // int.MinValue is what the getters return for a pair that was not recorded. Here X was set
        // without Y, so both position getters give it, while the complete size pair comes back.
        Assert.Equal(int.MinValue, read.GetBookmarkFormX());
        Assert.Equal(int.MinValue, read.GetBookmarkFormY());
        Assert.Equal(7, read.GetBookmarkFormWidth());
        Assert.Equal(8, read.GetBookmarkFormHeight());
    }

    /// <summary>
    /// Writes the range inside a root element and returns that root's first child, the node ReadXml
    /// expects. The writer is disposed before the text is read, so all output is flushed.
    /// </summary>
    private static XmlNode WriteAndLoad(OffsetRange range) {
        var text = new StringWriter();
        using (var writer = new XmlTextWriter(text)) {
            writer.WriteStartElement("root");
            range.WriteXml(writer, string.Empty);
            writer.WriteEndElement();
        }
        var document = new XmlDocument();
        document.LoadXml(text.ToString());
        return document.DocumentElement.FirstChild;
    }

    [Fact]
    public void ClampingSettersHoldTheirBounds() {
        var settings = new TickerSettings();
        // Each setter clamps instead of throwing: font size to 5..96, scroll speed to 20..100,
        // item width and spacing to at least 1, item height to at most 9999, and margin to 0..50.
        settings.SetFontSize(0);
        Assert.Equal(5, settings.FontSize());
        settings.SetFontSize(100);
        Assert.Equal(96, settings.FontSize());
        settings.SetScrollSpeed(10);
        Assert.Equal(20, settings.ScrollSpeed());
        settings.SetScrollSpeed(150);
        Assert.Equal(100, settings.ScrollSpeed());
        settings.SetItemWidth(0);
        Assert.Equal(1, settings.ItemWidth());
        settings.SetItemHeight(10000);
        Assert.Equal(9999, settings.ItemHeight());
        settings.SetItemSpacing(-3);
        Assert.Equal(1, settings.ItemSpacing());
        settings.SetMargin(-1);
        Assert.Equal(0, settings.Margin());
        settings.SetMargin(51);
        Assert.Equal(50, settings.Margin());
    }

    [Fact]
    public void SaveSettingsWritesAFileWithoutThrowing() {
        // The folder does not exist yet, so the first save has to create it; the test deletes it
        // at the end.
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        string path = Path.Combine(folder, "settings.xml");
        var settings = new TickerSettings();
        settings.SaveSettings(path, false, true);
        Assert.True(File.Exists(path));
        // Saving over an existing file keeps the previous file as settings.xml.bak.
        settings.SaveSettings(path, false, true);
        Assert.True(File.Exists(path + ".bak"));
        Directory.Delete(folder, true);
    }
}
