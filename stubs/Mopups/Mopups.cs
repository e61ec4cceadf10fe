// Stand-in for the Mopups package, which NuGet does not serve here: a popup page is pushed over the
// current page and popped again on a stack of its own, with the page's appearing and disappearing
// calls; nothing draws it, as no screen is here.
using Microsoft.Maui.Controls;
using Mopups.Pages;

namespace Mopups.Pages
{
    public class PopupPage : ContentPage
    {
    }
}

namespace Mopups.Services
{
    public class MopupService
    {
        readonly List<PopupPage> popupStack = new();

        public static MopupService Instance { get; } = new();

        public IReadOnlyList<PopupPage> PopupStack => popupStack;

        /// <summary>
        /// Shows the popup over the application's current page and runs its OnAppearing.
        /// </summary>
        public Task PushAsync(PopupPage page, bool animate = true)
        {
            page.Parent = Application.Current?.Windows.FirstOrDefault()?.Page;
            popupStack.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Removes the top popup once the work that asked for it (a pick on it) has settled, then
        /// runs its OnDisappearing.
        /// </summary>
        public async Task PopAsync(bool animate = true)
        {
            await Task.Yield();
            if (popupStack.Count == 0)
                return;
            var page = popupStack[^1];
            popupStack.RemoveAt(popupStack.Count - 1);
            page.SendDisappearing();
            page.Parent = null;
        }
    }
}
