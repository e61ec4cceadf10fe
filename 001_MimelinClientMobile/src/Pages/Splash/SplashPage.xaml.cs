using Mimelin.Client.Mobile.ViewModels;

namespace Mimelin.Client.Mobile.Pages.Splash;

public partial class SplashPage : ContentPage
{
    /// <summary>
    /// The view model comes from the XAML BindingContext.
    /// </summary>
    public SplashPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Startup begins once the splash is on screen.
    /// </summary>
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        await ((SplashViewModel)BindingContext).Init();
    }
}
