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
    
}
