/*
 * Current access token and refresh token posted to obtain a new token pair.
 */
namespace Mimelin.Client.Mobile.Api.Dto.Request.Auth
{
    public class RefreshTokenRequestDto
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
    }
}
