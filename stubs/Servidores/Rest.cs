// Stand-in for the partners' servers (NorveTor central service, Lorsanex SOAP service,
// NorrotroBR and Senior REST services), for tests and manual runs; not the real thing.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Servidores
{
    // What NorrotroBR and Senior have in common once the caller is authenticated.
    internal abstract class ParceiroRest : Parceiro
    {
        protected ParceiroRest(string pasta) : base(pasta)
        {
        }

        protected Resposta trataComum(Requisicao requisicao)
        {
            if (requisicao.e("GET", "notasfiscais"))
            {
                var notas = this.arquivos("notas", ".xml");
                string texto = notas.Count == 0 ? "" : Convert.ToBase64String(zipa(notas));
                notas.ForEach(n => this.mover(n, "lidas"));
                return Resposta.texto(200, texto);
            }
            if (requisicao.e("GET", "transportes"))
            {
                var transportes = this.arquivos("transportes", ".json");
                var lista = new JArray(transportes.Select(lerJson));
                transportes.ForEach(t => this.mover(t, "transportes-lidos"));
                return Resposta.json(lista);
            }
            return Resposta.naoEncontrado();
        }
    }

    internal class NorrotroBR : ParceiroRest
    {
        private static readonly XNamespace cte = "http://www.portalfiscal.inf.br/cte";

        public NorrotroBR(string pasta) : base(pasta)
        {
        }

        public override Resposta trata(Requisicao requisicao)
        {
            string token = this.credenciais();
            if (token == null || requisicao.rota.Length == 0 || requisicao.rota[0] != token)
            {
                return Resposta.naoAutorizado(false);
            }
            requisicao.rota = requisicao.rota.Skip(1).ToArray();
            if (requisicao.e("POST", "conhecimentos"))
            {
                return this.recebeConhecimento(requisicao);
            }
            return this.trataComum(requisicao);
        }

        private Resposta recebeConhecimento(Requisicao requisicao)
        {
            XDocument documento;
            try
            {
                documento = XDocument.Load(new MemoryStream(requisicao.corpo));
            }
            catch (XmlException e)
            {
                return Resposta.texto(400, "XML inválido: " + e.Message);
            }
            XElement infCte = documento.Root.Name != cte + "cteProc" ? null
                : documento.Root.Elements(cte + "CTe").Elements(cte + "infCte").FirstOrDefault();
            string id = infCte == null ? null : (string)infCte.Attribute("Id");
            if (id == null || !Regex.IsMatch(id, "^CTe[0-9]{44}$"))
            {
                return Resposta.texto(400, "Não é um CT-e (cteProc/CTe/infCte com Id = CTe + chave de 44 dígitos)");
            }
            File.WriteAllBytes(Path.Combine(this.subpasta("conhecimentos"), id.Substring(3) + ".xml"), requisicao.corpo);
            return Resposta.texto(200, "");
        }
    }

    internal class Senior : ParceiroRest
    {
        public Senior(string pasta) : base(pasta)
        {
        }

        public override Resposta trata(Requisicao requisicao)
        {
            if (!this.basicValido(requisicao))
            {
                return Resposta.naoAutorizado(true);
            }
            if (requisicao.metodo == "POST" && requisicao.rota.Length == 2 && requisicao.rota[0] == "comprovantes")
            {
                byte[] pdf;
                try
                {
                    pdf = Convert.FromBase64String(requisicao.texto.Trim());
                }
                catch (FormatException)
                {
                    return Resposta.texto(400, "Base64 inválido");
                }
                if (pdf.Length == 0)
                {
                    return Resposta.texto(400, "Comprovante vazio");
                }
                File.WriteAllBytes(Path.Combine(this.subpasta("comprovantes"), requisicao.rota[1] + ".pdf"), pdf);
                return Resposta.texto(200, "");
            }
            return this.trataComum(requisicao);
        }
    }
}
