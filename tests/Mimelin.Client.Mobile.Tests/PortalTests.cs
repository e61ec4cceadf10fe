/*
 * Runs the data layer against a local fake portal started per test, which records each request as
 * method, path and bearer token. Probe reaches the view models' TryDataProcessing, so the tests
 * see how errors become error types, snackbars, busy flags and logouts. The identity service sits
 * between the two. Login stores tokens in it and requests read them. A refused token is refreshed
 * once, or cleared when there is no refresh token. Network access, token lifetime, the API address
 * and the HTTP timeout are set per test to reach each failure path.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using AndroidHost;
using Controls.UserDialogs.Maui;
using Mimelin.Client.Mobile.Core.Data.Models;
using Mimelin.Client.Mobile.Core.Data.Persistence;
using Mimelin.Client.Mobile.Core.Services;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Mimelin.Client.Mobile.Core.Settings;
using Mimelin.Client.Mobile.Pages.News;
using Mimelin.Client.Mobile.ViewModels;
using Portal;

namespace Mimelin.Client.Mobile.Tests;

public class PortalTests
{
    const string User = "maria.georgiou@mail.example", Password = "Olive-Tree-42";

    /// <summary>
    /// Reaches TryDataProcessing as the app's view models do.
    /// </summary>
    class Probe : BaseViewModel
    {
        /// <summary>
        /// Passes the call and the optional handler straight to TryDataProcessing.
        /// </summary>
        public Task<DataProcessingResult<T>> Call<T>(Func<IDataService, Task<DataProcessingResult<T>>> call, Func<Exception, Task<bool>> onError = null) =>
            TryDataProcessing(call, onErrorCustomHandler: onError);
    }

    [Fact]
    public async Task News_lists_the_posts_and_opens_an_article()
    {
        await using var portal = await App.StartPortal();
        var phone = await App.StartAtHome();

        var news = await phone.Run(() => new NewsViewModel());
        // The posts arrive after construction, so the test waits for both of them.
        Assert.True(await phone.WaitUntil(() => news.News.Count == 2));
        var first = news.News[0];
        // Date reads as day, short month and year, and ShortDescription keeps its HTML.
        Assert.Equal(("New branch in Paphos", "<p>Our Paphos branch has moved.</p>", "20 Nov 2026"), (first.Title, first.ShortDescription, first.Date));

        await phone.Run(() => news.GoToArticle.Execute(first));
        Assert.True(await phone.WaitUntil(() => phone.CurrentPage is ArticlePage));
        var texts = await phone.Run(() => App.Descendants<Label>(phone.CurrentPage).Select(label => label.Text).ToList());
        // The article page shows just two labels: the title, then the full description.
        Assert.Equal([first.Title, first.FullDescription], texts);
    }

    [Fact]
    public async Task Login_stores_the_token_that_later_requests_carry()
    {
        await using var portal = await App.StartPortal();
        var phone = await App.StartAtHome();
        var data = phone.Services.GetRequiredService<IDataService>();

        var wrong = await data.Login(User, "wrong");
        Assert.False(wrong.Succeeded);
        // A wrong password fails with the portal's own message.
        Assert.Equal("The user name or the password is wrong.", wrong.ErrorMessage);

        var login = await data.Login(User, Password);
        Assert.True(login.Succeeded);
        var token = (await phone.Services.GetRequiredService<IIdentityService>().Identity()).AccessToken;
        Assert.False(string.IsNullOrEmpty(token));
        Assert.True((await data.GetPagePosts("en-US")).Succeeded);
        // The later request carries the token that Login stored, as the portal's log line shows.
        Assert.Equal("GET /en/wp-json/wp/v2/posts " + token, portal.Requests.Last());

        phone.Network.NetworkAccess = NetworkAccess.None;
        // Without network access even a correct login fails.
        Assert.False((await data.Login(User, Password)).Succeeded);
    }

    [Fact]
    public async Task Page_content_by_slug_and_language()
    {
        await using var portal = await App.StartPortal();
        var phone = await App.StartAtHome();

        var page = await phone.Services.GetRequiredService<IDataService>().GetPageContent("car-accident", "el-GR");

        // The slug and culture choose the page, which comes back with its Greek content and a null
        // title.
        Assert.Equal("<p>Καλέστε τη 24ωρη γραμμή ατυχημάτων και περιμένετε τον λειτουργό μας πριν μετακινήσετε τα οχήματα.</p>", page.Result.Content.Rendered);
        Assert.Null(page.Result.Title);
    }

    [Fact]
    public async Task Expired_token_of_a_login_is_refreshed_once_for_calls_refused_together()
    {
        // Tokens from this portal expire after one second, and the 1.2-second delay passes that.
        await using var portal = await App.StartPortal(TimeSpan.FromSeconds(1));
        var phone = await App.StartAtHome();
        var identity = phone.Services.GetRequiredService<IIdentityService>();
        var data = phone.Services.GetRequiredService<IDataService>();
        Assert.True((await data.Login(User, Password)).Succeeded);
        var signedIn = await identity.Identity();
        Assert.False(string.IsNullOrEmpty(signedIn.RefreshTokenGuid));
        await Task.Delay(1200);

        // Two calls refused at the same time have to share one refresh. The portal sees one
        // refresh request, both calls succeed, and the last request carries the renewed access
        // token.
        var results = await Task.WhenAll(data.GetPagePosts("en-US"), data.GetPagePosts("el-GR"));

        Assert.All(results, result => Assert.True(result.Succeeded));
        Assert.Single(portal.Requests, request => request.StartsWith("POST /OpAuth/Refresh"));
        var renewed = await identity.Identity();
        Assert.NotEqual(signedIn.AccessToken, renewed.AccessToken);
        Assert.NotEqual(signedIn.RefreshTokenGuid, renewed.RefreshTokenGuid);
        Assert.EndsWith(renewed.AccessToken, portal.Requests.Last());
    }

    [Fact]
    public async Task Refused_token_without_refresh_token_logs_out()
    {
        await using var portal = await App.StartPortal();
        var phone = await App.StartAtHome();
        var identity = phone.Services.GetRequiredService<IIdentityService>();
        // The portal never issued this token, and there is no refresh token.
        identity.SetIdentity(new IdentityModel { AccessToken = "not-issued" });

        var result = await phone.Run(() => new Probe().Call(data => data.GetPagePosts("en-US")));

        // The refusal becomes FrobiddenToPerformAction, the access token is cleared, and no
        // refresh is tried.
        Assert.Equal(DataProcessingErrorTypes.FrobiddenToPerformAction, result.ErrorType);
        Assert.Null((await identity.Identity()).AccessToken);
        Assert.DoesNotContain(portal.Requests, request => request.StartsWith("POST /OpAuth/Refresh"));
    }

    [Fact]
    public async Task Errors_reach_the_snackbar_and_busy_state_ends()
    {
        await using var portal = await App.StartPortal();
        var phone = await App.StartAtHome();
        var dialogs = (UserDialogs)phone.Services.GetRequiredService<IUserDialogs>();
        var probe = await phone.Run(() => new Probe());
        var during = new List<(bool Busy, bool Loading)>();

        // The call records busy and loading while it runs, and the empty slug makes the portal
        // refuse.
        var refused = await phone.Run(() => probe.Call(data =>
        {
            during.Add((probe.IsBusy, dialogs.IsLoading));
            return data.GetPageContent("", "en-US");
        }));

        Assert.False(refused.Succeeded);
        Assert.Equal("A page slug is required.", refused.ErrorMessage);
        // The message reaches exactly one snackbar, and busy and loading are both off afterwards.
        Assert.Equal(["A page slug is required."], dialogs.Snackbars);
        Assert.Equal([(true, true)], during);
        Assert.False(probe.IsBusy);
        Assert.False(dialogs.IsLoading);

        var handled = new List<Exception>();
        Func<Exception, Task<bool>> handler = error => { handled.Add(error); return Task.FromResult(true); };
        // A handler returning true takes the error in place of the snackbar, so there is still
        // only one. An exception thrown by the call itself ends as UnknownException.
        var custom = await phone.Run(() => probe.Call(data => data.GetPageContent("", "en-US"), handler));
        var thrown = await phone.Run(() => probe.Call<bool>(data => throw new InvalidOperationException("no form"), handler));
        Assert.Equal(("A page slug is required.", DataProcessingErrorTypes.UnknownException), (custom.ErrorMessage, thrown.ErrorType));
        Assert.Single(dialogs.Snackbars);
        // The handler gets Refit's ApiException for the portal's refusal, and the thrown exception
        // unchanged.
        Assert.Equal([typeof(Refit.ApiException), typeof(InvalidOperationException)], handled.Select(error => error.GetType()));

        phone.Network.NetworkAccess = NetworkAccess.None;
        // With no network the call ends as NoInternetConnection and still clears busy and loading.
        var offline = await phone.Run(() => probe.Call(data => data.GetPagePosts("en-US")));
        Assert.Equal(DataProcessingErrorTypes.NoInternetConnection, offline.ErrorType);
        Assert.False(probe.IsBusy);
        Assert.False(dialogs.IsLoading);
    }

    [Fact]
    public async Task A_portal_that_does_not_answer_fails_at_the_client_timeout()
    {
        // Port 0 picks a free port. The listener accepts connections but never answers.
        using var silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        // Set before the app starts so that the network service is built with this address.
        AppSettings.API = "http://" + silent.LocalEndpoint;
        var phone = await App.StartAtHome();
        // Reflection reaches the HTTP client inside NetworkService's private _api field to cut its
        // timeout to 300 ms.
        var api = typeof(NetworkService).GetField("_api", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(phone.Services.GetRequiredService<INetworkService>());
        ((HttpClient)api.GetType().GetProperty("Client")!.GetValue(api)).Timeout = TimeSpan.FromMilliseconds(300);

        var call = phone.Run(() => new Probe().Call(data => data.GetPagePosts("en-US")));

        // The call has to end well within five seconds, and the timeout ends as UnknownException.
        Assert.Same(call, await Task.WhenAny(call, Task.Delay(5000)));
        Assert.Equal(DataProcessingErrorTypes.UnknownException, (await call).ErrorType);
    }

    [Fact]
    public async Task Storage_reads_typed_values_with_defaults_and_keeps_the_identity()
    {
        var phone = await App.StartAtHome();
        var storage = phone.Services.GetRequiredService<IPersistenceStorage>();
        var identity = phone.Services.GetRequiredService<IIdentityService>();

        // A missing key gives the default passed in, typed by that default.
        Assert.Equal("none", await storage.Get(PersistenceKeys.Countries, "none"));
        Assert.True(await storage.Get(PersistenceKeys.Countries, true));
        await storage.Save(PersistenceKeys.Countries, "CY");
        Assert.Equal("CY", await storage.Get(PersistenceKeys.Countries));
        // A stored value that does not read as the default's type gives the default, so CY read as
        // an int gives 7.
        Assert.Equal(7, await storage.Get(PersistenceKeys.Countries, 7));
        await storage.Save(PersistenceKeys.Countries, 42);
        Assert.Equal(42, await storage.Get(PersistenceKeys.Countries, 0));
        await storage.Save(PersistenceKeys.Countries, 12.5m);
        Assert.Equal(12.5m, await storage.Get(PersistenceKeys.Countries, 0m));
        await storage.Save(PersistenceKeys.Countries, false);
        Assert.False(await storage.Get(PersistenceKeys.Countries, true));
        storage.Clear(PersistenceKeys.Countries);
        // Clear removes the key, so a read without a default gives null.
        Assert.Null(await storage.Get(PersistenceKeys.Countries));

        // There is no identity when the app starts.
        Assert.Null(await identity.Identity());
        identity.SetIdentity(new IdentityModel { AccessToken = "access", Email = "maria@mail.example" });
        // SetIdentity writes the identity to the phone's storage under the UserIdentity key name,
        // with its email in the saved text.
        Assert.Contains("maria@mail.example", await phone.Storage.GetAsync(nameof(PersistenceKeys.UserIdentity)));
        Assert.Equal("access", (await identity.Identity()).AccessToken);
        identity.Clear();
        // Clear leaves an identity whose AccessToken is null, not a null identity.
        Assert.Null((await identity.Identity()).AccessToken);
    }
}
