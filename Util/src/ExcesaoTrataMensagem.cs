using System;

namespace Util
{
    public static class ExcesaoTrataMensagem
    {
        /// <summary>
        /// A mensagem da exceção seguida das mensagens das exceções internas, uma por linha.
        /// </summary>
        public static string trataException(Exception e)
        {
            var mensagem = e.Message;
            for (var interna = e.InnerException; interna != null; interna = interna.InnerException)
            {
                mensagem += Environment.NewLine + interna.Message;
            }
            return mensagem;
        }
    }
}
