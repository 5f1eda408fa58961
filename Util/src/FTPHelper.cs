/*
 * Lists and downloads files from one FTP directory through FtpWebRequest. Each request URL is
 * built from a base address that is fixed at construction, and every call uses the same
 * credentials.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Util
{
    public class FTPHelper
    {
        private readonly string endereco;
        private readonly NetworkCredential credencial;

        /// <summary>
        /// url é o endereço do servidor, com ou sem "ftp://"; a porta vem à parte.
        /// </summary>
        public FTPHelper(string url, string usuario, string senha, int porta)
        {
            var servidor = new UriBuilder(url.Contains("://") ? url : "ftp://" + url) { Port = porta };
            this.endereco = servidor.Uri.ToString().TrimEnd('/') + "/";
            this.credencial = new NetworkCredential(usuario, senha);
        }

        public List<string> listarArquivos()
        {
            var arquivos = new List<string>();
            // An empty path lists the base directory itself; ListDirectory returns one name per
            // line.
            using (var leitor = new StreamReader(this.requisita("", WebRequestMethods.Ftp.ListDirectory)))
            {
                string linha;
                while ((linha = leitor.ReadLine()) != null)
                {
                    arquivos.Add(linha);
                }
            }
            return arquivos;
        }

        public string download(string nome)
        {
            // The name is escaped so that a space becomes %20 in the URL, and the content is
            // decoded as UTF-8.
            using (var leitor = new StreamReader(this.requisita(Uri.EscapeDataString(nome), WebRequestMethods.Ftp.DownloadFile), Encoding.UTF8))
            {
                return leitor.ReadToEnd();
            }
        }

        private Stream requisita(string caminho, string metodo)
        {
            var requisicao = (FtpWebRequest)WebRequest.Create(this.endereco + caminho);
            requisicao.Method = metodo;
            requisicao.Credentials = this.credencial;
            // The caller's using block closes the returned stream.
            return requisicao.GetResponse().GetResponseStream();
        }
    }
}
