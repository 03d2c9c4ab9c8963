/*
 * Exceptions raised by the API classes. ApiInvalidException builds its message from a model's
 * runtime type name. ApiRequestException carries the HTTP status and, when the failure body
 * parsed, the ErrorResponse.
 */
using ApiStock.Models;
using System;

namespace ApiStock.Exceptions
{
    public class ApiException : Exception
    {
        public ApiException() : base() { }
        public ApiException(string message) : base(message) { }
        public ApiException(string message, Exception e) : base(message, e) { }
    }

    public class ApiInvalidException : ApiException
    {
        /// <summary>
        /// The message is the runtime type name plus "inválido.", so a CurrencyExchangeRateRequest
        /// gives "CurrencyExchangeRateRequest inválido.". A null entity throws
        /// NullReferenceException here.
        /// </summary>
        public ApiInvalidException(ModelBase entity) : base(string.Format("{0} inválido.", entity.GetType().Name))
        {
        }
        public ApiInvalidException(ModelBase entity, Exception e) : base(string.Format("{0} inválido.", entity.GetType().Name), e)
        {
        }
    }

    public class ApiRequestException : ApiException
    {
        /// <summary>
        /// Código HTTP do retorno de erro
        /// </summary>
        public int HTTPStatusCode { get; protected set; }

        /// <summary>
        /// Classe do erro
        /// </summary>
        public ErrorResponse Error { get; private set; }

        /// <summary>
        /// Sets no status code, so HTTPStatusCode stays 0.
        /// </summary>
        public ApiRequestException(string message) : base(message)
        {
        }

        /// <summary>
        /// Used when the failure body gave no ErrorResponse. Error stays null and the raw body goes
        /// into the message.
        /// </summary>
        public ApiRequestException(int httpStatusCode, string responseBody) : base(string.Format("Erro na requisição (HTTP Code {0}): {1}", httpStatusCode, responseBody))
        {
            HTTPStatusCode = httpStatusCode;
        }
        /// <summary>
        /// Throws NullReferenceException if error is null; Api.Request uses the other constructor then.
        /// </summary>
        public ApiRequestException(int httpStatusCode, ErrorResponse error) : base(string.Format("Erro na requisição (HTTP Code {0}): {1}", httpStatusCode, error.ErrorMessage))
        {
            HTTPStatusCode = httpStatusCode;
            this.Error = error;
        }
    }
}
