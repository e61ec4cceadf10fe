/*
 * Drives the landing page's help-line tiles and the tab page's language menu in the running app.
 * Landing reaches the first tab's view model, whose HelpLineCollection tiles each carry a command.
 * Page tiles are checked by the page they push and by its title. Link tiles are checked by the
 * confirmation that Confirmation waits for and by what the fake browser records after the answer.
 * Settings and cultures changed here are static or shared, so each test restores them in finally.
 */
using AndroidHost;
using Controls.UserDialogs.Maui;
using Mimelin.Client.Mobile.Core.Settings;
using Mimelin.Client.Mobile.Pages.AboutUs;
using Mimelin.Client.Mobile.Pages.CommonWebView;
using Mimelin.Client.Mobile.Pages.ContactUs;
using Mimelin.Client.Mobile.Pages.ContractedPlans;
using Mimelin.Client.Mobile.Pages.Core;
using Mimelin.Client.Mobile.Pages.OnlineDocuments;
using Mimelin.Client.Mobile.Pages.RoadAssistance;
using Mimelin.Client.Mobile.ViewModels;

namespace Mimelin.Client.Mobile.Tests;

public class HomeMenuTests
{
    /// <summary>
    /// The landing view model is the binding context of the tabbed home page's first child, so this
    /// works only while that page is current.
    /// </summary>
    static Task<LandingViewModel> Landing(Phone phone) =>
        phone.Run(() => (LandingViewModel)((TabbedHomePage)phone.CurrentPage).Children[0].BindingContext);

    /// <summary>
    /// Returns the confirmation held open by the user dialogs service. The test fails if none
    /// appears within WaitUntil's default wait.
    /// </summary>
    static async Task<Confirmation> Confirmation(Phone phone)
    {
        var dialogs = (UserDialogs)phone.Services.GetRequiredService<IUserDialogs>();
        Assert.True(await phone.WaitUntil(() => dialogs.PendingConfirmation != null));
        return dialogs.PendingConfirmation;
    }

    [Fact]
    public async Task Page_tiles_open_their_pages_and_back_returns_to_the_tabs()
    {
        var phone = await App.StartAtHome();
        var tiles = (await Landing(phone)).HelpLineCollection;

        // Tiles 2, 3, 5, 6 and 7 push pages. Each pushed page takes its tile's name as its title.
        // The hardware back button has to bring the tabs back before the next tile runs.
        foreach (var (tile, page) in new[] { (2, typeof(RoadAssistancePage)), (3, typeof(PropertyAssistancePage)), (5, typeof(ContractedPlansPage)), (6, typeof(AboutUsPage)), (7, typeof(OnlineDocumentsPage)) })
        {
            await phone.Run(() => tiles[tile].Command.Execute(null));
            Assert.True(await phone.WaitUntil(() => phone.CurrentPage.GetType() == page), page.Name);
            Assert.Equal(tiles[tile].Name, await phone.Run(() => phone.CurrentPage.Title));
            await phone.Run(() => phone.Window.Page.SendBackButtonPressed());
            Assert.True(await phone.WaitUntil(() => phone.CurrentPage is TabbedHomePage));
        }
    }

    [Fact]
    public async Task Link_tiles_ask_then_open_the_browser()
    {
        var phone = await App.StartAtHome();
        var tiles = (await Landing(phone)).HelpLineCollection;

        // Link tiles ask before leaving the app, and only an Open answer hands the address to the
        // browser.
        await phone.Run(() => tiles[0].Command.Execute(null));
        var confirmation = await Confirmation(phone);
        Assert.Equal(("Leave the app", "The page https://www.portal.example/customer-portal will open in your browser. Continue?", "Open", "Cancel"),
            (confirmation.Title, confirmation.Message, confirmation.OkText, confirmation.CancelText));
        confirmation.Answer(true);
        Assert.True(await phone.WaitUntil(() => phone.Browser.Opened.Count == 1));
        Assert.Equal("https://www.portal.example/customer-portal", phone.Browser.Opened[0].ToString());

        await phone.Run(() => tiles[1].Command.Execute(null));
        (await Confirmation(phone)).Answer(true);
        Assert.True(await phone.WaitUntil(() => phone.Browser.Opened.Count == 2));
        Assert.Equal("https://www.portal.example/online-forms", phone.Browser.Opened[1].ToString());

        // Cancel on tile 4 has to open nothing. The short delay gives a wrongly opened browser
        // time to be recorded before the count is checked.
        await phone.Run(() => tiles[4].Command.Execute(null));
        (await Confirmation(phone)).Answer(false);
        await Task.Delay(200);
        Assert.Equal(2, phone.Browser.Opened.Count);
    }

    [Fact]
    public async Task For_more_info_follows_the_setting_and_opens_the_page_link()
    {
        var phone = await App.StartAtHome();
        // Pages are built fresh each time because a page reads the redirect setting when it is
        // made. Each page holds exactly one Button.
        Page[] Pages() => [new RoadAssistancePage(), new PropertyAssistancePage(), new ContractedPlansPage(), new OnlineDocumentsPage()];
        Task<List<bool>> Visible(Page[] pages) => phone.Run(() => pages.Select(page => App.Descendants<Button>(page).Single().IsVisible).ToList());

        var shown = await phone.Run(Pages);
        Assert.All(await Visible(shown), Assert.True);
        // Clicking the road assistance page's button asks first and then opens that page's link.
        await phone.Run(() => ((IButtonController)App.Descendants<Button>(shown[0]).Single()).SendClicked());
        (await Confirmation(phone)).Answer(true);
        Assert.True(await phone.WaitUntil(() => phone.Browser.Opened.Count == 1));
        Assert.Equal("https://www.portal.example/car-accident", phone.Browser.Opened[0].ToString());

        // The flag is static, so finally sets it back even when an assert fails.
        AppSettings.EnableWebBrowserRedirectSettingFlag = false;
        try
        {
            Assert.All(await Visible(await phone.Run(Pages)), Assert.False);
        }
        finally
        {
            AppSettings.EnableWebBrowserRedirectSettingFlag = true;
        }
    }

    [Fact]
    public async Task Web_page_view_shows_the_address_under_its_title()
    {
        var phone = await App.StartAtHome();
        var landing = await Landing(phone);

        // Pushes a web view page with the given address and title, and its web view has to be
        // visible.
        await phone.Run(() => landing.HandleCommonWebViewNavigation("https://www.portal.example/news", "News"));

        Assert.True(await phone.WaitUntil(() => phone.CurrentPage is CommonWebViewPage));
        var (title, source, visible) = await phone.Run(() =>
        {
            var webView = (WebView)((ContentPage)phone.CurrentPage).Content;
            return (phone.CurrentPage.Title, ((UrlWebViewSource)webView.Source).Url, webView.IsVisible);
        });
        Assert.Equal(("News", "https://www.portal.example/news", true), (title, source, visible));
    }

    [Fact]
    public async Task Language_switch_changes_every_text_and_rebuilds_the_menu_once()
    {
        var phone = await App.StartAtHome();
        var home = (TabbedHomePage)await phone.Run(() => phone.CurrentPage);
        var landing = await Landing(phone);
        // Languages are chosen by activating their toolbar items, as a tap would.
        Task Choose(string language) => phone.Run(() => ((IMenuItemController)home.ToolbarItems.Single(item => item.Text == language)).Activate());
        Task<List<string>> Tabs() => phone.Run(() => home.Children.Select(tab => tab.Title).ToList());
        Task<string> ContactTitle() => phone.Run(() => App.Descendants<Label>(home.Children.OfType<ContactUsPage>().Single()).First().Text);
        Assert.Equal(["English", "Ελληνικά"], await phone.Run(() => home.ToolbarItems.Select(item => item.Text).ToList()));

        try
        {
            await Choose("Ελληνικά");
            Assert.Equal(["Αρχική", "Γραμμή βοήθειας", "Επικοινωνία"], await Tabs());
            Assert.Equal("Καλέστε μας", await ContactTitle());
            var menu = landing.HelpLineCollection.ToList();
            Assert.Equal(["Πύλη πελατών", "Ηλεκτρονικά έντυπα", "Τροχαίο ατύχημα", "Βοήθεια καταστήματος", "Ασφαλιστικά προϊόντα", "Συμβεβλημένα κέντρα", "Η εταιρεία μας", "Ηλεκτρονικά έγγραφα"], menu.Select(tile => tile.Name));

            // Choosing the current language again has to leave the tiles as they were.
            await Choose("Ελληνικά");
            Assert.Equal(menu, landing.HelpLineCollection);

            // A culture with no translations falls back to English for both tabs and tiles.
            await phone.Run(() => ((BaseViewModel)home.BindingContext).GoChangeLanguage.Execute("fr-FR"));
            Assert.Equal(["Home", "Help line", "Contact us"], await Tabs());
            Assert.Equal("Customer portal", landing.HelpLineCollection[0].Name);
        }
        finally
        {
            // English is restored whatever failed, because the culture outlives the test.
            await Choose("English");
        }
    }
}
