using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LandaLix.EasyWebsitePro.Tools;
using Animations;

namespace LandaLix.EasyWebsitePro.ColorPicker.ColorModels.Lab
{
    /// <summary>
    /// Represents the A normal component - displayed against the L-B color plane
    /// </summary>
    public sealed class LabColorComponent : NormalComponent
    {
        /// <summary>
        /// the Xn reference white point for standard illumination D65
        /// </summary>
        const double Xn = 0.9505;

        /// <summary>
        /// the Yn reference white point for standard illumination D65
        /// </summary>
        const double Yn = 1.0;

        /// <summary>
        /// the Zn reference white point for standard illumination D65
        /// </summary>
        const double Zn = 1.089;

        /// <summary>
        /// Constructor
        /// </summary>
        public LabColorComponent()
        {
            
        }

        /// <summary>
        /// color converter
        /// </summary>
        private static ColorSpaceConverter converter = new ColorSpaceConverter();


        /// <summary>
        /// gets a boolean determining whether the distribution of color 
        /// in the normal component is independant of the remaining 2 components
        /// </summary>
        public override bool IsNormalIndependantOfColor
        {
            get { return false; }
        }

        /// <summary>
        /// Updates the normal color bitmap
        /// </summary>
        /// <param name="bitmap">the Bitmapsource to update</param>
        /// <param name="color">the color whose L and B components will be used to update the bitmap</param>
        public override void UpdateNormalBitmap(WriteableBitmap bitmap, Color color)
        {
            // Byte offsets are (pixel index * 3) running straight across rows, so this assumes a
            // 24-bit B,G,R pixel format and a back-buffer stride of exactly PixelWidth * 3.
            try
            {
                //lock the WriteableBitmap to speed up all reads and writes to it
                bitmap.Lock();

                //b will server as the position in the memory buffer, it is incremented to reach the next color
                int b = -1;

                //create a pointer to the bitmap backbuffer
                unsafe
                {
                    //c = the  backbuffer for easy access
                    byte* buffer = (byte*)bitmap.BackBuffer;

                    //the difference in A over the Y axis
                    double deltaA = (double)(MaxValue - MinValue) / (double)bitmap.PixelHeight;

                    //the calculated A component
                    double cA = MaxValue;

                    //get the L and B components of the original color
                    double cL = converter.ColorToLab(color).L;
                    // L and B stay fixed for the whole strip and only A changes per row, so each
                    // row is one flat colour. This is why IsNormalIndependantOfColor returns
                    // false.
                    double cB = converter.ColorToLab(color).B;

                    //start looping over the y axis of the bitmap
                    for (int i = 0; i < bitmap.PixelHeight; i++)
                    {
                        //transform the Lab values into color
                        Color newColor = converter.LabToColor(cL, cA, cB);

                        //start looping over the x axis of the bitmap
                        for (int x = 0; x < bitmap.PixelWidth; x++)
                        {
                            //increment B to get the next pixel position
                            b++;

                            //fill in for B, G and R
                            *(buffer + 0 + b * 3) = newColor.B;
                            *(buffer + 1 + b * 3) = newColor.G;
                            *(buffer + 2 + b * 3) = newColor.R;
                        }

                        //update cA to the current A component
                        cA -= deltaA;
                    }
                }
                
                //mark the area as dirty
                bitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight));

                //unlock the bitmap
                bitmap.Unlock();
            }
            catch (Exception ex)
            {
                // Errors are logged at Error level and not rethrown, and whatever was already
                // written to the bitmap stays as it is.
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }

        /// <summary>
        /// update the otherColorsBitmap passed as parameter
        /// </summary>
        /// <param name="bitmap">the bitmap to copy to and update the pixel values of when called</param>
        /// <param name="normalComponentValue">the value of the normal component that should be 
        /// displayed in the x-y color colorBitmap</param>
        public override void UpdateColorPlaneBitmap(WriteableBitmap bitmap, int normalComponentValue)
        {
            // This uses the same layout rule as the normal strip: 3 bytes per pixel in B,G,R
            // order, with the offset ignoring BackBufferStride.
            try
            {
                //lock the WriteableBitmap to speed up all reads and writes to it
                bitmap.Lock();

                //create a pointer to the bitmap backbuffer
                unsafe
                {
                    //this points to the bitmap back buffer
                    byte* buffer = (byte*)bitmap.BackBuffer;

                    //i is the index of the byte positions
                    int i = -1;

                    //delta L
                    double deltaL = (double)100 / bitmap.PixelHeight;
                    // Each column steps by one, so with 256 columns the values run -128..127,
                    // which matches MinValue..MaxValue.
                    double deltaA = 1;

                    // Rows run from lightness 100 at the top down by 100 / PixelHeight each. For
                    // example, 256 rows step by 0.390625, so the last row is about 0.39.
                    double cL = 100;

                    for (int y = 0; y < bitmap.PixelHeight; y++)
                    {
                        // The column value restarts at -128 on every row.
                        double cA = MinValue;

                        for (int x = 0; x < bitmap.PixelWidth; x++)
                        {
                            #region Using XYZ
                            // This is the inverse CIE Lab step. L = 100 gives fy = 1.
                            double fy = (cL + 16) / 116;
                            // The component value enters through fx. For example, 127 at L = 100
                            // gives fx = 1.254.
                            double fx = fy + ((double)normalComponentValue / 500);
                            // The column value enters through fz. For example, column 0 (-128) at
                            // L = 100 gives fz = 1.64.
                            double fz = fy - ((double)cA / 200);

                            // At 6/29 the cubic and linear branches below give the same result,
                            // (6/29)^3 ≈ 0.00885 times the white point, so the curve has no jump.
                            double epsilon = 0.20689655172413793d;  // 6/29

                            // Below the threshold, the linear branch 3 * (6/29)^2 * (f - 4/29) is
                            // used (16/116 = 4/29). It can go negative for very low L.
                            double xxx = fx > epsilon ? Xn * (fx * fx * fx) : (fx - 16.0 / 116.0) * 3 * (epsilon*epsilon) * Xn;
                            double yyy = fy > epsilon ? Yn * (fy * fy * fy) : (fy - 16.0 / 116.0) * 3 * (epsilon*epsilon) * Yn;
                            double zzz = fz > epsilon ? Zn * (fz * fz * fz) : (fz - 16.0 / 116.0) * 3 * (epsilon*epsilon) * Zn;

                            // Each value is clamped to 0..white point. For example, fx = 1.254
                            // gives X ≈ 0.9505 * 1.972 ≈ 1.87, which becomes 0.9505.
                            xxx = xxx > Xn ? Xn : xxx < 0 ? 0 : xxx;
                            yyy = yyy > Yn ? Yn : yyy < 0 ? 0 : yyy;
                            zzz = zzz > Zn ? Zn : zzz < 0 ? 0 : zzz;

                            // convert XYZ to RGB
                            double[] rgb = new double[3];
                            // The matrix can still give values outside 0..1 for Lab points outside
                            // the displayable range, and these are clamped after companding.
                            rgb[0] = xxx * 3.2410 - yyy * 1.5374 - zzz * 0.4986;
                            rgb[1] = -xxx * 0.9692 + yyy * 1.8760 + zzz * 0.0416;
                            rgb[2] = xxx * 0.0556 - yyy * 0.2040 + zzz * 1.0570;

                            // For the companding, 0.41666... is 1/2.4. For example, 0.5 becomes
                            // 1.055 * 0.749 - 0.055 ≈ 0.735. Negative values always take the
                            // linear branch, so Math.Pow never sees a negative base.
                            for (int j = 0; j < 3; j++)
                            {
                                // apply companding function
                                rgb[j] = rgb[j] <= 0.0031308
                                           ? 12.92 * rgb[j]
                                           : 1.055 * Math.Pow(rgb[j], 0.4166666666666667) - 0.055;

                                rgb[j] = Math.Min(rgb[j], 1);
                                // After clamping to 0..1, the value * 255 stays within 0..255, so
                                // Convert.ToByte cannot overflow. It rounds to nearest, with ties
                                // to even.
                                rgb[j] = Math.Max(rgb[j], 0);
                            }
                            #endregion

                            //increment i (it is used to locate the byte positions)
                            i++;

                            //fill in for B, G and R
                            *(buffer + 0 + i * 3) = System.Convert.ToByte(rgb[2] * 255);
                            *(buffer + 1 + i * 3) = System.Convert.ToByte(rgb[1] * 255);
                            *(buffer + 2 + i * 3) = System.Convert.ToByte(rgb[0] * 255);

                            cA = cA + deltaA;
                        }

                        //update the lightness
                        cL = cL - deltaL;
                    }
                }

                //mark the area as dirty
                bitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, bitmap.PixelWidth, bitmap.PixelHeight));

                //unlock the bitmap
                bitmap.Unlock();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }
        }
        
        /// <summary>
        /// Gets the color at the specified color colorBitmap value
        /// </summary>
        /// <param name="selectionPoint"></param>
        /// <param name="colorComponentValue"></param>
        /// <returns></returns>
        public override Color ColorAtPoint(Point selectionPoint, int colorComponentValue)
        {
            Color cColor;
            try
            {
                // Y spans 256 pixels mapped onto 100..0. For example, Y = 0 gives 100, Y = 128
                // gives 50 and Y = 256 gives 0.
                double cL = 100 - selectionPoint.Y * 100 / 256;
                double cA = colorComponentValue;
                // X = 0 gives -128 and X = 255 gives 127.
                double cB = selectionPoint.X - 128;

                // The argument order matches LabToColor(cL, cA, cB) above. The Y-derived value
                // goes in as L, the component value as A, and the X-derived value as B.
                cColor = converter.LabToColor(cL, cA, cB);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
                // On any failure the picked colour falls back to white.
                cColor = Color.FromRgb(255, 255, 255);
            }
            return cColor;

        }

        /// <summary>
        /// Gets the point of colorBitmap selection from the color value
        /// </summary>
        /// <param name="color">the color to retrieve the point from </param>
        /// <returns></returns>
        public override Point PointFromColor(Color color)
        {
            Point cPoint;
            try
            {
                // A B value in -128..127 gives x in 0..255. Convert.ToInt32 rounds half to even,
                // so 2.5 becomes 2.
                int x = 128 + Convert.ToInt32(converter.ColorToLab(color).B);
                // L in 100..0 gives y in 0..256, the rows ColorAtPoint maps back to L.
                int y = Convert.ToInt32((100 - converter.ColorToLab(color).L) * 256 / 100);
                cPoint = new Point(x, y);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
                // On any failure the selection point falls back to the origin.
                cPoint = new Point(0, 0);
            }
            return cPoint;
        }

        /// <summary>
        /// gets the color component minimum value
        /// </summary>
        public override int MinValue
        {
            // Together with MaxValue this gives 256 integer steps, which is the span the update
            // loops assume.
            get { return -128; }
        }

        /// <summary>
        /// gets the color component maximum value
        /// </summary>
        public override int MaxValue
        {
            get { return 127; }
        }

        /// <summary>
        /// Gets the value for this color component from the given color
        /// </summary>
        /// <param name="color">the color from which to retrieve the value of this color component</param>
        /// <returns>the value of this color component - from <see cref="MinValue"/> to <see cref="MaxValue"/> inclusive</returns>
        public override int Value(Color color)
        {
            // A is rounded to the nearest integer, half to even, and is not clamped here.
            return Convert.ToInt32(converter.ColorToLab(color).A);
        }

        /// <summary>
        /// the name of this color component
        /// </summary>
        public override string Name
        {
            get { return "A"; }
        }
    }
}
