using System.Reflection;
using AndroidHost;
using Mimelin.Client.Mobile.Core.Settings;
using Mimelin.Client.Mobile.Pages.Core;
using Portal;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mimelin.Client.Mobile.Tests;

/// <summary>
/// Starts the app on the host stand-in, as the phone does, and waits for the home tabs.
/// </summary>
static class App
{
    public static async Task<Phone> StartAtHome(List<Page> shown = null)
    {
        var phone = await Phone.Start(page => shown?.Add(page));
        Assert.True(await phone.WaitUntil(() => phone.CurrentPage is TabbedHomePage), "the home tabs did not come");
        return phone;
    }

    /// <summary>
    /// Starts the portal stand-in on a free loopback port and points the app's setting at it.
    /// </summary>
    public static async Task<PortalServer> StartPortal(TimeSpan? accessTokenLifetime = null)
    {
        var portal = await PortalServer.Start(0, accessTokenLifetime);
        AppSettings.API = portal.Address;
        return portal;
    }

    /// <summary>
    /// A finger's tap on a view, as the platform's gesture handling reports it to the view's tap
    /// recognizers, or to those of one span of its text.
    /// </summary>
    public static void Tap(View view, GestureElement span = null)
    {
        var send = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!;
        foreach (var tap in (span?.GestureRecognizers ?? view.GestureRecognizers).OfType<TapGestureRecognizer>())
            send.Invoke(tap, [view, null]);
    }

    public static IEnumerable<T> Descendants<T>(IVisualTreeElement root) =>
        root.GetVisualChildren().SelectMany(child => (child is T found ? [found] : Enumerable.Empty<T>()).Concat(Descendants<T>(child)));
}
