#if ANDROID
using Android.Runtime;
#endif

namespace Mimelin.Client.Mobile;

/// <summary>
/// <see cref="Microsoft.Maui.Controls.Application"/> class that corresponds to APP.CS
/// </summary>
public partial class App
{
    /// <summary>
    /// Constructor that initialize app
    /// </summary>
    public App()
    {
        InitializeComponent();
        // The app starts on the splash page inside a NavigationPage with a white bar and black
        // title text.
        MainPage = new NavigationPage(new Mimelin.Client.Mobile.Pages.Splash.SplashPage()) { BarBackgroundColor = Color.FromHex("#ffffff"), BarTextColor = Color.FromHex("#000000") };
    }
}
