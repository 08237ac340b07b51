/*
 * Converts between System.Drawing.Color values and WPF SolidColorBrush objects for data binding,
 * copying the alpha, red, green and blue channels unchanged in both directions. Any exception
 * raised during either conversion is written to the log at error level, and the method then
 * returns null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using PCT = LandaLix.EasyWebsitePro.Tools;
using System.Drawing;
namespace LandaLix.EasyWebsitePro.Presenters
{
    [ValueConversion(typeof(System.Drawing.Color), typeof(SolidColorBrush))]
    public class ColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return false;
                else
                {
                    System.Windows.Media.Color c = new System.Windows.Media.Color();
                    // The unboxing cast throws if value is not a System.Drawing.Color; the catch
                    // below logs that and null is returned.
                    System.Drawing.Color c1 = (System.Drawing.Color)value;
                    // Each byte channel is copied as is, so a drawing color with A=128, R=255,
                    // G=0, B=0 becomes a half-transparent red brush.
                    c.A = c1.A;
                    c.B = c1.B;
                    c.G = c1.G;
                    c.R = c1.R;
                    SolidColorBrush sb = new SolidColorBrush(c);
                    return sb;
                }

            }
            catch (Exception ex)
            {
                PCT.clsLogging.WriteLog(ex, PCT.clsLogging.LogLevel.Error);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                    return null;
                else
                {
                    SolidColorBrush sb = (SolidColorBrush)value;
                    System.Drawing.Color c = System.Drawing.Color.FromArgb(sb.Color.A, sb.Color.R, sb.Color.G, sb.Color.B);
                    return c;
                }
            }
            catch (Exception ex)
            {
                PCT.clsLogging.WriteLog(ex, PCT.clsLogging.LogLevel.Error);
            }
            return null;
        }
    }
}
