/*
 * Saves bitmaps to disk in a format chosen from the file extension, and computes sizes that fit
 * inside a bounding box while keeping the aspect ratio. Save errors are shown to the user in a
 * message box over the main window, while sizing errors are written to the log.
 */
using LandaLix.EasyWebsitePro.Tools;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;

namespace LandaLix.EasyWebsitePro.Utilities {
    public static class ImageUtilities {

        public static void saveBitmap(Bitmap bitmap, String savePath, long compression) {
            // Work on a copy, which is disposed in finally whether or not the save succeeds.
            Bitmap clone = new Bitmap(bitmap);

            // The extension keeps its dot and is lowercased, so "Photo.JPG" gives ".jpg".
            string savePathExt = savePath.Substring(savePath.LastIndexOf( "." )).ToLower();

            try {
                if (savePathExt == ".jpg") {
                    ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
                    ImageCodecInfo jpegICI = null;
                    
                    foreach (ImageCodecInfo ici in info) {
                        if (ici.MimeType == "image/jpeg") {
                            jpegICI = ici; //found as JPEG
                        }
                    }

                    EncoderParameters eps = new EncoderParameters();
                    // Only this JPEG path uses compression, which becomes the encoder's quality
                    // setting, normally 0 to 100.
                    eps.Param[0] = new EncoderParameter(Encoder.Quality, compression);

                    clone.Save(savePath, jpegICI, eps);
                }
                else {
                    switch (savePathExt) {
                        case ".jpg":
                            clone.Save(savePath, ImageFormat.Jpeg);
                            break;
                        case ".png":
                            clone.Save(savePath, ImageFormat.Png);
                            break;
                        case ".gif":
                            clone.Save(savePath, ImageFormat.Gif);
                            break;
                        // Any other extension, such as ".bmp" or ".jpeg", is written as JPEG data
                        // at default quality under the given name.
                        default:
                            //save as default
                            clone.Save(savePath, ImageFormat.Jpeg);
                            break;
                    }
                }
            }
            catch(Exception ex) {
                EWPMessageBox.DoShow(Application.Current.MainWindow, "There was a problem while trying to save the image: " + ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally {
                clone.Dispose();
            }
        }

        //used to constraint image proportions
        public static int[] keepImageProps(int imageWidth, int imageHeight, int WidthMax, int HeightMax) {
            int[] dims = new int[2];

            try {
                float ratio = 1f;
                float ratioWidth = -1;
                float ratioHeight = -1;

                // A ratio above 1 means that side exceeds its limit.
                ratioWidth = (float)imageWidth / WidthMax;
                ratioHeight = (float)imageHeight / HeightMax;

                bool shouldCrop = true;

                // Images smaller than the box on both sides keep their size, so 200x100 in a
                // 400x400 box stays 200x100.
                if ((ratioWidth < 1) && (ratioHeight < 1)) { 
                    shouldCrop = false;
                }

                if (shouldCrop) {
                    // Scale by the side that overflows most: 800x600 into 400x400 gives ratios 2
                    // and 1.5, so ratio is 400/800 = 0.5 and the result is 400x300.
                    if (ratioWidth > ratioHeight) {
                        ratio = (float)WidthMax / (float)imageWidth;
                    } else {
                        ratio = (float)HeightMax / (float)imageHeight;
                    }
                }
                
                // Results are truncated toward zero, with width at index 0 and height at index 1.
                dims[1] = (int)(imageHeight * ratio);
                dims[0] = (int)(imageWidth * ratio);
            }
            catch (Exception ex) {
                clsLogging.WriteLog(ex, clsLogging.LogLevel.Error);
            }

            // If the calculation throws, the caller gets {0, 0}.
            return dims;
        }
    }
}
