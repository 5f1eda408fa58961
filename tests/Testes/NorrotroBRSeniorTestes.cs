/*
 * Tests the NorrotroBR and Senior integrations run by IntegracaoSistema.execute against the local
 * partner server. The flows are: downloading notes, turning each transport JSON into a
 * pre-document with its notes, importing those notes into a conhecimento, and sending the CT-e XML
 * or an imported PDF for authorized documents. Both types share one registration shape, and most
 * tests run as theories over the two enum values. The constructor writes what each server accepts
 * and a filial row that transports must match by CNPJ.
 */
using System.IO;
using System.Linq;
using Model.Enums.Integracao;
using Xunit;

namespace Testes
{
    public class NorrotroBRSeniorTestes : TesteParceiros
    {
        private const string nota1 = "35261122222222000122550010000000041000000041";
        private const string nota2 = "35261122222222000122550010000000051000000051";
        private const string conhecimento = "52261212345678000199570010000000101000000101";

        public NorrotroBRSeniorTestes()
        {
            // NorrotroBR is given a token and Senior a user and password. cadastraParceiro
            // registers both values, right or wrong together, so one helper serves both types.
            this.escreve("norrotrobr/credenciais", "TOKEN123");
            this.escreve("senior/credenciais", "sen:senhasen");
            // Transports with this CNPJ resolve to grupo 7, empresa 8, filial 9; any other CNPJ
            // has no filial.
            banco.executar("insert into filial (grupo, empresa_id, codigo, cnpj) values (7, 8, 9, '11222333000144')");
        }

        private static long cadastraParceiro(TipoIntegracao tipo, bool credencialCerta = true)
        {
            // The lowercased enum names equal these folder names, which escreve and
            // escreveTransporte also rely on.
            var pasta = tipo == TipoIntegracao.NorrotroBR ? "norrotrobr/" : "senior/";
            return cadastra(tipo, "sen", credencialCerta ? "senhasen" : "errada", credencialCerta ? "TOKEN123" : "OUTRO", null,
                TipoUrl.RegistrosConhecimentosTransporte, urlBase + pasta);
        }

        private void escreveTransporte(TipoIntegracao tipo, string nome, string cnpj, params string[] notas)
        {
            // Built by concatenation, joining the keys with quote, comma, quote so chaveAcesso
            // becomes a JSON array of strings. Names and keys must contain no quotes.
            this.escreve(tipo.ToString().ToLower() + "/transportes/" + nome + ".json",
                "{ \"numeroTransporte\": \"" + nome + "\", \"numeroEtapa\": \"1\", \"cnpjTransportadora\": \"" + cnpj + "\", \"chaveAcesso\": [\"" + string.Join("\", \"", notas) + "\"] }");
        }

        [Theory]
        [InlineData(TipoIntegracao.NorrotroBR)]
        [InlineData(TipoIntegracao.Senior)]
        public void execute_baixa_as_notas_nao_lidas(TipoIntegracao tipo)
        {
            var id = cadastraParceiro(tipo);
            this.escreve(tipo.ToString().ToLower() + "/notas/a.xml", nfe(nota1, 4));
            this.escreve(tipo.ToString().ToLower() + "/notas/b.xml", nfe(nota2, 5));

            new DorleLio.IntegracaoSistema().execute();

            Assert.Equal(new[] { nota1 + " 4", nota2 + " 5" }, banco.consultar<string>("select chaveacesso || ' ' || numeronotafiscal from notafiscalbaixada where idcadastrointegracao_id = @p0 order by id", id));
            Assert.Equal(2L, valor<long>("select count(*) from xmldocumentoeletronico"));
        }

        [Theory]
        [InlineData(TipoIntegracao.NorrotroBR)]
        [InlineData(TipoIntegracao.Senior)]
        public void execute_grava_um_predocumento_por_transporte(TipoIntegracao tipo)
        {
            var id = cadastraParceiro(tipo);
            this.escreveTransporte(tipo, "t1", "11222333000144", nota1, nota2);

            new DorleLio.IntegracaoSistema().execute();

            var predocumento = Assert.Single(banco.consultar<Model.Integracao.DocumentoIntegracao>("select * from documentointegracao"));
            // grupo, empresa and filial come from the filial matched by the transport's CNPJ (7,
            // 8, 9), not from the registration's 1, 2, 3. unidade is 4, as in the registration.
            Assert.Equal(new[] { id, 2, 1, 7, 8, 9, 4 }, new[] { predocumento.idCadastroIntegracao_id, predocumento.tipoDocumento, (int)predocumento.situacao, predocumento.grupo, predocumento.empresa, predocumento.filial, predocumento.unidade });
            // Each note of the transport becomes a composition row with tipodocumento 1 and
            // situacao 1.
            Assert.Equal(new[] { nota1 + " 1 1", nota2 + " 1 1" }, banco.consultar<string>("select chaveacesso || ' ' || tipodocumento || ' ' || situacao from documentointegracaocomposicao where iddocumentointegracao = @p0 order by id", predocumento.id));
        }

        [Fact]
        public void execute_importa_as_notas_dos_predocumentos_com_placa_no_conhecimento_uma_vez()
        {
            var id = cadastraParceiro(TipoIntegracao.NorrotroBR);
            // Stores both notes' XML by key so the import can read them; a note without stored XML
            // blocks processing, as the missing-XML test shows.
            banco.executar("insert into xmldocumentoeletronico values (@p0, 4, @p1), (@p2, 5, @p3)", nota1, nfe(nota1, 4), nota2, nfe(nota2, 5));
            documento(id, Situacao.Aguardando, "ABC1234", null, null, nota1, nota2);
            // This second pre-document has no plate and repeats nota1; it yields no conhecimento
            // of its own.
            documento(id, Situacao.Aguardando, null, null, null, nota1);

            new DorleLio.IntegracaoSistema().execute();
            // A second run checks that an already imported pre-document does not become another
            // conhecimento.
            new DorleLio.IntegracaoSistema().execute();

            var documentoTransporte = Assert.Single(banco.consultar<Model.Conhecimento>("select * from conhecimento"));
            // The conhecimento takes the fields that documento writes: 1, 2, 3, 4, series 1,
            // number 77, type 2.
            Assert.Equal(new int?[] { 1, 2, 3, 4, 0, 1, 77, 2 }, new[] { documentoTransporte.Grupo, documentoTransporte.Empresa, documentoTransporte.Filial, documentoTransporte.Unidade, documentoTransporte.DiferenciadorNumeroSequencia, documentoTransporte.Serie, documentoTransporte.NumeroSequencia, documentoTransporte.TipoDocumento });
            Assert.Equal(new[] { nota1 + " 4", nota2 + " 5" }, banco.consultar<string>("select chaveacesso || ' ' || numeronotafiscal from conhecimentonotafiscal where idconhecimento = @p0 order by chaveacesso", documentoTransporte.Id));
        }

        [Fact]
        public void execute_envia_a_norrotrobr_o_xml_do_cte_de_cada_documento_autorizado()
        {
            var id = cadastraParceiro(TipoIntegracao.NorrotroBR);
            banco.executar("insert into xmldocumentoeletronico values (@p0, 10, @p1)", conhecimento, cte(conhecimento));
            var comXml = documento(id, Situacao.Autorizado, "ABC1234", 10, conhecimento);
            // No CT-e XML is stored for this key, so nothing is sent for it and it stays
            // Autorizado.
            var semXml = documento(id, Situacao.Autorizado, "ABC1234", 10, "52261212345678000199570010000000111000000111");

            new DorleLio.IntegracaoSistema().execute();

            Assert.Equal(cte(conhecimento), this.le("norrotrobr/conhecimentos/" + conhecimento + ".xml"));
            Assert.Single(Directory.GetFiles(Path.Combine(this.pasta, "norrotrobr/conhecimentos")));
            Assert.Equal(new[] { (int)Situacao.Enviado, (int)Situacao.Autorizado }, banco.consultar<int>("select situacao from documentointegracao where id in (@p0, @p1) order by id", comXml, semXml));
        }

        [Fact]
        public void execute_envia_a_senior_o_pdf_importado_de_cada_documento_autorizado()
        {
            var id = cadastraParceiro(TipoIntegracao.Senior);
            banco.executar("insert into conhecimento (grupo, empresa, filial, unidade, diferenciadornumerosequencia, serie, numerosequencia, tipodocumento, chaveacesso) values (1, 2, 3, 4, 0, 1, 77, 2, @p0)", conhecimento);
            var pdf = Path.Combine(Path.GetTempPath(), conhecimento + ".pdf");
            File.WriteAllText(pdf, "%PDF-1.4 comprovante");
            // Imports a PDF for a conhecimento with the same key, so the authorized document with
            // that key has a file to send.
            new BLL.PelvivioImportacao.Comprovante().importa(1, 2, 3, 4, null, null, 0, 0, new FileInfo(pdf));
            var comPdf = documento(id, Situacao.Autorizado, "ABC1234", 10, conhecimento);
            // Number 78 moves this document off the conhecimento's number 77; no PDF is sent for
            // it and it stays Autorizado.
            banco.executar("update documentointegracao set numero = 78 where id = @p0", documento(id, Situacao.Autorizado, "ABC1234", 10, nota1));

            new DorleLio.IntegracaoSistema().execute();

            Assert.Equal("%PDF-1.4 comprovante", this.le("senior/comprovantes/" + conhecimento + ".pdf"));
            Assert.Single(Directory.GetFiles(Path.Combine(this.pasta, "senior/comprovantes")));
            Assert.Equal(new[] { (int)Situacao.Enviado, (int)Situacao.Autorizado }, banco.consultar<int>("select situacao from documentointegracao where idcadastrointegracao_id = @p0 order by id", id));
        }

        [Fact]
        public void execute_para_nos_transportes_de_cnpj_sem_filial_mantendo_os_gravados()
        {
            cadastraParceiro(TipoIntegracao.NorrotroBR);
            this.escreveTransporte(TipoIntegracao.NorrotroBR, "t1", "11222333000144", nota1);
            this.escreveTransporte(TipoIntegracao.NorrotroBR, "t2", "99999999000199", nota2);
            this.escreveTransporte(TipoIntegracao.NorrotroBR, "t3", "11222333000144", nota2);

            new DorleLio.IntegracaoSistema().execute();

            // Only t1's note is stored, even though t3's CNPJ has a filial; the unknown CNPJ of t2
            // is logged.
            Assert.Equal(new[] { nota1 }, banco.consultar<string>("select chaveacesso from documentointegracaocomposicao"));
            Assert.Contains("99999999000199", this.log.ToString());
        }

        [Fact]
        public void execute_pula_o_envio_quando_falta_o_xml_de_uma_nota_do_predocumento()
        {
            var id = cadastraParceiro(TipoIntegracao.NorrotroBR);
            banco.executar("insert into xmldocumentoeletronico values (@p0, 10, @p1)", conhecimento, cte(conhecimento));
            // This pending pre-document's nota1 has no stored XML. The run logs that, and the
            // separate authorized document is not sent either.
            documento(id, Situacao.Aguardando, "ABC1234", null, null, nota1);
            var autorizado = documento(id, Situacao.Autorizado, "ABC1234", 10, conhecimento);

            new DorleLio.IntegracaoSistema().execute();

            Assert.Contains("O XML da nota " + nota1 + " não está guardado", this.log.ToString());
            Assert.Equal((int)Situacao.Autorizado, valor<int>("select situacao from documentointegracao where id = @p0", autorizado));
            Assert.False(Directory.Exists(Path.Combine(this.pasta, "norrotrobr/conhecimentos")));
        }

        [Theory]
        [InlineData(TipoIntegracao.NorrotroBR)]
        [InlineData(TipoIntegracao.Senior)]
        public void execute_nao_grava_nada_com_token_ou_login_recusado(TipoIntegracao tipo)
        {
            // With the wrong token and password the server answers 401, and no notes,
            // pre-documents or xmlintegracao rows are written.
            cadastraParceiro(tipo, false);
            this.escreve(tipo.ToString().ToLower() + "/notas/a.xml", nfe(nota1, 4));
            this.escreveTransporte(tipo, "t1", "11222333000144", nota1);

            new DorleLio.IntegracaoSistema().execute();

            Assert.Contains("401", this.log.ToString());
            Assert.Equal(0L, valor<long>("select (select count(*) from notafiscalbaixada) + (select count(*) from documentointegracao) + (select count(*) from xmlintegracao)"));
        }
    }
}
