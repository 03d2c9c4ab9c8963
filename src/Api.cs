using ApiStock.Exceptions;
using ApiStock.Models;
using ApiStock.Providers;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace ApiStock
{
    /// <summary>
    /// Base for the providers: builds request addresses on a StringBuilder and turns replies into
    /// typed responses, blocking on each async call.
    /// </summary>
    public class Api
    {
        /// <summary>
        /// Handler para simulação de requests
        /// </summary>
        public HttpMessageHandler MessageHandler { private get; set; }

        /// <summary>
        /// Endpoint da URL
        /// </summary>
        protected static Uri EndPoint => new Uri(URL);

        /// <summary>
        /// URI base do endpoint para essa api
        /// </summary>
        public StringBuilder requestUri = new StringBuilder(string.Format("{0}/", EndPoint));

        /// <summary>
        /// No setup happens here; URL and KEY are static and read when a request is built, so
        /// changing them affects every instance.
        /// </summary>
        public Api()
        {
        }

        /// <summary>
        /// Faz a requisição do tipo GET para o Api
        /// </summary>
        /// <typeparam name="T">Tipo da classe de retorno</typeparam>
        /// <param name="requestUri">Path/Parâmetros de requisição final com base na URL do endpoint</param>
        /// <returns>Resposta da requisição convertida para o tipo de response</returns>
        protected T Request<T>(StringBuilder requestUri) where T : BaseResponse => Request<T>(HttpMethod.Get, requestUri);

        /// <summary>
        /// Faz a requisição de acordo com method e responseType
        /// </summary>
        /// <typeparam name="T">Tipo da classe de retorno</typeparam>
        /// <param name="method">HttpMethod GET ou POST</param>
        /// <param name="requestUri">Path/Parâmetros de requisição final com base na URL do endpoint</param>
        /// <returns>Resposta da requisição convertida para o tipo de response</returns>
        private T Request<T>(HttpMethod method, StringBuilder requestUri) where T : BaseResponse
        {
            // Only JSON is ever requested, so datatype=json is always appended and every reply is
            // parsed as JSON.
            var responseType = ResponseType.JSON;
            // This helper adds "&" unless the address ends in "?"; by now the function parameter
            // and the key are already present, so "&" is the right separator.
            AddUriParameter(requestUri, "datatype", responseType.ToString());

            // The empty body is used only by the POST branch; GET requests never send it.
            HttpContent requestBody = new StringContent("");

            // Cria a conexão HTTP com o endpoint; client and reply are disposed when the request ends
            using HttpClient client = CreateHttpClient();

            // Faz a requisição dependendo do método escolhido
            using HttpResponseMessage response = (method == HttpMethod.Get) ? client.GetAsync(requestUri.ToString()).Result : client.PostAsync(requestUri.ToString(), requestBody).Result;

            // Obtém o valor do retorno
            // The body is read before the status check so that a failed reply can still be parsed
            // for its error message.
            var responseBody = response.Content.ReadAsStringAsync().Result;
                
           
            // Erros no retorno do serviço
            if (!response.IsSuccessStatusCode)
            {
                // A failure body that is empty or not JSON gives no ErrorResponse, so the exception
                // carries the body as it came.
                ErrorResponse error = null;
                try
                {
                    error = GetResponse<ErrorResponse>(responseType, responseBody);
                }
                catch (JsonException)
                {
                }
               // A body without an "Error Message" field yields a null ErrorMessage, so the
               // exception text ends after the status code.
               throw (error == null) ? new ApiRequestException((int)response.StatusCode, responseBody) : new ApiRequestException((int)response.StatusCode, error);
            }


            // Interpreta a reposta com base no tipo de formato do response
            return GetResponse<T>(responseType, responseBody);
        }
        #region "Métodos protegidos"

        /// <summary>
        /// Incrementa um parametro na url de requisição
        /// </summary>
        /// <param name="requestUri">URI com path e parametros a ser chamado após a URI base</param>
        public static void AddUriParameter(StringBuilder requestUri, string parameter, string value)
        {
            // Verfica se o último caractere de requestURI é ? para não incrementar incorretamente a chamada do endpoint
            var parameterSeparator = (requestUri[requestUri.Length - 1] == '?') ? "" : "&";

            // Concatena para incrementar o Uri com os tokens
            requestUri.Append(parameterSeparator + parameter + "=" + value);
        }

        /// <summary>
        /// Incrementa o parametro de chave na URI de requisição na Uri de Api
        /// </summary>
        /// <param name="requestUri">URI de requisição</param>
        protected void AddTokenUriParameter(StringBuilder requestUri)
        {
            // The key goes first after the function, so the separator used for every later
            // parameter is "&".
            AddUriParameter(requestUri, "apikey", KEY);
        }
        #endregion
        #region "Métodos privados de métodos"
        /// <summary>
        /// Cria cliente HTTP para conexão no endpoint do serviço
        /// Metodo que é utilizado para conectar no mock endpoint ou no endpoint real
        /// </summary>
        /// <returns>HttpClient pronta para realizar requisições</returns>
        private HttpClient CreateHttpClient()
        {
            // Cria cliente Http com o handler de mensagens para mock ou não; the handler outlives the client
            HttpClient client = (MessageHandler == null) ? new HttpClient() : new HttpClient(MessageHandler, false);

            // Configura header de requisição para JSON
            client.DefaultRequestHeaders.Accept.Clear();
            // Accept is cleared first because Add appends, and duplicate JSON entries would
            // otherwise pile up on a reused client.
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // A header added this way is sent on every request from this client.
            client.DefaultRequestHeaders.Add("X-Requested-With", "XD");

            // Configura EndPoint
            client.BaseAddress = EndPoint;

            // Retorna cliente HTTP configurado
            return client;
        }

        /// <summary>
        /// Obtém o response esperado da requisição
        /// </summary>
        /// <typeparam name="T">Tipo de retorno</typeparam>
        /// <param name="responseType">Tipo de response apenas JSON por enquanto</param>
        /// <param name="responseBody">Body da resposta em formato String</param>
        /// <returns>Retorna o T apropriado do tipop</returns>
        private T GetResponse<T>(ResponseType responseType, string responseBody)
        {
            // Converte o body JSON no tipo de response
            return ModelBase.FromJson<T>(responseBody);
            
        }
        /// <summary>
        /// Order matters: the key comes right after the function, then the parameters for the
        /// request type; a type the factory does not know adds no parameters.
        /// </summary>
        protected void addRequestParameters(StringBuilder requestUri, Enums.RequestType requestType, ModelBase entity)
        {

            AddTokenUriParameter(requestUri);
            ProviderFactory.makeFactory(requestUri, requestType, entity);





        }
        /// <summary>
        /// Differs from AddUriParameter by looking for "?" anywhere in the address; since the
        /// function already holds "?", it always adds "&amp;" here.
        /// </summary>
        public static void addUriParameter(StringBuilder requestUri, string parameter, string value)
        {
            // Verfica se requestURI já contém ? para escolher o separador correto do parametro
            var parameterSeparator = (requestUri.ToString().Contains("?")) ? "&" : "?";

            // Concatena para incrementar o Uri com os tokens
            requestUri.Append(parameterSeparator + parameter + "=" + value);

        }
        #endregion

        #region "Propriedades publicas"
        /// <summary>
        /// URI base dos endpoints da api de estoque
        /// </summary>
        public static String URL = "https://www.alphavantage.co/query";
        /// <summary>
        /// Appended to every request as the apikey parameter, unchanged and unescaped.
        /// </summary>
        public static string KEY = "YOUR_API_KEY";

        #endregion
    }
}
