// Stand-in for the partners' servers (NorveTor central service, Lorsanex SOAP service,
// NorrotroBR and Senior REST services), for tests and manual runs; not the real thing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Servidores
{
    internal abstract class Parceiro
    {
        protected readonly string pasta;

        protected Parceiro(string pasta)
        {
            this.pasta = pasta;
        }

        public abstract Resposta trata(Requisicao requisicao);

        protected string credenciais()
        {
            string arquivo = Path.Combine(this.pasta, "credenciais");
            string texto = File.Exists(arquivo) ? File.ReadAllText(arquivo).Trim() : "";
            return texto.Length == 0 ? null : texto;
        }

        protected bool basicValido(Requisicao requisicao)
        {
            string esperado = this.credenciais();
            string autorizacao = requisicao.autorizacao;
            if (esperado == null || autorizacao == null || !autorizacao.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(autorizacao.Substring(6).Trim())) == esperado;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        protected string subpasta(string nome)
        {
            string caminho = Path.Combine(this.pasta, nome);
            Directory.CreateDirectory(caminho);
            return caminho;
        }

        protected List<string> arquivos(string subpasta, string extensao)
        {
            return Directory.GetFiles(this.subpasta(subpasta))
                .Where(a => Path.GetExtension(a) == extensao)
                .OrderBy(a => Path.GetFileName(a), StringComparer.Ordinal)
                .ToList();
        }

        protected void mover(string arquivo, string subpasta)
        {
            string destino = Path.Combine(this.subpasta(subpasta), Path.GetFileName(arquivo));
            if (File.Exists(destino))
            {
                File.Delete(destino);
            }
            File.Move(arquivo, destino);
        }

        protected static byte[] zipa(IEnumerable<string> arquivos)
        {
            using (var memoria = new MemoryStream())
            {
                using (var zip = new ZipArchive(memoria, ZipArchiveMode.Create, true))
                {
                    foreach (var arquivo in arquivos)
                    {
                        byte[] conteudo = File.ReadAllBytes(arquivo);
                        using (var entrada = zip.CreateEntry(Path.GetFileName(arquivo)).Open())
                        {
                            entrada.Write(conteudo, 0, conteudo.Length);
                        }
                    }
                }
                return memoria.ToArray();
            }
        }

        // Dates stay strings and decimals stay decimals, so objects pass through unchanged.
        protected static JToken lerJson(string arquivo)
        {
            using (var leitor = new JsonTextReader(new StreamReader(arquivo, Encoding.UTF8)))
            {
                leitor.DateParseHandling = DateParseHandling.None;
                leitor.FloatParseHandling = FloatParseHandling.Decimal;
                return JToken.ReadFrom(leitor);
            }
        }
    }
}
