/*
 * Tests the Lorsanex integration of IntegracaoSistema.execute against the local partner server
 * from TesteParceiros. It covers downloading notes in batches, sending completed authorized
 * documents, and the handling of a refused login or an empty reply. The constructor writes the
 * credentials the server accepts, and the server serves or collects files under lorsanex/notas and
 * lorsanex/conhecimentos.
 */
using System.IO;
using System.Linq;
using Model.Enums.Integracao;
using Xunit;

namespace Testes
{
    public class LorsanexTestes : TesteParceiros
    {
        private const string nota1 = "35261111111111000111550010000000011000000011";
        private const string nota2 = "35261111111111000111550010000000021000000021";
        private const string nota3 = "35261111111111000111550010000000031000000031";
        private const string conhecimento = "52261212345678000199570010000000101000000101";

        public LorsanexTestes()
        {
            // User, password and the code that cadastraLorsanex passes as codigoTransportadora; a
            // registration with any other password is refused.
            this.escreve("lorsanex/credenciais", "lor:senhalor:123");
        }

        private static long cadastraLorsanex(string senha)
        {
            return cadastra(TipoIntegracao.Lorsanex, "lor", senha, null, "123", TipoUrl.RegistrosConhecimentosTransporte, urlBase + "lorsanex/ws.asmx");
        }

        [Fact]
        public void execute_baixa_as_notas_nao_lidas_em_lotes_ate_o_parceiro_responder_zero()
        {
            var id = cadastraLorsanex("senhalor");
            this.escreve("lorsanex/notas/a.xml", nfe(nota1, 1));
            this.escreve("lorsanex/notas/b.xml", nfe(nota2, 2));
            this.escreve("lorsanex/notas/c.xml", nfe(nota3, 3));
            // nota2 is already recorded with protocol 'antigo', so it must keep that row rather
            // than get a new one.
            banco.executar("insert into notafiscalbaixada (idcadastrointegracao_id, dtinc, situacao, chaveacesso, numeronotafiscal, protocolo) values (@p0, now(), 1, @p1, 2, 'antigo')", id, nota2);

            new DorleLio.IntegracaoSistema().execute();

            // nota1 and nota3 carry protocols 1 and 2, so the notes came in more than one batch.
            // nota2 keeps its old row, yet all three XMLs are stored.
            Assert.Equal(new[] { nota1 + " 1 1", nota2 + " 2 antigo", nota3 + " 3 2" },
                banco.consultar<string>("select chaveacesso || ' ' || numeronotafiscal || ' ' || protocolo from notafiscalbaixada order by chaveacesso"));
            Assert.Equal(3L, valor<long>("select count(*) from xmldocumentoeletronico"));
            // One xmlintegracao row per batch that brought content; the final zero reply adds
            // none.
            Assert.Equal(new[] { "1", "2" }, banco.consultar<string>("select protocolo from xmlintegracao order by id"));
            // Read files are removed from the server's folder, so an empty folder means every note
            // was read.
            Assert.Empty(Directory.GetFiles(Path.Combine(this.pasta, "lorsanex/notas")));
        }

        [Fact]
        public void execute_registra_no_parceiro_os_documentos_autorizados_completos()
        {
            var id = cadastraLorsanex("senhalor");
            // Of the four authorized documents, only completo has notes in its composition, a
            // nonzero valor and an accepted login. The others cover a missing composition, a zero
            // valor and a refused login.
            var semComposicao = documento(id, Situacao.Autorizado, "XYZ9876", 90m, "52261212345678000199570010000000121000000121");
            var completo = documento(id, Situacao.Autorizado, "XYZ9876", 150.5m, conhecimento, nota1, nota2);
            var semValor = documento(id, Situacao.Autorizado, "XYZ9876", 0, "52261212345678000199570010000000111000000111", nota3);
            var recusado = documento(cadastraLorsanex("errada"), Situacao.Autorizado, "XYZ9876", 80m, "52261212345678000199570010000000131000000131", nota3);

            new DorleLio.IntegracaoSistema().execute();

            // The sent XML holds, in element order, the first note's key, the document key, the
            // authorization time, the plate and the value.
            Assert.Equal(new[] { nota1, conhecimento, "10/12/2026 14:30", "XYZ9876", "150.5" },
                System.Xml.Linq.XElement.Parse(this.le("lorsanex/conhecimentos/" + conhecimento + ".xml")).Elements().Select(e => e.Value));
            Assert.Single(Directory.GetFiles(Path.Combine(this.pasta, "lorsanex/conhecimentos")));
            // Only the sent document moves to Enviado; every skipped or refused one stays
            // Autorizado.
            Assert.Equal(new[] { (int)Situacao.Autorizado, (int)Situacao.Enviado, (int)Situacao.Autorizado, (int)Situacao.Autorizado }, banco.consultar<int>("select situacao from documentointegracao where id in (@p0, @p1, @p2, @p3) order by id", semComposicao, completo, semValor, recusado));
            // Two DocumentoGerado rows are recorded, although only one file reaches the server.
            Assert.Equal(new[] { (int)TipoXmlEnvio.DocumentoGerado, (int)TipoXmlEnvio.DocumentoGerado }, banco.consultar<int>("select tipoxmlenvio from xmlintegracao"));
        }

        [Fact]
        public void execute_nao_grava_nada_com_login_recusado_nem_com_resposta_zero_sem_conteudo()
        {
            cadastraLorsanex("errada");
            cadastraLorsanex("senhalor");

            new DorleLio.IntegracaoSistema().execute();

            // The accepted login finds no notes on the server and gets a zero reply with no
            // content. That is logged as an empty file, not stored.
            Assert.Contains("Usuário ou senha inválidos", this.log.ToString());
            Assert.Contains("Arquivo de documentos vazio", this.log.ToString());
            Assert.Equal(0L, valor<long>("select (select count(*) from notafiscalbaixada) + (select count(*) from xmlintegracao)"));
        }
    }
}
