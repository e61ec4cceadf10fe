/*
 * Credentials sent as the JSON body of the client login call.
 */
using System.Linq.Expressions;

namespace Mimelin.Client.Mobile.Api.Dto.Request.Auth
{
    public class LoginRequestDto
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
