using Model.Enums.Integracao;
using Util;

namespace DorleLio.NorrotroBR
{
    /// <summary>
    /// Integração com a NorrotroBR: o token do cadastro é o primeiro segmento do caminho, e volta a ela o XML
    /// do CT-e gerado.
    /// </summary>
    public class NorrotroBR : IntegracaoSistemaRest
    {
        protected override RestCliente criaCliente(string url, HttpVerb verbo, string contentType, string endpoint, string usuario, string senha, string token)
        {
            var rest = new RestCliente(url, verbo, contentType, "{token}/" + endpoint);
            rest.parametros.Add(new RestParametro("token", token, TipoParametro.PathSegment));
            return rest;
        }

        /// <summary>
        /// Envia o XML guardado do CT-e de cada documento Autorizado.
        /// </summary>
        public override void enviaXMLDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            var bll = new BLL.XmlDocumentoEletronico();
            this.enviaDocumentos(idCadastro, ambiente, usuario, senha, token, "application/xml", "conhecimentos", documento => bll.buscar(documento.chaveAcesso)?.xml);
        }

        /// <summary>
        /// A NorrotroBR recebe só o XML do CT-e.
        /// </summary>
        public override void enviaPDFDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
        }
    }
}
