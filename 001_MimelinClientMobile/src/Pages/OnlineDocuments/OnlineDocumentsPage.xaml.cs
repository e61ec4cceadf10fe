/*
 * Page code-behind whose constructor builds its XAML-declared layout.
 */
namespace Mimelin.Client.Mobile.Pages.OnlineDocuments;

public partial class OnlineDocumentsPage : ContentPage
{
    public OnlineDocumentsPage()
    {
        // Named XAML elements exist only after this call.
        InitializeComponent();
    }
}
