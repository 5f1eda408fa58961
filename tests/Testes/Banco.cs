using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Testes
{
    /// <summary>
    /// Cada teste começa com as tabelas vazias.
    /// </summary>
    public abstract class Teste
    {
        protected static readonly DAL.Repositorio.Repositorio banco = new DAL.Repositorio.Repositorio();

        protected Teste()
        {
            var tabelas = banco.consultar<string>("select tablename::text from pg_tables where schemaname = 'public'");
            banco.executar("truncate " + string.Join(", ", tabelas) + " restart identity");
        }

        protected static T valor<T>(string sql, params object[] valores)
        {
            return banco.consultar<T>(sql, valores).Single();
        }
    }
}
