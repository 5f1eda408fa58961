// Stand-in for the partners' servers (NorveTor central service, Lorsanex SOAP service,
// NorrotroBR and Senior REST services), for tests and manual runs; not the real thing.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Servidores
{
    internal class NorveTor : Parceiro
    {
        public NorveTor(string pasta) : base(pasta)
        {
        }

        public override Resposta trata(Requisicao requisicao)
        {
            if (!this.basicValido(requisicao))
            {
                return Resposta.naoAutorizado(true);
            }
            string[] rota = requisicao.rota;
            if (requisicao.metodo == "GET" && rota.Length == 2 && rota[0] == "getpedagios")
            {
                DateTime momento;
                if (!DateTime.TryParseExact(rota[1], "yyyy-MM-dd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out momento))
                {
                    return Resposta.texto(400, "Momento inválido: " + rota[1]);
                }
                return Resposta.json(this.filtra("pedagios.json", o => this.alteradoDesde(o, momento)));
            }
            if (requisicao.metodo == "GET" && rota.Length == 2 && rota[0] == "getlistaservicoversao")
            {
                long versao;
                if (!long.TryParse(rota[1], out versao))
                {
                    return Resposta.texto(400, "Versão inválida: " + rota[1]);
                }
                long versaoObjeto;
                return Resposta.json(this.filtra("servicoversoes.json", o => long.TryParse((string)o["versao"], out versaoObjeto) && versaoObjeto > versao));
            }
            if (requisicao.e("GET", "getlistaservico"))
            {
                return Resposta.json(this.filtra("servicos.json", o => true));
            }
            if (requisicao.e("POST", "setcliente"))
            {
                File.WriteAllBytes(Path.Combine(this.pasta, "cliente.json"), requisicao.corpo);
                return new Resposta(200, "application/json; charset=utf-8", new byte[0]);
            }
            return Resposta.naoEncontrado();
        }

        private JArray filtra(string nomeArquivo, Func<JToken, bool> condicao)
        {
            string arquivo = Path.Combine(this.pasta, nomeArquivo);
            if (!File.Exists(arquivo))
            {
                return new JArray();
            }
            return new JArray(((JArray)lerJson(arquivo)).Where(condicao));
        }

        // Compared as written (wall-clock), ignoring any offset, so the answer doesn't depend on the machine's time zone.
        private bool alteradoDesde(JToken objeto, DateTime momento)
        {
            DateTimeOffset alteracao;
            var valor = objeto["dtAlteracao"] as JValue;
            return valor != null && valor.Value != null
                && DateTimeOffset.TryParse(valor.Value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out alteracao)
                && alteracao.DateTime >= momento;
        }
    }
}
