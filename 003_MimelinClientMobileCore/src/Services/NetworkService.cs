/*
 * Owns one IApi client, built in the constructor over an HttpClient. That client's
 * AuthenticatedHttpClientHandler calls back into this service for tokens, unauthorized recovery
 * and cancellation. The token provider and resolver are set later through setters. The handler
 * reads the current fields at request time, so setting them after construction still takes effect.
 * Callers go through ProcessApi, which checks connectivity before each call. Registered as a
 * singleton, so the app shares one client and one set of callbacks.
 */
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Api.Dto.Shared;
using Mimelin.Client.Mobile.Core.Configuration;
using Mimelin.Client.Mobile.Core.Data.Models;
using Mimelin.Client.Mobile.Core.Data.Persistence;
using Mimelin.Client.Mobile.Core.Exceptions;
using Mimelin.Client.Mobile.Core.Network;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Mimelin.Client.Mobile.Core.Settings;
using Refit;
using ModernHttpClient;

namespace Mimelin.Client.Mobile.Core.Services
{
    public class NetworkService : INetworkService
    {
        private IApi _api;
        /// <summary>
        /// Field initializers run before the constructor body, so the base URL is set by the time
        /// SetupApi runs.
        /// </summary>
        private readonly string _apiBaseUrl = AppSettings.API;
        private Func<Task<string>>? _tokenProvider;
        private Func<string, Task<bool>>? _unAuthorizationResolver;

        public NetworkService()
        {
            SetupApi();
        }

        private void SetupApi()
        {
            // Method groups are passed, not the delegates, so later calls to SetTokenProvider or
            // SetOnUnAuthorizedResolver are seen by the handler.
            var httpClientHandler = new AuthenticatedHttpClientHandler(GetToken, ResolveUnAuthorizationRequest, GetCurrentCancellationToken);
            httpClientHandler.ServerCertificateCustomValidationCallback = HttpsValidation.OnValidateCertificate;
            var httpClient = new HttpClient(httpClientHandler);
            httpClient.BaseAddress = new Uri(_apiBaseUrl);

            _api = RestService.For<IApi>(httpClient);
        }

        private Task<string> GetToken()
        {
            // Forwards to whichever provider SetTokenProvider stored last.
            return _tokenProvider?.Invoke();
        }

        private Task<bool> ResolveUnAuthorizationRequest(string url)
        {
            if (_unAuthorizationResolver != null)
            {
                return _unAuthorizationResolver.Invoke(url);
            }

            // Without a resolver the handler does not retry, and the 401 reaches the caller.
            return Task.FromResult(false);
        }

        private async Task<CancellationToken?> GetCurrentCancellationToken()
        {
            // Returning null keeps the token HttpClient passed in, with the caller's cancellation
            // and the client's timeout, since the handler falls back only on null.
            return null;
        }

        /// <summary>
        /// Only NetworkAccess.Internet counts as connected. Constrained or local-only access is
        /// treated as offline.
        /// </summary>
        public bool IsConnected => Microsoft.Maui.Networking.Connectivity.Current.NetworkAccess == Microsoft.Maui.Networking.NetworkAccess.Internet;

        public Task<T> ProcessApi<T>(Func<IApi, Task<T>> func)
        {
            // The method is not async, so the offline exception is thrown at the call itself
            // rather than stored in a returned task.
            if (IsConnected)
                return func.Invoke(_api);
            else
                throw new NetworkConnectionException();
        }

        public Task ProcessApi(Func<IApi, Task> func)
        {
            if (IsConnected)
                return func.Invoke(_api);
            else
                throw new NetworkConnectionException();
        }

        public void SetTokenProvider(Func<Task<string>> onTokenRequest)
        {
            _tokenProvider = onTokenRequest;
        }

        public void SetOnUnAuthorizedResolver(Func<string, Task<bool>> resolveUnAuthorizedRequest)
        {
            _unAuthorizationResolver = resolveUnAuthorizedRequest;
        }
    }
}
