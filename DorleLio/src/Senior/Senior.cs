using Model.Enums.Integracao;
using System;
using Util;

namespace DorleLio.Senior
{
    /// <summary>
    /// Integração com a Senior: entra com o usuário e a senha do cadastro, e volta a ela o PDF do documento gerado.
    /// </summary>
    public class Senior : IntegracaoSistemaRest
    {
        protected override RestCliente criaCliente(string url, HttpVerb verbo, string contentType, string endpoint, string usuario, string senha, string token)
        {
            var rest = new RestCliente(url, verbo, contentType, endpoint);
            rest.login(usuario, senha);
            return rest;
        }

        /// <summary>
        /// Envia, em base64, o PDF guardado de cada documento Autorizado.
        /// </summary>
        public override void enviaPDFDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            var bll = new BLL.Integracao.DocumentoIntegracao();
            this.enviaDocumentos(idCadastro, ambiente, usuario, senha, token, "text/plain", "comprovantes/{chaveAcesso}", documento =>
            {
                var pdf = bll.buscarPDF(documento);
                return pdf == null ? null : Convert.ToBase64String(pdf);
            });
        }

        /// <summary>
        /// A Senior recebe só o PDF.
        /// </summary>
        public override void enviaXMLDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
        }
    }
}
