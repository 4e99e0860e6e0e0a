using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;

namespace DraneZo.Utilities
{
    public static class BitmapSourceExtensions
    {
        /// <summary>
        /// The image as a 16 by 16 Windows Forms icon.
        /// </summary>
        public static Icon ToIcon16(this BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                stream.Position = 0;
                using (var image = new Bitmap(stream))
                using (var icon16 = new Bitmap(image, new Size(16, 16)))
                {
                    return Icon.FromHandle(icon16.GetHicon());
                }
            }
        }
    }
}
