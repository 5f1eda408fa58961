/*
 * Imports a receipt file and attaches it to a document already stored in the database. The
 * document is located by the access key taken from the first 44 characters of the file name, and
 * the file size is checked against a service parameter. If both checks pass, the file's bytes are
 * saved as a binary record linked to the document's identifying fields. The result object reports
 * either the matched document or an error message, and any exception rolls back the transaction.
 */
namespace BLL.PelvivioImportacao
{
    public class Comprovante
    {
        public Model.EdiImportacao.RetornoProcessamentoArquivo importa(int grupo, int empresa, int filial, int unidade, string cnpjCpfCodigo, long? idImportacaoEdi, int usuario, int tipoimportacao, System.IO.FileInfo file)
        {
            var retorno = new Model.EdiImportacao.RetornoProcessamentoArquivo();
            // Every outcome, rejections included, ends in a commit; only an exception reaches the
            // rollback in the catch block.
            using (var t = new DAL.Transacao().begin())
            {
                try
                {
                    var repDoc = new DAL.Repositorio.Conhecimento(t);
                    // Names shorter than 44 characters, not counting the extension, are rejected
                    // before any lookup, so the Substring below cannot go out of range.
                    if (System.IO.Path.GetFileNameWithoutExtension(file.Name).Length < 44)
                    {
                        retorno.situacaoArquivo = Model.Enums.SituacaoArquivo.c;
                        retorno.erroImportacao = "Não do nome do arquivo não possui 44 caracteres." + System.Environment.NewLine + "Verificar se o nome do arquivo possui a chave de acesso no início do nome, com 44 caracteres";
                    }
                    else
                    {
                        // Only the first 44 characters are used, so extra text after the key is
                        // ignored. For example, a 44-character key followed by "_assinado.pdf"
                        // yields just the key.
                        var chave = System.IO.Path.GetFileNameWithoutExtension(file.Name).Substring(0, 44);
                        var doc = repDoc.buscarPorChave(chave);
                        if (doc == null)
                        {
                            retorno.situacaoArquivo = Model.Enums.SituacaoArquivo.c;
                            retorno.erroImportacao = "Não foi encontrado o documento com a chave de acesso informada no nome do arquivo." + System.Environment.NewLine + "Verificar se o nome do arquivo possui a chave de acesso no início do nome, com 44 caracteres";
                        }
                        else if ((file.Length / 1024) > long.Parse(Logger.Logger.buscaParametro("TamanhoArquivoComprovante")))
                        {
                            retorno.situacaoArquivo = Model.Enums.SituacaoArquivo.c;
                            retorno.erroImportacao = "Tamanho do arquivo informado maor do que o permitido." + System.Environment.NewLine + "Verificar parâmetro do serviço \"TamanhoArquivoComprovante\", caso seja necessário alterar";
                        }
                        else
                        {
                            // Each key field is read with .Value, so a null field on the found
                            // document throws and ends up in the catch block.
                            this.gravaArquivoBinario(file,
                                               doc.Grupo.Value,
                                               doc.Empresa.Value,
                                               doc.Filial.Value,
                                               doc.Unidade.Value,
                                               doc.DiferenciadorNumeroSequencia.Value,
                                               doc.Serie.Value,
                                               doc.NumeroSequencia.Value,
                                               doc.TipoDocumento.Value);

                            if (retorno.situacaoArquivo == Model.Enums.SituacaoArquivo.ok) retorno.situacaoArquivo = Model.Enums.SituacaoArquivo.i;

                            retorno.grupo = doc.Grupo;
                            retorno.empresa = doc.Empresa;
                            retorno.filial = doc.Filial;
                            retorno.unidade = doc.Unidade;

                            retorno.identificadorIntercambio = file.Name;
                            // The matched document is added to the result so the caller can see
                            // which record the file was linked to.
                            retorno.documento.Add(doc);
                        }
                    }

                    t.commit();
                }
                catch (System.Exception ex)
                {
                    t.rollback();

                    // The message is converted for the result, so callers get a rejected status
                    // and text rather than an exception.
                    Logger.Logger.error(this.ToString(), ex);
                    retorno.situacaoArquivo = Model.Enums.SituacaoArquivo.c;
                    retorno.erroImportacao = Util.ExcesaoTrataMensagem.trataException(ex);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Reads the whole file into memory and inserts it as one binary record keyed by the given
        /// document fields. The repository is created here without the transaction object that
        /// importa uses.
        /// </summary>
        public void gravaArquivoBinario(System.IO.FileInfo file, int grupo, int empresa, int filial, int unidade,
            int diferenciadorNumero, int serie, int numeroSequencia, int tipoDocumento)
        {
            try
            {
                var rep = new DAL.Repositorio.Arquivo.ArquivoBinario();

                byte[] buffer = Util.Arquivo.FileToByteArray(file.FullName);

                var entidade = new Model.Arquivo.ArquivoBinario();
                entidade.id = rep.sequence();
                entidade.dtinc = System.DateTime.Now;
                entidade.grupo = grupo;
                entidade.empresa = empresa;
                entidade.filial = filial;
                entidade.unidade = unidade;
                entidade.diferenciadorNumero = diferenciadorNumero;
                entidade.serie = serie;
                entidade.numeroSequencia = numeroSequencia;
                entidade.tipoDocumento = tipoDocumento;
                entidade.nomeArquivo = System.IO.Path.GetFileNameWithoutExtension(file.Name);
                entidade.extensao = System.IO.Path.GetExtension(file.Name).Replace(".", string.Empty);
                entidade.conteudoArquivo = buffer;
                entidade.tamanho = buffer.Length;
                // Width is first set to the byte count. It is replaced below only when the file
                // loads as an image.
                entidade.largura = buffer.Length;
                try
                {
                    // The extension is compared without its dot and in lower case, so ".PDF" and
                    // "pdf" both skip image loading.
                    if (file.Extension.Replace(".", "").ToLower() != "pdf"
                        && file.Extension.Replace(".", "").ToLower() != "txt")
                    {
                        using (System.Drawing.Image img = System.Drawing.Image.FromFile(file.FullName))
                        {
                            entidade.altura = img.Height;
                            entidade.largura = img.Width;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                entidade.tipoArquivo_id = 105;
                //conexao com o banco de dados
                rep.inserir(entidade);
            }
            catch (System.Exception ex)
            {
                Logger.Logger.error(this.ToString(), ex);
                // The error is logged here and then raised again, so inside importa it causes a
                // rollback.
                throw new System.Exception(ex.Message, ex.InnerException);
            }

        }
    }
}
