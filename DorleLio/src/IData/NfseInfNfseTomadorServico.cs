using System;
using System.Xml.Serialization;

namespace DorleLio.IData
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NfseInfNfseTomadorServico
    {

        /// <summary>
        /// Nested types are serialized as nested elements. A null reference here or in
        /// enderecoField leaves that element out, and code reading these properties after
        /// deserialization must allow for null.
        /// </summary>
        private NfseInfNfseTomadorServicoIdentificacaoTomador identificacaoTomadorField;

        private string razaoSocialField;

        private NfseInfNfseTomadorServicoEndereco enderecoField;

        /// <remarks/>
        public NfseInfNfseTomadorServicoIdentificacaoTomador IdentificacaoTomador
        {
            get
            {
                return this.identificacaoTomadorField;
            }
            set
            {
                this.identificacaoTomadorField = value;
            }
        }

        /// <remarks/>
        public string RazaoSocial
        {
            get
            {
                return this.razaoSocialField;
            }
            set
            {
                this.razaoSocialField = value;
            }
        }

        /// <remarks/>
        public NfseInfNfseTomadorServicoEndereco Endereco
        {
            get
            {
                return this.enderecoField;
            }
            set
            {
                this.enderecoField = value;
            }
        }
    }
}
