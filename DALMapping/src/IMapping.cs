namespace DAL.Mapping.Base
{
    /// <summary>
    /// Marca as configurações que o Contexto carrega deste assembly.
    /// </summary>
    public interface IMapping
    {
    }
}
