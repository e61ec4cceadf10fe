using Mimelin.Client.Mobile.Pages.Core;
using Mimelin.Client.Mobile.Pages.Splash;

namespace Mimelin.Client.Mobile.Tests;

public class StartTests
{
    [Fact]
    public async Task Splash_then_home_tabs_in_its_place_and_back_leaves_them()
    {
        var shown = new List<Page>();
        var phone = await App.StartAtHome(shown);

        var splash = Assert.IsType<SplashPage>(shown[0]);
        Assert.StartsWith($"©{DateTime.Now.Year} Mimelin Insurance", await phone.Run(() => ((Label)splash.Content).Text));
        // Assert.Single proves the splash was replaced rather than left beneath home.
        var home = Assert.IsType<TabbedHomePage>(Assert.Single(await phone.Run(() => phone.Window.Page.Navigation.NavigationStack.ToList())));
        Assert.Equal(["Home", "Help line", "Contact us"], await phone.Run(() => home.Children.Select(tab => tab.Title).ToList()));

        // Back on the root is left to the phone, which leaves the app; startup does not run again.
        Assert.False(await phone.Run(() => phone.Window.Page.SendBackButtonPressed()));
        // Gives a restarted startup time to show pages before the list is compared.
        await Task.Delay(2500);
        Assert.Equal([splash, home], shown);
        Assert.Same(home, await phone.Run(() => phone.CurrentPage));
    }
}
