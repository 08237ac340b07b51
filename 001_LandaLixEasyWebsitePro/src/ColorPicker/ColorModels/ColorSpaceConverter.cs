/*
 * Converts colours between 8-bit sRGB and CIE Lab. ColorToLab linearises each channel with
 * ToLinear, maps it to XYZ, scales by the white point and applies F. LabToColor reverses each step
 * through FInverse, the inverse matrix and ToByte.
 */
using System;
using System.Windows.Media;

namespace LandaLix.EasyWebsitePro.ColorPicker.ColorModels
{
    /// <summary>
    /// A CIE Lab colour.
    /// </summary>
    public class LabColor
    {
        public double L { get; set; }
        public double A { get; set; }
        public double B { get; set; }
    }

    /// <summary>
    /// Converts between sRGB and CIE Lab (reference white D65, as LabColorComponent).
    /// </summary>
    public class ColorSpaceConverter
    {
        /// <summary>
        /// These equal the row sums of the RGB-to-XYZ matrix in ColorToLab, so pure white lands
        /// exactly on the white point.
        /// </summary>
        const double Xn = 0.9505, Yn = 1.0, Zn = 1.089;

        // 6/29: where the cube root of the Lab curve meets its linear part
        const double Epsilon = 6.0 / 29.0;

        public LabColor ColorToLab(Color color)
        {
            double r = ToLinear(color.R), g = ToLinear(color.G), b = ToLinear(color.B);
            double fx = F((r * 0.4124 + g * 0.3576 + b * 0.1805) / Xn);
            double fy = F((r * 0.2126 + g * 0.7152 + b * 0.0722) / Yn);
            double fz = F((r * 0.0193 + g * 0.1192 + b * 0.9505) / Zn);
            // White (255,255,255) gives fx=fy=fz=1, so L=100 and A=B=0. Black gives F(0)=4/29, so
            // L = 116*4/29 - 16 = 0.
            return new LabColor { L = 116 * fy - 16, A = 500 * (fx - fy), B = 200 * (fy - fz) };
        }

        public Color LabToColor(double l, double a, double b)
        {
            double fy = (l + 16) / 116;
            double x = Xn * FInverse(fy + a / 500), y = Yn * FInverse(fy), z = Zn * FInverse(fy - b / 200);
            return Color.FromRgb(ToByte(x * 3.2410 - y * 1.5374 - z * 0.4986),
                                 ToByte(-x * 0.9692 + y * 1.8760 + z * 0.0416),
                                 ToByte(x * 0.0556 - y * 0.2040 + z * 1.0570));
        }

        static double F(double t)
        {
            // Below Epsilon cubed the cube root is replaced by a straight line that meets it there
            // (both give 6/29), which avoids the root's infinite slope at zero.
            return t > Epsilon * Epsilon * Epsilon ? Math.Pow(t, 1.0 / 3.0) : t / (3 * Epsilon * Epsilon) + 4.0 / 29.0;
        }

        static double FInverse(double f)
        {
            return f > Epsilon ? f * f * f : 3 * Epsilon * Epsilon * (f - 4.0 / 29.0);
        }

        // sRGB byte -> linear 0..1
        static double ToLinear(byte c)
        {
            double v = c / 255.0;
            return v <= 0.04045 ? v / 12.92 : Math.Pow((v + 0.055) / 1.055, 2.4);
        }

        // linear -> sRGB byte, clamped
        static byte ToByte(double v)
        {
            v = v <= 0.0031308 ? 12.92 * v : 1.055 * Math.Pow(v, 1 / 2.4) - 0.055;
            // Lab values outside the sRGB gamut give channels below 0 or above 1, and the clamp
            // turns them into 0 or 255 instead of an out-of-range cast.
            return (byte)Math.Round(Math.Max(0, Math.Min(1, v)) * 255);
        }
    }
}
