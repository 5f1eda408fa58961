/*
 * Tests DorleLio.Integracao's exchanges with the NorveTor server: toll plazas changed since the
 * last check, service versions and services, and registering the client installation. The URL,
 * login, last check time and system version come from the single aboutjetclass row, which
 * insereAbout replaces. The constructor writes the login the server accepts.
 */
using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Testes
{
    public class NorveTorTestes : TesteParceiros
    {
        /// <summary>
        /// Last check time: plazas changed at or after it are applied and older ones ignored, so id
        /// 3, one second earlier, is never inserted.
        /// </summary>
        private static readonly DateTime verificacao = new DateTime(2026, 11, 1, 8, 30, 15);

        public NorveTorTestes()
        {
            this.escreve("norvetor/credenciais", "jet:segredo");
            insereAbout("segredo");
        }

        private static void insereAbout(string senha)
        {
            // Deleting first keeps exactly one row, whatever an earlier call inserted.
            banco.executar("delete from aboutjetclass");
            banco.executar("insert into aboutjetclass (urlnorvetor, usuarionorvetor, senhanorvetor, dataultimaverificacaonorvetor, versaosistema, releasesistema, subreleasesistema) values (@p0, 'jet', @p1, @p2, 3, 2, 5)",
                urlBase + "norvetor/", senha, verificacao);
        }

        [Fact]
        public void integraPracaPedagio_insere_e_atualiza_as_pracas_alteradas_e_move_a_verificacao()
        {
            this.escreve("norvetor/pedagios.json", @"[
                { ""id"": 1, ""nome"": ""Praça Norte"", ""rodovia"": ""BR-153"", ""valor"": 12.5, ""dtAlteracao"": ""2026-11-01T08:30:15"" },
                { ""id"": 2, ""nome"": ""Praça Sul"", ""rodovia"": ""BR-060"", ""valor"": 8.1, ""dtAlteracao"": ""2026-11-20T00:00:00"" },
                { ""id"": 3, ""nome"": ""Praça Antiga"", ""rodovia"": ""BR-020"", ""valor"": 5, ""dtAlteracao"": ""2026-11-01T08:30:14"" }]");
            // Plaza 1 already exists with older data, so it must be updated, not duplicated.
            banco.executar("insert into pracapedagio (id, nome, rodovia, valor, dtalteracao) values (1, 'Praça Velha', 'BR-153', 10, '2026-01-01')");

            new DorleLio.Integracao().integraPracaPedagio();

            var pracas = banco.consultar<Model.PracaPedagio>("select * from pracapedagio order by id");
            Assert.Equal(new[] { "1 Praça Norte 12.5", "2 Praça Sul 8.1" }, pracas.Select(p => p.id + " " + p.nome + " " + p.valor.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            var novaVerificacao = valor<DateTime>("select dataultimaverificacaonorvetor from aboutjetclass");
            // The new check time is set to thirty days before now, allowing a one-minute window
            // for the run.
            Assert.InRange(novaVerificacao, DateTime.Now.AddDays(-30).AddMinutes(-1), DateTime.Now.AddDays(-30));
        }

        [Fact]
        public void integraServico_pede_as_versoes_desde_a_subrelease_quando_ja_ha_versoes_e_todas_antes()
        {
            this.escreve("norvetor/servicoversoes.json", @"[{ ""id"": 1, ""versao"": 5, ""descricao"": ""5.0"" }, { ""id"": 2, ""versao"": 6, ""descricao"": ""6.0"" }]");
            this.escreve("norvetor/servicos.json", @"[{ ""id"": 1, ""descricao"": ""Frete"" }, { ""id"": 2, ""descricao"": ""Coleta"" }]");
            banco.executar("insert into gerenciamentoservico (id, descricao) values (1, 'Frete antigo')");

            new DorleLio.Integracao().integraServico();
            var todas = banco.consultar<long>("select id from gerenciamentoservicoversao order by id");
            // With no versions stored, the first run fetches both ids 1 and 2. With version 4
            // stored under id 9, the second request starts from subrelease 5, so only version 6
            // (id 2) is added next to id 9.
            banco.executar("delete from gerenciamentoservicoversao");
            banco.executar("insert into gerenciamentoservicoversao (id, versao) values (9, 4)");
            new DorleLio.Integracao().integraServico();

            Assert.Equal(new long[] { 1, 2 }, todas);
            Assert.Equal(new long[] { 2, 9 }, banco.consultar<long>("select id from gerenciamentoservicoversao order by id"));
            // Service 1 is overwritten with the server's description and service 2 is inserted.
            Assert.Equal(new[] { "Frete", "Coleta" }, banco.consultar<string>("select descricao from gerenciamentoservico order by id"));
        }

        [Fact]
        public void integraCliente_registra_a_instalacao_com_o_seu_ambiente()
        {
            new DorleLio.Integracao().integraCliente();

            var cliente = JObject.Parse(this.le("norvetor/cliente.json"));
            Assert.Equal("jet", (string)cliente["usuario"]);
            Assert.Equal("segredo", (string)cliente["senha"]);
            var ambiente = Assert.Single(cliente["clienteAmbiente"]);
            // versao, release and subRelease come from aboutjetclass (3, 2, 5), and tipoAmbiente
            // is 1.
            Assert.Equal(new[] { 3, 2, 5, 1 }, new[] { "versao", "release", "subRelease", "tipoAmbiente" }.Select(c => (int)ambiente[c]));
        }

        [Fact]
        public void login_recusado_propaga_em_integraPracaPedagio_e_so_e_registrado_em_integraCliente()
        {
            insereAbout("errada");

            // A refused login throws out of integraPracaPedagio but is only logged by
            // integraCliente. Neither moves the check time or writes cliente.json.
            Assert.Throws<WebException>(() => new DorleLio.Integracao().integraPracaPedagio());
            new DorleLio.Integracao().integraCliente();

            Assert.Equal(verificacao, valor<DateTime>("select dataultimaverificacaonorvetor from aboutjetclass"));
            Assert.Contains("401", this.log.ToString());
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(this.pasta, "norvetor/cliente.json")));
        }
    }
}
