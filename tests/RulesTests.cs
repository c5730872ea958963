/*
 * Tests the date parser on accepted and rejected texts, and the HSL colour converter on round
 * trips and edge values. The assembly attribute here makes all test classes in the assembly run
 * one after another.
 */
using System;
using System.Drawing;
using Xunit;

// Windows Forms under Mono is not safe across threads at once, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DateParserTests {
    [Theory]
    [InlineData("Sat, 01 Jan 2000 10:00:00 +0200", 2000, 1, 1, 8, 0)]
    [InlineData("01 Jan 2000 10:00:00 -0130", 2000, 1, 1, 11, 30)]
    [InlineData("Mon, 03 Jan 2000 12:00:00 PST", 2000, 1, 3, 20, 0)]
    [InlineData("03 Jan 2000 12:00:00 N", 2000, 1, 3, 11, 0)]
    [InlineData("Sat, 01 Jan 2000  10:00:00  +0200", 2000, 1, 1, 8, 0)]
    public void AcceptedFormsGiveUtc(string text, int year, int month, int day, int hour, int minute) {
        // Each accepted text comes back as UTC: 10:00 at +0200 gives 08:00, 10:00 at -0130 gives
        // 11:30, noon PST gives 20:00, zone letter N gives 11:00, and doubled spaces are
        // tolerated.
        DateTime parsed = DateParser.ParseDate(text);
        Assert.Equal(new DateTime(year, month, day, hour, minute, 0), parsed);
        Assert.Equal(DateTimeKind.Utc, parsed.Kind);
    }

    [Theory]
    [InlineData("Fri, 01 Jan 2000 10:00:00 +0200")] // wrong day of week
    [InlineData("01 Jan 2000 10:00:00 +5")]         // short zone offset
    [InlineData("01Jan2000")]                       // no zone
    public void RejectedFormsThrowFormatException(string text) {
        Assert.Throws<FormatException>(() => DateParser.ParseDate(text));
    }
}

public class HslColorConverterTests {
    [Fact]
    public void RoundTripKeepsColourWithinTruncation() {
        foreach (Color colour in new[] { Color.FromArgb(255, 0, 0), Color.FromArgb(33, 89, 222), Color.FromArgb(250, 130, 50) }) {
            double h, s, l;
            HslColorConverter.ColorToHsl(colour, out h, out s, out l);
            Color back = HslColorConverter.HslToColor(h, s, l);
            // HslToColor truncates, so each channel may come back one lower than it went in but
            // never higher.
            Assert.InRange(back.R, colour.R - 1, colour.R);
            Assert.InRange(back.G, colour.G - 1, colour.G);
            Assert.InRange(back.B, colour.B - 1, colour.B);
        }
    }

    [Fact]
    public void EdgeValues() {
        // Lightness 0 gives black whatever the hue and saturation. Saturation 0 at lightness 0.5
        // gives 127.5, which truncates to 127. A lightness above 1 throws.
        Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), HslColorConverter.HslToColor(0.7, 1, 0).ToArgb());
        Assert.Equal(Color.FromArgb(127, 127, 127).ToArgb(), HslColorConverter.HslToColor(0.3, 0, 0.5).ToArgb());
        Assert.Equal(Color.White.ToArgb(), HslColorConverter.HslToColor(0, 0, 1).ToArgb());
        Assert.Throws<ArgumentException>(() => HslColorConverter.HslToColor(0, 0, 1.5));
    }
}
