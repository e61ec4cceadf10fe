namespace Mimelin.Client.Mobile.Core.Settings;

/// <summary>
/// Shared settings; CommonResourceDirectory is a prefix that resource names are appended to.
/// </summary>
public static class AppSettings
{
    public static string API { get; set; } = "https://www.portal.example";
    public const string CommonResourceDirectory = "resource://Mimelin.Client.Mobile.";

    public static bool EnableWebBrowserRedirectSettingFlag { get; set; } = true;
}
