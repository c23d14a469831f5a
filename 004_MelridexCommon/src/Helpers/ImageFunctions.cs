/*
 * Shrinks bitmaps to fit a bounding box while keeping their aspect ratio, using high-quality GDI+
 * scaling. The path overload loads a file, delegates to the bitmap overload, and disposes the
 * loaded bitmap only when a new one was produced.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melridex.Common.Helpers
{
    public static class ImageFunctions
    {
        /// <summary>
        /// Returns the input bitmap itself when it already fits, and never enlarges an image. A
        /// caller must check for this case before disposing the source.
        /// </summary>
        public static Bitmap CreateThumbnail(Bitmap b, int maxWidth, int maxHeigth)
        {
            // The flag stays true for portrait or square images, which are fitted to the maximum
            // height first. Landscape images are fitted to the maximum width first.
            bool width = true;
            if (b.Width > maxWidth || b.Height > maxHeigth)
            {                
                if (b.Width > b.Height)
                {
                    width = false;
                }

                int newWidth = maxWidth;
                int newHeight = maxHeigth;

                if (width)
                {
                    double ratio = ((double)b.Height / (double)b.Width);
                    // Example: a 300x600 image into a 100x100 box gives ratio 2 and width 100/2 =
                    // 50, so the result is 50x100. If the computed width exceeds maxWidth, it is
                    // clamped and the height is recomputed from the ratio.
                    newWidth = (int)(newHeight / ratio) ;
                    if (newWidth > maxWidth)
                    {
                        newWidth = maxWidth;
                        newHeight = (int)(newWidth * ratio);
                    }
                }
                else
                {
                    double ratio = ((double)b.Width / (double)b.Height);
                    // Example: an 800x400 image into a 100x100 box gives ratio 2 and height 100/2
                    // = 50, so the result is 100x50. A height over maxHeigth is clamped the same
                    // way.
                    newHeight = (int)(newWidth / ratio);
                    if (newHeight > maxHeigth)
                    {
                        newHeight = maxHeigth;
                        newWidth = (int)(newHeight * ratio);
                    }
                }

                Bitmap newImage = new Bitmap(newWidth, newHeight);
                using (Graphics gr = Graphics.FromImage(newImage))
                {
                    gr.CompositingQuality = CompositingQuality.HighQuality;
                    gr.SmoothingMode = SmoothingMode.HighQuality;
                    gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gr.DrawImage(b, 0, 0, newWidth, newHeight);
                }

                return newImage;
            }
            else
            {
                return b;
            }
        }

        public static Bitmap CreateThumbnail(string path, int maxWidth, int maxHeigth)
        {
            Bitmap b = (Bitmap)Image.FromFile(path);
            Bitmap result = CreateThumbnail(b, maxWidth, maxHeigth);
            // Disposes the loaded bitmap only when a new one was made. Otherwise it is the
            // returned object and the caller owns it.
            if (result != b) b.Dispose();
            return result;
        }
    }
}
