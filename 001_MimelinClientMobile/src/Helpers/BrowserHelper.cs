/*
 * Opens a URL in the system-preferred in-app browser with styled toolbar colors; as async void,
 * callers cannot await it or see errors.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;

namespace Mimelin.Client.Mobile.Helpers;

public class BrowserHelper
{
    /// <summary>
    /// Open browser in app
    /// </summary>
    public static async void OpenBrowserAsync(string url)
    {
        try
        {
            // Malformed or relative URLs throw here and are dropped by the empty catch.
            Uri uri = new Uri(url);
            BrowserLaunchOptions options = new()
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = Color.FromArgb("2271B8"),
                PreferredControlColor = Colors.White
            };

            await Browser.Default.OpenAsync(uri, options);
        }
        catch (Exception)
        {
            // Ignored
        }
    }
}
