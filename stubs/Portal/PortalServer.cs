// Stand-in for the insurer's portal API and web site, which cannot be reached from here: the server
// side of the app's IApi, worked out from its routes and DTOs. It signs customers in, issues and
// refreshes token pairs, and serves the site's pages and posts from portal-data.json beside it.
using System.Collections.Concurrent;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace Portal;

public sealed class PortalServer : IAsyncDisposable
{
    static readonly TimeSpan RefreshTokenLifetime = TimeSpan.FromDays(7);

    readonly WebApplication app;
    readonly PortalData data;
    readonly TimeSpan accessTokenLifetime;
    readonly ConcurrentDictionary<string, Session> sessions = new();

    /// <summary>
    /// Each request as it came: method, path and the bearer token it carried.
    /// </summary>
    public ConcurrentQueue<string> Requests { get; } = new();

    public string Address { get; private set; }

    PortalServer(int port, TimeSpan accessTokenLifetime)
    {
        this.accessTokenLifetime = accessTokenLifetime;
        data = JsonSerializer.Deserialize<PortalData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "portal-data.json")), JsonSerializerOptions.Web);
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Logging.ClearProviders();
        app = builder.Build();
        app.Use(async (context, next) =>
        {
            var line = $"{context.Request.Method} {context.Request.Path} {Bearer(context.Request)}".TrimEnd();
            Requests.Enqueue(line);
            Console.WriteLine(line);
            await next();
        });
        app.MapPost("/OpAuth/LoginClient", Login);
        app.MapPost("/OpAuth/Refresh", Refresh);
        app.MapGet("/wp-json/wp/v2/pages", Pages);
        app.MapGet("/en/wp-json/wp/v2/posts", Posts);
    }

    /// <summary>
    /// Starts on 127.0.0.1 at the port given; 0 takes a free one.
    /// </summary>
    public static async Task<PortalServer> Start(int port, TimeSpan? accessTokenLifetime = null)
    {
        var server = new PortalServer(port, accessTokenLifetime ?? TimeSpan.FromMinutes(30));
        await server.app.StartAsync();
        server.Address = server.app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>()!.Addresses.First();
        return server;
    }

    public ValueTask DisposeAsync() => app.DisposeAsync();

    IResult Login(LoginRequest login)
    {
        if (!data.Users.Any(user => user.UserName == login.UserName && user.Password == login.Password))
            return Results.Json(new { errorMessage = "The user name or the password is wrong." });
        var session = Issue();
        return Results.Json(new { data = new { token = session.AccessToken, session.RefreshToken, session.AccessTokenExpiryUTCDatetime, session.RefreshTokenIdExpiryUTCDatetime } });
    }

    /// <summary>
    /// A refresh token that was issued with this access token, and has not expired, gives a new
    /// pair; the old pair is accepted no more.
    /// </summary>
    IResult Refresh(RefreshRequest request)
    {
        if (request.AccessToken is null || !sessions.TryGetValue(request.AccessToken, out var session)
            || session.RefreshToken != request.RefreshToken || session.RefreshTokenIdExpiryUTCDatetime < DateTime.UtcNow
            || !sessions.TryRemove(request.AccessToken, out _))
            return Results.Json(new { errorMessage = "The refresh token is not valid." }, statusCode: 400);
        return Results.Json(new { data = Issue() });
    }

    IResult Pages(HttpRequest request, string slug, string lang, string _fields)
    {
        if (!Authorized(request))
            return Results.Unauthorized();
        if (string.IsNullOrEmpty(slug))
            return Results.Json(new { errorMessage = "A page slug is required." }, statusCode: 400);
        var fields = (_fields ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        return Results.Json(data.Pages.Where(page => page.Slug == slug && page.Lang == lang).Select(page =>
        {
            var all = JsonSerializer.SerializeToNode(Rendered(page), JsonSerializerOptions.Web)!.AsObject();
            return fields.Length == 0 ? all : new JsonObject(all.Where(field => fields.Contains(field.Key)).Select(field => KeyValuePair.Create(field.Key, field.Value?.DeepClone())));
        }));
    }

    IResult Posts(HttpRequest request, string lang)
    {
        if (!Authorized(request))
            return Results.Unauthorized();
        return Results.Json(data.Posts.Where(post => post.Lang == lang).OrderByDescending(post => post.Date).Select(Rendered));
    }

    static object Rendered(Entry entry) => new
    {
        slug = entry.Slug,
        date = entry.Date,
        title = new { rendered = entry.Title },
        excerpt = new { rendered = entry.Excerpt },
        content = new { rendered = entry.Content }
    };

    Session Issue()
    {
        var now = DateTime.UtcNow;
        var session = new Session(NewToken(), NewToken(), now + accessTokenLifetime, now + RefreshTokenLifetime);
        sessions[session.AccessToken] = session;
        return session;
    }

    static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24));

    static string Bearer(HttpRequest request) =>
        AuthenticationHeaderValue.TryParse(request.Headers.Authorization, out var header) && header.Scheme == "Bearer" ? header.Parameter : null;

    /// <summary>
    /// The site's content is public: an empty bearer token is served as anonymous, but a token must
    /// be one this portal issued and that has not expired.
    /// </summary>
    bool Authorized(HttpRequest request)
    {
        var token = Bearer(request);
        return string.IsNullOrEmpty(token) || sessions.TryGetValue(token, out var session) && session.AccessTokenExpiryUTCDatetime > DateTime.UtcNow;
    }

    record Session(string AccessToken, string RefreshToken, DateTime AccessTokenExpiryUTCDatetime, DateTime RefreshTokenIdExpiryUTCDatetime);
    record LoginRequest(string UserName, string Password);
    record RefreshRequest(string AccessToken, string RefreshToken);
    record User(string UserName, string Password);
    record Entry(string Slug, string Lang, DateTime Date, string Title, string Excerpt, string Content);
    record PortalData(List<User> Users, List<Entry> Pages, List<Entry> Posts);
}
