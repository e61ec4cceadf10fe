/*
 * Code-behind for a content page whose constructor only builds its XAML-declared controls.
 */
using Mimelin.Client.Mobile.Controllers;
using Mimelin.Client.Mobile.ViewModels;
using Mopups.Pages;

namespace Mimelin.Client.Mobile.Pages.Landing;

public partial class LandingPage : ContentPage
{
    public LandingPage()
    {
        InitializeComponent();
    }
}
