/*
 * Replacement for the editor's SkinPackage module, which is not part of this repository. It holds
 * the one helper that the browser library's colour, lights and material gallery parsers call: the
 * conversion of a stored HSB colour to RGB.
 */
using System;
using System.Drawing;

namespace SkinPackage.Util
{
    /// <summary>
    /// Colour conversions.
    /// </summary>
    public static class ColorUtil
    {
        /// <summary>
        /// Converts a hue, saturation and brightness colour to RGB.
        /// </summary>
        /// <param name="alpha">Opacity, 0 to 255</param>
        /// <param name="hue">Hue in degrees, 0 to 360</param>
        /// <param name="saturation">Saturation, 0 (grey) to 255 (full colour)</param>
        /// <param name="brightness">Brightness, 0 (black) to 255 (full brightness)</param>
        /// <returns>The colour with R, G and B from 0 to 255</returns>
        public static Color HSBtoRGB(int alpha, int hue, int saturation, int brightness)
        {
            double s = saturation / 255.0;
            double v = brightness / 255.0;
            // The colour wheel falls into six sectors of 60 degrees; f is the position inside one.
            double h = (hue % 360) / 60.0;
            int sector = (int)h;
            double f = h - sector;
            double p = v * (1 - s);
            double q = v * (1 - s * f);
            double t = v * (1 - s * (1 - f));

            double r, g, b;
            switch (sector)
            {
                case 0: r = v; g = t; b = p; break;
                case 1: r = q; g = v; b = p; break;
                case 2: r = p; g = v; b = t; break;
                case 3: r = p; g = q; b = v; break;
                case 4: r = t; g = p; b = v; break;
                default: r = v; g = p; b = q; break;
            }
            return Color.FromArgb(alpha, (int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }
    }
}
