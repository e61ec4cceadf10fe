/*
 * Error kinds a response can report through its ResponseErrorType field.
 */
namespace Mimelin.Client.Mobile.Api.Dto.Shared
{
    public enum ResponseErrorTypes
    {
        InternalError,
        ClientAccountNotApproved,
        ClientPhoneNotConfirmed,
        ClientNotFound
    }
}
