/*
 * Holds the vehicle record and the person, employee, tracker link and unit records tied to it, in
 * the shape of database entity classes. Key-like scalar fields such as proprietario_id sit next to
 * navigation properties such as proprietario, and the other side keeps back-reference collections
 * of Veiculo. Nothing here ties a scalar key to its navigation object, so whoever fills a Veiculo
 * must keep them consistent. The navigation members are virtual, so a subclass can override them.
 * No member contains logic.
 */
using System.Collections.Generic;

namespace Model
{
    public class Veiculo
    {
        public string placa { get; set; }
        public int? grupo { get; set; }
        public int? empresa { get; set; }
        public int? filial { get; set; }
        public int? empresaLocado { get; set; }
        public int? filialLocado { get; set; }
        public int? unidadeLocado_id { get; set; }
        public System.DateTime? dtinc { get; set; }
        public System.DateTime? dtAlt { get; set; }
        /// <summary>
        /// ativoInativo is a nullable int, not a bool, and this code defines no values for it.
        /// </summary>
        public int? ativoInativo { get; set; }
        public string proprietario_id { get; set; }
        public int? podeSerColigado { get; set; }
        public int? tipoFrota { get; set; }
        public string numeroFrota { get; set; }
        public string tipoVeiculo_id { get; set; }
        public string marcaVeiculo { get; set; }
        public string modeloVeiculo_id { get; set; }
        public string utilizacaoVeiculo_id { get; set; }
        public string atividadeVeiculo_id { get; set; }
        public string tipoCargaVeiculo_id { get; set; }
        public string caracteristicaVeiculo_id { get; set; }
        public string carroceriaVeiculo_id { get; set; }
        public int? anoFabricacao { get; set; }
        public int? anoModelo { get; set; }
        public int? anoFabricacaoCarroceria { get; set; }
        public string numeroChassi { get; set; }
        public string numeroMotor { get; set; }
        public string numeroDiferencial { get; set; }
        public string numeroCaixa { get; set; }
        public string patrimonio_id { get; set; }
        public string codigoRenavam { get; set; }
        public string codigoDetran { get; set; }
        public string paisEmplacamento { get; set; }
        public string ufEmplacamento { get; set; }
        public string cidadeEmplacamento_id { get; set; }
        public string corCabine { get; set; }
        public string corCarroceria { get; set; }
        /// <summary>
        /// The six main fuel fields are nullable ints, while the matching refrigeration fuel fields
        /// further down are non-nullable bools that default to false.
        /// </summary>
        public int? combustivelGasolina { get; set; }
        public int? combustivelAlcool { get; set; }
        public int? combustivelGas { get; set; }
        public int? combustivelDiesel { get; set; }
        public int? combustivelQuerosene { get; set; }
        public int? combustivelEletricidade { get; set; }
        public string rebocador { get; set; }
        public string rebocado { get; set; }
        public int? quantidadeEstepes { get; set; }
        public decimal? mediaConsumoFabrica { get; set; }
        public string observacao { get; set; }
        /// <summary>
        /// tipoMarcador is a non-nullable int, so a new instance reads 0 until it is set.
        /// </summary>
        public int tipoMarcador { get; set; }
        public decimal? tara { get; set; }
        public decimal? capacidadeCarga { get; set; }
        public string permissionaria { get; set; }
        public string alienacaoFiduciaria { get; set; }
        public string cnpjCpfCodigoRastreador { get; set; }
        public int? vinculoRastreador_id { get; set; }
        public string numeroAntena { get; set; }
        public int? trajeto_id { get; set; }
        public decimal? capacidadeM3 { get; set; }
        public int? centroCusto_id { get; set; }
        /// <summary>
        /// Every bool flag on this class defaults to false on a new instance.
        /// </summary>
        public bool utilizarContaCorrente { get; set; }
        public decimal? mediaHistorica { get; set; }
        public decimal? mediaRodadoVazio { get; set; }
        public bool possuiRefrigeracao { get; set; }
        public int? tipoMarcadorRefrigeracao { get; set; }
        public decimal? mediaConsumoFabricaRefrigeracao { get; set; }
        public bool combustivelGasolinaRefrigeracao { get; set; }
        public bool combustivelGasRefrigeracao { get; set; }
        public bool combustivelQueroseneRefrigeracao { get; set; }
        public bool combustivelAlcoolRefrigeracao { get; set; }
        public bool combustivelDieselRefrigeracao { get; set; }
        public bool combustivelEletricidadeRefrigeracao { get; set; }
        public bool possuiMotor { get; set; }
        public decimal? capacidadeTanque { get; set; }
        public bool emblemado { get; set; }
        public bool fixoTransportadora { get; set; }
        public int? codigoContaRastreadora { get; set; }
        public bool integrarPosicionamentoRastreadora { get; set; }
        public bool efetuaColeta { get; set; }
        public bool congelamento { get; set; }
        public bool bitrem { get; set; }
        /// <summary>
        /// dtinativo is nullable, so an active vehicle can leave it null.
        /// </summary>
        public System.DateTime? dtinativo { get; set; }
        public int situacaoVeiculoRastreamento { get; set; }
        public string funcionarioResponsavel_id { get; set; }
        public int? grupoRastreador { get; set; }
        public int? empresaRastreador { get; set; }
        public string enderecoWebRastreamentoVeiculo { get; set; }
        public string usuarioRastreamentoWebVeiculo { get; set; }
        public string senhaRastreamentoWebVeiculo { get; set; }
        public string nomeUltimaGerenciadoraRisco { get; set; }
        public string foneUltimaGerenciadoraRisco { get; set; }
        /// <summary>
        /// These digit-count and counter ints are non-nullable and start at 0, unlike
        /// contagemMarcadorRefrigeracao, which is nullable.
        /// </summary>
        public int quantidadeDigitosMarcador { get; set; }
        public int quantidadeDigitosMarcadorRefrigeracao { get; set; }
        public int contagemMarcador { get; set; }
        public int? contagemMarcadorRefrigeracao { get; set; }
        /// <summary>
        /// Implantation, system and total marks are three independent nullable decimals; nothing
        /// here computes the total from the other two, so callers must keep them in step.
        /// </summary>
        public decimal? marcacaoRodadaImplantacao { get; set; }
        public decimal? marcacaoRodadaSistema { get; set; }
        public decimal? marcacaoRodadaTotal { get; set; }
        /// <summary>
        /// The refrigeration marks repeat the same three-way split and carry the same lack of any
        /// computed relation.
        /// </summary>
        public decimal? marcacaoRodadaImplantacaoRefrigeracao { get; set; }
        public decimal? marcacaoRodadaSistemaRefrigeracao { get; set; }
        public decimal? marcacaoRodadaTotalRefrigeracao { get; set; }
        /// <summary>
        /// Each update is recorded as a pair: the counter value and the marker value, kept once for
        /// the main marker and once for refrigeration.
        /// </summary>
        public int? contagemMarcadorAtualizouMarcacaoRodadaSistema { get; set; }
        public decimal? marcadorAtualizouMarcacaoRodadaSistema { get; set; }
        public int? contagemMarcadorAtualizouMarcacaoRodadaSistemaRefrigeracao { get; set; }
        public decimal? marcadorAtualizouMarcacaoRodadaSistemaRefrigeracao { get; set; }
        public bool placaTemporaria { get; set; }
        public System.DateTime? dtEntrada { get; set; }
        public int? numeroNotaFiscal { get; set; }
        public string fornecedorNotaFiscal_id { get; set; }
        public bool levantarEixo { get; set; }
        public int? reduzido { get; set; }
        /// <summary>
        /// The contract fields are stored inline on the vehicle, so a Veiculo carries at most one
        /// set of contract data.
        /// </summary>
        public string cnpjCpfCodigoContrato { get; set; }
        public string razaoSocialContrato { get; set; }
        public string atividadeVeiculoContrato { get; set; }
        public int? situacaoContrato { get; set; }
        public string numeroContrato { get; set; }
        public System.DateTime? dtVigenciaContrato { get; set; }
        public int? tipoContrato { get; set; }
        public decimal? valorTetoDescontoContrato { get; set; }
        public System.DateTime? dtinativoContrato { get; set; }
        /// <summary>
        /// percValorContrato sits beside valorTetoDescontoContrato, and nothing here enforces any
        /// range on either.
        /// </summary>
        public decimal? percValorContrato { get; set; }

        /// <summary>
        /// proprietario and fornecedorNotaFiscal both point to Pessoa; Pessoa keeps a separate
        /// back-collection for each role.
        /// </summary>
        public virtual Pessoa proprietario { get; set; }
        public virtual Funcionario funcionarioResponsavel { get; set; }
        public virtual VinculoRastreador vinculoRastreador { get; set; }
        public virtual Pessoa fornecedorNotaFiscal { get; set; }
        /// <summary>
        /// unidadeLocado pairs with the scalar unidadeLocado_id, while empresaLocado and
        /// filialLocado remain plain nullable ints.
        /// </summary>
        public virtual Unidade unidadeLocado { get; set; }
    }

    public class Pessoa
    {
        public string cnpjCpfCodigo { get; set; }
        /// <summary>
        /// Neither collection is initialized here, so both are null on a new instance until they
        /// are assigned.
        /// </summary>
        public virtual ICollection<Veiculo> veiculo_proprietario { get; set; }
        public virtual ICollection<Veiculo> veiculo_fornecedorNotaFiscal { get; set; }
    }

    public class Funcionario
    {
        public string cnpjCpfCodigo { get; set; }
        /// <summary>
        /// Back-collection for Veiculo.funcionarioResponsavel; like the others, it is null until
        /// assigned.
        /// </summary>
        public virtual ICollection<Veiculo> veiculo_funcionarioResponsavel { get; set; }
    }

    /// <summary>
    /// Has four scalar fields, while Veiculo stores only the int vinculoRastreador_id plus
    /// grupoRastreador and empresaRastreador beside the navigation property.
    /// </summary>
    public class VinculoRastreador
    {
        public int grupo { get; set; }
        public int empresa { get; set; }
        public string cnpjCpfCodigo { get; set; }
        public int codigo { get; set; }
        public virtual ICollection<Veiculo> veiculo_vinculoRastreador { get; set; }
    }

    public class Unidade
    {
        public int grupo { get; set; }
        public int empresa_id { get; set; }
        public int filial_id { get; set; }
        public int codigo { get; set; }
        /// <summary>
        /// Back-collection for Veiculo.unidadeLocado, also left null until assigned.
        /// </summary>
        public virtual ICollection<Veiculo> veiculo_unidadeLocado { get; set; }
    }
}
