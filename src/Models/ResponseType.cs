namespace ApiStock.Models
{
    /// <summary>
    /// Tipo de cracterização da requisição para JSON ou CSV
    /// </summary>
    public enum ResponseType
    {
        /// <summary>
        /// The name is sent unchanged as the datatype value; only JSON is parsed.
        /// </summary>
        JSON, CSV
    }
}
