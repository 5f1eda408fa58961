/*
 * Runs a real FTP server (pyftpdlib) as a child process over a new temp folder for each test. It
 * checks that IntegracaoSistema.execute imports the XML files found there into xmlimportacaonfse
 * for an IData registration. It also checks that the sample NFS-e response deserializes into
 * ConsultarNfseRpsResposta. The constructor starts the server and waits until its port answers.
 * Dispose kills the server and deletes the folder before the base cleanup runs. Files are written
 * straight into the served folder, so the server lists exactly what each test wrote.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Xml.Serialization;
using DorleLio.IData;
using Model.Enums.Integracao;
using Xunit;

namespace Testes
{
    /// <summary>
    /// Com o servidor FTP do python3-pyftpdlib do Debian numa pasta própria.
    /// </summary>
    public class IDataTestes : TesteParceiros
    {
        /// <summary>
        /// Must agree between the server's command line and cadastraIData, which stores it as the
        /// port the integration connects to.
        /// </summary>
        private const int porta = 2122;
        /// <summary>
        /// One-note NFS-e query response: the deserialization test reads its values back, and the
        /// FTP test expects it stored unchanged.
        /// </summary>
        private const string nfse = @"<ConsultarNfseRpsResposta xmlns=""http://www.issnetonline.com.br/webserviceabrasf/vsd/servico_consultar_nfse_rps_resposta.xsd"" xmlns:tc=""http://www.issnetonline.com.br/webserviceabrasf/vsd/tipos_complexos.xsd"">
  <CompNfse><tc:Nfse><tc:InfNfse>
    <tc:Numero>71234</tc:Numero>
    <tc:CodigoVerificacao>AB12CD34</tc:CodigoVerificacao>
    <tc:DataEmissao>2026-12-10</tc:DataEmissao>
    <tc:Servico><tc:Discriminacao>Transporte rodoviário</tc:Discriminacao><tc:Valores><tc:ValorServicos>1500.00</tc:ValorServicos><tc:ValorDeducoes>300.50</tc:ValorDeducoes><tc:Aliquota>2.5</tc:Aliquota><tc:ValorIss>75.00</tc:ValorIss><tc:DescontoIncondicionado>10.25</tc:DescontoIncondicionado></tc:Valores></tc:Servico>
    <tc:PrestadorServico>
      <tc:IdentificacaoPrestador><tc:Cnpj>12345678000199</tc:Cnpj><tc:InscricaoMunicipal>1122334</tc:InscricaoMunicipal></tc:IdentificacaoPrestador>
      <tc:Endereco><tc:Endereco>Avenida T-63</tc:Endereco><tc:Numero>1500</tc:Numero><tc:Cidade>5208707</tc:Cidade><tc:Estado>GO</tc:Estado></tc:Endereco>
    </tc:PrestadorServico>
    <tc:TomadorServico>
      <tc:IdentificacaoTomador><tc:CpfCnpj><tc:Cnpj>98765432000110</tc:Cnpj></tc:CpfCnpj></tc:IdentificacaoTomador>
      <tc:RazaoSocial>Indústria Cliente S.A.</tc:RazaoSocial>
      <tc:Endereco><tc:Endereco>Avenida Paulista</tc:Endereco><tc:Numero>1000</tc:Numero><tc:Cidade>3550308</tc:Cidade><tc:Estado>SP</tc:Estado><tc:Cep>01310100</tc:Cep></tc:Endereco>
    </tc:TomadorServico>
  </tc:InfNfse></tc:Nfse></CompNfse>
</ConsultarNfseRpsResposta>";

        /// <summary>
        /// A new folder per instance, so files written by one test never reach another test's
        /// server.
        /// </summary>
        private readonly string pastaFtp = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid());
        private readonly Process ftp;

        public IDataTestes()
        {
            Directory.CreateDirectory(this.pastaFtp);
            // Serves pastaFtp with write permission (-w) for ftpuser with password ftppass. Stderr
            // is redirected and drained by the empty handler below, so the server's output stays
            // out of the run and the pipe never fills.
            this.ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -p " + porta + " -u ftpuser -P ftppass -d " + this.pastaFtp + " -w") { UseShellExecute = false, RedirectStandardError = true });
            this.ftp.ErrorDataReceived += (s, e) => { };
            this.ftp.BeginErrorReadLine();
            // Polls the port every 100 ms until a connection succeeds. After 50 failed tries the
            // filter stops matching and the SocketException escapes, failing the constructor after
            // about five seconds.
            for (var tentativa = 0; ; tentativa++)
            {
                try
                {
                    new TcpClient("localhost", porta).Close();
                    break;
                }
                catch (SocketException) when (tentativa < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public override void Dispose()
        {
            // Kill and wait before deleting, so the server no longer holds the folder when it is
            // removed.
            this.ftp.Kill();
            this.ftp.WaitForExit();
            Directory.Delete(this.pastaFtp, true);
            base.Dispose();
        }

        private static long cadastraIData(string senha, string url = "ftp://localhost")
        {
            // Registers the ftpuser login with a ProducaoRecepcao URL and the fixed port; a null
            // url leaves the registration with no url row.
            return cadastra(TipoIntegracao.IData, "ftpuser", senha, null, null, TipoUrl.ProducaoRecepcao, url, porta);
        }

        [Fact]
        public void execute_grava_e_importa_cada_xml_do_ftp()
        {
            var id = cadastraIData("ftppass");
            File.WriteAllText(Path.Combine(this.pastaFtp, "nota.xml"), nfse);
            File.WriteAllText(Path.Combine(this.pastaFtp, "outro.xml"), "<Recibo/>");
            File.WriteAllText(Path.Combine(this.pastaFtp, "leia.txt"), "não é xml");

            new DorleLio.IntegracaoSistema().execute();

            var importacoes = banco.consultar<Model.Integracao.XmlImportacaoNfse>("select * from xmlimportacaonfse order by nomearquivo");
            // Only the .xml files produce rows, so leia.txt is skipped. The NFS-e ends with
            // situacao 2 and the other XML with 3.
            Assert.Equal(new[] { "nota.xml 2", "outro.xml 3" }, importacoes.ConvertAll(i => i.nomeArquivo + " " + i.situacao));
            Assert.Equal(nfse, importacoes[0].xmlArquivo);
            Assert.All(importacoes, i => Assert.Equal(id, i.idCadastroIntegracao_id));
        }

        [Fact]
        public void nfse_do_issnet_desserializa_nas_classes_de_IData()
        {
            var resposta = (ConsultarNfseRpsResposta)new XmlSerializer(typeof(ConsultarNfseRpsResposta)).Deserialize(new StringReader(nfse));

            var nota = resposta.CompNfse.Nfse.InfNfse;
            // Numero deserializes as ulong, Cidade and Cep as uint and the address Numero as
            // ushort. The boxed expected values must use those types for Assert.Equal to match,
            // and Cep loses its leading zero as a number.
            Assert.Equal(new object[] { 71234UL, "AB12CD34" }, new object[] { nota.Numero, nota.CodigoVerificacao });
            Assert.Equal(new[] { 1500.00m, 300.50m, 2.5m, 10.25m }, new[] { nota.Servico.Valores.ValorServicos, nota.Servico.Valores.ValorDeducoes, nota.Servico.Valores.Aliquota, nota.Servico.Valores.DescontoIncondicionado });
            Assert.Equal("1122334", nota.PrestadorServico.IdentificacaoPrestador.InscricaoMunicipal);
            Assert.Equal(5208707u, nota.PrestadorServico.Endereco.Cidade);
            Assert.Equal("98765432000110", nota.TomadorServico.IdentificacaoTomador.CpfCnpj.Cnpj);
            Assert.Equal("Indústria Cliente S.A.", nota.TomadorServico.RazaoSocial);
            Assert.Equal(new object[] { "Avenida Paulista", (ushort)1000, "SP", 1310100u }, new object[] { nota.TomadorServico.Endereco.Endereco, nota.TomadorServico.Endereco.Numero, nota.TomadorServico.Endereco.Estado, nota.TomadorServico.Endereco.Cep });
        }

        [Fact]
        public void execute_nao_grava_nada_sem_a_url_de_recepcao_nem_com_senha_errada()
        {
            // With no url row, execute logs that it cannot find the URL. The wrong password fails
            // at login with a WebException. Neither one stores anything.
            var semUrl = cadastraIData("ftppass", null);
            cadastraIData("errada");
            File.WriteAllText(Path.Combine(this.pastaFtp, "nota.xml"), nfse);

            new DorleLio.IntegracaoSistema().execute();

            Assert.Contains(string.Format("Não foi possível identificar a URL da Integração {0}.", semUrl), this.log.ToString());
            Assert.Contains("System.Net.WebException", this.log.ToString());
            Assert.Equal(0L, valor<long>("select count(*) from xmlimportacaonfse"));
        }
    }
}
