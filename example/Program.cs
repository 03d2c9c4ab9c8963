using ApiStock.Exceptions;
using ApiStock.Providers;
using System;

namespace ApiStock.Example
{
    /// <summary>
    /// Looks up one exchange rate: arguments &lt;url&gt; &lt;apikey&gt; &lt;from&gt; &lt;to&gt;
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Set before any request is built, since the request's function address is read from URL once
            Api.URL = args[0];
            Api.KEY = args[1];
            try
            {
                var request = new CurrencyExchangeRateRequest { FromCurrency = args[2], ToCurrency = args[3] };
                var rate = new CurrencyExchangeProvider().getCurrencyExchangeRate(request).CurrencyExRate;
                Console.WriteLine("{0} -> {1}: {2} at {3:yyyy-MM-dd HH:mm:ss} {4}", rate.From_Code, rate.To_Code, rate.Rate, rate.Date, rate.TimeZone);
                return 0;
            }
            catch (ApiException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
