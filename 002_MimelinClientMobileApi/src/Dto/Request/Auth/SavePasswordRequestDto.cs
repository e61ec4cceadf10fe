namespace Mimelin.Client.Mobile.Api.Dto.Request.Auth
{
    /// <summary>
    /// Body for setting a password for the account identified by MimelinId.
    /// </summary>
    public class SavePasswordRequestDto
    {
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string MimelinId { get; set; }
    }
}
