using System.Drawing;

/// <summary>
/// Exposes static methods for converting between RGB color to HSL color.
/// The color byte values are always in the range 0-255.
/// The hue, saturation and lightness are always in the range 0-1.
/// </summary>
/// <remarks>
/// <para>
/// HSL (Hue, Saturation, and Lightness) is an alternative representation
/// of the RGB color model.  In HSL, colors are represented by their
/// perceptual quantities: Hue, Saturation, and Lightness.
/// </para>
/// <para>
/// Alpha channel is not affected by the conversion.  It is ignored.
/// </para>
/// </remarks>
public static class HslColorConverter
{
    /// <summary>
    /// Convert HSL color (hue, saturation, lightness) into RGB color.
    /// </summary>
    /// <param name="h">Hue, normalized to 0-1.</param>
    /// <param name="s">Saturation, normalized to 0-1.</param>
    /// <param name="l">Lightness, normalized to 0-1.</param>
    /// <returns>RGB color</returns>
    public static Color HslToColor(double h, double s, double l)
    {
        // Builds an RGB colour from HSL components each expected in 0..1; alpha of the result is
        // always 255.
        double q;
        double p;

        double r;
        double g;
        double b;

        // Imagine hue being an angle on a color wheel, then saturation is
        // the distance to the center, and lightness is the amount of white
        // or black to be added to the wheel.
        // More poetically, the hue represents the dominant wavelength of
        // color, the saturation represents the dominance of the hue color,
        // and the lightness represents the luminance of the color.

        // Each RGB channel is computed differently.  In addition we need
        // to make sure they are always in range 0-1 range.

        if (l == 0) // Black - lightness is zero.
        {
            // Zero lightness gives black whatever the hue and saturation.
            b = g = r = 0;
        }
        else if (s == 0) // Grayscale - saturation is zero.
        {
            b = g = r = l;
        }
        else
        {
            // q is the upper channel bound and p the lower; e.g. l = 0.25, s = 0.5 gives q = 0.375
            // and p = 0.125.
            q = (l <= 0.5) ? l * (1.0 + s) : l + s - l * s;
            p = (2.0 * l) - q;

            // Red, green and blue sample the hue one third of a turn apart, e.g. h = 0.9 gives
            // 1.233, 0.9 and 0.567 before wrapping.
            double[] hues = { (h + (1.0 / 3.0)), h, (h - (1.0 / 3.0)) };
            double[] channels = new double[3];

            for (int i = 0; i < 3; i++)
            {
                // Wraps each sample back into 0..1 once; this is enough only while h itself lies
                // in 0..1.
                if (hues[i] < 0.0) { hues[i] += 1.0; }
                if (hues[i] > 1.0) { hues[i] -= 1.0; }

                // Piecewise ramp: rising from p to q over the first sixth, flat at q up to one
                // half, falling back to p by two thirds, then p.
                if ((6.0 * hues[i]) < 1.0)
                {
                    channels[i] = p + ((q - p) * hues[i] * 6.0);
                }
                else if ((2.0 * hues[i]) < 1.0)
                {
                    channels[i] = q;
                }
                else if ((3.0 * hues[i]) < 2.0)
                {
                    channels[i] = p + ((q - p) * ((2.0 / 3.0) - hues[i]) * 6.0);
                }
                else
                {
                    channels[i] = p;
                }
            }

            r = channels[0];
            g = channels[1];
            b = channels[2];
        }
        // Truncation, not rounding: 0.999 * 255 = 254.7 becomes 254. Channels outside 0..1 make
        // FromArgb throw.
        return System.Drawing.Color.FromArgb(
            (int)(255.0 * r), (int)(255.0 * g), (int)(255.0 * b));
    }

    /// <summary>
    /// Convert RGB color into HSL (hue, saturation, lightness).
    /// </summary>
    /// <param name="rgb">RGB color space.</param>
    /// <param name="h">Hue, normalized to 0-1.</param>
    /// <param name="s">Saturation, normalized to 0-1.</param>
    /// <param name="l">Lightness, normalized to 0-1.</param>
    public static void ColorToHsl(System.Drawing.Color rgb, out double h, out double s, out double l)
    {
        // Get H, S, and L out of Color
        h = rgb.GetHue();
        // System.Drawing reports HSB-style brightness and saturation; they are returned as l and s
        // without conversion.
        l = rgb.GetBrightness();
        s = rgb.GetSaturation();

        // Normalize hue into 0-1 range.  Normally hue ranges from 0 - 360.
        h /= 360.0d;
    }
}
