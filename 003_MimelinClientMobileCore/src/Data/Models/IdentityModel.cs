/*
 * Holds the signed-in user's ids, email, access and refresh tokens with their UTC expiries, and
 * permission ids. The permission ids start as an empty list rather than null.
 */
namespace Mimelin.Client.Mobile.Core.Data.Models
{
    public class IdentityModel
    {
        public long UserId { get; set; }
        public long PortalId { get; set; }
        public string? Email { get; set; }
        public string? AccessToken { get; set; }
        public DateTime AccessTokenExpiryUTCDatetime { get; set; }
        public string? RefreshTokenGuid { get; set; }
        public DateTime RefreshTokenIdExpiryUTCDatetime { get; set; }
        public IEnumerable<long> PermissionIds { get; set; } = new List<long>();
    }
}
