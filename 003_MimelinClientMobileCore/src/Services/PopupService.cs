/*
 * Shows CommunityToolkit popups on the application's main page and closes them. Showing throws
 * when there is no current application or main page.
 */
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using CommunityToolkit.Maui.Views;

namespace Mimelin.Client.Mobile.Core.Services
{
    public class PopupService : IPopupService
    {
        public void ShowPopup(Popup popup)
        {
            var page = Application.Current?.MainPage ?? throw new NullReferenceException();
            page.ShowPopup(popup);
        }

        public async Task<object?> ShowPopupAsync(Popup popup)
        {
            var page = Application.Current?.MainPage ?? throw new NullReferenceException();
            // Completes when the popup closes, yielding the result it was closed with, or null.
            return await page.ShowPopupAsync(popup);
        }

        public void ClosePopup(Popup popup)
        {
            popup.Close();
        }
    }
}
