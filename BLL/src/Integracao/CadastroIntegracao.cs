/*
 * Thin reads and writes over the integration tables, each opening its own repository with no
 * shared transaction. It reads the registrations in id order, one URL per registration, type and
 * environment, and downloaded notes by access key, and it stores exchange logs and downloaded
 * notes.
 */
using Model.Enums.Integracao;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Integracao
{
    public class CadastroIntegracao
    {
        public List<Model.Integracao.CadastroIntegracao> buscar()
        {
            return new DAL.Repositorio.Repositorio().consultar<Model.Integracao.CadastroIntegracao>("select * from cadastrointegracao order by id");
        }
    }

    public class Url
    {
        /// <summary>
        /// A url do cadastro desse tipo e ambiente; null quando não há.
        /// </summary>
        public Model.Integracao.Url buscar(long idCadastro, TipoUrl tipoUrl, Ambiente ambiente)
        {
            // The repository sends tipoUrl and ambiente as their int values, so the columns hold
            // numbers. The query has no order by, so if several rows match, which one
            // FirstOrDefault returns is not fixed.
            return new DAL.Repositorio.Repositorio().consultar<Model.Integracao.Url>("select * from url where idcadastrointegracao_id = @p0 and tipourl = @p1 and ambiente = @p2",
                idCadastro, tipoUrl, ambiente).FirstOrDefault();
        }
    }

    public class XmlIntegracao
    {
        public void inserir(Model.Integracao.XmlIntegracao model)
        {
            new DAL.Repositorio.Repositorio().inserir(model);
        }
    }

    public class NotaFiscalBaixada
    {
        private readonly DAL.Repositorio.Repositorio repositorio = new DAL.Repositorio.Repositorio();

        public Model.Integracao.NotaFiscalBaixada buscarPorChave(string chaveAcesso)
        {
            // Returns null when no row has this access key.
            return this.repositorio.consultar<Model.Integracao.NotaFiscalBaixada>("select * from notafiscalbaixada where chaveacesso = @p0", chaveAcesso).FirstOrDefault();
        }

        public void inserir(Model.Integracao.NotaFiscalBaixada model)
        {
            // A long id of 0 is left to the table sequence and comes back filled on the model.
            this.repositorio.inserir(model);
        }
    }
}
