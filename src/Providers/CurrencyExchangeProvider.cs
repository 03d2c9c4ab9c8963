using ApiStock.Responses;
using System.Text;

namespace ApiStock.Providers
{
    public class CurrencyExchangeProvider : Api
    {
        public CurrencyExchangeProvider( ) { }
        /// <summary>
        /// Faz a requisição de taxa de conversão em tempo real
        /// </summary>
        /// <param name="currencyEx">Entidade com dados da requisição de taxa de conversão</param>
        /// <returns>Retorna resposta da requisição de taxa de conversão em tempo real</returns>
        public CurrencyExchangeRateResponse getCurrencyExchangeRate(CurrencyExchangeRateRequest currencyEx)
        {
            // URI para a taxa de conversão
            var requestUri = new StringBuilder(CurrencyExchangeRateRequest.function);

            // Adiciona os parametros da taxa de conversão
            addRequestParameters(requestUri, Enums.RequestType.CURRENCY_EXCHANGE_RATE, currencyEx);



            // Faz a requisição e retorna a resposta
            return Request<CurrencyExchangeRateResponse>(requestUri);

        }
    }
}
