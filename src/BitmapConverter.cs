/*
 * Converts images in both directions by encoding them as PNG into a memory stream and decoding
 * that stream as the other kind of bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace SolvoTix
{
    /// <summary>Converts between WPF bitmaps and System.Drawing bitmaps through an in-memory PNG.</summary>
    public static class BitmapConverter
    {
        public static Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                encoder.Save(stream);
                // The copy no longer needs the stream, which is closed on return.
                using (Bitmap bitmap = new Bitmap(stream))
                {
                    return new Bitmap(bitmap);
                }
            }
        }

        public static BitmapSource LoadBitmap(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                // Save leaves the position at the end, so the decoder would find no data without
                // this rewind.
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads every pixel during EndInit, so the image stays usable after the
                // using block disposes the stream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                // A frozen image is read-only and can be used from other threads.
                image.Freeze();
                return image;
            }
        }
    }
}
