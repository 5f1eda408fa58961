/*
 * Runs four separate sync jobs against a remote REST service, each reading the service URL and
 * login from the record returned by AboutJetclass.buscar. Toll plazas and service lists are
 * fetched with GET, stripped of every backslash, parsed from JSON and passed to BLL classes that
 * insert or update them. The client's version data is sent with POST, and the last job hands off
 * to IntegracaoSistema.execute. Errors while parsing and saving are logged and swallowed, but in
 * the two GET jobs the request itself runs outside the try, so a request failure reaches the
 * caller. Only the toll plaza job writes back to the shared settings record, moving its last-check
 * date.
 */
using BLL;
using BLL.NorveTor.Entrada;
using Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Util;

namespace DorleLio
{
    public class Integracao
    {
        public Integracao()
        {
        }

        public void integraPracaPedagio()
        {

            AboutJetclass about = new AboutJetclass();
            Model.AboutJetclass modelAbout = about.buscar();

            RestCliente restPracaPedagio = new RestCliente(modelAbout.urlNorveTor, HttpVerb.GET, "application/json", "getpedagios/{dataUltimaBusca}");
            // The last-check date goes into the URL path with no colons in the time part, so
            // 14:05:09 is sent as 140509 after the date and a space.
            restPracaPedagio.parametros.Add(new RestParametro("dataUltimaBusca", modelAbout.dataUltimaVerificacaoNorveTor.ToString("yyyy-MM-dd HHmmss"), TipoParametro.PathSegment));
            restPracaPedagio.login(modelAbout.usuarioNorveTor, modelAbout.senhaNorveTor);
            var restRetorno = restPracaPedagio.MakeRequest();

            List<Model.PracaPedagio> lstPracaPedagio = null;
            try
            {
                // Removing every backslash turns escaped quotes into plain ones before parsing,
                // and it also drops any backslash that is part of a value.
                lstPracaPedagio = JsonConvert.DeserializeObject<List<Model.PracaPedagio>>(restRetorno.retorno.Replace(@"\", String.Empty));
                new BLL.PracaPedagio().incluirAtualizarRegistros(lstPracaPedagio);

                //Zera a data da ultima verificacao
                modelAbout.dataUltimaVerificacaoNorveTor = DateTime.Now.AddDays(-30);
                about.atualizar(modelAbout);
            }
            catch (Exception e)
            {
                Logger.Logger.error(this.ToString(), e);
            }

        }

        public void integraServico()
        {

            AboutJetclass aboutRep = new AboutJetclass();
            Model.AboutJetclass modelAbout = aboutRep.buscar();

            BLL.Manutencao.GerenciamentoServicoVersao repVersao = new BLL.Manutencao.GerenciamentoServicoVersao();
            BLL.Manutencao.GerenciamentoServico repServico = new BLL.Manutencao.GerenciamentoServico();

            //Buscar serviços versao
            RestCliente restVersao = new RestCliente(modelAbout.urlNorveTor, HttpVerb.GET, "application/json", "getlistaservicoversao/{versaoAtual}");
            // When verificaListaservico returns true, only the current sub-release number is sent.
            // Otherwise 0 is sent, which is the case the comment below marks as fetching
            // everything.
            if (repVersao.verificaListaservico())
            {
                //Busca versao atual
                restVersao.parametros.Add(new RestParametro("versaoAtual", modelAbout.subReleaseSistema.ToString(), TipoParametro.PathSegment));
            }
            else
            {
                //Busca tudo
                restVersao.parametros.Add(new RestParametro("versaoAtual", "0", TipoParametro.PathSegment));
            }

            restVersao.login(modelAbout.usuarioNorveTor, modelAbout.senhaNorveTor);
            var restRetornoVersao = restVersao.MakeRequest();

            List<Model.Manutencao.GerenciamentoServicoVersao> lstServicoVersao = null;
            try
            {
                // A failure while parsing or saving versions is logged, and the service list below
                // is still fetched.
                lstServicoVersao = JsonConvert.DeserializeObject<List<Model.Manutencao.GerenciamentoServicoVersao>>(restRetornoVersao.retorno.Replace(@"\", String.Empty));
                repVersao.incluirAtualizarRegistros(lstServicoVersao);
            }
            catch (Exception e)
            {
                Logger.Logger.error(this.ToString(), e);
            }


            //Buscar serviços
            RestCliente restServico = new RestCliente(modelAbout.urlNorveTor, HttpVerb.GET, "application/json", "getlistaservico");
            restServico.login(modelAbout.usuarioNorveTor, modelAbout.senhaNorveTor);
            var restRetornoServico = restServico.MakeRequest();

            List<Model.Manutencao.GerenciamentoServico> lstServico = null;
            try
            {
                lstServico = JsonConvert.DeserializeObject<List<Model.Manutencao.GerenciamentoServico>>(restRetornoServico.retorno.Replace(@"\", String.Empty));
                repServico.incluirAtualizarRegistros(lstServico);
            }
            catch (Exception e)
            {
                Logger.Logger.error(this.ToString(), e);
            }


        }


        public void integraCliente()
        {
            try
            {
                AboutJetclass repAbout = new AboutJetclass();
                var about = repAbout.buscar();

                RestCliente rest = new RestCliente(about.urlNorveTor, HttpVerb.POST, "application/json", "setcliente");
                rest.login(about.usuarioNorveTor, about.senhaNorveTor);

                // The payload holds exactly one environment entry at index 0. It is filled with
                // the system version, release and sub-release and marked as production.
                var paramCliente = new BLL.NorveTor.Entrada.Cliente();
                paramCliente.clienteAmbiente.Add(new BLL.NorveTor.Entrada.ClienteAmbiente());

                paramCliente.usuario = about.usuarioNorveTor;
                paramCliente.senha = about.senhaNorveTor;

                paramCliente.clienteAmbiente[0].versao = about.versaoSistema;
                paramCliente.clienteAmbiente[0].release = about.releaseSistema;
                paramCliente.clienteAmbiente[0].subRelease = about.subReleaseSistema;
                paramCliente.clienteAmbiente[0].tipoAmbiente = (int)Model.Enums.Integracao.Ambiente.Producao;

                // The POST body is the indented JSON of the payload, which carries the user and
                // password inside it as well as through the login call above.
                rest.postDados = JsonConvert.SerializeObject(paramCliente, Formatting.Indented);

                var retorno = rest.MakeRequest();
            }
            catch (Exception e)
            {
                Logger.Logger.error(this.ToString(), e);
            }
        }

        public void integracaoSistema()
        {
            try
            {
                // Any failure in the external-system run that is not caught there is logged here
                // and does not reach the caller.
                IntegracaoSistema sistema = new IntegracaoSistema();
                sistema.execute();
            }
            catch (Exception e)
            {
                Logger.Logger.error(this.ToString(), e);
            }
        }
    }
}
