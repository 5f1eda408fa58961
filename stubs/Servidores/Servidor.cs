// Stand-in for the partners' servers (NorveTor central service, Lorsanex SOAP service,
// NorrotroBR and Senior REST services), for tests and manual runs; not the real thing.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Servidores
{
    public class Servidor
    {
        private readonly string urlBase;
        private readonly string pastaDados;
        private HttpListener ouvinte;
        private Thread linha;
        private readonly ManualResetEvent parada = new ManualResetEvent(false);

        public Servidor(string urlBase, string pastaDados)
        {
            this.urlBase = urlBase.EndsWith("/") ? urlBase : urlBase + "/";
            this.pastaDados = Path.GetFullPath(pastaDados);
        }

        public void iniciar()
        {
            foreach (var parceiro in new[] { "norvetor", "lorsanex", "norrotrobr", "senior" })
            {
                Directory.CreateDirectory(Path.Combine(this.pastaDados, parceiro));
            }
            var ouvinte = new HttpListener();
            ouvinte.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
            ouvinte.Prefixes.Add(this.urlBase);
            ouvinte.Start();
            this.ouvinte = ouvinte;
            this.parada.Reset();
            this.linha = new Thread(() => this.atende(ouvinte)) { IsBackground = true, Name = "Servidores" };
            this.linha.Start();
        }

        public void parar()
        {
            if (this.ouvinte == null)
            {
                return;
            }
            this.parada.Set();
            this.linha.Join();
            this.ouvinte.Close();
            this.ouvinte = null;
            this.linha = null;
        }

        // Mono's HttpListener.Close doesn't wake a blocked GetContext, hence the wait on the stop event.
        private void atende(HttpListener ouvinte)
        {
            while (true)
            {
                var espera = ouvinte.BeginGetContext(null, null);
                if (WaitHandle.WaitAny(new[] { espera.AsyncWaitHandle, this.parada }) == 1)
                {
                    return;
                }
                HttpListenerContext contexto;
                try
                {
                    contexto = ouvinte.EndGetContext(espera);
                }
                catch (Exception)
                {
                    continue;
                }
                this.trataRequisicao(contexto);
            }
        }

        private void trataRequisicao(HttpListenerContext contexto)
        {
            Resposta resposta;
            try
            {
                resposta = this.roteia(new Requisicao(contexto.Request, new Uri(this.urlBase).AbsolutePath));
            }
            catch (Exception e)
            {
                resposta = Resposta.texto(500, e.Message);
            }
            Console.WriteLine(contexto.Request.HttpMethod + " " + contexto.Request.RawUrl + " -> " + resposta.status);
            try
            {
                var saida = contexto.Response;
                saida.StatusCode = resposta.status;
                saida.ContentType = resposta.tipo;
                if (resposta.desafioBasic)
                {
                    saida.AddHeader("WWW-Authenticate", "Basic realm=\"Servidores\"");
                }
                saida.ContentLength64 = resposta.corpo.Length;
                saida.OutputStream.Write(resposta.corpo, 0, resposta.corpo.Length);
                saida.Close();
            }
            catch (Exception)
            {
                // The client went away; nothing left to answer.
            }
        }

        private Resposta roteia(Requisicao requisicao)
        {
            if (requisicao.rota == null || requisicao.rota.Length == 0)
            {
                return Resposta.naoEncontrado();
            }
            string parceiro = requisicao.rota[0];
            requisicao.rota = requisicao.rota.Skip(1).ToArray();
            string pasta = Path.Combine(this.pastaDados, parceiro);
            switch (parceiro)
            {
                case "norvetor": return new NorveTor(pasta).trata(requisicao);
                case "lorsanex": return new Lorsanex(pasta).trata(requisicao);
                case "norrotrobr": return new NorrotroBR(pasta).trata(requisicao);
                case "senior": return new Senior(pasta).trata(requisicao);
                default: return Resposta.naoEncontrado();
            }
        }
    }

    internal class Requisicao
    {
        public string metodo;
        // Path segments below the base URL, already unescaped.
        public string[] rota;
        public string autorizacao;
        public byte[] corpo;

        public Requisicao(HttpListenerRequest pedido, string caminhoBase)
        {
            this.metodo = pedido.HttpMethod.ToUpperInvariant();
            this.autorizacao = pedido.Headers["Authorization"];
            string caminho = pedido.Url.AbsolutePath;
            if (caminho.StartsWith(caminhoBase, StringComparison.OrdinalIgnoreCase))
            {
                this.rota = caminho.Substring(caminhoBase.Length)
                    .Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(Uri.UnescapeDataString).ToArray();
            }
            using (var memoria = new MemoryStream())
            {
                if (pedido.HasEntityBody)
                {
                    pedido.InputStream.CopyTo(memoria);
                }
                this.corpo = memoria.ToArray();
            }
        }

        public string texto
        {
            get { return Encoding.UTF8.GetString(this.corpo); }
        }

        public bool e(string metodo, params string[] rota)
        {
            return this.metodo == metodo && this.rota.SequenceEqual(rota);
        }
    }

    internal class Resposta
    {
        public int status;
        public string tipo;
        public byte[] corpo;
        public bool desafioBasic;

        public Resposta(int status, string tipo, byte[] corpo)
        {
            this.status = status;
            this.tipo = tipo;
            this.corpo = corpo;
        }

        public static Resposta texto(int status, string texto)
        {
            return new Resposta(status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(texto));
        }

        public static Resposta json(JToken conteudo)
        {
            return new Resposta(200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(conteudo.ToString(Newtonsoft.Json.Formatting.None)));
        }

        public static Resposta xml(XDocument documento)
        {
            string texto = documento.Declaration + documento.ToString(SaveOptions.DisableFormatting);
            return new Resposta(200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(texto));
        }

        public static Resposta naoEncontrado()
        {
            return texto(404, "Não encontrado");
        }

        public static Resposta naoAutorizado(bool desafioBasic)
        {
            var resposta = texto(401, "Não autorizado");
            resposta.desafioBasic = desafioBasic;
            return resposta;
        }
    }
}
