/*
 * Contract for showing popups over the main page, awaiting their result, and closing them.
 */
using CommunityToolkit.Maui.Views;

namespace Mimelin.Client.Mobile.Core.Services.Interfaces
{
    public interface IPopupService
    {
        void ShowPopup(Popup popup);
        Task<object?> ShowPopupAsync(Popup popup);
        void ClosePopup(Popup popup);
    }
}
