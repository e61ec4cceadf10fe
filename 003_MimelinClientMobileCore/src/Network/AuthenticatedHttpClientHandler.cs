/*
 * An HTTP handler that refreshes the bearer credential on outgoing requests and recovers once from
 * an unauthorized response. The owner supplies three callbacks: a required token source, an
 * optional unauthorized resolver and an optional cancellation-token source. On each send, the
 * handler first picks the cancellation token and then sends the request. If the response is a 401
 * and the resolver reports success, it resends the same request once, fetching the token again.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using ModernHttpClient;

namespace Mimelin.Client.Mobile.Core.Network
{
    public class AuthenticatedHttpClientHandler : NativeMessageHandler
    {
        private readonly Func<Task<string>> _getToken;
        private readonly Func<string, Task<bool>>? _resolveUnAuthorizationRequest;
        private readonly Func<Task<CancellationToken?>>? _getCancellationToken;

        public AuthenticatedHttpClientHandler(Func<Task<string>> getToken, Func<string, Task<bool>>? resolveUnAuthorizationRequest, Func<Task<CancellationToken?>> getCurrentCancellationToken)
        {
            // Only the token source is required. The other two callbacks may be null and are then
            // skipped.
            if (getToken == null) throw new ArgumentNullException(nameof(getToken));

            _getToken = getToken;
            _resolveUnAuthorizationRequest = resolveUnAuthorizationRequest;
            _getCancellationToken = getCurrentCancellationToken;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if(_getCancellationToken != null)
            {
                // A null from the callback keeps the token that HttpClient passed in.
                cancellationToken = (await _getCancellationToken()) ?? cancellationToken;
            }

            var response = await InternalHttpResponse();

            // The request is retried at most once. If the retry also returns 401, that response is
            // returned. If the resolver returns false, the first 401 is returned.
            if (response.StatusCode == HttpStatusCode.Unauthorized && _resolveUnAuthorizationRequest != null)
            {
                if (await _resolveUnAuthorizationRequest(request.RequestUri.ToString()))
                    response = await InternalHttpResponse();
            }

            return response;

            async Task<HttpResponseMessage> InternalHttpResponse()
            {
                // See if the request has an authorize header
                var auth = request.Headers.Authorization;
                // A token is applied only to requests that already declare an Authorization
                // header, and the scheme is kept. For example, "Bearer old" becomes "Bearer " plus
                // the token fetched now, so a retry picks up a refreshed token.
                if (auth != null)
                {
                    var token = await _getToken().ConfigureAwait(false);
                    request.Headers.Authorization = new AuthenticationHeaderValue(auth.Scheme, token);
                }

                var result = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
                // Reading the body as a string loads it into the content's buffer before the
                // response is handed back. The string itself is discarded.
                await result.Content.ReadAsStringAsync();
                return result;
            }
        }
    }
}
