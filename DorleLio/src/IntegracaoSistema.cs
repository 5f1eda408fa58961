/*
 * Drives document integration with several external systems, making one pass for each registration
 * returned by CadastroIntegracao.buscar. execute picks an IntegracaoSistemaExterno subclass from
 * the registration's type and calls it in a fixed order. It downloads invoices until none are
 * pending, groups them into pre-documents, imports invoice XML for pre-documents that have a
 * plate, then sends the generated XML and PDF. The abstract base owns the shared middle steps and
 * the gravaNota helper, and subclasses supply the download, grouping and sending steps. Documento
 * carries one group of invoice access keys, with its carrier CNPJ, from the grouping step to
 * gravaPreDocumento.
 */
using DorleLio.Lorsanex;
using DorleLio.IData;
using DorleLio.NorrotroBR;
using DorleLio.Senior;
using Logger;
using Model;
using Model.Enums.Integracao;
using Model.Integracao;
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using Enums = Model.Enums;

namespace DorleLio
{
    public class IntegracaoSistema
    {
        public void execute()
        {
            var bll = new BLL.Integracao.CadastroIntegracao();
            // Each registration has its own try, so an exception in any step is logged and the
            // loop moves on to the next registration. The remaining steps for the failed
            // registration are skipped.
            foreach (var cadastroIntegracao in bll.buscar())
            {
                try
                {
                    IntegracaoSistemaExterno integracao = verificaSistemaExterno(cadastroIntegracao.tipoIntegracao);
                    // A type with no matching subclass yields null, and that registration is
                    // skipped without any log entry.
                    if (integracao != null)
                    {
                        var pendente = false;
                        // buscaXMLNotasFiscais returns true while more remains, so it is called
                        // again with the same arguments until it returns false.
                        do
                        {
                            pendente = integracao.buscaXMLNotasFiscais(cadastroIntegracao.id, cadastroIntegracao.ambiente,
                                                                       cadastroIntegracao.grupo, cadastroIntegracao.empresa,
                                                                       cadastroIntegracao.filial, cadastroIntegracao.unidade,
                                                                       cadastroIntegracao.cnpj, cadastroIntegracao.usuario,
                                                                       cadastroIntegracao.senha, cadastroIntegracao.token,
                                                                       cadastroIntegracao.codigoTransportadora);
                        } while (pendente);

                        integracao.gravaPreDocumento(cadastroIntegracao.id, cadastroIntegracao.ambiente, cadastroIntegracao.grupo,
                             cadastroIntegracao.empresa, cadastroIntegracao.filial, cadastroIntegracao.unidade,
                             cadastroIntegracao.cnpj, cadastroIntegracao.usuario, cadastroIntegracao.senha,
                             cadastroIntegracao.token, cadastroIntegracao.codigoTransportadora);

                        // gerarDocumento has no catch of its own, unlike the step before it. An
                        // import failure therefore ends this registration's pass here, and the XML
                        // and PDF are not sent in that run.
                        integracao.gerarDocumento(cadastroIntegracao.id, cadastroIntegracao.ambiente);

                        integracao.enviaXMLDocumentoGerado(cadastroIntegracao.id, cadastroIntegracao.ambiente,
                            cadastroIntegracao.grupo, cadastroIntegracao.empresa, cadastroIntegracao.filial,
                            cadastroIntegracao.unidade, cadastroIntegracao.cnpj, cadastroIntegracao.usuario,
                            cadastroIntegracao.senha, cadastroIntegracao.token, cadastroIntegracao.codigoTransportadora);

                        integracao.enviaPDFDocumentoGerado(cadastroIntegracao.id, cadastroIntegracao.ambiente,
                            cadastroIntegracao.grupo, cadastroIntegracao.empresa, cadastroIntegracao.filial,
                            cadastroIntegracao.unidade, cadastroIntegracao.cnpj, cadastroIntegracao.usuario,
                            cadastroIntegracao.senha, cadastroIntegracao.token, cadastroIntegracao.codigoTransportadora);

                    }
                }
                catch (Exception e)
                {
                    Logger.Logger.error(this.ToString(), e);
                }
            }
        }

        /// <summary>
        /// Maps four integration types to a new adapter instance on each call. Any other value
        /// returns null.
        /// </summary>
        public IntegracaoSistemaExterno verificaSistemaExterno(Model.Enums.Integracao.TipoIntegracao codigo)
        {
            switch (codigo)
            {
                case Model.Enums.Integracao.TipoIntegracao.NorrotroBR:
                    return new NorrotroBR.NorrotroBR();


                case Model.Enums.Integracao.TipoIntegracao.Lorsanex:
                    return new Lorsanex.Lorsanex();

                case Model.Enums.Integracao.TipoIntegracao.Senior:
                    return new Senior.Senior();

                case Model.Enums.Integracao.TipoIntegracao.IData:
                    return new IData.IData();

                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Classe abstrata, que implementa os métodos importar e exportar dados.
    /// </summary>
    public abstract class IntegracaoSistemaExterno
    {
        /// <summary>
        /// Subclasses implement the download, grouping and sending steps. The bool from
        /// buscaXMLNotasFiscais tells execute whether to call it again.
        /// </summary>
        public abstract bool buscaXMLNotasFiscais(long idCadastro, Model.Enums.Integracao.Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora);
        public abstract void enviaXMLDocumentoGerado(long idCadastro, Model.Enums.Integracao.Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora);
        public abstract void enviaPDFDocumentoGerado(long idCadastro, Model.Enums.Integracao.Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora);

        public abstract List<Documento> separaNotasPorDocumentos(long idCadastro, Model.Enums.Integracao.Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora);

        //Após as notas baixadas, agrupa-as em documentos xml.
        public void gravaPreDocumento(long idCadastro, Model.Enums.Integracao.Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            try
            {
                // The grouping and the insert loop share one try, so an exception stops the
                // remaining groups, while pre-documents already inserted stay saved.
                var docsImportar = separaNotasPorDocumentos(idCadastro, ambiente, grupo, empresa, filial, unidade, cnpj, usuario, senha, token, codigoTransportadora);

                var bll = new BLL.Integracao.DocumentoIntegracao();
                var bllFilial = new BLL.Filial();
                foreach (var doc in docsImportar)
                {
                    var model = new Model.Integracao.DocumentoIntegracao();
                    model.dtinc = DateTime.Now;
                    model.idCadastroIntegracao_id = idCadastro;
                    model.situacao = Enums.Integracao.Situacao.Aguardando;
                    // Each pre-document is a waiting CTe. Each access key below becomes a waiting
                    // NFe composition row that links back to it through idDocumentoIntegracao and
                    // is inserted together with it.
                    model.tipoDocumento = (int)Enums.Integracao.TipoDocumento.CTe;

                    // Group, company and branch come from the Filial found by the group's carrier
                    // CNPJ, not from the arguments; only unidade comes from the arguments. If no
                    // Filial is returned, the field access throws and the catch below ends the
                    // loop.
                    var emp = bllFilial.buscarFilial(doc.cnpjTransportadora);
                    model.grupo = emp.grupo;
                    model.empresa = emp.empresa_id;
                    model.filial = emp.codigo;
                    model.unidade = unidade;

                    // A Documento with an empty key list is still inserted, with no composition
                    // rows.
                    foreach (var composicao in doc.chaveAcesso)
                    {
                        var docComp = new DocumentoIntegracaoComposicao();
                        docComp.idDocumentoIntegracao = model;
                        docComp.situacao = Enums.Integracao.Situacao.Aguardando;
                        docComp.tipoDocumento = (int)Enums.Integracao.TipoDocumento.NFe;
                        docComp.chaveAcesso = composicao;
                        model.documentoIntegracaoComposicao_idDocumento.Add(docComp);
                    }

                    bll.inserir(model);
                }
            }
            catch (Exception e)
            {
                Logger.Logger.error(this.ToString(), e);
            }

        }

        //Busca os predocumentos aguardando, com placa informada, e importa os XML das notas que os compõem.
        public void gerarDocumento(long idCadastro, Model.Enums.Integracao.Ambiente ambiente)
        {
            var bll = new BLL.Integracao.DocumentoIntegracao();
            // Only this registration's waiting pre-documents that already have a plate are
            // imported. Those without a plate stay waiting and are queried again on every later
            // run.
            var lstDocs = bll.buscarPorTipo(idCadastro, Enums.Integracao.Situacao.Aguardando).Where(x => x.placa != null).ToList();
            foreach (var doc in lstDocs)
            {
                var lstNfes = bll.buscarComposicao(doc.id);
                foreach (var nfe in lstNfes)
                {
                    // Each invoice key is imported as a CTe. The pre-document's branch and unit
                    // are passed twice, and its differentiator, series and number are passed after
                    // the three flags.
                    bll.importaXML(doc.grupo, doc.empresa, doc.filial, doc.unidade, (int)Enums.Integracao.TipoDocumento.CTe, nfe.chaveAcesso, true, false, true, doc.filial, doc.unidade, doc.diferenciadorNumero, doc.serie, doc.numero, null);
                }
            }
        }

        /// <summary>
        /// Processa as notas e as grava.
        /// </summary>
        protected void gravaNota(List<XmlDocumentoEletronico> nfes, long idCadastro, Model.Enums.Integracao.Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora, string protocolo)
        {
            var bll = new BLL.Integracao.NotaFiscalBaixada();
            foreach (var nfe in nfes)
            {
                //Verifica se já existe a nota.
                if (bll.buscarPorChave(nfe.ChaveAcesso) == null)
                {

                    // Keys already found by buscarPorChave are skipped, so downloading the same
                    // invoice again adds no second row. New rows start waiting and store the
                    // single protocol passed in for the whole list.
                    var model = new Model.Integracao.NotaFiscalBaixada();
                    model.idCadastroIntegracao_id = idCadastro;
                    model.dtinc = DateTime.Now;
                    model.situacao = Enums.Integracao.Situacao.Aguardando;
                    model.chaveAcesso = nfe.ChaveAcesso;
                    model.numeroNotaFiscal = nfe.numeroDocumento;
                    model.protocolo = protocolo;

                    bll.inserir(model);
                }
            }
        }
    }

    public class Documento
    {
        public Documento()
        {
            // The list starts empty, so grouping code can add keys directly, and the loop in
            // gravaPreDocumento can run over a document that got no keys.
            this.chaveAcesso = new List<string>();
        }
        public string numeroTransporte { get; set; }
        public string numeroEtapa { get; set; }
        public string cnpjTransportadora { get; set; }
        public List<string> chaveAcesso { get; set; }
    }
}
