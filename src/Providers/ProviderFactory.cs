/*
 * Dispatches on the request type to the writer that appends that request's query arguments to the
 * URI.
 */
using ApiStock.Models;
using ApiStock.Providers.Parameters;
using System.Text;
using ApiStock.Enums;

namespace ApiStock.Providers
{
    public class ProviderFactory
    {
        public static void makeFactory(StringBuilder requestUri, RequestType requestType, ModelBase entity)
        {

            // A request type with no case leaves the URI unchanged.
            switch (requestType)
            {
                case RequestType.CURRENCY_EXCHANGE_RATE:
                   
                    CurrencyExchangeProviderParameter.addExchangeRate(requestUri, entity);
                    break;
            }
        }
    }
}
