/*
 * Newtonsoft converter that writes dates as yyyy-MM-dd and reads them only from the fuller
 * yyyy-MM-dd HH:mm:ss form.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ApiStock.Models
{
    /// <summary>
    /// Conversor de objeto de data para string da API
    /// </summary>
    public class DateTimeJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Anything that is not a DateTime is rejected with a plain Exception.
            if (value is DateTime dateTime)
            {
                writer.WriteValue(string.Format("{0:yyyy-MM-dd}", dateTime));
            }
            else
            {
                throw new Exception("Expected date object value.");
            }
        }
        public override object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer)
        {
            var data = (String)reader.Value;
            // Parsing is exact and culture-independent, so "2020-01-31 16:05:00" reads, while a
            // date-only string such as "2020-01-31" throws FormatException.
            return DateTime.ParseExact(data,"yyyy-MM-dd HH:mm:ss",CultureInfo.InvariantCulture);
        }
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }
}
