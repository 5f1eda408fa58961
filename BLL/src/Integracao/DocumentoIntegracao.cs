/*
 * Stores and reads integration documents, their composition rows and their stored PDF. It also
 * links a stored note's XML to a transport document. inserir and importaXML each open a Transacao
 * and build a repository bound to it, so their statements share one context and commit together.
 * The other methods use the field repository, which opens a context per command. importaXML needs
 * XmlDocumentoEletronico to have stored the note's XML first, found by access key.
 */
using Model.Enums.Integracao;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.Integracao
{
    public class DocumentoIntegracao
    {
        /// <summary>
        /// Used only by the non-transactional methods; each call opens and disposes its own
        /// context.
        /// </summary>
        private readonly DAL.Repositorio.Repositorio repositorio = new DAL.Repositorio.Repositorio();

        /// <summary>
        /// Grava o documento e as suas composições numa transação.
        /// </summary>
        public void inserir(Model.Integracao.DocumentoIntegracao model)
        {
            // If any insert throws, commit is never reached and the transaction is disposed
            // uncommitted, so neither the document nor its compositions remain.
            using (var transacao = new DAL.Transacao().begin())
            {
                // This local shadows the field so every statement runs inside the transaction
                // rather than in its own context.
                var repositorio = new DAL.Repositorio.Repositorio(transacao);
                // Fills model.id from the sequence when it is 0; the composition inserts below
                // need that id.
                repositorio.inserir(model);
                // Repositorio.inserir writes only value-type, string and byte[] properties, so the
                // composition collection is not written by it and is inserted here row by row.
                foreach (var composicao in model.documentoIntegracaoComposicao_idDocumento)
                {
                    // The returning clause gives the generated key, which is copied back onto each
                    // composition.
                    composicao.id = repositorio.consultar<long>("insert into documentointegracaocomposicao (iddocumentointegracao, situacao, tipodocumento, chaveacesso) values (@p0, @p1, @p2, @p3) returning id",
                        model.id, composicao.situacao, composicao.tipoDocumento, composicao.chaveAcesso).Single();
                }
                transacao.commit();
            }
        }

        public List<Model.Integracao.DocumentoIntegracao> buscarPorTipo(long idCadastro, Situacao situacao)
        {
            // The Situacao enum is sent as its int value; results come in id order.
            return this.repositorio.consultar<Model.Integracao.DocumentoIntegracao>("select * from documentointegracao where idcadastrointegracao_id = @p0 and situacao = @p1 order by id", idCadastro, situacao);
        }

        public List<Model.Integracao.DocumentoIntegracaoComposicao> buscarComposicao(long idDocumento)
        {
            // Only the four selected columns are filled on each result; every other property keeps
            // its default.
            return this.repositorio.consultar<Model.Integracao.DocumentoIntegracaoComposicao>("select id, situacao, tipodocumento, chaveacesso from documentointegracaocomposicao where iddocumentointegracao = @p0 order by id", idDocumento);
        }

        public void atualizaDocumento(Model.Integracao.DocumentoIntegracao model)
        {
            this.repositorio.atualizar(model);
        }

        /// <summary>
        /// O PDF guardado para o documento (como a importação do comprovante o grava); null quando não há.
        /// </summary>
        public byte[] buscarPDF(Model.Integracao.DocumentoIntegracao model)
        {
            // Matches on the document's identifying fields, with model.numero compared to
            // numerosequencia and the extension compared in lower case. Ordering by id descending
            // makes the row with the highest id win when several PDFs match; no match gives null.
            return this.repositorio.consultar<byte[]>("select conteudoarquivo from arquivobinario where grupo = @p0 and empresa = @p1 and filial = @p2 and unidade = @p3 and diferenciadornumero = @p4 and serie = @p5 and numerosequencia = @p6 and tipodocumento = @p7 and lower(extensao) = 'pdf' order by id desc",
                model.grupo, model.empresa, model.filial, model.unidade, model.diferenciadorNumero, model.serie, model.numero, model.tipoDocumento).FirstOrDefault();
        }

        /// <summary>
        /// Importa o XML guardado da nota no documento de transporte (conhecimento) identificado por grupo,
        /// empresa, filialDocumento, unidadeDocumento, diferenciador, série, número e tipo, criando-o quando
        /// ainda não existe, e registra a nota nele uma vez. Os três sinalizadores e o complemento não têm
        /// papel nesta importação.
        /// </summary>
        public void importaXML(int grupo, int empresa, int filial, int unidade, int tipoDocumento, string chaveAcesso,
            bool sinalizador1, bool sinalizador2, bool sinalizador3, int filialDocumento, int unidadeDocumento,
            int? diferenciadorNumero, int? serie, int? numero, object complemento)
        {
            // Fails before any transaction opens when the note's XML is not stored.
            var nota = new XmlDocumentoEletronico().buscar(chaveAcesso)
                ?? throw new Exception(string.Format("O XML da nota {0} não está guardado.", chaveAcesso));

            using (var transacao = new DAL.Transacao().begin())
            {
                var repositorio = new DAL.Repositorio.Repositorio(transacao);
                // "is not distinct from" lets a null diferenciador, série or número match a null
                // column, which "=" never would. The lookup uses filialDocumento and
                // unidadeDocumento, not filial and unidade. When nothing matches, a conhecimento
                // is inserted and its Id is filled from the sequence through the case-insensitive
                // id lookup.
                var conhecimento = repositorio.consultar<Model.Conhecimento>("select * from conhecimento where grupo = @p0 and empresa = @p1 and filial = @p2 and unidade = @p3 and diferenciadornumerosequencia is not distinct from @p4 and serie is not distinct from @p5 and numerosequencia is not distinct from @p6 and tipodocumento = @p7",
                    grupo, empresa, filialDocumento, unidadeDocumento, diferenciadorNumero, serie, numero, tipoDocumento).FirstOrDefault()
                    ?? repositorio.inserir(new Model.Conhecimento
                    {
                        Grupo = grupo,
                        Empresa = empresa,
                        Filial = filialDocumento,
                        Unidade = unidadeDocumento,
                        DiferenciadorNumeroSequencia = diferenciadorNumero,
                        Serie = serie,
                        NumeroSequencia = numero,
                        TipoDocumento = tipoDocumento
                    });

                // The count check keeps one link per conhecimento and access key, so a repeated
                // import adds no second row.
                if (repositorio.consultar<long>("select count(*) from conhecimentonotafiscal where idconhecimento = @p0 and chaveacesso = @p1", conhecimento.Id, chaveAcesso).Single() == 0)
                {
                    // The note number comes from the stored XML, which holds nNF for an NF-e or
                    // nCT for a CT-e.
                    repositorio.executar("insert into conhecimentonotafiscal (idconhecimento, chaveacesso, numeronotafiscal) values (@p0, @p1, @p2)", conhecimento.Id, chaveAcesso, nota.numeroDocumento);
                }
                // The possibly new conhecimento and its link are committed together.
                transacao.commit();
            }
        }
    }
}
