/*
 * Contract for running calls on the IApi client only when online. It also wires the token and
 * unauthorized callbacks that the HTTP handler invokes.
 */
using Mimelin.Client.Mobile.Api;

namespace Mimelin.Client.Mobile.Core.Services.Interfaces
{
    public interface INetworkService
    {
        bool IsConnected { get; }
        Task<T> ProcessApi<T>(Func<IApi, Task<T>> func);
        Task ProcessApi(Func<IApi, Task> func);
        void SetTokenProvider(Func<Task<string>> onTokenRequest);
        void SetOnUnAuthorizedResolver(Func<string, Task<bool>> resolveUnAuthorizedRequest);
    }
}
