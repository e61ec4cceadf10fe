namespace Mimelin.Client.Mobile.Configuration;

/// <summary>
/// The app's container, as the platform's application hands it on once MauiProgram has built it.
/// </summary>
public static class ServiceHelper
{
    public static IServiceProvider Services => IPlatformApplication.Current.Services;
}
