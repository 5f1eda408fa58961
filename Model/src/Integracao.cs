/*
 * Plain data classes for partner integrations: a registration with its credentials, addresses per
 * environment, exchange records, downloaded invoices, imported NFS-e files, and the predocument
 * with its composition list. The idCadastroIntegracao_id fields are bare long values, and no
 * navigation property links them to a CadastroIntegracao object. The only behavior is
 * DocumentoIntegracao's constructor.
 */
using Model.Enums.Integracao;
using System;
using System.Collections.Generic;

namespace Model.Integracao
{
    public class CadastroIntegracao
    {
        public long id { get; set; }
        /// <summary>
        /// tipoIntegracao holds one of the four TipoIntegracao values, and ambiente either Producao
        /// or Homologacao.
        /// </summary>
        public TipoIntegracao tipoIntegracao { get; set; }
        public Ambiente ambiente { get; set; }
        public int grupo { get; set; }
        public int empresa { get; set; }
        public int filial { get; set; }
        public int unidade { get; set; }
        public string cnpj { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }
        public string token { get; set; }
        public string codigoTransportadora { get; set; }
        /// <summary>
        /// porta is kept apart from any address; FTPHelper likewise takes its port as a separate
        /// argument and sets it on the URI it builds.
        /// </summary>
        public int porta { get; set; }
    }

    public class Url
    {
        public long id { get; set; }
        public long idCadastroIntegracao_id { get; set; }
        /// <summary>
        /// Each row carries its own TipoUrl and Ambiente, so one registration can hold separate
        /// addresses for production and homologation.
        /// </summary>
        public TipoUrl tipoUrl { get; set; }
        public Ambiente ambiente { get; set; }
        public string url { get; set; }
    }

    /// <summary>
    /// Registro de uma troca com o parceiro: o que foi enviado e o que voltou.
    /// </summary>
    public class XmlIntegracao
    {
        public long id { get; set; }
        public long idCadastroIntegracao_id { get; set; }
        public DateTime dtinc { get; set; }
        /// <summary>
        /// tipoXmlEnvio marks the exchange as either EnvioXml or DocumentoGerado.
        /// </summary>
        public TipoXmlEnvio tipoXmlEnvio { get; set; }
        public string xmlEnvio { get; set; }
        public string xmlRetorno { get; set; }
        public string mensagem { get; set; }
        public string protocolo { get; set; }
    }

    public class NotaFiscalBaixada
    {
        public long id { get; set; }
        public long idCadastroIntegracao_id { get; set; }
        public DateTime dtinc { get; set; }
        /// <summary>
        /// Uses the same Situacao enum as DocumentoIntegracao: Aguardando, Autorizado or Enviado.
        /// </summary>
        public Situacao situacao { get; set; }
        public string chaveAcesso { get; set; }
        public int numeroNotaFiscal { get; set; }
        public string protocolo { get; set; }
    }

    /// <summary>
    /// Predocumento (CT-e) montado a partir das notas de um transporte; placa, série e número vêm do usuário,
    /// chave, valor e autorização do documento gerado.
    /// </summary>
    public class DocumentoIntegracao
    {
        public DocumentoIntegracao()
        {
            // The list starts empty, so callers can Add compositions without a null check.
            this.documentoIntegracaoComposicao_idDocumento = new List<DocumentoIntegracaoComposicao>();
        }

        public long id { get; set; }
        public long idCadastroIntegracao_id { get; set; }
        public DateTime dtinc { get; set; }
        public Situacao situacao { get; set; }
        /// <summary>
        /// tipoDocumento is a plain int rather than the TipoDocumento enum, so nothing here checks
        /// its range.
        /// </summary>
        public int tipoDocumento { get; set; }
        public int grupo { get; set; }
        public int empresa { get; set; }
        public int filial { get; set; }
        public int unidade { get; set; }
        /// <summary>
        /// These nullable fields, like placa and chaveAcesso, stay null on a new instance; the
        /// constructor sets only the list.
        /// </summary>
        public int? diferenciadorNumero { get; set; }
        public int? serie { get; set; }
        public int? numero { get; set; }
        public string placa { get; set; }
        public decimal? valor { get; set; }
        public DateTime? dtAutorizacao { get; set; }
        public string chaveAcesso { get; set; }
        public List<DocumentoIntegracaoComposicao> documentoIntegracaoComposicao_idDocumento { get; set; }
    }

    public class DocumentoIntegracaoComposicao
    {
        public long id { get; set; }
        /// <summary>
        /// Despite its name, this holds the parent DocumentoIntegracao object itself, not a numeric
        /// id.
        /// </summary>
        public DocumentoIntegracao idDocumentoIntegracao { get; set; }
        public Situacao situacao { get; set; }
        public int tipoDocumento { get; set; }
        public string chaveAcesso { get; set; }
    }

    public class XmlImportacaoNfse
    {
        public long id { get; set; }
        public long idCadastroIntegracao_id { get; set; }
        public DateTime dtinc { get; set; }
        public string nomeArquivo { get; set; }
        /// <summary>
        /// situacao is a plain int, not the SituacaoArquivo enum.
        /// </summary>
        public int situacao { get; set; }
        public string xmlArquivo { get; set; }
    }
}
