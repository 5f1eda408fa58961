using System;
using System.IO;

namespace ImportaComprovante
{
    /// <summary>
    /// Importa o comprovante de entrega do arquivo dado, cujo nome começa pela chave de acesso do conhecimento.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var retorno = new BLL.PelvivioImportacao.Comprovante().importa(0, 0, 0, 0, null, null, 0, 0, new FileInfo(args[0]));

            Console.WriteLine("situacaoArquivo: {0}", retorno.situacaoArquivo);
            Console.WriteLine("erroImportacao: {0}", retorno.erroImportacao);
            Console.WriteLine("identificadorIntercambio: {0}", retorno.identificadorIntercambio);
            foreach (var documento in retorno.documento)
            {
                Console.WriteLine("documento: grupo {0}, empresa {1}, filial {2}, unidade {3}, série {4}, número {5}",
                    documento.Grupo, documento.Empresa, documento.Filial, documento.Unidade, documento.Serie, documento.NumeroSequencia);
            }
        }
    }
}
