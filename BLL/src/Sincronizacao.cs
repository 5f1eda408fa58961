/*
 * Generic upsert: for each record it counts rows with the same id in the table named after the
 * type in lower case, then updates or inserts through the repository. The subclasses only fix the
 * model type. GerenciamentoServicoVersao also reports whether any version row exists.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// Registros que chegam do NorveTor com o seu id: os novos são inseridos, os conhecidos atualizados.
    /// </summary>
    public abstract class Sincronizacao<T>
    {
        protected readonly DAL.Repositorio.Repositorio repositorio = new DAL.Repositorio.Repositorio();

        public void incluirAtualizarRegistros(List<T> registros)
        {
            // Looked up by the exact name "id", unlike the repository's case-insensitive lookup;
            // the type needs a public property with that name.
            var id = typeof(T).GetProperty("id");
            foreach (var registro in registros)
            {
                // Runs one count query per record, each in its own context, with no transaction
                // across the list.
                var existe = this.repositorio.consultar<long>("select count(*) from " + typeof(T).Name.ToLower() + " where id = @p0", id.GetValue(registro)).Single() > 0;
                if (existe)
                {
                    this.repositorio.atualizar(registro);
                }
                else
                {
                    // inserir leaves out only a long id of 0, which the sequence then assigns; any
                    // other id from the source is inserted as given.
                    this.repositorio.inserir(registro);
                }
            }
        }
    }

    public class PracaPedagio : Sincronizacao<Model.PracaPedagio>
    {
    }
}

namespace BLL.Manutencao
{
    public class GerenciamentoServico : Sincronizacao<Model.Manutencao.GerenciamentoServico>
    {
    }

    public class GerenciamentoServicoVersao : Sincronizacao<Model.Manutencao.GerenciamentoServicoVersao>
    {
        /// <summary>
        /// Verdadeiro quando já há versões gravadas.
        /// </summary>
        public bool verificaListaservico()
        {
            return this.repositorio.consultar<long>("select count(*) from gerenciamentoservicoversao").Single() > 0;
        }
    }
}
