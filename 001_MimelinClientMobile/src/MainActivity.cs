using Android.App;
using Android.Content.PM;
using Android.OS;
using Microsoft.Maui;

namespace Mimelin.Client.Mobile;

/// <summary>
/// <see cref="Microsoft.Maui.MauiAppCompatActivity"/> class that corresponds to MAINACTIVITY.CS
/// </summary>
[Activity(
    MainLauncher = true,
    Theme = "@style/Maui.SplashTheme",
    ConfigurationChanges = ConfigChanges.ScreenSize
                         | ConfigChanges.Orientation
                         | ConfigChanges.UiMode
                         | ConfigChanges.ScreenLayout
                         | ConfigChanges.SmallestScreenSize
                         | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{

}
