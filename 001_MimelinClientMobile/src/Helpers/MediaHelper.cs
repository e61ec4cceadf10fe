/*
 * Static helpers that read a stream fully into a byte array and wrap the platform file picker and
 * camera capture, returning null instead of throwing when nothing usable is obtained.
 */
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;

namespace Mimelin.Client.Mobile.Helpers
{
    public class MediaHelper
    {
        public static byte[] UseStreamReader(Stream stream)
        {
            // Copies from the stream's current position to its end; disposing the buffered wrapper
            // also disposes the stream passed in.
            using var bufferedStream = new BufferedStream(stream);
            using var ms = new MemoryStream();
            bufferedStream.CopyTo(ms);
            return ms.ToArray();

        }

        public static async Task<FileResult> PickFile(PickOptions options, string[] extensions = null)
        {
            try
            {
                var file = await FilePicker.Default.PickAsync(options);

                if (file != null)
                {
                    // A null or empty extension list accepts any file; otherwise the name must end
                    // with one entry, ignoring case, so "photo.JPG" matches ".jpg".
                    if (extensions == null || !extensions.Any() || extensions.Any(x => file.FileName.EndsWith(x, StringComparison.OrdinalIgnoreCase)))
                    {
                        return file;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public static async Task<FileResult> TakePhoto()
        {
            try
            {
                // Devices without capture support get null without being prompted.
                if (MediaPicker.Default.IsCaptureSupported)
                {
                    var photo = await MediaPicker.Default.CapturePhotoAsync();

                    if (photo != null)
                    {
                        return photo;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
