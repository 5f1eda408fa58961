/*
 * Pulls XML files from a remote directory through Util.FTPHelper and stores each one for import,
 * and declares XmlSerializer classes that map service-invoice documents. buscaXMLNotasFiscais
 * finds the integration record by id and the record's reception URL for the given ambiente. It
 * then lists the directory with the record's own credentials and port. For each name ending in
 * .xml it downloads the content, inserts an XmlImportacaoNfse row and at once asks the business
 * layer to import that row by id. The serializer classes nest as ConsultarNfseRpsResposta,
 * CompNfse, Nfse, InfNfse and its service, provider and taker parts, while the resPedido classes
 * map service detail and totals without a namespace of their own.
 */
using BLL.Integracao;
using Logger;
using Model;
using Model.Enums.Integracao;
using Model.Integracao;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DorleLio.IData
{
    /// <summary>
    /// Integration adapter over IntegracaoSistemaExterno in which only the XML fetch does any work;
    /// the two send overrides are empty and the split override returns null.
    /// </summary>
    public class IData : IntegracaoSistemaExterno
    {
        /// <summary>
        /// Returns false on every path, after a full import as well as after an error, so outcomes
        /// show only in the inserted rows and in the log. grupo, empresa, filial, unidade, cnpj,
        /// usuario, senha, token and codigoTransportadora are not read; connection data comes from
        /// the stored cadastro instead.
        /// </summary>
        public override bool buscaXMLNotasFiscais(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            var _cadastroIntegracao = new BLL.Integracao.CadastroIntegracao();
            Model.Integracao.CadastroIntegracao cadastro = null;

            var _url = new BLL.Integracao.Url();
            Model.Integracao.Url url = null;
            try
            {
                // buscar() loads the integration records and this filters them in memory by id; an
                // unknown id leaves cadastro null, which leads to the exception in the else
                // branch.
                cadastro = _cadastroIntegracao.buscar().Where(r => r.id == idCadastro).FirstOrDefault();

                if (cadastro != null)
                {
                    // Only the ProducaoRecepcao URL type is requested, passed together with the
                    // caller's ambiente; a null result or an empty url string stops the run before
                    // any connection is opened.
                    url = _url.buscar(idCadastro, Model.Enums.Integracao.TipoUrl.ProducaoRecepcao, ambiente);
                    if (url == null || string.IsNullOrEmpty(url.url))
                    {
                        // Both exceptions thrown here are raised inside the try, so the catch
                        // below logs them and neither one reaches the caller.
                        throw new Exception(string.Format("Não foi possível identificar a URL da Integração {0}.", idCadastro));
                    }
                }
                else
                {
                    throw new Exception(string.Format("Não poi possível localizar uma integração com o código {0}.", idCadastro));
                }

                // The helper gets url.url as its address plus the record's usuario, senha and
                // porta, not the method's own usuario and senha parameters.
                var _FTPHelper = new Util.FTPHelper(url.url, cadastro.usuario, cadastro.senha, cadastro.porta);

                var listaDir = _FTPHelper.listarArquivos();

                foreach (string item in listaDir)
                {

                    // Takes the name's bytes under Encoding.Default and decodes them as UTF-8.
                    // When the listing was decoded with a single-byte code page, a UTF-8 name
                    // containing ç arrives as the two characters Ã§, and this round trip turns
                    // them back into ç; where Encoding.Default is already UTF-8 the name passes
                    // through unchanged.
                    var bytes = Encoding.Default.GetBytes(item);
                    var _convertido = Encoding.UTF8.GetString(bytes);

                    // Removes carriage returns and line feeds anywhere in the name, so an entry
                    // listed as a.xml followed by \r still passes the extension check and is
                    // downloaded and stored under the clean name.
                    _convertido = _convertido.Replace("\r", string.Empty).Replace("\n", string.Empty);

                    // EndsWith here is case-sensitive, so A.XML is skipped; entries without the
                    // suffix are passed over without any log entry.
                    if (_convertido.EndsWith(".xml"))
                    {
                        // Any exception from here on ends the whole loop: files handled earlier
                        // stay inserted and imported, and later files are left on the server for
                        // the next run.
                        var resultado = _FTPHelper.download(_convertido);

                        Model.Integracao.XmlImportacaoNfse _XmlImportacaoNfse = new Model.Integracao.XmlImportacaoNfse();
                        // dtinc is local time, and situacao is set to 1 for every new row.
                        _XmlImportacaoNfse.dtinc = DateTime.Now;
                        _XmlImportacaoNfse.idCadastroIntegracao_id = idCadastro;
                        _XmlImportacaoNfse.nomeArquivo = _convertido;
                        _XmlImportacaoNfse.situacao = 1;
                        _XmlImportacaoNfse.xmlArquivo = resultado;

                        // A fresh business object is created for each file. ImportarXml receives
                        // only the id returned by Insert, so the row has to be inserted before the
                        // import call.
                        BLL.Integracao.XmlImportacaoNfse _BLLXmlImportacaoNfse = new BLL.Integracao.XmlImportacaoNfse();
                        var _id = _BLLXmlImportacaoNfse.Insert(_XmlImportacaoNfse);

                        // The import runs synchronously inside the loop, so a failure while
                        // importing one file also stops every remaining file.
                        _BLLXmlImportacaoNfse.ImportarXml(_id);
                    }
                }
            }
            catch (Exception ex)
            {

                // Every failure, whether in lookup, connection, listing, download, insert or
                // import, is logged once under this object's ToString() text and then swallowed.
                Logger.Logger.error(this.ToString(), ex);
            }

            return false;
        }

        /// <summary>
        /// Does nothing for any argument; no PDF is sent and no error is raised.
        /// </summary>
        public override void enviaPDFDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
        }

        /// <summary>
        /// Does nothing for any argument; no XML is sent and no error is raised.
        /// </summary>
        public override void enviaXMLDocumentoGerado(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
        }
        /// <summary>
        /// Returns null rather than an empty list, so a caller iterating the result has to check
        /// for null first.
        /// </summary>
        public override List<Documento> separaNotasPorDocumentos(long idCadastro, Ambiente ambiente, int grupo, int empresa, int filial, int unidade, string cnpj, string usuario, string senha, string token, string codigoTransportadora)
        {
            return null;
        }
    }

    /// <summary>
    /// Serializer shape for one service detail line. Its XmlType sets no Namespace, so its elements
    /// fall back to the serializer's default namespace, unlike the Nfse classes below that pin
    /// theirs. All members are value types with no Specified companions, so an absent element and
    /// an explicit 0 both read as 0.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class resPedidoNFSeNFSeInfNFSeDetServ
    {

        /// <summary>
        /// ushort holds 0 to 65535, and leading zeros do not survive: 0107 reads as 107 and is
        /// written back as 107.
        /// </summary>
        private ushort cServField;

        private string xServField;

        private string uTribField;

        /// <summary>
        /// Decimals follow XML number rules, so 1500.00 reads as 1500.00 and keeps its scale when
        /// written back, while a comma form such as 1500,00 makes deserialization throw.
        /// </summary>
        private decimal qTribField;

        private decimal vUnitField;

        private decimal vServField;

        private decimal vDescField;

        private decimal vBCISSField;

        private decimal pISSField;

        private decimal vISSField;

        private decimal vRedField;

        public ushort cServ
        {
            get
            {
                return this.cServField;
            }
            set
            {
                this.cServField = value;
            }
        }

        public string xServ
        {
            get
            {
                return this.xServField;
            }
            set
            {
                this.xServField = value;
            }
        }

        public string uTrib
        {
            get
            {
                return this.uTribField;
            }
            set
            {
                this.uTribField = value;
            }
        }

        public decimal qTrib
        {
            get
            {
                return this.qTribField;
            }
            set
            {
                this.qTribField = value;
            }
        }

        public decimal vUnit
        {
            get
            {
                return this.vUnitField;
            }
            set
            {
                this.vUnitField = value;
            }
        }

        public decimal vServ
        {
            get
            {
                return this.vServField;
            }
            set
            {
                this.vServField = value;
            }
        }

        public decimal vDesc
        {
            get
            {
                return this.vDescField;
            }
            set
            {
                this.vDescField = value;
            }
        }

        public decimal vBCISS
        {
            get
            {
                return this.vBCISSField;
            }
            set
            {
                this.vBCISSField = value;
            }
        }

        public decimal pISS
        {
            get
            {
                return this.pISSField;
            }
            set
            {
                this.pISSField = value;
            }
        }

        public decimal vISS
        {
            get
            {
                return this.vISSField;
            }
            set
            {
                this.vISSField = value;
            }
        }

        public decimal vRed
        {
            get
            {
                return this.vRedField;
            }
            set
            {
                this.vRedField = value;
            }
        }
    }

    /// <summary>
    /// Serializer shape for a totals block with five decimal amounts and a nested ISS part; it also
    /// has no namespace of its own.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class resPedidoNFSeNFSeInfNFSeTotal
    {

        private decimal vServField;

        private decimal vDescField;

        private decimal vOutroField;

        private decimal vtNFField;

        private decimal vtLiqField;

        private resPedidoNFSeNFSeInfNFSeTotalISS iSSField;

        public decimal vServ
        {
            get
            {
                return this.vServField;
            }
            set
            {
                this.vServField = value;
            }
        }

        public decimal vDesc
        {
            get
            {
                return this.vDescField;
            }
            set
            {
                this.vDescField = value;
            }
        }

        public decimal vOutro
        {
            get
            {
                return this.vOutroField;
            }
            set
            {
                this.vOutroField = value;
            }
        }

        public decimal vtNF
        {
            get
            {
                return this.vtNFField;
            }
            set
            {
                this.vtNFField = value;
            }
        }

        public decimal vtLiq
        {
            get
            {
                return this.vtLiqField;
            }
            set
            {
                this.vtLiqField = value;
            }
        }

        /// <summary>
        /// The element name comes from the property, so the document must spell it ISS exactly;
        /// because it is a reference, an absent ISS element leaves it null, and callers must check
        /// before reading its values.
        /// </summary>
        public resPedidoNFSeNFSeInfNFSeTotalISS ISS
        {
            get
            {
                return this.iSSField;
            }
            set
            {
                this.iSSField = value;
            }
        }
    }

    /// <summary>
    /// Serializer shape for the ISS part of the totals: four decimals, each reading 0 when its
    /// element is absent.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class resPedidoNFSeNFSeInfNFSeTotalISS
    {

        private decimal vBCISSField;

        private decimal vISSField;

        private decimal vBCSTISSField;

        private decimal vSTISSField;

        public decimal vBCISS
        {
            get
            {
                return this.vBCISSField;
            }
            set
            {
                this.vBCISSField = value;
            }
        }

        public decimal vISS
        {
            get
            {
                return this.vISSField;
            }
            set
            {
                this.vISSField = value;
            }
        }

        public decimal vBCSTISS
        {
            get
            {
                return this.vBCSTISSField;
            }
            set
            {
                this.vBCSTISSField = value;
            }
        }

        public decimal vSTISS
        {
            get
            {
                return this.vSTISSField;
            }
            set
            {
                this.vSTISSField = value;
            }
        }
    }


    /// <summary>
    /// XML serializer class for the InfNfse element of the tipos_complexos schema. Numeric fields
    /// are read with the exact CLR types shown, so a value beyond a type's range, such as a
    /// negative number, makes deserialization throw.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    public class NfseInfNfse
    {

        private ulong numeroField;

        private string codigoVerificacaoField;

        /// <summary>
        /// DataEmissao and DataEmissaoRps are mapped with DataType date below, so only a date-only
        /// value parses; a value carrying a time of day makes deserialization throw, and writing
        /// drops any time part.
        /// </summary>
        private System.DateTime dataEmissaoField;

        /// <summary>
        /// Reference members such as this one, Servico, PrestadorServico and TomadorServico stay
        /// null when their element is missing, so code walking the tree has to check each before
        /// use.
        /// </summary>
        private NfseInfNfseIdentificacaoRps identificacaoRpsField;

        private System.DateTime dataEmissaoRpsField;

        /// <summary>
        /// These byte codes and the numbers below have no Specified flags, so a missing element and
        /// an explicit 0 are indistinguishable after reading.
        /// </summary>
        private byte naturezaOperacaoField;

        private byte regimeEspecialTributacaoField;

        private byte optanteSimplesNacionalField;

        private byte incentivadorCulturalField;

        private uint competenciaField;

        private ulong nfseSubstituidaField;

        /// <summary>
        /// Typed as object, so without an xsi:type attribute the serializer hands back raw XML
        /// nodes rather than a string or number, and callers must inspect the node content
        /// themselves.
        /// </summary>
        private object outrasInformacoesField;

        private NfseInfNfseServico servicoField;

        private NfseInfNfsePrestadorServico prestadorServicoField;

        private NfseInfNfseTomadorServico tomadorServicoField;

        public ulong Numero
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

        public string CodigoVerificacao
        {
            get
            {
                return this.codigoVerificacaoField;
            }
            set
            {
                this.codigoVerificacaoField = value;
            }
        }

        /// <summary>
        /// Mapped as xs:date; see the DataEmissao note above for what this accepts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime DataEmissao
        {
            get
            {
                return this.dataEmissaoField;
            }
            set
            {
                this.dataEmissaoField = value;
            }
        }

        public NfseInfNfseIdentificacaoRps IdentificacaoRps
        {
            get
            {
                return this.identificacaoRpsField;
            }
            set
            {
                this.identificacaoRpsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime DataEmissaoRps
        {
            get
            {
                return this.dataEmissaoRpsField;
            }
            set
            {
                this.dataEmissaoRpsField = value;
            }
        }

        public byte NaturezaOperacao
        {
            get
            {
                return this.naturezaOperacaoField;
            }
            set
            {
                this.naturezaOperacaoField = value;
            }
        }

        public byte RegimeEspecialTributacao
        {
            get
            {
                return this.regimeEspecialTributacaoField;
            }
            set
            {
                this.regimeEspecialTributacaoField = value;
            }
        }

        public byte OptanteSimplesNacional
        {
            get
            {
                return this.optanteSimplesNacionalField;
            }
            set
            {
                this.optanteSimplesNacionalField = value;
            }
        }

        public byte IncentivadorCultural
        {
            get
            {
                return this.incentivadorCulturalField;
            }
            set
            {
                this.incentivadorCulturalField = value;
            }
        }

        public uint Competencia
        {
            get
            {
                return this.competenciaField;
            }
            set
            {
                this.competenciaField = value;
            }
        }

        public ulong NfseSubstituida
        {
            get
            {
                return this.nfseSubstituidaField;
            }
            set
            {
                this.nfseSubstituidaField = value;
            }
        }

        public object OutrasInformacoes
        {
            get
            {
                return this.outrasInformacoesField;
            }
            set
            {
                this.outrasInformacoesField = value;
            }
        }

        public NfseInfNfseServico Servico
        {
            get
            {
                return this.servicoField;
            }
            set
            {
                this.servicoField = value;
            }
        }

        public NfseInfNfsePrestadorServico PrestadorServico
        {
            get
            {
                return this.prestadorServicoField;
            }
            set
            {
                this.prestadorServicoField = value;
            }
        }

        public NfseInfNfseTomadorServico TomadorServico
        {
            get
            {
                return this.tomadorServicoField;
            }
            set
            {
                this.tomadorServicoField = value;
            }
        }
    }

    /// <summary>
    /// RPS identification block in the tipos_complexos namespace. Numero is a ulong, so 000123
    /// reads as 123, and Serie is a byte, so a series written with letters such as A cannot be read
    /// and makes deserialization throw.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    public class NfseInfNfseIdentificacaoRps
    {

        private ulong numeroField;

        private byte serieField;

        private byte tipoField;

        public ulong Numero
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

        public byte Serie
        {
            get
            {
                return this.serieField;
            }
            set
            {
                this.serieField = value;
            }
        }

        public byte Tipo
        {
            get
            {
                return this.tipoField;
            }
            set
            {
                this.tipoField = value;
            }
        }
    }

    /// <summary>
    /// Service block in the tipos_complexos namespace. Its object-typed codes come back as raw XML
    /// nodes, and Valores is null when its element is absent.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    public class NfseInfNfseServico
    {

        private ushort itemListaServicoField;

        private object codigoCnaeField;

        private object codigoTributacaoMunicipioField;

        private string discriminacaoField;

        private uint municipioPrestacaoServicoField;

        private NfseInfNfseServicoValores valoresField;

        /// <summary>
        /// As a ushort this takes only plain digits: 1401 reads as 1401, while a dotted form such
        /// as 14.01 makes deserialization throw.
        /// </summary>
        public ushort ItemListaServico
        {
            get
            {
                return this.itemListaServicoField;
            }
            set
            {
                this.itemListaServicoField = value;
            }
        }

        public object CodigoCnae
        {
            get
            {
                return this.codigoCnaeField;
            }
            set
            {
                this.codigoCnaeField = value;
            }
        }

        public object CodigoTributacaoMunicipio
        {
            get
            {
                return this.codigoTributacaoMunicipioField;
            }
            set
            {
                this.codigoTributacaoMunicipioField = value;
            }
        }

        public string Discriminacao
        {
            get
            {
                return this.discriminacaoField;
            }
            set
            {
                this.discriminacaoField = value;
            }
        }

        public uint MunicipioPrestacaoServico
        {
            get
            {
                return this.municipioPrestacaoServicoField;
            }
            set
            {
                this.municipioPrestacaoServicoField = value;
            }
        }

        public NfseInfNfseServicoValores Valores
        {
            get
            {
                return this.valoresField;
            }
            set
            {
                this.valoresField = value;
            }
        }
    }

    /// <summary>
    /// Value block with fourteen decimal amounts and one byte, IssRetido. Nothing here computes or
    /// checks relations among them; BaseCalculo, ValorIss or ValorLiquidoNfse are stored exactly as
    /// the document gives them, not derived from ValorServicos or the deductions.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    public class NfseInfNfseServicoValores
    {

        private decimal valorServicosField;

        private decimal valorDeducoesField;

        private decimal valorPisField;

        private decimal valorCofinsField;

        private decimal valorInssField;

        private decimal valorIrField;

        private decimal valorCsllField;

        private byte issRetidoField;

        private decimal baseCalculoField;

        private decimal aliquotaField;

        private decimal valorLiquidoNfseField;

        private decimal valorIssField;

        private decimal valorIssRetidoField;

        private decimal descontoCondicionadoField;

        private decimal descontoIncondicionadoField;

        public decimal ValorServicos
        {
            get
            {
                return this.valorServicosField;
            }
            set
            {
                this.valorServicosField = value;
            }
        }

        public decimal ValorDeducoes
        {
            get
            {
                return this.valorDeducoesField;
            }
            set
            {
                this.valorDeducoesField = value;
            }
        }

        public decimal ValorPis
        {
            get
            {
                return this.valorPisField;
            }
            set
            {
                this.valorPisField = value;
            }
        }

        public decimal ValorCofins
        {
            get
            {
                return this.valorCofinsField;
            }
            set
            {
                this.valorCofinsField = value;
            }
        }

        public decimal ValorInss
        {
            get
            {
                return this.valorInssField;
            }
            set
            {
                this.valorInssField = value;
            }
        }

        public decimal ValorIr
        {
            get
            {
                return this.valorIrField;
            }
            set
            {
                this.valorIrField = value;
            }
        }

        public decimal ValorCsll
        {
            get
            {
                return this.valorCsllField;
            }
            set
            {
                this.valorCsllField = value;
            }
        }

        /// <summary>
        /// IssRetido is a byte, so only a numeric code from 0 to 255 is accepted; a word such as
        /// true makes deserialization throw.
        /// </summary>
        public byte IssRetido
        {
            get
            {
                return this.issRetidoField;
            }
            set
            {
                this.issRetidoField = value;
            }
        }

        public decimal BaseCalculo
        {
            get
            {
                return this.baseCalculoField;
            }
            set
            {
                this.baseCalculoField = value;
            }
        }

        /// <summary>
        /// No scaling is applied: the rate keeps whatever form and scale the document uses.
        /// </summary>
        public decimal Aliquota
        {
            get
            {
                return this.aliquotaField;
            }
            set
            {
                this.aliquotaField = value;
            }
        }

        public decimal ValorLiquidoNfse
        {
            get
            {
                return this.valorLiquidoNfseField;
            }
            set
            {
                this.valorLiquidoNfseField = value;
            }
        }

        public decimal ValorIss
        {
            get
            {
                return this.valorIssField;
            }
            set
            {
                this.valorIssField = value;
            }
        }

        public decimal ValorIssRetido
        {
            get
            {
                return this.valorIssRetidoField;
            }
            set
            {
                this.valorIssRetidoField = value;
            }
        }

        public decimal DescontoCondicionado
        {
            get
            {
                return this.descontoCondicionadoField;
            }
            set
            {
                this.descontoCondicionadoField = value;
            }
        }

        public decimal DescontoIncondicionado
        {
            get
            {
                return this.descontoIncondicionadoField;
            }
            set
            {
                this.descontoIncondicionadoField = value;
            }
        }
    }

    /// <summary>
    /// Provider block; IdentificacaoPrestador and Endereco are references that stay null when
    /// absent, and RazaoSocial is null rather than empty when missing.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    public class NfseInfNfsePrestadorServico
    {

        private NfseInfNfsePrestadorServicoIdentificacaoPrestador identificacaoPrestadorField;

        private string razaoSocialField;

        private NfseInfNfsePrestadorServicoEndereco enderecoField;

        public NfseInfNfsePrestadorServicoIdentificacaoPrestador IdentificacaoPrestador
        {
            get
            {
                return this.identificacaoPrestadorField;
            }
            set
            {
                this.identificacaoPrestadorField = value;
            }
        }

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

        public NfseInfNfsePrestadorServicoEndereco Endereco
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

    /// <summary>
    /// Declared as an XML root, so an XmlSerializer built for Nfse reads a document whose top
    /// element is Nfse in the tipos_complexos namespace. InfNfse inherits that namespace, and the
    /// same class is reused for the Nfse element inside CompNfse.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd", IsNullable = false)]
    public class Nfse
    {

        private NfseInfNfse infNfseField;

        public NfseInfNfse InfNfse
        {
            get
            {
                return this.infNfseField;
            }
            set
            {
                this.infNfseField = value;
            }
        }
    }

    /// <summary>
    /// The wrapper lives in the response namespace, but its Nfse child is pinned to the
    /// tipos_complexos namespace; a document that puts Nfse in the response namespace leaves this
    /// property null instead of failing, because the serializer skips elements it does not
    /// recognise.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/servico_consultar_nfse_rps_resposta.xsd")]
    public class ConsultarNfseRpsRespostaCompNfse
    {

        private Nfse nfseField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd")]
        public Nfse Nfse
        {
            get
            {
                return this.nfseField;
            }
            set
            {
                this.nfseField = value;
            }
        }
    }

    /// <summary>
    /// Top-level response root. Reading it with an XmlSerializer for this type yields a tree to
    /// walk as CompNfse, then Nfse, then InfNfse, and each step can be null when its element is
    /// absent, so every link needs a check before the next.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/servico_consultar_nfse_rps_resposta.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.issnetonline.com.br/webserviceabrasf/vsd/servico_consultar_nfse_rps_resposta.xsd", IsNullable = false)]
    public class ConsultarNfseRpsResposta
    {

        private ConsultarNfseRpsRespostaCompNfse compNfseField;

        public ConsultarNfseRpsRespostaCompNfse CompNfse
        {
            get
            {
                return this.compNfseField;
            }
            set
            {
                this.compNfseField = value;
            }
        }
    }
}
