// Stand-in for the remote quote service, which can't be reached from here: answers GET /query for
// function=CURRENCY_EXCHANGE_RATE with the cross rate of two currencies from its own table.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RateServer
{
    public class Program
    {
        /// <summary>
        /// How many units of each currency one US dollar buys
        /// </summary>
        private static readonly Dictionary<string, decimal> PerDollar = new Dictionary<string, decimal>
        {
            ["USD"] = 1m, ["BRL"] = 5.40m, ["EUR"] = 0.92m, ["GBP"] = 0.79m, ["JPY"] = 150m, ["CAD"] = 1.36m, ["CHF"] = 0.88m
        };

        public static void Main(string[] args)
        {
            var app = WebApplication.Create(args);
            app.MapGet("/query", (HttpRequest request) => Quote(request.Query["function"], request.Query["from_currency"], request.Query["to_currency"]));
            app.Run();
        }

        /// <summary>
        /// Answers the exchange rate from one currency to another, or HTTP 400 with an "Error Message"
        /// </summary>
        private static IResult Quote(string function, string from, string to)
        {
            if (function != "CURRENCY_EXCHANGE_RATE")
            {
                return Error("Unknown function: " + function);
            }
            if (string.IsNullOrEmpty(from) || !PerDollar.ContainsKey(from) || string.IsNullOrEmpty(to) || !PerDollar.ContainsKey(to))
            {
                return Error(string.Format("Unknown currency pair: {0} to {1}", from, to));
            }

            var rate = Math.Round(PerDollar[to] / PerDollar[from], 8);
            return Results.Json(new Dictionary<string, Dictionary<string, string>>
            {
                ["Realtime Currency Exchange Rate"] = new Dictionary<string, string>
                {
                    ["1. From_Currency Code"] = from,
                    ["3. To_Currency Code"] = to,
                    ["5. Exchange Rate"] = rate.ToString("0.00000000", CultureInfo.InvariantCulture),
                    ["6. Last Refreshed"] = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                    ["7. Time Zone"] = "UTC"
                }
            });
        }

        private static IResult Error(string message)
        {
            return Results.Json(new Dictionary<string, string> { ["Error Message"] = message }, statusCode: 400);
        }
    }
}
