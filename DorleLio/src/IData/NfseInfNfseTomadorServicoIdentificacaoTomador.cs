/*
 * Shapes for XML serialization of the taker identification in an NFS-e. The identification holds a
 * nested CpfCnpj element plus a municipal registration. The nested type carries both a Cnpj and a
 * Cpf string, because a taker may be identified by either. The values are stored unchecked, so
 * both, one or neither may be set. XmlSerializer writes only the ones that are not null.
 */
using System;
using System.Xml.Serialization;

namespace DorleLio.IData
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NfseInfNfseTomadorServicoIdentificacaoTomador
    {

        /// <summary>
        /// Null when the CpfCnpj element is absent, so callers must check it before reading Cnpj or
        /// Cpf.
        /// </summary>
        private NfseInfNfseTomadorServicoIdentificacaoTomadorCpfCnpj cpfCnpjField;

        private string inscricaoMunicipalField;

        /// <remarks/>
        public NfseInfNfseTomadorServicoIdentificacaoTomadorCpfCnpj CpfCnpj
        {
            get
            {
                return this.cpfCnpjField;
            }
            set
            {
                this.cpfCnpjField = value;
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

    /// <summary>
    /// Uses the same namespace and anonymous typing as its parent, so it serializes as an inline
    /// child element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NfseInfNfseTomadorServicoIdentificacaoTomadorCpfCnpj
    {

        /// <summary>
        /// Left null when the taker is identified by CPF.
        /// </summary>
        private string cnpjField;

        /// <summary>
        /// Left null when the taker is identified by CNPJ.
        /// </summary>
        private string cpfField;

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
        public string Cpf
        {
            get
            {
                return this.cpfField;
            }
            set
            {
                this.cpfField = value;
            }
        }
    }
}
