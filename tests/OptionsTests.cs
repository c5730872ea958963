/*
 * Tests the options, settings and font dialogs. Some tests build a dialog and set its named
 * controls directly through Dialogs.Field. Others register a handler with Dialogs.Answer before
 * calling the ticker method that opens the dialog, then check the settings the ticker holds once
 * that call returns.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using Scheme = DesktopTicker.ColorScheme;

public class OptionsTests {
    /// <summary>
    /// Builds a ticker from default settings, a new temporary file path, no feeds and an empty
    /// read-later list.
    /// </summary>
    private static TickerForm Ticker() {
        return new TickerForm(new TickerSettings(), System.IO.Path.GetTempFileName(), new System.Collections.Generic.List<FeedBase>(), new RecentList());
    }

    [Fact]
    public void OkGivesTheTickerTheEditedSettings() {
        using (TickerForm ticker = Ticker()) {
            // The handler has to be in place before ShowOptions, the call that opens the dialog;
            // it edits two controls, then closes the dialog with the chosen result.
            Dialogs.Answer<OptionsForm>(options => {
                Dialogs.Field<ComboBox>(options, "cbColorScheme").SelectedIndex = 3;
                Dialogs.Field<NumericUpDown>(options, "numItemWidth").Value = 300;
                Dialogs.Press(options, DialogResult.OK);
            });
            ticker.ShowOptions();
            Assert.Equal(Scheme.White, ticker.GetSettings().SchemeKind());
            Assert.Equal(300, ticker.GetSettings().ItemWidth());
            // 220,220,220 is the White scheme's background, so this checks that the new settings
            // were applied to the form itself and not only stored.
            Assert.Equal(Color.FromArgb(220, 220, 220), ticker.BackColor);
        }
    }

    [Fact]
    public void CancelLeavesTheTickersSettings() {
        using (TickerForm ticker = Ticker()) {
            TickerSettings before = ticker.GetSettings();
            Dialogs.Answer<OptionsForm>(options => {
                Dialogs.Field<ComboBox>(options, "cbColorScheme").SelectedIndex = 3;
                Dialogs.Field<NumericUpDown>(options, "numItemWidth").Value = 300;
                Dialogs.Press(options, DialogResult.Cancel);
            });
            ticker.ShowOptions();
            // Assert.Same shows that Cancel leaves the very same settings object in place, and the
            // next lines show its values are still the defaults: the Blue scheme and an item width
            // of 240.
            Assert.Same(before, ticker.GetSettings());
            Assert.Equal(Scheme.Blue, before.SchemeKind());
            Assert.Equal(240, before.ItemWidth());
        }
    }

    [Fact]
    public void ScrollDirectionAndDistanceAreJoinedOnlyOnOk() {
        using (var options = new OptionsForm(new TickerSettings(), false, false)) {
            Assert.True(Dialogs.Field<Button>(options, "okButton").Enabled);
            Dialogs.Field<CheckBox>(options, "chkScrollReverse").Checked = true;
            Dialogs.Field<NumericUpDown>(options, "numScrollDistance").Value = 60;
            // The stored distance is still the default 50 here. The reverse box and the new
            // distance are only combined into one signed value when the dialog closes with OK,
            // giving -60.
            Assert.Equal(50, options.GetSettings().ScrollDistance());
            Dialogs.Answer<OptionsForm>(form => Dialogs.Press(form, DialogResult.OK));
            options.ShowDialog();
            Assert.Equal(-60, options.GetSettings().ScrollDistance());
        }
    }

    [Fact]
    public void RegistrationGateKeepsGatedOptions() {
        var settings = new TickerSettings();
        settings.SetAnimateText(true);
        settings.SetMultilineText(true);
        // With the third argument true, the animate and multiline boxes start unchecked although
        // the settings had both on. Toggling the animate box on and off still leaves the stored
        // value true, as the last assertion shows.
        using (var options = new OptionsForm(settings, false, true)) {
            CheckBox animate = Dialogs.Field<CheckBox>(options, "chkAnimateText");
            Assert.False(animate.Checked);
            Assert.False(Dialogs.Field<CheckBox>(options, "chkMultilineText").Checked);
            animate.Checked = true;
            animate.Checked = false;
            Assert.True(options.GetSettings().AnimateText());
        }
    }

    [Fact]
    public void AutomaticColoursFollowTheBaseColour() {
        var settings = new TickerSettings();
        settings.DisplayOptions().SetEnabled(false);
        settings.DisplayOptions().SetBaseColor(Color.FromArgb(240, 240, 200));
        using (var dialog = new SettingsForm(settings)) {
            // Turning on automatic colours with the light base 240,240,200 keeps that base as
            // primary, gives black active text, makes the border follow the background text colour
            // and disables the primary colour button.
            Dialogs.Field<CheckBox>(dialog, "autoColorsCheckBox").Checked = true;
            ThemeColors theme = dialog.GetPreferences().DisplayOptions();
            Assert.Equal(Color.FromArgb(240, 240, 200), theme.GetPrimaryColor());
            Assert.Equal(Color.Black, theme.GetActiveTextColor());
            Assert.Equal(theme.GetBackgroundTextColor(), dialog.GetPreferences().BorderColor());
            Assert.False(Dialogs.Field<Button>(dialog, "primaryButton").Enabled);
        }
    }

    [Fact]
    public void FontDialogKeepsTheSizeWithinItsBounds() {
        using (var dialog = new FontPreviewForm(new TickerSettings())) {
            NumericUpDown size = Dialogs.Field<NumericUpDown>(dialog, "fontSizeNumeric");
            size.Value = 12;
            Assert.Equal(12, dialog.GetSettings().FontSize());
            // These are the same 5 to 96 bounds that SetFontSize clamps to in SettingsTests.
            Assert.Equal(96, size.Maximum);
            Assert.Equal(5, size.Minimum);
        }
    }
}
