using System;
using System.IO;

namespace Testes
{
    /// <summary>
    /// Os servidores dos parceiros (stubs/Servidores) numa pasta nova, e o erro padrão guardado para ver o log.
    /// </summary>
    public abstract class TesteParceiros : Teste, IDisposable
    {
        protected const string urlBase = "http://localhost:18090/";
        protected readonly string pasta = Path.Combine(Path.GetTempPath(), "parceiros-" + Guid.NewGuid());
        protected readonly StringWriter log = new StringWriter();
        private readonly Servidores.Servidor servidor;
        private readonly TextWriter erroPadrao = Console.Error;

        protected TesteParceiros()
        {
            this.servidor = new Servidores.Servidor(urlBase, this.pasta);
            this.servidor.iniciar();
            Console.SetError(this.log);
        }

        /// <summary>
        /// Escreve um arquivo na pasta do servidor, criando as subpastas.
        /// </summary>
        protected void escreve(string caminho, string conteudo)
        {
            var arquivo = Path.Combine(this.pasta, caminho);
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.WriteAllText(arquivo, conteudo);
        }

        protected string le(string caminho)
        {
            return File.ReadAllText(Path.Combine(this.pasta, caminho));
        }

        public void Dispose()
        {
            Console.SetError(this.erroPadrao);
            this.servidor.parar();
            Directory.Delete(this.pasta, true);
        }
    }
}
