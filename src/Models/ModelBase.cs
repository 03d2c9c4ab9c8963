using ApiStock.Exceptions;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace ApiStock.Models
{
    /// <summary>
    /// Basic Wrapper for objects from and to JSON
    /// </summary>
    public class ModelBase
    {
        /// <summary>
        /// Serialização da classe em um objeto string de JSON
        /// </summary>
        /// <returns>String da classe serializado de acordo com campos do arquivo de sincronização</returns>
        public string ToJson()
        {
            // Configurar serialização da classe para JSON na hora de mandar o JSON
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // Members with no matching JSON field are ignored, and null values are left out of the
            // output.
            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
            settings.NullValueHandling = NullValueHandling.Ignore;
            // Auto writes $type only where the declared type differs from the runtime type; names
            // come out in camelCase.
            settings.TypeNameHandling = TypeNameHandling.Auto;
            settings.ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver();
            
            // Any serialization failure is rethrown as ApiInvalidException naming this model's
            // type, with the original error as the inner exception.
            try
            {
                // Retorna JSON serializado
                return JsonConvert.SerializeObject(this, Formatting.Indented, settings);
            }
            catch (Exception e)
            {
                // Erro inválido nas propriedades da classe!
                throw new ApiInvalidException(this, e);
            }
        }

        /// <summary>
        /// Conversor de string JSon para object
        /// </summary>
        /// <typeparam name="T">Classe tipo</typeparam>
        /// <param name="jsonObject">Objeto JSON no formato string</param>
        /// <returns>Objeto Genérico</returns>
        public static T FromJson<T>(string jsonObject)
        {
            // Default settings: unknown fields are ignored, and an empty string returns default(T)
            // without throwing.
            return JsonConvert.DeserializeObject<T>(jsonObject);
        }
    }
}
