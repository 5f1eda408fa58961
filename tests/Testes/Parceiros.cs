/*
 * Base for partner tests. Each instance starts the Servidores server over a new temp folder and
 * redirects Console.Error into log, so tests can search what the integration wrote there. It
 * offers helpers that write and read server files and insert registrations and documents. Dispose
 * restores the original error writer, stops the server and deletes the folder, so a derived
 * Dispose must call it.
 */
using System;
using System.IO;
using Model.Enums.Integracao;

namespace Testes
{
    /// <summary>
    /// Os servidores dos parceiros (stubs/Servidores) numa pasta nova, e o erro padrão guardado para ver o log.
    /// </summary>
    public abstract class TesteParceiros : Teste, IDisposable
    {
        protected const string urlBase = "http://localhost:18090/";
        /// <summary>
        /// A new folder per instance, so files from one test never reach another.
        /// </summary>
        protected readonly string pasta = Path.Combine(Path.GetTempPath(), "parceiros-" + Guid.NewGuid());
        protected readonly StringWriter log = new StringWriter();
        private readonly Servidores.Servidor servidor;
        /// <summary>
        /// Captured before the constructor calls SetError, so Dispose can put the original writer
        /// back.
        /// </summary>
        private readonly TextWriter erroPadrao = Console.Error;

        protected TesteParceiros()
        {
            this.servidor = new Servidores.Servidor(urlBase, this.pasta);
            this.servidor.iniciar();
            Console.SetError(this.log);
        }

        /// <summary>
        /// Escreve um arquivo na pasta do servidor, criando as subpastas.
        /// </summary>
        protected void escreve(string caminho, string conteudo)
        {
            var arquivo = Path.Combine(this.pasta, caminho);
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.WriteAllText(arquivo, conteudo);
        }

        protected static string nfe(string chave, int numero)
        {
            // Minimal NF-e process XML holding only the key in the Id attribute and the note
            // number, the two values the download tests read back.
            return "<nfeProc xmlns=\"http://www.portalfiscal.inf.br/nfe\"><NFe><infNFe Id=\"NFe" + chave + "\"><ide><nNF>" + numero + "</nNF></ide></infNFe></NFe></nfeProc>";
        }

        protected static string cte(string chave)
        {
            // Minimal CT-e with a fixed nCT; tests compare the sent file with a new call, so the
            // output must depend only on chave.
            return "<cteProc xmlns=\"http://www.portalfiscal.inf.br/cte\"><CTe><infCte Id=\"CTe" + chave + "\"><ide><nCT>10</nCT></ide></infCte></CTe></cteProc>";
        }

        /// <summary>
        /// Um cadastro de integração (grupo 1, empresa 2, filial 3, unidade 4) com a sua url; devolve o id.
        /// </summary>
        protected static long cadastra(TipoIntegracao tipo, string usuario, string senha, string token, string codigoTransportadora, TipoUrl tipoUrl, string url, int porta = 0)
        {
            var id = valor<long>("insert into cadastrointegracao (tipointegracao, ambiente, grupo, empresa, filial, unidade, cnpj, usuario, senha, token, codigotransportadora, porta) values (@p0, 1, 1, 2, 3, 4, '12345678000199', @p1, @p2, @p3, @p4, @p5) returning id",
                tipo, usuario, senha, token, codigoTransportadora, porta);
            // A null url leaves the registration with no url row, which the missing-URL tests use.
            if (url != null)
            {
                banco.executar("insert into url (idcadastrointegracao_id, tipourl, ambiente, url) values (@p0, @p1, 1, @p2)", id, tipoUrl, url);
            }
            return id;
        }

        protected static long documento(long idCadastro, Situacao situacao, string placa, decimal? valor, string chaveAcesso, params string[] notas)
        {
            // Every document gets series 1, number 77, type 2 and the same authorization time; a
            // test that needs another number updates it afterwards.
            var id = valor<long>("insert into documentointegracao (idcadastrointegracao_id, dtinc, situacao, tipodocumento, grupo, empresa, filial, unidade, diferenciadornumero, serie, numero, placa, valor, dtautorizacao, chaveacesso) values (@p0, now(), @p1, 2, 1, 2, 3, 4, 0, 1, 77, @p2, @p3, '2026-12-10 14:30', @p4) returning id",
                idCadastro, situacao, placa, valor, chaveAcesso);
            foreach (var nota in notas)
            {
                // Each note becomes a composition row with situacao 1 and tipodocumento 1.
                banco.executar("insert into documentointegracaocomposicao (iddocumentointegracao, situacao, tipodocumento, chaveacesso) values (@p0, 1, 1, @p1)", id, nota);
            }
            return id;
        }

        protected string le(string caminho)
        {
            return File.ReadAllText(Path.Combine(this.pasta, caminho));
        }

        public virtual void Dispose()
        {
            Console.SetError(this.erroPadrao);
            this.servidor.parar();
            Directory.Delete(this.pasta, true);
        }
    }
}
