/*
 * Titled popup that returns true from OK and false from Cancel; tapping outside the popup also
 * dismisses it.
 */
using CommunityToolkit.Maui.Views;

namespace Mimelin.Client.Mobile.Pages.Popups;

public partial class Dialog : Popup
{
    public Dialog(string title)
    {
        InitializeComponent();
        CanBeDismissedByTappingOutsideOfPopup = true;

        Title.Text = title;
    }

    async void OK_Clicked(object sender, EventArgs e)
    {
        // The token cancels after five seconds, which limits how long the close may take.
        CancellationTokenSource token = new(TimeSpan.FromSeconds(5));
        await CloseAsync(true, token.Token);
    }

    async void Cancel_Clicked(object sender, EventArgs e)
    {
        CancellationTokenSource token = new(TimeSpan.FromSeconds(5));
        await CloseAsync(false, token.Token);
    }
}
