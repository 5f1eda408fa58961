using System.Configuration;
using System.Linq;
using System.Reflection;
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

        // No Mono, o primeiro cliente SOAP troca o sistema de configuração pelo do System.Web, que no AppDomain
        // dos testes não lê mais o Testes.dll.config; cada teste volta ao original.
        private static readonly FieldInfo sistemaConfiguracao = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly object configuracaoOriginal = ConfigurationManager.AppSettings != null ? sistemaConfiguracao.GetValue(null) : null;

        protected Teste()
        {
            sistemaConfiguracao.SetValue(null, configuracaoOriginal);
            var tabelas = banco.consultar<string>("select tablename::text from pg_tables where schemaname = 'public'");
            banco.executar("truncate " + string.Join(", ", tabelas) + " restart identity");
        }

        protected static T valor<T>(string sql, params object[] valores)
        {
            return banco.consultar<T>(sql, valores).Single();
        }
    }
}
