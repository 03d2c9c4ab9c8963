namespace ApiStock.Models
{
    /// <summary>
    /// Classe base que define entidade de requisição e resposta da API
    /// </summary>
    public abstract class BaseEntity : ModelBase { }
}
