/*
 * Describes the outcome of a data operation as a success flag plus either a typed payload or error
 * details. Each constructor sets Succeeded. The failure constructors leave Result at its default,
 * so callers should check Succeeded before reading Result. An error can be an ErrorType, or a
 * message plus an optional server-side ResponseErrorType.
 */
using Mimelin.Client.Mobile.Api.Dto.Shared;

namespace Mimelin.Client.Mobile.Core.Data.Models
{
    public class DataProcessingResult<T> : DataProcessingResult
    {
        public T? Result { get; set; }

        public DataProcessingResult(T result) : base(true)
        {
            Result = result;
            Succeeded = true;
        }

        public DataProcessingResult(DataProcessingErrorTypes errorType):base(errorType)
        {
            Succeeded = false;
        }

        public DataProcessingResult(string errorMessage, ResponseErrorTypes? responseErrorType) : base(errorMessage, responseErrorType)
        {
            Succeeded = false;
        }

        /// <summary>
        /// Reports success without a payload, so Result stays at its default (null for reference
        /// types).
        /// </summary>
        public DataProcessingResult() : base(true) { }

        /// <summary>
        /// An exception caught on the way becomes a failed result that carries its message.
        /// </summary>
        public static implicit operator DataProcessingResult<T>(Exception exception) =>
            new(DataProcessingErrorTypes.UnknownException) { ErrorMessage = exception.Message };

    }

    public class DataProcessingResult
    {
        public bool Succeeded { get; set; }
        public string? ErrorMessage { get; set; }
        public DataProcessingErrorTypes ErrorType { get; set; }
        public ResponseErrorTypes? ResponseErrorType { get; set; }

        /// <summary>
        /// With the default argument this is a success. ErrorType stays None even when false is
        /// passed.
        /// </summary>
        public DataProcessingResult(bool succeeded = true)
        {
            Succeeded = succeeded;
        }

        public DataProcessingResult(DataProcessingErrorTypes errorType)
        {
            ErrorType = errorType;
            Succeeded = false;
        }

        /// <summary>
        /// ErrorType stays None here, so this kind of failure is identified only by the message and
        /// ResponseErrorType.
        /// </summary>
        public DataProcessingResult(string errorMessage, ResponseErrorTypes? responseErrorType)
        {
            ErrorMessage = errorMessage;
            Succeeded = false;
            ResponseErrorType = responseErrorType;
        }
    }
}
