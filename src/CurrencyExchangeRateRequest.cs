/*
 * Request entity with the source and target currency codes for an exchange-rate query.
 */
using ApiStock.Models;
using Newtonsoft.Json;

namespace ApiStock
{
    public class CurrencyExchangeRateRequest : BaseEntity
    {
        public string FromCurrency { get; set; }

        public string ToCurrency { get; set; }

        public CurrencyExchangeRateRequest() {}

        /// <summary>
        /// Built once from Api.URL when the type is first used.
        /// </summary>
        public static string function = Api.URL + "?function=CURRENCY_EXCHANGE_RATE";

    }
}
