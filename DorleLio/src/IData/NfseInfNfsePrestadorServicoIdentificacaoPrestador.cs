/*
 * Shape for XML serialization of the provider identification in an NFS-e: a CNPJ and a municipal
 * registration, both as text in the listed namespace. The properties are plain field-backed values
 * with no checks.
 */
using System;
using System.Xml.Serialization;

namespace DorleLio.IData
{
    /// <summary>
    /// AnonymousType maps the class to an inline element type instead of a named schema type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NfseInfNfsePrestadorServicoIdentificacaoPrestador
    {

        /// <summary>
        /// Kept as a string, so leading zeros survive.
        /// </summary>
        private string cnpjField;

        private string inscricaoMunicipalField;

        /// <remarks/>
        public string Cnpj
        {
            get
            {
                return this.cnpjField;
            }
            set
            {
                this.cnpjField = value;
            }
        }

        /// <remarks/>
        public string InscricaoMunicipal
        {
            get
            {
                return this.inscricaoMunicipalField;
            }
            set
            {
                this.inscricaoMunicipalField = value;
            }
        }
    }
}
