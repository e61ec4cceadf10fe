/*
 * Code-behind that only loads the About Us page's XAML layout.
 */
namespace Mimelin.Client.Mobile.Pages.AboutUs;

public partial class AboutUsPage : ContentPage
{
    public AboutUsPage()
    {
        InitializeComponent();
    }
}
