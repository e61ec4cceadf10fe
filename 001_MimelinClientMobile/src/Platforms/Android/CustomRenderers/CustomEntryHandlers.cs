using Mimelin.Client.Mobile.Controllers;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Graphics;

namespace Mimelin.Client.Mobile.Platforms.Android.CustomRenderers
{
    /// <summary>
    /// Custom entries with no scape underline handlers
    /// </summary>
    public static class CustomEntryHandlers
    {
        /// <summary>
        /// Initialize custom mapping for entss
        /// </summary>
        public static void InitAndroidHandlers()
        {
            // Map custom
            Microsoft.Maui.Handlers.EntryHandler.Mapper.AppendToMapping("NoUnderline", (h, v) =>
            {
                // Only CustomEntry instances lose the underline; every other Entry keeps the
                // platform look.
                if (v is CustomEntry)
                {
                    // Tinting the native background transparent hides the Android underline drawn
                    // by the default entry background, while keeping the view's padding and focus
                    // behaviour.
                    h.PlatformView.BackgroundTintList = ColorStateList.ValueOf(Microsoft.Maui.Controls.Compatibility.Platform.Android.ColorExtensions.ToAndroid(Colors.Transparent));
                }
            });
        }
    }
}
