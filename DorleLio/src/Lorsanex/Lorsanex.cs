/*
 * Connects to the Lorsanex SOAP service through the generated wsDadosTransportes proxy. Both calls
 * look up the endpoint URL by cadastro and environment and send the MD5-hashed password.
 * buscaXMLNotasFiscais pulls unread invoices as a byte batch, logs the exchange, imports the batch
 * into a list and hands it to gravaNota. After that it acknowledges the protocol with
 * RegistrarDadosLidos. enviaXMLDocumentoGerado reports each authorised transport document, logs
 * each exchange and marks accepted documents Enviado. The PDF and document-splitting overrides do
 * nothing.
 */
using DorleLio.LorsanexWS;
using BLL.Integracao;
using Logger;
using Model;
using Model.Enums.Integracao;
using Model.Integracao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Util;

namespace DorleLio.Lorsanex
{
    /// <summary>
    /// Integration with the Lorsanex transport web service: pulls unread invoices and reports
    /// authorised transport documents.
    /// </summary>
    public class Lorsanex : IntegracaoSistemaExterno
    {
        /// <summary>
        /// Busca os XMLs das notas fiscais não lidas
        /// </summary>
        public override bool buscaXMLNotasFiscais(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            // False unless the service answers code "1" and the batch is imported; an exception
            // caught and logged also returns false.
            bool retorno = false;

            try
            {
                byte[] ConteudoRetorno = null;
                string Protocolo = null;

                // The URL of type RegistrosConhecimentosTransporte serves both this read and the
                // send in enviaXMLDocumentoGerado.
                Model.Integracao.Url url = new BLL.Integracao.Url().buscar(idCadastro, TipoUrl.RegistrosConhecimentosTransporte, ambiente);

                DadosAutenticacao dadosAutenticacao = new DadosAutenticacao
                {
                    Usuario = usuario,
                    Senha = MD5Hash(senha),
                    CodTransportadora = codigoTransportadora
                };

                // Timeout is in milliseconds, so 600000 allows ten minutes per call.
                var lorsanexDados = new LorsanexWS.wsDadosTransportes()
                {
                    Url = url.url,
                    Timeout = 600000,
                };

                // Fills ConteudoRetorno and Protocolo through out parameters. The returned message
                // carries only the status code and text.
                MensagemRetorno retornoWS = lorsanexDados.ObterNotasFiscaisNaoLidas(dadosAutenticacao, out ConteudoRetorno, out Protocolo);

                // The log record is built here but saved only once both checks below pass. An
                // empty batch or missing protocol leaves no record.
                Model.Integracao.XmlIntegracao integracao = new Model.Integracao.XmlIntegracao();
                integracao.xmlEnvio = Serializacao.Serialize(dadosAutenticacao).OuterXml;
                integracao.dtinc = DateTime.Now;
                integracao.idCadastroIntegracao_id = idCadastro;
                integracao.mensagem = retornoWS.Mensagem;
                integracao.protocolo = Protocolo;
                integracao.xmlRetorno = Serializacao.Serialize(retornoWS).OuterXml;
                integracao.tipoXmlEnvio = TipoXmlEnvio.EnvioXml;
                retorno = retornoWS.Codigo == "1";

                // Code "0" passes with retorno false and still imports any content. Any other code
                // except "1" becomes an exception, which the catch logs before returning false.
                if (retornoWS.Codigo != "0" && retornoWS.Codigo != "1")
                    throw new Exception(retornoWS.Mensagem);

                if (ConteudoRetorno.Length == 0)
                {
                    Logger.Logger.debug(this.ToString(), "Arquivo de documentos vazio", "");
                    return retorno;
                }

                // Only the empty string is checked here.
                if (Protocolo == "")
                {
                    Logger.Logger.debug(this.ToString(), "Protocolo não informado pela Lorsanex", "");
                    return retorno;
                }

                new BLL.Integracao.XmlIntegracao().inserir(integracao);

                List<Model.XmlDocumentoEletronico> xmlCtes = new List<Model.XmlDocumentoEletronico>();

                // The importer parses the raw bytes and adds the documents to xmlCtes through the
                // ref parameter.
                new BLL.XmlDocumentoEletronico().importaXmlDocumentoEletronicoSEFAZ(ConteudoRetorno, ref xmlCtes);

                gravaNota(xmlCtes, idCadastro, ambiente, grupo, empresa, filial, unidade, cnpj, usuario, senha, token, codigoTransportadora, Protocolo);

                // Acknowledges the protocol only after gravaNota returns. An exception in the
                // import or the save skips this call, and the result of the acknowledgement is not
                // checked.
                lorsanexDados.RegistrarDadosLidos(dadosAutenticacao, Protocolo);
            }
            catch (Exception ex)
            {
                Logger.Logger.error(this.ToString(), ex);
                retorno = false;
            }

            return retorno;
        }

        /// <summary>
        /// No caso da Lorsanex envia apenas o XML do CTe, não chama este método
        /// </summary>
        public override void enviaPDFDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            // Empty on purpose: for this service only the CTe XML is sent.
            return;
        }

        /// <summary>
        /// Envia os XMLs da CTe gerado
        /// </summary>
        public override void enviaXMLDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {

            try
            {
                Model.Integracao.Url url = new BLL.Integracao.Url().buscar(idCadastro, TipoUrl.RegistrosConhecimentosTransporte, ambiente);

                DadosAutenticacao dadosAutenticacao = new DadosAutenticacao
                {
                    Usuario = usuario,
                    Senha = MD5Hash(senha),
                    CodTransportadora = codigoTransportadora
                };

                var lorsanexDados = new LorsanexWS.wsDadosTransportes()
                {
                    Url = url.url,
                    Timeout = 600000,
                };

                BLL.Integracao.DocumentoIntegracao documentoNegocio = new BLL.Integracao.DocumentoIntegracao();

                // Only Autorizado documents that have a plate, a value above 0 and an
                // authorisation date are sent. The .Value calls in the request depend on this
                // filter.
                List<Model.Integracao.DocumentoIntegracao> documentos = documentoNegocio.buscarPorTipo(idCadastro, Situacao.Autorizado).Where(x => !string.IsNullOrEmpty(x.placa) && x.valor > 0 && x.dtAutorizacao.HasValue).ToList();

                foreach (var documento in documentos)
                {
                    // Only the first composition key is sent; a document with none is skipped and
                    // stays Autorizado.
                    DocumentoIntegracaoComposicao composicao = documentoNegocio.buscarComposicao(documento.id).FirstOrDefault();
                    if (composicao == null)
                        continue;

                    // The composition key goes first, then the document's own key. The date is
                    // formatted as day/month/year with 24-hour time.
                    var retorno = lorsanexDados.RegistrarConhecimentoTransporte(dadosAutenticacao, composicao.chaveAcesso, documento.chaveAcesso, documento.dtAutorizacao.Value.ToString("dd/MM/yyyy HH:mm"), documento.placa, documento.valor.Value);

                    // A log record is written for every attempt, whatever code the service
                    // returns.
                    Model.Integracao.XmlIntegracao xml = new Model.Integracao.XmlIntegracao();
                    xml.xmlEnvio = Serializacao.Serialize(dadosAutenticacao).OuterXml;
                    xml.dtinc = DateTime.Now;
                    xml.idCadastroIntegracao_id = idCadastro;
                    xml.mensagem = retorno.Mensagem;
                    xml.xmlRetorno = Serializacao.Serialize(retorno).OuterXml;
                    xml.tipoXmlEnvio = TipoXmlEnvio.DocumentoGerado;

                    new BLL.Integracao.XmlIntegracao().inserir(xml);

                    // Marked Enviado, once the service accepts it with code "1", so the next run,
                    // which selects only Autorizado, does not send it again.
                    if (retorno.Codigo == "1")
                    {
                        documento.situacao = Model.Enums.Integracao.Situacao.Enviado;
                        documentoNegocio.atualizaDocumento(documento);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Logger.error(this.ToString(), ex);
            }
        }

        /// <summary>
        /// No caso da Lorsanex não separa notas por documentos, retorna lista vazia
        /// </summary>
        public override List<Documento> separaNotasPorDocumentos(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            // Returns a new empty list, never null, so callers can iterate it without checks.
            return new List<Documento>();
        }

        /// <summary>
        /// Gera o hash md5 da senha
        /// </summary>
        public static string MD5Hash(string text)
        {
            // The text is read as ASCII, so any character outside ASCII is encoded as '?' before
            // hashing.
            MD5 md5 = new MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            StringBuilder strBuilder = new StringBuilder();

            // MD5 yields 16 bytes, and "x2" turns each into two lowercase hex digits. A byte of 10
            // becomes "0a", so the result is always 32 characters.
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }
    }
}
