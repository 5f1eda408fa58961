// Stand-in for the partners' servers (NorveTor central service, Lorsanex SOAP service,
// NorrotroBR and Senior REST services), for tests and manual runs; not the real thing.
using System;
using System.Threading;

namespace Servidores
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Uso: mono Servidores.exe <URL base, ex. http://localhost:8090/> <pasta de dados>");
                return 1;
            }
            var servidor = new Servidor(args[0], args[1]);
            servidor.iniciar();
            Console.WriteLine("Servidores ouvindo em " + args[0] + " (dados em " + args[1] + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
