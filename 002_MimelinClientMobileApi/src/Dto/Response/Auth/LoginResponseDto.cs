using System.Linq.Expressions;

namespace Mimelin.Client.Mobile.Api.Dto.Response.Auth
{
    /// <summary>
    /// Payload of the login call; the caller reads the token and its refresh token from Data.
    /// </summary>
    public class LoginResponseDto
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
    }
}
