/*
 * Lists the failure categories a result can carry. None is the first member and so the default,
 * which means no error was recorded.
 */
namespace Mimelin.Client.Mobile.Core.Data.Models
{
    public enum DataProcessingErrorTypes
    {
        None,
        NetworkConnection,
        ServerError,
        BadRequest,
        ServerDataError,
        LocalDataError,
        AppLogicError,
        CancelledByUser,
        UserUnauthorised,
        OfflineUnavailable,
        FrobiddenToPerformAction,
        NoInternetConnection,
        Unknown,
        UnknownException,
    }
}
