/*
 * Stores uploaded NFS-e files and later classifies one by its id. It parses the stored XML and
 * sets situacao to 2 when an InfNfse element in the listed namespace has a Numero child, and to 3
 * otherwise. Insert has to run first, because ImportarXml reads the row back with Single.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace BLL.Integracao
{
    public class XmlImportacaoNfse
    {
        private static readonly XNamespace tiposComplexos = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd";

        private readonly DAL.Repositorio.Repositorio repositorio = new DAL.Repositorio.Repositorio();

        public long Insert(Model.Integracao.XmlImportacaoNfse model)
        {
            return this.repositorio.inserir(model).id;
        }

        /// <summary>
        /// Situação 2 quando o arquivo traz uma NFS-e (InfNfse com o seu Numero), 3 quando não.
        /// </summary>
        public void ImportarXml(long id)
        {
            var model = this.repositorio.consultar<Model.Integracao.XmlImportacaoNfse>("select * from xmlimportacaonfse where id = @p0", id).Single();
            // Set before parsing so both the no-NFS-e case and a parse failure end as 3.
            model.situacao = 3;
            try
            {
                // InfNfse may be at any depth, but Numero must be its direct child. Elements in
                // any other namespace do not count.
                if (XDocument.Parse(model.xmlArquivo).Descendants(tiposComplexos + "InfNfse").Elements(tiposComplexos + "Numero").Any())
                {
                    model.situacao = 2;
                }
                else
                {
                    Logger.Logger.debug(this.ToString(), "O arquivo não contém uma NFS-e: " + model.nomeArquivo, "");
                }
            }
            catch (XmlException e)
            {
                // Only XmlException is caught: situacao stays 3 and the row is still updated.
                // Other exceptions, such as a null xmlArquivo, propagate and skip the update.
                Logger.Logger.error(this.ToString(), new Exception("O arquivo não é um XML válido: " + model.nomeArquivo, e));
            }
            this.repositorio.atualizar(model);
        }
    }
}
