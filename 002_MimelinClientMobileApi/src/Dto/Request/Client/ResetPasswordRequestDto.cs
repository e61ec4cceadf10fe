/*
 * Body for a password reset, carrying both a password and confirmation pair and an old and new
 * password pair for one account.
 */
namespace Mimelin.Client.Mobile.Api.Dto.Request.Client
{
    public class ResetPasswordRequestDto
    {
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string MimelinId { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
    }
}
