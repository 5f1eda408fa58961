/*
 * Reads NF-e and CT-e XML from either a ZIP or a single file. arquivos splits the bytes into
 * texts, and le parses each one into its access key, document number and raw XML. A document is
 * inserted only when buscar finds no row with its key, and every parsed document is appended to
 * the caller's list. buscar is also the lookup other classes use by access key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace BLL
{
    /// <summary>
    /// O repositório dos XML de NF-e e CT-e, pela chave de acesso.
    /// </summary>
    public class XmlDocumentoEletronico
    {
        private static readonly XNamespace nfe = "http://www.portalfiscal.inf.br/nfe";
        private static readonly XNamespace cte = "http://www.portalfiscal.inf.br/cte";

        private readonly DAL.Repositorio.Repositorio repositorio = new DAL.Repositorio.Repositorio();

        public Model.XmlDocumentoEletronico buscar(string chaveAcesso)
        {
            return this.repositorio.consultar<Model.XmlDocumentoEletronico>("select * from xmldocumentoeletronico where chaveacesso = @p0", chaveAcesso).FirstOrDefault();
        }

        /// <summary>
        /// O conteúdo é um ZIP de arquivos XML ou um XML só. Cada documento vai para a lista, e é gravado
        /// quando a sua chave ainda não está.
        /// </summary>
        public void importaXmlDocumentoEletronicoSEFAZ(byte[] conteudo, ref List<Model.XmlDocumentoEletronico> documentos)
        {
            // A file that fails to parse throws and stops the loop; documents already inserted
            // stay, since there is no transaction.
            foreach (var xml in arquivos(conteudo))
            {
                var documento = le(xml);
                if (this.buscar(documento.ChaveAcesso) == null)
                {
                    this.repositorio.inserir(documento);
                }
                // Added even when already stored, so the list holds every document read.
                documentos.Add(documento);
            }
        }

        private static List<string> arquivos(byte[] conteudo)
        {
            var fluxo = new MemoryStream(conteudo);
            // Detects a ZIP by its first two bytes "PK"; anything shorter or different is read as
            // one text file.
            if (conteudo.Length < 2 || conteudo[0] != 'P' || conteudo[1] != 'K')
            {
                return new List<string> { new StreamReader(fluxo).ReadToEnd() };
            }
            using (var zip = new ZipArchive(fluxo))
            {
                // ToList reads every entry before the archive is disposed; entries that are not
                // NF-e or CT-e XML fail later in le.
                return zip.Entries.Select(e => new StreamReader(e.Open()).ReadToEnd()).ToList();
            }
        }

        private static Model.XmlDocumentoEletronico le(string xml)
        {
            var documento = XDocument.Parse(xml);
            // Concat puts NF-e matches first, so an NF-e element wins over a CT-e in the same
            // file.
            var informacoes = documento.Descendants(nfe + "infNFe").Concat(documento.Descendants(cte + "infCte")).FirstOrDefault()
                ?? throw new Exception("O XML não é de uma NF-e nem de um CT-e.");
            // The namespace picks the number element: nNF for an NF-e, nCT otherwise.
            var ns = informacoes.Name.Namespace;
            var numero = informacoes.Element(ns + "ide").Element(ns + (ns == nfe ? "nNF" : "nCT"));

            // Substring(3) drops the three-letter prefix of the Id attribute, for example "NFe"
            // followed by the 44-digit key. int.Parse throws on a non-numeric number.
            return new Model.XmlDocumentoEletronico
            {
                ChaveAcesso = informacoes.Attribute("Id").Value.Substring(3),
                numeroDocumento = int.Parse(numero.Value),
                xml = xml
            };
        }
    }
}
