/*
 * Data classes for installation info, toll plazas, branches, stored NF-e or CT-e XML, transport
 * documents, service management versions, EDI import results and stored binary files. They only
 * carry values. The one piece of behavior is RetornoProcessamentoArquivo's constructor, which
 * starts its document list empty.
 */
using System;

namespace Model
{
    /// <summary>
    /// A linha única com os dados desta instalação e do acesso ao NorveTor.
    /// </summary>
    public class AboutJetclass
    {
        public long id { get; set; }
        public string urlNorveTor { get; set; }
        public string usuarioNorveTor { get; set; }
        public string senhaNorveTor { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime dataUltimaVerificacaoNorveTor { get; set; }
        /// <summary>
        /// The system version is split into three ints, versaoSistema, releaseSistema and
        /// subReleaseSistema.
        /// </summary>
        public int versaoSistema { get; set; }
        public int releaseSistema { get; set; }
        public int subReleaseSistema { get; set; }
    }

    public class PracaPedagio
    {
        public long id { get; set; }
        public string nome { get; set; }
        public string rodovia { get; set; }
        /// <summary>
        /// valor is a decimal, so toll amounts avoid binary floating-point rounding.
        /// </summary>
        public decimal valor { get; set; }
        public DateTime dtAlteracao { get; set; }
    }

    public class Filial
    {
        public int grupo { get; set; }
        public int empresa_id { get; set; }
        public int codigo { get; set; }
        public string cnpj { get; set; }
    }

    /// <summary>
    /// XML de NF-e ou CT-e guardado pela chave de acesso.
    /// </summary>
    public class XmlDocumentoEletronico
    {
        public string ChaveAcesso { get; set; }
        public int numeroDocumento { get; set; }
        public string xml { get; set; }
    }

    /// <summary>
    /// Documento de transporte (conhecimento).
    /// </summary>
    public class Conhecimento
    {
        /// <summary>
        /// Every field except Id is nullable and starts null, so a Conhecimento can hold a partly
        /// known document.
        /// </summary>
        public long Id { get; set; }
        public int? Grupo { get; set; }
        public int? Empresa { get; set; }
        public int? Filial { get; set; }
        public int? Unidade { get; set; }
        public int? DiferenciadorNumeroSequencia { get; set; }
        public int? Serie { get; set; }
        public int? NumeroSequencia { get; set; }
        public int? TipoDocumento { get; set; }
        public string ChaveAcesso { get; set; }
    }
}

namespace Model.Manutencao
{
    public class GerenciamentoServico
    {
        public long id { get; set; }
        public string descricao { get; set; }
    }

    public class GerenciamentoServicoVersao
    {
        public long id { get; set; }
        public int versao { get; set; }
        public string descricao { get; set; }
    }
}

namespace Model.EdiImportacao
{
    public class RetornoProcessamentoArquivo
    {
        public RetornoProcessamentoArquivo()
        {
            // Starts the list empty, so an import result with no documents has a zero-length list
            // rather than null.
            this.documento = new System.Collections.Generic.List<Conhecimento>();
        }

        /// <summary>
        /// On a new instance this reads ok, the first member of SituacaoArquivo with value 0.
        /// </summary>
        public Enums.SituacaoArquivo situacaoArquivo { get; set; }
        public string erroImportacao { get; set; }
        /// <summary>
        /// grupo, empresa, filial and unidade are nullable, so a result can be reported before the
        /// owner is known.
        /// </summary>
        public int? grupo { get; set; }
        public int? empresa { get; set; }
        public int? filial { get; set; }
        public int? unidade { get; set; }
        public string identificadorIntercambio { get; set; }
        public System.Collections.Generic.List<Conhecimento> documento { get; set; }
    }
}

namespace Model.Arquivo
{
    public class ArquivoBinario
    {
        public long id { get; set; }
        public DateTime dtinc { get; set; }
        public int grupo { get; set; }
        public int empresa { get; set; }
        public int filial { get; set; }
        public int unidade { get; set; }
        public int diferenciadorNumero { get; set; }
        public int serie { get; set; }
        public int numeroSequencia { get; set; }
        public int tipoDocumento { get; set; }
        public string nomeArquivo { get; set; }
        public string extensao { get; set; }
        /// <summary>
        /// conteudoArquivo and tamanho are separate fields; nothing here keeps tamanho equal to
        /// conteudoArquivo.Length.
        /// </summary>
        public byte[] conteudoArquivo { get; set; }
        public int tamanho { get; set; }
        /// <summary>
        /// altura and largura are nullable, so files without dimensions can leave them empty.
        /// </summary>
        public int? altura { get; set; }
        public int? largura { get; set; }
        public int tipoArquivo_id { get; set; }
    }
}
