/*
 * Request kinds that ProviderFactory maps to their query parameters.
 */
namespace ApiStock.Enums
{
    public enum RequestType
    {
        CURRENCY_EXCHANGE_RATE
    }
}
