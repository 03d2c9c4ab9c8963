/*
 * Deserialization targets for the exchange-rate reply. The outer object's "Realtime Currency
 * Exchange Rate" section fills a CurrencyExchangeRate, whose code strings become Currency objects
 * through Currency.ByAlphabeticCode.
 */
using ApiStock.Models;
using Newtonsoft.Json;
using System;
using Util.Collections.Currencies;

namespace ApiStock.Responses
{
    public class CurrencyExchangeRateResponse: BaseResponse
    {
        /// <summary>
        /// The initializer keeps CurrencyExRate non-null, holding constructor defaults, when the
        /// reply lacks this key.
        /// </summary>
        [JsonProperty("Realtime Currency Exchange Rate")]
        public CurrencyExchangeRate CurrencyExRate = new CurrencyExchangeRate();
        public CurrencyExchangeRateResponse()
        {

        }
    }

    [JsonObject("Realtime Currency Exchange Rate")]
    public class CurrencyExchangeRate : BaseResponse
    {
        // Written and read only through the code fields below
        [JsonIgnore]
        public Currency To { get; set; }
        [JsonIgnore]
        public Currency From { get; set; }

        [JsonProperty("3. To_Currency Code")]
        public string To_Code
        {
            // Null while To is null, for example on a fresh instance or for a code the collection lacks.
            get { return To?.AlphabeticCode; }
            // Setting the code replaces To with the lookup result, and the getter then reports
            // that Currency's own code, so JSON round-trips go through the collection.
            set { To = Currency.ByAlphabeticCode(value); }
        }

        [JsonProperty("1. From_Currency Code")]
        public string From_Code
        {
            get { return From?.AlphabeticCode; }
            // Same lookup for the source currency.
            set { From = Currency.ByAlphabeticCode(value); }
        }

        [JsonProperty("5. Exchange Rate")]
        public decimal Rate { get; set; }

        [JsonProperty("6. Last Refreshed")]
        public DateTime Date { get; set; }

        [JsonProperty("7. Time Zone")]
        public string TimeZone { get; set; }

        /// <summary>
        /// Fields absent from the reply keep these values.
        /// </summary>
        public CurrencyExchangeRate() {

            To = default(Currency);
            From = default(Currency);
            Rate = 0m;
            Date = new DateTime(1900, 1, 1);
            TimeZone = "UTC";

        }
    }
}
