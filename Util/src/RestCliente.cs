/*
 * Builds and sends one HTTP request each time MakeRequest is called. PathSegment parameters
 * replace their placeholders in the endpoint, the result is appended to the base url, and a Basic
 * authorization header is added if login ran first. A POST request sends postDados as a UTF-8
 * body. The response body comes back as a string inside RestRetorno.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Util
{
    public enum HttpVerb
    {
        GET,
        POST
    }

    public enum TipoParametro
    {
        PathSegment
    }

    public class RestParametro
    {
        public RestParametro(string nome, string valor, TipoParametro tipo)
        {
            this.nome = nome;
            this.valor = valor;
            this.tipo = tipo;
        }

        public string nome { get; set; }
        public string valor { get; set; }
        public TipoParametro tipo { get; set; }
    }

    public class RestRetorno
    {
        public string retorno { get; set; }
    }

    /// <summary>
    /// Chamada REST: url base mais o endpoint, onde cada parâmetro PathSegment substitui o seu {nome}.
    /// </summary>
    public class RestCliente
    {
        /// <summary>
        /// Stays null until login is called, and while it is null no Authorization header is sent.
        /// </summary>
        private string autorizacao;

        public RestCliente(string url, HttpVerb verbo, string contentType, string endpoint)
        {
            this.url = url;
            this.verbo = verbo;
            this.contentType = contentType;
            this.endpoint = endpoint;
            this.parametros = new List<RestParametro>();
        }

        public string url { get; set; }
        public HttpVerb verbo { get; set; }
        public string contentType { get; set; }
        public string endpoint { get; set; }
        public List<RestParametro> parametros { get; set; }
        public string postDados { get; set; }

        public void login(string usuario, string senha)
        {
            // Example: usuario "u" and senha "p" encode "u:p" as "dTpw", which gives the header
            // value "Basic dTpw".
            this.autorizacao = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + senha));
        }

        /// <summary>
        /// Uma resposta fora de 2xx lança WebException.
        /// </summary>
        public RestRetorno MakeRequest()
        {
            var caminho = this.endpoint;
            foreach (var parametro in this.parametros)
            {
                // Only exact {nome} text is replaced; any unmatched placeholder stays literal.
                // Example: "{token}/conhecimentos" with token "a b" becomes "a%20b/conhecimentos".
                caminho = caminho.Replace("{" + parametro.nome + "}", Uri.EscapeDataString(parametro.valor));
            }

            var requisicao = (HttpWebRequest)WebRequest.Create(this.url.TrimEnd('/') + "/" + caminho);
            requisicao.Method = this.verbo.ToString();
            requisicao.ContentType = this.contentType;
            if (this.autorizacao != null)
            {
                requisicao.Headers[HttpRequestHeader.Authorization] = this.autorizacao;
            }

            if (this.verbo == HttpVerb.POST)
            {
                // A null postDados sends an empty body with ContentLength 0.
                var dados = Encoding.UTF8.GetBytes(this.postDados ?? string.Empty);
                requisicao.ContentLength = dados.Length;
                using (var corpo = requisicao.GetRequestStream())
                {
                    corpo.Write(dados, 0, dados.Length);
                }
            }

            // A GET sends no body and goes straight to reading the response.
            using (var resposta = requisicao.GetResponse())
            using (var leitor = new StreamReader(resposta.GetResponseStream(), Encoding.UTF8))
            {
                return new RestRetorno { retorno = leitor.ReadToEnd() };
            }
        }
    }
}
