/*
 * Wraps the network layer's API calls in DataProcessingResult values and keeps the stored identity
 * in step with authentication. Login and token refresh write tokens through the identity service,
 * and ProvideUserToken reads the access token back for outgoing requests. InitializeTokenProvider
 * hands those callbacks to the network service, so it must run before any request needs a token or
 * hits an unauthorized response. ResolveUnAuthorizedRequest lets concurrent rejected requests
 * share a single renewal through one completion source.
 */
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Api.Dto.Request.Auth;
using Mimelin.Client.Mobile.Api.Dto.Response.Auth;
using Mimelin.Client.Mobile.Api.Dto.Response.Wordpress;
using Mimelin.Client.Mobile.Api.Dto.Shared;
using Mimelin.Client.Mobile.Core.Data.Models;
using Mimelin.Client.Mobile.Core.Data.Persistence;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Mimelin.Client.Mobile.Core.Services;

public class DataService : IDataService
{
    private readonly IPersistenceStorage _persistence;
    private readonly IIdentityService _identity;
    private readonly INetworkService _network;
    /// <summary>
    /// Non-null only while a renewal is running; waiting callers await its task, and it is reset to
    /// null once the result has been set.
    /// </summary>
    private TaskCompletionSource<bool> _unAuthorizedRequestResolvingTaskSource;

    public DataService(INetworkService network, IPersistenceStorage persistence, IIdentityService identity)
    {
        _network = network;
        _persistence = persistence;
        _identity = identity;
    }

    //Auth
    public async Task<DataProcessingResult<bool>> Login(string username, string password)
    {
        try
        {
            var response = await _network.ProcessApi(x => x.Login(new LoginRequestDto
            {
                UserName = username,
                Password = password,
            }));

            var result = false;
            // The identity is saved whenever Data is present, even if the response also carries an
            // error message; Succeeded then still ends up false because it also requires an empty
            // or whitespace ErrorMessage.
            if (response?.Data != null)
            {
                _identity.SetIdentity(new IdentityModel
                {
                    AccessToken = response?.Data.Token,
                    RefreshTokenGuid = response?.Data.RefreshToken
                });
                result = response?.Data != null && string.IsNullOrWhiteSpace(response?.ErrorMessage);
            }
            return new DataProcessingResult<bool>
            {
                Succeeded = result,
                ErrorMessage = response?.ErrorMessage
            };
        }
        catch (Exception e)
        {
            // Returning the exception relies on an implicit conversion from Exception to
            // DataProcessingResult<bool>, so failures become a result value instead of propagating
            // to the caller.
            return e;
        }
    }

    //Page
    public async Task<DataProcessingResult<WordpressPageResponseDto>> GetPageContent(string slug, string lang)
    {
        var response = await _network.ProcessApi(x => x.GetPageContent(slug, lang, "content"));
        // Succeeded only reflects that a list came back; an empty list still succeeds, with a null
        // Result because FirstOrDefault finds no page.
        return new DataProcessingResult<WordpressPageResponseDto>
        {
            Result = response?.FirstOrDefault(),
            Succeeded = response != null
        };
    }

    public async Task<DataProcessingResult<IEnumerable<WordpressPageResponseDto>>> GetPagePosts(string lang)
    {
        var response = await _network.ProcessApi(x => x.GetPagePosts(lang));
        return new DataProcessingResult<IEnumerable<WordpressPageResponseDto>>
        {
            Result = response,
            Succeeded = response != null
        };
    }

    /// <summary>
    /// Registers the callbacks the network service uses to attach the access token and to recover
    /// from unauthorized responses.
    /// </summary>
    public void InitializeTokenProvider()
    {
        _network.SetTokenProvider(ProvideUserToken);
        _network.SetOnUnAuthorizedResolver(ResolveUnAuthorizedRequest);
    }

    private async Task<string> ProvideUserToken()
    {
        var identity = await _identity.Identity();
        // An empty string rather than null is handed back when no identity or token is stored.
        return identity?.AccessToken ?? string.Empty;
    }

    private async Task<bool> ResolveUnAuthorizedRequest(string url)
    {
        // Later callers share the first caller's outcome rather than sending a second refresh
        // request; the renewal is claimed atomically, so calls rejected together on separate
        // threads still renew once.
        if (Interlocked.CompareExchange(ref _unAuthorizedRequestResolvingTaskSource, new TaskCompletionSource<bool>(), null) is { } pending)
        {
            return await pending.Task;
        }

        // Without a stored refresh token no renewal is attempted, and every waiter is released
        // with false.
        if (!string.IsNullOrEmpty((await _identity.Identity())?.RefreshTokenGuid))
        {

            if (await EnsureTokenRefreshed())
            {
                // The result is set before the field is cleared so callers already awaiting the
                // pending task receive true; a rejection arriving after the reset starts a new
                // renewal.
                _unAuthorizedRequestResolvingTaskSource.SetResult(true);
                _unAuthorizedRequestResolvingTaskSource = null;
                return true;
            }
        }

        _unAuthorizedRequestResolvingTaskSource.SetResult(false);
        _unAuthorizedRequestResolvingTaskSource = null;
        return false;
    }

    private async Task<bool> EnsureTokenRefreshed()
    {
        try
        {
            var identity = await _identity.Identity();
            var refreshKey = identity?.RefreshTokenGuid;
            var currentToken = identity?.AccessToken;

            // Both tokens are required because the refresh request sends the current access token
            // together with the refresh key.
            if (string.IsNullOrWhiteSpace(refreshKey) || string.IsNullOrWhiteSpace(currentToken))
            {
                return false;
            }

            try
            {
                var request = new RefreshTokenRequestDto
                {
                    AccessToken = currentToken,
                    RefreshToken = refreshKey
                };
                var result =
                    await _network.ProcessApi<CommonResponseModel<RefreshTokenResponseDto>>(
                        api => api.RefreshToken(request));
                // A non-null response counts as success: its token pair and both expiry times are
                // copied onto a freshly read stored identity, which is then saved.
                if (result is not null)
                {
                    var storedIdentity = await _identity.Identity();
                    storedIdentity.AccessToken = result.Data.AccessToken;
                    storedIdentity.RefreshTokenGuid = result.Data.RefreshToken;
                    storedIdentity.AccessTokenExpiryUTCDatetime = result.Data.AccessTokenExpiryUTCDatetime;
                    storedIdentity.RefreshTokenIdExpiryUTCDatetime = result.Data.RefreshTokenIdExpiryUTCDatetime;
                    _identity.SetIdentity(storedIdentity);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // ignore
            }
            return false;
        }
        catch (Exception e)
        {
            return false;
        }
    }
}
