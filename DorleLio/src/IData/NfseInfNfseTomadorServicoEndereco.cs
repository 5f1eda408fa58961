using System;
using System.Xml.Serialization;

namespace DorleLio.IData
{
    /// <summary>
    /// Maps the address block of the service taker, which has the same elements as the provider's.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NfseInfNfseTomadorServicoEndereco : NfseInfNfsePrestadorServicoEndereco
    {
    }
}
