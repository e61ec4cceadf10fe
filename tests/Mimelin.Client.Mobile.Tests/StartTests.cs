using Mimelin.Client.Mobile.Pages.Core;
using Mimelin.Client.Mobile.Pages.Splash;

namespace Mimelin.Client.Mobile.Tests;

public class StartTests
{
    [Fact]
    public async Task Splash_then_home_tabs_over_it()
    {
        var shown = new List<Page>();
        var phone = await App.StartAtHome(shown);

        var splash = Assert.IsType<SplashPage>(shown[0]);
        Assert.StartsWith($"©{DateTime.Now.Year} Mimelin Insurance", await phone.Run(() => ((Label)splash.Content).Text));
        Assert.IsType<TabbedHomePage>(shown[1]);
        var stack = await phone.Run(() => phone.Window.Page.Navigation.NavigationStack.ToList());
        Assert.IsType<SplashPage>(stack[0]);
        var home = Assert.IsType<TabbedHomePage>(stack[1]);
        Assert.Equal(["Home", "Help line", "Contact us"], await phone.Run(() => home.Children.Select(tab => tab.Title).ToList()));
    }
}
