/*
 * Writes timestamped error and debug lines to standard error, and reads named values from the
 * application's appSettings section.
 */
using System;
using System.Configuration;

namespace Logger
{
    public static class Logger
    {
        public static void error(string origem, Exception e)
        {
            // e is formatted through its ToString, so the line carries the exception type,
            // message, inner exceptions and stack trace.
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} ERRO {1}: {2}", DateTime.Now, origem, e);
        }

        public static void debug(string origem, string mensagem, string detalhe)
        {
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss} DEBUG {1}: {2} {3}", DateTime.Now, origem, mensagem, detalhe);
        }

        /// <summary>
        /// Valor do appSettings com esse nome; null quando não existe.
        /// </summary>
        public static string buscaParametro(string nome)
        {
            return ConfigurationManager.AppSettings[nome];
        }
    }
}
