/*
 * Runs the startup sequence in order: load the identity, then have the data service install its
 * token provider.
 */
using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Core.Configuration;
using Mimelin.Client.Mobile.Core.Network;
using Mimelin.Client.Mobile.Core.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Refit;

namespace Mimelin.Client.Mobile.Core.Services
{
    public class StartupService : IStartupService
    {
        private readonly IIdentityService _identity;
        private readonly IDataService _dataService;

        public StartupService(
            IIdentityService identity,
            IDataService dataService)
        {
            _identity = identity;
            _dataService = dataService;

        }

        public async Task<bool> ProcessStartup()
        {
            // The returned identity is not used here. The call is awaited so it finishes before
            // the token provider is installed.
            await _identity.Identity();
            _dataService.InitializeTokenProvider();

            // Always reports true, so any failure surfaces only as an exception from the calls
            // above.
            return true;
        }
    }
}
