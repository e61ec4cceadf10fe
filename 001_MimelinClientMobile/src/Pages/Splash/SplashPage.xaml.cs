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
    /// Startup begins once the splash is on screen. Once it has handed over to the home tabs, the
    /// splash leaves the stack, so it never appears again and back from the tabs reaches the root.
    /// </summary>
    protected override async void OnAppearing()
    {
        base.OnAppearing();
        await ((SplashViewModel)BindingContext).Init();
        if (Navigation.NavigationStack[^1] != this)
            Navigation.RemovePage(this);
    }
}
