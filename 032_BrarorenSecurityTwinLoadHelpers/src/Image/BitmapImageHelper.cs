using System.IO;
using System.Windows.Media.Imaging;

namespace Braroren.Security.TwinLoad.Helpers.Image
{
    /// <summary>
    /// Converts pictures stored as bytes to and from <see cref="BitmapImage"/>.
    /// </summary>
    public static class BitmapImageHelper
    {
        /// <summary>
        /// Builds a picture from its bytes (any format WPF decodes). The picture is frozen, so it
        /// can be used from any thread. Null or empty bytes give null.
        /// </summary>
        /// <param name="bytes">The bytes of the picture.</param>
        /// <returns>The picture.</returns>
        public static BitmapImage FromByteArray(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            var image = new BitmapImage();
            using (var stream = new MemoryStream(bytes))
            {
                image.BeginInit();
                // OnLoad reads the whole stream now, so it can be closed afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }

        /// <summary>
        /// Gives the bytes of a picture, encoded as PNG. Null gives null.
        /// </summary>
        /// <param name="image">The picture.</param>
        /// <returns>The PNG bytes.</returns>
        public static byte[] ToByteArray(BitmapImage image)
        {
            if (image == null)
            {
                return null;
            }

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
