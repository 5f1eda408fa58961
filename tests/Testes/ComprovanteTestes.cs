/*
 * Tests that Comprovante.importa stores an image as a binary row tied to the conhecimento whose
 * access key matches the file name, and that a rejected file gets an error and stores nothing.
 * Each test first inserts a conhecimento row. It then writes a PNG to the temp folder with imagem
 * and passes it through importa with grupo, empresa, filial and unidade fixed at 1 to 4.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BLL.PelvivioImportacao;
using Model.Enums;
using Xunit;

namespace Testes
{
    public class ComprovanteTestes : Teste
    {
        private const string chave = "35261112345678000199570010000001231000001234";

        /// <summary>
        /// Saves a blank 20 by 30 PNG under the given name, then appends bytesExtras zero bytes.
        /// This lets the file grow while its header still decodes to the same size; with 0 the
        /// append writes nothing.
        /// </summary>
        private static FileInfo imagem(string nome, int bytesExtras = 0)
        {
            var caminho = Path.Combine(Path.GetTempPath(), nome);
            using (var bitmap = new Bitmap(20, 30))
            {
                bitmap.Save(caminho, ImageFormat.Png);
            }
            using (var arquivo = File.Open(caminho, FileMode.Append))
            {
                arquivo.Write(new byte[bytesExtras], 0, bytesExtras);
            }
            return new FileInfo(caminho);
        }

        private static Model.EdiImportacao.RetornoProcessamentoArquivo importa(FileInfo arquivo)
        {
            return new Comprovante().importa(1, 2, 3, 4, null, null, 0, 0, arquivo);
        }

        private static void insereConhecimento(object serie)
        {
            // The row uses the same 1, 2, 3, 4 that importa receives and the shared chave. Passing
            // null as serie gives the document a null field, which the rollback test relies on.
            banco.executar("insert into conhecimento (grupo, empresa, filial, unidade, diferenciadornumerosequencia, serie, numerosequencia, tipodocumento, chaveacesso) values (1, 2, 3, 4, 0, @p0, 123, 2, @p1)", serie, chave);
        }

        [Fact]
        public void importa_grava_o_comprovante_com_a_identidade_do_documento()
        {
            insereConhecimento(7);
            var arquivo = imagem(chave + "-canhoto.png");

            var retorno = importa(arquivo);

            Assert.Equal(SituacaoArquivo.i, retorno.situacaoArquivo);
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, new[] { retorno.grupo, retorno.empresa, retorno.filial, retorno.unidade });
            Assert.Equal(arquivo.Name, retorno.identificadorIntercambio);
            Assert.Equal(chave, Assert.Single(retorno.documento).ChaveAcesso);
            var gravado = Assert.Single(banco.consultar<Model.Arquivo.ArquivoBinario>("select * from arquivobinario"));
            Assert.Equal(new[] { 1, 2, 3, 4, 0, 7, 123, 2 }, new[] { gravado.grupo, gravado.empresa, gravado.filial, gravado.unidade, gravado.diferenciadorNumero, gravado.serie, gravado.numeroSequencia, gravado.tipoDocumento });
            // The stored name drops the extension, while identificadorIntercambio above keeps the
            // full file name; the extension goes to extensao without the dot.
            Assert.Equal(chave + "-canhoto", gravado.nomeArquivo);
            Assert.Equal("png", gravado.extensao);
            Assert.Equal((int)arquivo.Length, gravado.tamanho);
            Assert.Equal(File.ReadAllBytes(arquivo.FullName), gravado.conteudoArquivo);
            // Width and height are read from the decoded image, matching the 20 by 30 bitmap
            // written by imagem.
            Assert.Equal(new int?[] { 20, 30 }, new[] { gravado.largura, gravado.altura });
        }

        [Fact]
        public void importa_critica_nome_curto_chave_sem_documento_e_arquivo_grande()
        {
            insereConhecimento(7);

            var curto = importa(imagem("123.png"));
            // A 44-character name that differs from chave, so no conhecimento row matches it.
            var semDocumento = importa(imagem("35261112345678000199570010000001231000009999.png"));
            // 2048 extra bytes make the file large enough to be rejected with an error naming
            // TamanhoArquivoComprovante.
            var grande = importa(imagem(chave + ".png", 2048));

            Assert.Contains("44 caracteres", curto.erroImportacao);
            Assert.Contains("Não foi encontrado o documento", semDocumento.erroImportacao);
            Assert.Contains("TamanhoArquivoComprovante", grande.erroImportacao);
            Assert.All(new[] { curto, semDocumento, grande }, r => Assert.Equal(SituacaoArquivo.c, r.situacaoArquivo));
            // None of the three rejections leaves a row in arquivobinario.
            Assert.Equal(0L, valor<long>("select count(*) from arquivobinario"));
        }

        [Fact]
        public void importa_desfaz_a_transacao_quando_o_documento_tem_campo_nulo()
        {
            insereConhecimento(null);

            var retorno = importa(imagem(chave + ".png"));

            Assert.Equal(SituacaoArquivo.c, retorno.situacaoArquivo);
            Assert.False(string.IsNullOrEmpty(retorno.erroImportacao));
            // The null serie makes the import fail: the returned document list is empty and
            // arquivobinario stays empty, so nothing written before the failure is kept.
            Assert.Empty(retorno.documento);
            Assert.Equal(0L, valor<long>("select count(*) from arquivobinario"));
        }
    }
}
