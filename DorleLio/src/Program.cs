using System;

namespace DorleLio
{
    public class Program
    {
        /// <summary>
        /// Um ciclo de integração; a falha de um passo é registrada e o seguinte ainda roda.
        /// </summary>
        public static void Main(string[] args)
        {
            var integracao = new Integracao();
            executa(integracao.integraCliente);
            executa(integracao.integraServico);
            executa(integracao.integraPracaPedagio);
            executa(integracao.integracaoSistema);
        }

        private static void executa(Action passo)
        {
            try
            {
                passo();
            }
            catch (Exception e)
            {
                Logger.Logger.error(typeof(Program).ToString(), e);
            }
        }
    }
}
