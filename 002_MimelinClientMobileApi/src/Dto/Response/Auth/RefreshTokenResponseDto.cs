/*
 * New access and refresh token pair returned by the refresh call, each with its own UTC expiry
 * time.
 */
using System;

namespace Mimelin.Client.Mobile.Api.Dto.Response.Auth
{
    public class RefreshTokenResponseDto
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime AccessTokenExpiryUTCDatetime { get; set; }
        public DateTime RefreshTokenIdExpiryUTCDatetime { get; set; }
    }
}
