/*
 * Holds the address part of an NFS-e as XmlSerializer reads and writes it. Each public property is
 * a plain get/set over its private field and maps to a child element of the same name, in the
 * order declared. The class has no logic or checks of its own.
 */
using System;
using System.Xml.Serialization;

namespace DorleLio.IData
{
    /// <summary>
    /// AnonymousType = true makes the serializer treat this class as the inline type of its parent
    /// element in the given namespace, not as a named schema type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NfseInfNfsePrestadorServicoEndereco
    {

        private string enderecoField;

        /// <summary>
        /// As a ushort, Numero holds only digits from 0 to 65535. Element text that does not parse
        /// into that range makes deserialization throw.
        /// </summary>
        private ushort numeroField;

        private string bairroField;

        /// <summary>
        /// Cidade and Cep are value types, so the serializer always writes them and an unset value
        /// goes out as 0. The string fields are left out when null.
        /// </summary>
        private uint cidadeField;

        private string estadoField;

        private uint cepField;

        /// <remarks/>
        public string Endereco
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

        /// <remarks/>
        public ushort Numero
        {
            get
            {
                return this.numeroField;
            }
            set
            {
                this.numeroField = value;
            }
        }

        /// <remarks/>
        public string Bairro
        {
            get
            {
                return this.bairroField;
            }
            set
            {
                this.bairroField = value;
            }
        }

        /// <remarks/>
        public uint Cidade
        {
            get
            {
                return this.cidadeField;
            }
            set
            {
                this.cidadeField = value;
            }
        }

        /// <remarks/>
        public string Estado
        {
            get
            {
                return this.estadoField;
            }
            set
            {
                this.estadoField = value;
            }
        }

        /// <remarks/>
        public uint Cep
        {
            get
            {
                return this.cepField;
            }
            set
            {
                this.cepField = value;
            }
        }
    }
}
