using ApiStock.Models;
using System.Text;

namespace ApiStock.Providers.Parameters
{
    public class CurrencyExchangeProviderParameter
    {
        /// <summary>
        /// Expects a CurrencyExchangeRateRequest; any other entity becomes null through "as", and
        /// reading its currencies then throws.
        /// </summary>
        public static void addExchangeRate(StringBuilder requestUri, ModelBase entity)
        {

            // Typecast para entidade de taxa de conversão
            var currencyParameter = entity as CurrencyExchangeRateRequest;

            // Adiciona os parâmetros das moedas
            Api.addUriParameter(requestUri, "from_currency", currencyParameter.FromCurrency);
            // Currency codes are appended as given, with no escaping or null check.
            Api.addUriParameter(requestUri, "to_currency", currencyParameter.ToCurrency);
        }
    }
}
