using Model.Enums.Integracao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Util;

namespace DorleLio
{
    /// <summary>
    /// Parceiros REST que servem as notas não lidas e os transportes em que as agrupam (NorrotroBR, Senior).
    /// A url vem do cadastro de urls, as trocas ficam em XmlIntegracao e os erros são registrados, não lançados.
    /// </summary>
    public abstract class IntegracaoSistemaRest : IntegracaoSistemaExterno
    {
        /// <summary>
        /// O cliente do endpoint, relativo à url, com a autenticação do parceiro.
        /// </summary>
        protected abstract RestCliente criaCliente(string url, HttpVerb verbo, string contentType, string endpoint, string usuario, string senha, string token);

        /// <summary>
        /// O parceiro entrega de uma vez todas as notas não lidas, então não sobram pendentes.
        /// </summary>
        public override bool buscaXMLNotasFiscais(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            try
            {
                var retorno = this.requisita(idCadastro, ambiente, HttpVerb.GET, "application/json", "notasfiscais", usuario, senha, token, null, null);
                if (string.IsNullOrEmpty(retorno))
                {
                    Logger.Logger.debug(this.ToString(), "Nenhuma nota não lida", "");
                    return false;
                }

                var notas = new List<Model.XmlDocumentoEletronico>();
                new BLL.XmlDocumentoEletronico().importaXmlDocumentoEletronicoSEFAZ(Convert.FromBase64String(retorno), ref notas);
                gravaNota(notas, idCadastro, ambiente, grupo, empresa, filial, unidade, cnpj, usuario, senha, token, codigoTransportadora, null);
            }
            catch (Exception ex)
            {
                Logger.Logger.error(this.ToString(), ex);
            }
            return false;
        }

        public override List<Documento> separaNotasPorDocumentos(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            try
            {
                return JsonConvert.DeserializeObject<List<Documento>>(this.requisita(idCadastro, ambiente, HttpVerb.GET, "application/json", "transportes", usuario, senha, token, null, null));
            }
            catch (Exception ex)
            {
                Logger.Logger.error(this.ToString(), ex);
                return new List<Documento>();
            }
        }

        /// <summary>
        /// Envia o conteúdo de cada documento Autorizado e o marca Enviado; sem conteúdo, o documento fica Autorizado.
        /// </summary>
        protected void enviaDocumentos(long idCadastro, Ambiente ambiente, string usuario, string senha, string token, string contentType, string endpoint, Func<Model.Integracao.DocumentoIntegracao, string> conteudo)
        {
            try
            {
                var bll = new BLL.Integracao.DocumentoIntegracao();
                foreach (var documento in bll.buscarPorTipo(idCadastro, Situacao.Autorizado))
                {
                    var dados = conteudo(documento);
                    if (dados == null)
                    {
                        Logger.Logger.debug(this.ToString(), "Documento sem o arquivo a enviar", documento.chaveAcesso);
                        continue;
                    }

                    this.requisita(idCadastro, ambiente, HttpVerb.POST, contentType, endpoint, usuario, senha, token, documento.chaveAcesso, dados);
                    documento.situacao = Situacao.Enviado;
                    bll.atualizaDocumento(documento);
                }
            }
            catch (Exception ex)
            {
                Logger.Logger.error(this.ToString(), ex);
            }
        }

        /// <summary>
        /// Faz a chamada à url do cadastro e registra a troca em XmlIntegracao.
        /// </summary>
        private string requisita(long idCadastro, Ambiente ambiente, HttpVerb verbo, string contentType, string endpoint, string usuario, string senha, string token, string chaveAcesso, string dados)
        {
            var url = new BLL.Integracao.Url().buscar(idCadastro, TipoUrl.RegistrosConhecimentosTransporte, ambiente);
            var rest = this.criaCliente(url.url, verbo, contentType, endpoint, usuario, senha, token);
            if (chaveAcesso != null)
            {
                rest.parametros.Add(new RestParametro("chaveAcesso", chaveAcesso, TipoParametro.PathSegment));
            }
            rest.postDados = dados;
            var retorno = rest.MakeRequest().retorno;

            new BLL.Integracao.XmlIntegracao().inserir(new Model.Integracao.XmlIntegracao
            {
                idCadastroIntegracao_id = idCadastro,
                dtinc = DateTime.Now,
                tipoXmlEnvio = verbo == HttpVerb.POST ? TipoXmlEnvio.DocumentoGerado : TipoXmlEnvio.EnvioXml,
                xmlEnvio = dados ?? endpoint,
                xmlRetorno = retorno
            });
            return retorno;
        }
    }
}
