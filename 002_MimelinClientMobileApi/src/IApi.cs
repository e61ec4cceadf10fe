/*
 * Refit contract for the mobile backend. The two auth calls post JSON bodies and receive
 * CommonResponseModel envelopes, while the two WordPress calls return bare arrays of pages or
 * posts.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Mimelin.Client.Mobile.Api.Dto;
using Mimelin.Client.Mobile.Api.Dto.Request.Auth;
using Mimelin.Client.Mobile.Api.Dto.Response.Wordpress;
using Mimelin.Client.Mobile.Api.Dto.Shared;
using Mimelin.Client.Mobile.Api.Dto.Response.Auth;
using Refit;

namespace Mimelin.Client.Mobile.Api
{
    /// <summary>
    /// Declared on the interface, so this header applies to every method, including the WordPress
    /// calls.
    /// </summary>
    [Headers("Authorization: Bearer")]
    public interface IApi
    {
        [Post("/OpAuth/LoginClient")]
        Task<CommonResponseModel<LoginResponseDto>> Login([Body] LoginRequestDto login);

        [Post("/OpAuth/Refresh")]
        Task<CommonResponseModel<RefreshTokenResponseDto>> RefreshToken([Body] RefreshTokenRequestDto requestDto);

        /// <summary>
        /// These parameters go into the query string; _fields defaults to content, which trims each
        /// page to that field.
        /// </summary>
        [Get("/wp-json/wp/v2/pages")]
        Task<IEnumerable<WordpressPageResponseDto>> GetPageContent([AliasAs("slug")] string slug, [AliasAs("lang")] string lang, [AliasAs("_fields")] string fields = "content");

        [Get("/en/wp-json/wp/v2/posts")]
        Task<IEnumerable<WordpressPageResponseDto>> GetPagePosts([AliasAs("lang")] string lang);
        
    }
}
