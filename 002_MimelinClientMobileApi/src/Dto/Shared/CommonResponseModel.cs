using System.Text.Json.Serialization;

namespace Mimelin.Client.Mobile.Api.Dto.Shared
{
    /// <summary>
    /// Extends the non-generic CommonResponseModel with a typed payload.
    /// </summary>
    public class CommonResponseModel<T> : CommonResponseModel
    {
        [JsonPropertyName("data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// Error part of every API response; an error body carries only this part.
    /// </summary>
    public class CommonResponseModel
    {
        [JsonPropertyName("errorMessage")]
        public string ErrorMessage { get; set; }

        [JsonPropertyName("responseErrorType")]
        public ResponseErrorTypes? ResponseErrorType { get; set; }
    }
    
}
