/*
 * Holds an editable colour scheme, starting from defaults. While deriving is enabled, each new
 * base colour recomputes the highlight, primary, secondary, shade and both text colours. When the
 * system-accent option is also on, ApplySystemAccent reads the accent colour through native calls,
 * blends it toward a fixed grey and sets it as the base colour before ApplyScheme hands over to
 * AppHelper.ApplyTheme. SetPrimaryColor and SetSecondaryColor also write the linked colours.
 * CreateCopy duplicates all of this state, and ResetToDefaults restores the starting values.
 */
using System;
using System.Drawing;

internal sealed class ThemeColors: ColorSchemeBase
{
    /// <summary>
    /// Only acted on while _deriveColors is also true.
    /// </summary>
    private bool     _obtainAccentColorFromWindows = false;
    /// <summary>
    /// Gates derivation in SetBaseColor and the whole system-accent path; exposed as GetEnabled and
    /// SetEnabled.
    /// </summary>
    private bool     _deriveColors = true;

    /// <summary>
    /// Assigns properties directly, so no derivation runs; BaseColor starts from DefaultSecondary,
    /// while HighlightColor and PrimaryColor start from DefaultBase and DefaultPrimary, which are
    /// equal.
    /// </summary>
    public ThemeColors()
    {
        HighlightColor          = ThemeDefaults.DefaultBase;
        PrimaryColor            = ThemeDefaults.DefaultPrimary;
        SecondaryColor          = ThemeDefaults.DefaultLight;
        ShadeColor              = ThemeDefaults.DefaultDark;
        BackgroundColor         = ThemeDefaults.DefaultBackground;
        BaseColor               = ThemeDefaults.DefaultSecondary;
        WarningColor            = ThemeDefaults.DefaultWarning;
        DangerColor             = ThemeDefaults.DefaultDanger;
        BackgroundTextColor     = ThemeDefaults.DefaultText;
        SuccessColor            = ThemeDefaults.DefaultSuccess;
        InvalidColor            = ThemeDefaults.DefaultInvalid;
        ActiveTextColor         = ThemeDefaults.DefaultActiveText;
    }

    public override void ApplyScheme()
    {
        AppHelper.Log(ResourceDecoder.GetString(1673248202), false);
        // ApplySystemAccent checks these flags again, plus OS support, so this test only avoids
        // the call.
        if (_deriveColors && _obtainAccentColorFromWindows)
        {
            ApplySystemAccent();
        }
        AppHelper.ApplyTheme();
    }

    public Color GetBaseColor()
    {
        return BaseColor;
    }

    /// <summary>
    /// With deriving on, a new base colour overwrites the highlight, primary, secondary, shade and
    /// both text colours.
    /// </summary>
    public void SetBaseColor(Color color)
    {
        BaseColor               = color;
        if (_deriveColors)
        {
            UpdateDerivedColors();
        }
    }

    public Color GetPrimaryColor()                  { return PrimaryColor; }
    public void SetPrimaryColor(Color color)        { PrimaryColor = color; PrimaryLinkedColor = color; }
    public Color GetSecondaryColor()                { return SecondaryColor; }
    public void SetSecondaryColor(Color color)      { SecondaryColor = color; SecondaryLinkedColor = color; }
    public Color GetShadeColor()                    { return ShadeColor; }
    public void SetShadeColor(Color color)          { ShadeColor = color; }
    public new Color GetHighlightColor()            { return HighlightColor; }
    public void SetHighlightColor(Color color)      { HighlightColor = color; }
    public new Color GetBackgroundColor()           { return BackgroundColor; }
    public void SetBackgroundColor(Color color)     { BackgroundColor = color; }
    public Color GetWarningColor()                  { return WarningColor; }
    public void SetWarningColor(Color color)        { WarningColor = color; }
    public Color GetDangerColor()                   { return DangerColor; }
    public void SetDangerColor(Color color)         { DangerColor = color; }
    public Color GetBackgroundTextColor()           { return BackgroundTextColor; }
    public void SetBackgroundTextColor(Color color) { BackgroundTextColor = color; }
    public Color GetSuccessColor()                  { return SuccessColor; }
    public void SetSuccessColor(Color color)        { SuccessColor = color; }
    public Color GetInvalidColor()                  { return InvalidColor; }
    public void SetInvalidColor(Color color)        { InvalidColor = color; }
    public Color GetActiveTextColor()               { return ActiveTextColor; }
    public void SetActiveTextColor(Color color)     { ActiveTextColor = color; }
    public Image GetPrimaryImage(SizeF scale, bool large)   { return CreateSwatch(PrimaryColor, scale); }
    public Image GetSecondaryImage(SizeF scale, bool large) { return CreateSwatch(SecondaryColor, scale); }
    public Image GetShadeImage(SizeF scale, bool large)     { return CreateSwatch(ShadeColor, scale); }
    public bool GetEnabled()                        { return _deriveColors; }
    public void SetEnabled(bool value)              { _deriveColors = value; }
    public bool GetUseSystemAccent()                { return _obtainAccentColorFromWindows; }
    public void SetUseSystemAccent(bool value)      { _obtainAccentColorFromWindows = value; }

    /// <summary>
    /// SetBaseColor runs first on the clone, whose deriving is on from its constructor, so the
    /// colours it derives are then overwritten by the copied ones; moving it later would let
    /// derivation replace copied colours.
    /// </summary>
    public ThemeColors CreateCopy()
    {
        ThemeColors clone = new ThemeColors();
        clone.SetBaseColor(this.GetBaseColor());
        clone.SetPrimaryColor(GetPrimaryColor());
        clone.SetSecondaryColor(GetSecondaryColor());
        clone.SetShadeColor(GetShadeColor());
        clone.SetHighlightColor(GetHighlightColor());
        clone.SetBackgroundColor(GetBackgroundColor());
        clone.SetDangerColor(GetDangerColor());
        clone.SetWarningColor(GetWarningColor());
        clone.SetBackgroundTextColor(BackgroundTextColor);
        clone.SetEnabled(_deriveColors);
        clone.SetUseSystemAccent(_obtainAccentColorFromWindows);
        clone.SetSuccessColor(SuccessColor);
        clone.SetInvalidColor(InvalidColor);
        clone.SetActiveTextColor(ActiveTextColor);
        return clone;
    }

    /// <summary>
    /// The base colour is assigned directly, so no derivation runs; primary and secondary go
    /// through their setters so the linked colours reset too.
    /// </summary>
    public void ResetToDefaults()
    {
        HighlightColor          = ThemeDefaults.DefaultBase;
        SetPrimaryColor(ThemeDefaults.DefaultPrimary);
        SetSecondaryColor(ThemeDefaults.DefaultLight);
        ShadeColor              = ThemeDefaults.DefaultDark;
        BackgroundColor         = ThemeDefaults.DefaultBackground;
        BaseColor               = ThemeDefaults.DefaultSecondary;
        DangerColor             = ThemeDefaults.DefaultDanger;
        WarningColor            = ThemeDefaults.DefaultWarning;
        BackgroundTextColor     = ThemeDefaults.DefaultText;
        _deriveColors                 = true;
        _obtainAccentColorFromWindows = false;
        SuccessColor            = ThemeDefaults.DefaultSuccess;
        InvalidColor            = ThemeDefaults.DefaultInvalid;
        ActiveTextColor         = ThemeDefaults.DefaultActiveText;
    }

    public void UpdateDerivedColors()
    {
        // Weighted brightness from 0 to 255. For example, the default base (3, 60, 192) gives (897
        // + 35220 + 21888) / 1000 = 58, which is below 128, so the active text becomes white.
        int brightness = ((BaseColor.R * 299) + (BaseColor.G * 587) + (BaseColor.B * 114)) / 1000;

        if (brightness >= 128)
        {
            ActiveTextColor = Color.Black;
        }
        else
        {
            ActiveTextColor = Color.White;
        }

        // A white background gives 255 * 1000 / 1000 = 255, so the background text becomes black.
        brightness = ((BackgroundColor.R * 299) + (BackgroundColor.G * 587) + (BackgroundColor.B * 114)) / 1000;

        if (brightness >= 128)
        {
            BackgroundTextColor = Color.Black;
        }
        else
        {
            BackgroundTextColor = Color.White;
        }

        double hue, saturation, luminosity;
        HslColorConverter.ColorToHsl(BaseColor, out hue, out saturation, out luminosity);

        // luminosity becomes the secondary colour's lightness and luminosityToUse the shade's,
        // each moved 0.2 from the base in opposite directions where there is room.
        double luminosityToUse = luminosity;

        // Examples: L 0.5 gives secondary 0.7 and shade 0.3; L 0.1 gives 0.3, and with no room
        // below the shade gets 0.5; L 0.9 gives 0.7, and with no room above the shade gets 0.5.
        if (luminosity + 0.2 <= 1.0)
        {
            luminosity += 0.2;

            if (luminosityToUse - 0.2 >= 0.0)
            {
                luminosityToUse -= 0.2;
            }
            else
            {
                luminosityToUse = Math.Min(luminosityToUse + 0.4, 1.0);
            }
        }
        else
        {
            luminosity = Math.Max(luminosity - 0.2, 0.0);

            if (luminosityToUse + 0.2 <= 1.0)
            {
                luminosityToUse += 0.2;
            }
            else
            {
                luminosityToUse = Math.Max(luminosityToUse - 0.4, 0.0);
            }
        }

        Color secondaryColor = HslColorConverter.HslToColor(hue, saturation, luminosity);
        Color shadeColor = HslColorConverter.HslToColor(hue, saturation, luminosityToUse);

        // Highlight and primary both take the base colour itself, unchanged.
        HighlightColor  = BaseColor;
        SetPrimaryColor(BaseColor);
        SetSecondaryColor(secondaryColor);
        ShadeColor      = shadeColor;
    }

    public static bool IsAccentSupported()
    {
        bool result = false;

        Version currentOSVersion = Environment.OSVersion.Version;

        // True only on OS version 6.2, 6.3 or 10.0 and only when AppHelper reports theming
        // support; every other version, including later majors, returns false.
        if ((currentOSVersion.Major == 6 && (currentOSVersion.Minor == 2 || currentOSVersion.Minor == 3) ||
            currentOSVersion.Major == 10 && currentOSVersion.Minor == 0) && AppHelper.IsThemingSupported())
        {
            result = true;
        }

        return result;
    }

    public void ApplySystemAccent()
    {
        if (_deriveColors && _obtainAccentColorFromWindows && IsAccentSupported())
        {
            Color? newColor = null;

            // Any exception while reading leaves newColor null, and the base colour is then left
            // unchanged.
            try
            {
                newColor = ReadSystemAccentColor();
            }
            catch
            {
                // just ignore any errors as we don't care that much about the color
            }

            if (newColor.HasValue)
            {
                this.SetBaseColor(newColor.Value);
            }
        }
    }

    public static Color? ReadSystemAccentColor()
    {
        bool successful;

        // A nonzero result or a false success flag means no accent is available, and null is
        // returned.
        int accentResult = NativeMethods.SHGetSetSettings_GetAccentColor(out successful);

        if (accentResult != 0 || !successful)
        {
            return null;
        }

        NativeMethods.SHGetSettings_Data shGetSettingsData;

        int dwmResult;

        try
        {
            dwmResult = NativeMethods.SHGetSettings_GetData(out shGetSettingsData);

            if (dwmResult != 0)
            {
                return null;
            }
        }
        catch
        {
            return null;
        }

        // The accent value is unpacked with bits 16 to 23 as red, 8 to 15 as green and 0 to 7 as
        // blue; FromArgb with three channels makes the colour opaque.
        Color color = Color.FromArgb(
          (byte)(shGetSettingsData.DwAccentColor >> 16),
          (byte)(shGetSettingsData.DwAccentColor >> 8),
          (byte)(shGetSettingsData.DwAccentColor >> 0)
        );

        // Blends toward (217, 217, 217) by 100 minus DwKey1 percent. DwKey1 100 keeps the accent,
        // 0 gives the grey, and 80 moves each channel 20 percent of the way.
        return MixColors(color, Color.FromArgb(0xD9, 0xD9, 0xD9), 100u - shGetSettingsData.DwKey1);
    }

    static Color MixColors(Color a, Color b, double percent)
    {
        if (percent < 0 || percent > 100)
        {
            throw new ArgumentOutOfRangeException();
        }
        return Color.FromArgb(
          MixColorValues(a.R, b.R, percent),
          MixColorValues(a.G, b.G, percent),
          MixColorValues(a.B, b.B, percent)
        );
    }

    static byte MixColorValues(double a, double b, double percent)
    {
        // Linear interpolation: percent 0 returns a and 100 returns b; for example, a 0, b 217 and
        // percent 20 give 43.4, which rounds to 43.
        double diff = a + ((b - a) * percent / 100);
        return Math.Min((byte)Math.Round(diff), byte.MaxValue);
    }

    /// <summary>
    /// A 12-pixel square of the colour, scaled to the display.
    /// </summary>
    static Image CreateSwatch(Color color, SizeF scale)
    {
        // For example, scale 1.25 gives 15 by 15 pixels, and any side that would truncate to 0
        // becomes 1; the caller owns the returned bitmap and must dispose it.
        Bitmap swatch = new Bitmap(Math.Max(1, (int)(12 * scale.Width)), Math.Max(1, (int)(12 * scale.Height)));
        using (Graphics graphics = Graphics.FromImage(swatch))
        {
            graphics.Clear(color);
        }
        return swatch;
    }

    /// <summary>
    /// Starting values shared by the constructor and ResetToDefaults.
    /// </summary>
    internal static class ThemeDefaults
    {
        public static readonly Color DefaultBase        = Color.FromArgb(33, 89, 222);
        public static readonly Color DefaultPrimary     = Color.FromArgb(33, 89, 222);
        public static readonly Color DefaultLight       = Color.FromArgb(82, 162, 255);
        public static readonly Color DefaultDark        = Color.FromArgb(20, 60, 135);
        public static readonly Color DefaultBackground  = Color.White;
        public static readonly Color DefaultSecondary   = Color.FromArgb(3, 60, 192);
        public static readonly Color DefaultWarning     = Color.FromArgb(255, 160, 160);
        public static readonly Color DefaultDanger      = Color.FromArgb(255, 80, 80);
        public static readonly Color DefaultText        = Color.Black;
        public static readonly Color DefaultSuccess     = Color.FromArgb(160, 255, 160);
        public static readonly Color DefaultInvalid     = Color.FromArgb(255, 160, 160);
        public static readonly Color DefaultActiveText  = Color.White;
    }
}
