/*
 * Tests the exchange-rate client and its JSON models with no network involved. ReplyHandler is set
 * as the provider's MessageHandler. It answers each request with a fixed status and body, and
 * records the address asked for and the reply it gave. ApiTests check the query string built from
 * Api.URL and Api.KEY, the parsing of a good reply, the disposal of that reply, and how error
 * statuses become ApiRequestException. ModelTests check a JSON round trip, the wrapping of write
 * failures in ApiInvalidException, and both directions of the date converter.
 */
using ApiStock.Exceptions;
using ApiStock.Models;
using ApiStock.Providers;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ApiStock.Tests
{
    /// <summary>
    /// Answers every request with a fixed status and body, and keeps the address it was asked for and its reply
    /// </summary>
    public class ReplyHandler : HttpMessageHandler
    {
        private readonly HttpStatusCode status;
        private readonly string body;

        public Uri RequestUri { get; private set; }

        public HttpResponseMessage Response { get; private set; }

        public ReplyHandler(HttpStatusCode status, string body)
        {
            this.status = status;
            this.body = body;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The address is kept so a test can compare the exact query the provider built,
            // including parameter order.
            RequestUri = request.RequestUri;
            // The reply is kept as well as returned, so a test can later check that its content
            // was disposed.
            Response = new HttpResponseMessage(status) { Content = new StringContent(body) };
            return Task.FromResult(Response);
        }
    }

    public class ApiTests
    {
        /// <summary>
        /// This is a property, not a field, so every use builds a fresh request.
        /// </summary>
        private static CurrencyExchangeRateRequest UsdToBrl => new CurrencyExchangeRateRequest { FromCurrency = "USD", ToCurrency = "BRL" };

        [Fact]
        public void ExchangeRateSendsParametersInOrderAndReadsReply()
        {
            var handler = new ReplyHandler(HttpStatusCode.OK,
                "{\"Realtime Currency Exchange Rate\": {\"1. From_Currency Code\": \"USD\", \"3. To_Currency Code\": \"BRL\", " +
                "\"5. Exchange Rate\": \"5.43210000\", \"6. Last Refreshed\": \"2024-01-31 14:05:00\", \"7. Time Zone\": \"UTC\"}}");
            var provider = new CurrencyExchangeProvider { MessageHandler = handler };

            var rate = provider.getCurrencyExchangeRate(UsdToBrl).CurrencyExRate;

            // The whole address is compared as one string, so parameter order matters; the URL and
            // key are whatever Api holds when the test runs.
            Assert.Equal(Api.URL + "?function=CURRENCY_EXCHANGE_RATE&apikey=" + Api.KEY + "&from_currency=USD&to_currency=BRL&datatype=JSON",
                handler.RequestUri.AbsoluteUri);
            Assert.Equal("USD", rate.From_Code);
            Assert.Equal("BRL", rate.To_Code);
            // The reply text "5.43210000" must arrive as decimal 5.4321; decimal equality ignores
            // trailing zeros.
            Assert.Equal(5.4321m, rate.Rate);
            Assert.Equal(new DateTime(2024, 1, 31, 14, 5, 0), rate.Date);
            Assert.Equal("UTC", rate.TimeZone);
            // The reply is released once read
            Assert.Throws<ObjectDisposedException>(() => handler.Response.Content.ReadAsStream());
        }

        [Fact]
        public void ServiceErrorThrowsWithStatusAndMessage()
        {
            var provider = new CurrencyExchangeProvider
            {
                MessageHandler = new ReplyHandler(HttpStatusCode.BadRequest, "{\"Error Message\": \"Invalid API call.\"}")
            };

            var e = Assert.Throws<ApiRequestException>(() => provider.getCurrencyExchangeRate(UsdToBrl));

            Assert.Equal(400, e.HTTPStatusCode);
            Assert.Equal("Invalid API call.", e.Error.ErrorMessage);
            // The expected message is a fixed prefix, then the status code, then the service's
            // "Error Message" text.
            Assert.Equal("Erro na requisição (HTTP Code 400): Invalid API call.", e.Message);

            // A body that is empty or not JSON still gives the status, with the body as the message
            foreach (var body in new[] { "", "Bad Gateway" })
            {
                // Only the handler is swapped; the same provider is reused for each body.
                provider.MessageHandler = new ReplyHandler(HttpStatusCode.BadGateway, body);
                e = Assert.Throws<ApiRequestException>(() => provider.getCurrencyExchangeRate(UsdToBrl));
                Assert.Equal(502, e.HTTPStatusCode);
                // For the empty body, the expected message ends right after "502): ".
                Assert.Equal("Erro na requisição (HTTP Code 502): " + body, e.Message);
            }
        }

        [Fact]
        public void UriParameterSeparators()
        {
            var afterQuestionMark = new StringBuilder("http://host/query?");
            // AddUriParameter and addUriParameter are separate methods; each must give "?a=1",
            // whether or not the builder already ends with "?".
            Api.AddUriParameter(afterQuestionMark, "a", "1");
            var withoutQuestionMark = new StringBuilder("http://host/query");
            Api.addUriParameter(withoutQuestionMark, "a", "1");

            Assert.Equal("http://host/query?a=1", afterQuestionMark.ToString());
            Assert.Equal("http://host/query?a=1", withoutQuestionMark.ToString());
        }
    }

    /// <summary>
    /// A model that refers to itself, which JSON can't write
    /// </summary>
    public class LoopedModel : ModelBase
    {
        /// <summary>
        /// Self returns the instance itself, so writing it loops back to the same object.
        /// </summary>
        public LoopedModel Self => this;
    }

    public class ModelTests
    {
        [Fact]
        public void RequestRoundTripsThroughJson()
        {
            var json = new CurrencyExchangeRateRequest { FromCurrency = "USD" }.ToJson();

            // The space after the colon means the output is indented, and the property name is
            // written in camel case.
            Assert.Contains("\"fromCurrency\": \"USD\"", json);
            // The unset ToCurrency is left out, so null values are omitted from the JSON.
            Assert.DoesNotContain("toCurrency", json);
            Assert.Equal("USD", ModelBase.FromJson<CurrencyExchangeRateRequest>(json).FromCurrency);
        }

        [Fact]
        public void ModelThatCannotBeWrittenThrowsApiInvalidException()
        {
            var e = Assert.Throws<ApiInvalidException>(() => new LoopedModel().ToJson());

            // The serializer's own error is kept as the inner exception.
            Assert.NotNull(e.InnerException);
        }

        [Fact]
        public void DateConverterReadsServiceDatesAndWritesDays()
        {
            var converter = new DateTimeJsonConverter();

            Assert.Equal(new DateTime(2024, 1, 31, 14, 5, 0), JsonConvert.DeserializeObject<DateTime>("\"2024-01-31 14:05:00\"", converter));
            // Writing keeps only the day and drops the 14:05:00 time.
            Assert.Equal("\"2024-01-31\"", JsonConvert.SerializeObject(new DateTime(2024, 1, 31, 14, 5, 0), converter));
            // Assert.Throws requires exactly Exception, not a subclass, when the value is not a
            // DateTime.
            Assert.Throws<Exception>(() => JsonConvert.SerializeObject("2024-01-31", converter));
        }
    }
}
