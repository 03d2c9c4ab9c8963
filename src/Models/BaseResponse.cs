namespace ApiStock.Models
{
    /// <summary>
    /// Classe base que define entidade de resposta da API
    /// </summary>
    public class BaseResponse : ModelBase { }
}
