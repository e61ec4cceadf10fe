using AndroidHost;
using Mimelin.Client.Mobile.Pages.Core;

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
}
