/*
 * Failure body that Api.Request tries to parse when the HTTP status is unsuccessful.
 */
using Newtonsoft.Json;

namespace ApiStock.Models
{
    public class ErrorResponse 
    {
        [JsonProperty(PropertyName = "Error Message")]
        public string ErrorMessage { get; set; }
       
    }
}
