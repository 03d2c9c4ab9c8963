namespace ApiStock.Models
{
    /// <summary>
    /// Tipo de cracterização da requisição para JSON ou CSV
    /// </summary>
    public enum ResponseType
    {
        /// <summary>
        /// Names are sent lower-case-insensitively as the datatype value; only JSON is parsed.
        /// </summary>
        JSON, CSV
    }
}
