using Mimelin.Client.Mobile.Api;
using Mimelin.Client.Mobile.Core.Data.Models;
using Microsoft.Extensions.Logging;
using Mimelin.Client.Mobile.Api.Dto.Response.Wordpress;

namespace Mimelin.Client.Mobile.Core.Services.Interfaces
{
    public interface IDataService
    {
        /// <summary>
        /// Wires the network token provider; StartupService calls it after loading the identity.
        /// </summary>
        void InitializeTokenProvider();
        /// <summary>
        /// For login and getting user access token and refresh token needed to sign
        /// and authenticate each API request.
        /// </summary>
        Task<DataProcessingResult<bool>> Login(string username, string password);
        /// <summary>
        /// Fetches one page by slug in the given language.
        /// </summary>
        Task<DataProcessingResult<WordpressPageResponseDto>> GetPageContent(string slug, string lang);
        Task<DataProcessingResult<IEnumerable<WordpressPageResponseDto>>> GetPagePosts(string lang);
    }
}
