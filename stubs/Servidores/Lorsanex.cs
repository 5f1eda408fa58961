// Stand-in for the partners' servers (NorveTor central service, Lorsanex SOAP service,
// NorrotroBR and Senior REST services), for tests and manual runs; not the real thing.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Servidores
{
    internal class Lorsanex : Parceiro
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ns = "http://www.dadostransportes.example/";
        private static readonly string[] operacoes = { "ObterNotasFiscaisNaoLidas", "RegistrarDadosLidos", "RegistrarConhecimentoTransporte" };

        public Lorsanex(string pasta) : base(pasta)
        {
        }

        public override Resposta trata(Requisicao requisicao)
        {
            if (requisicao.metodo != "POST")
            {
                return Resposta.naoEncontrado();
            }
            XDocument envelope = XDocument.Load(new MemoryStream(requisicao.corpo));
            XElement corpo = envelope.Root == null ? null : envelope.Root.Element(soap + "Body");
            XElement pedido = corpo == null ? null : corpo.Elements().FirstOrDefault();
            if (pedido == null || pedido.Name.Namespace != ns || !pedido.Name.LocalName.EndsWith("Request"))
            {
                return Resposta.texto(400, "Envelope SOAP inválido");
            }
            string operacao = pedido.Name.LocalName.Substring(0, pedido.Name.LocalName.Length - "Request".Length);
            if (!operacoes.Contains(operacao))
            {
                return Resposta.texto(400, "Operação desconhecida: " + operacao);
            }
            if (!this.loginValido(pedido.Element(ns + "DadosAutenticacao")))
            {
                return operacao == "ObterNotasFiscaisNaoLidas"
                    ? this.responde(operacao, "2", "Usuário ou senha inválidos", new XElement(ns + "NotasFiscais"), new XElement(ns + "Protocolo"))
                    : this.responde(operacao, "2", "Usuário ou senha inválidos");
            }
            if (operacao == "ObterNotasFiscaisNaoLidas")
            {
                return this.obterNotas(operacao);
            }
            if (operacao == "RegistrarDadosLidos")
            {
                return this.registrarLidos(operacao, valor(pedido, "Protocolo").Trim());
            }
            return this.registrarConhecimento(operacao, pedido);
        }

        private bool loginValido(XElement dados)
        {
            string credenciais = this.credenciais();
            if (dados == null || credenciais == null)
            {
                return false;
            }
            // "usuario:senha:codigoTransportadora"; the password is whatever lies between the first and the last colon.
            int primeiro = credenciais.IndexOf(':');
            int ultimo = credenciais.LastIndexOf(':');
            if (primeiro < 0 || ultimo <= primeiro)
            {
                return false;
            }
            string senha = credenciais.Substring(primeiro + 1, ultimo - primeiro - 1);
            string md5;
            using (var hash = MD5.Create())
            {
                md5 = string.Concat(hash.ComputeHash(Encoding.ASCII.GetBytes(senha)).Select(b => b.ToString("x2")));
            }
            return valor(dados, "Usuario") == credenciais.Substring(0, primeiro)
                && valor(dados, "Senha") == md5
                && valor(dados, "CodTransportadora").Trim() == credenciais.Substring(ultimo + 1);
        }

        private Resposta obterNotas(string operacao)
        {
            var notas = this.arquivos("notas", ".xml").Take(2).ToList();
            if (notas.Count == 0)
            {
                return this.responde(operacao, "0", "Nenhuma nota não lida", new XElement(ns + "NotasFiscais"), new XElement(ns + "Protocolo"));
            }
            string protocolos = this.subpasta("protocolos");
            int protocolo = Directory.GetFiles(protocolos).Length + 1;
            File.WriteAllLines(Path.Combine(protocolos, protocolo.ToString()), notas.Select(Path.GetFileName));
            return this.responde(operacao, "1", notas.Count + " nota(s)",
                new XElement(ns + "NotasFiscais", Convert.ToBase64String(zipa(notas))),
                new XElement(ns + "Protocolo", protocolo));
        }

        private Resposta registrarLidos(string operacao, string protocolo)
        {
            string arquivo = Path.Combine(this.subpasta("protocolos"), protocolo);
            if (protocolo.Length == 0 || !protocolo.All(char.IsDigit) || !File.Exists(arquivo))
            {
                return this.responde(operacao, "3", "Protocolo desconhecido");
            }
            int lidas = 0;
            foreach (var nome in File.ReadAllLines(arquivo).Where(n => n.Length > 0))
            {
                string nota = Path.Combine(this.subpasta("notas"), nome);
                if (File.Exists(nota))
                {
                    this.mover(nota, "lidas");
                    lidas++;
                }
            }
            return this.responde(operacao, "1", lidas + " nota(s) registrada(s) como lida(s)");
        }

        private Resposta registrarConhecimento(string operacao, XElement pedido)
        {
            var campos = new[] { "NotaFiscal", "ConhecimentoTransporte", "DataHoraAutorizacao", "IdentificacaoCarro", "Valor" };
            string nome = valor(pedido, "ConhecimentoTransporte");
            new XDocument(new XElement("RegistroTransporte", campos.Select(c => new XElement(c, valor(pedido, c)))))
                .Save(Path.Combine(this.subpasta("conhecimentos"), nome + ".xml"));
            return this.responde(operacao, "1", "Conhecimento registrado");
        }

        private Resposta responde(string operacao, string codigo, string mensagem, params XElement[] extras)
        {
            var retorno = new XElement(ns + (operacao + "Response"),
                new XElement(ns + "MensagemRetorno", new XElement(ns + "Codigo", codigo), new XElement(ns + "Mensagem", mensagem)),
                extras);
            return Resposta.xml(new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap.NamespaceName),
                    new XElement(soap + "Body", retorno))));
        }

        private static string valor(XElement pai, string nome)
        {
            return (string)pai.Element(ns + nome) ?? "";
        }
    }
}
