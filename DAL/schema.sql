-- Tabelas usadas pelos programas; nomes da classe e das propriedades do modelo em minúsculas.

create table conhecimento (
    id bigserial primary key,
    grupo integer,
    empresa integer,
    filial integer,
    unidade integer,
    diferenciadornumerosequencia integer,
    serie integer,
    numerosequencia integer,
    tipodocumento integer,
    chaveacesso varchar(44)
);

create sequence arquivobinario_id_seq;

create table arquivobinario (
    id bigint primary key default nextval('arquivobinario_id_seq'),
    dtinc timestamp not null,
    grupo integer not null,
    empresa integer not null,
    filial integer not null,
    unidade integer not null,
    diferenciadornumero integer not null,
    serie integer not null,
    numerosequencia integer not null,
    tipodocumento integer not null,
    nomearquivo varchar(200) not null,
    extensao varchar(20) not null,
    conteudoarquivo bytea not null,
    tamanho integer not null,
    altura integer,
    largura integer,
    tipoarquivo_id integer not null
);

-- Mesmas colunas, tamanhos e obrigatoriedade de DAL.Mapping.VeiculoMap.
create table veiculo (
    placa varchar(7) not null primary key,
    grupo integer not null,
    empresa integer,
    filial integer,
    empresalocado integer not null,
    filiallocado integer not null,
    unidadelocado integer not null,
    dtinc timestamp,
    dtalt timestamp,
    ativoinativo integer,
    proprietario varchar(20) not null,
    podesercoligado integer,
    tipofrota integer,
    numerofrota varchar(10),
    tipoveiculo varchar(5),
    marcaveiculo varchar(5),
    modeloveiculo varchar(5),
    utilizacaoveiculo varchar(5),
    atividadeveiculo varchar(5),
    tipocargaveiculo varchar(5),
    caracteristicaveiculo varchar(5),
    carroceriaveiculo varchar(5),
    anofabricacao integer,
    anomodelo integer,
    anofabricacaocarroceria integer,
    numerochassi varchar(20),
    numeromotor varchar(20),
    numerodiferencial varchar(20),
    numerocaixa varchar(20),
    patrimonio varchar(20),
    codigorenavam varchar(15),
    codigodetran varchar(15),
    paisemplacamento varchar(3),
    ufemplacamento varchar(3),
    cidadeemplacamento varchar(65),
    corcabine varchar(20),
    corcarroceria varchar(20),
    combustivelgasolina integer,
    combustivelalcool integer,
    combustivelgas integer,
    combustiveldiesel integer,
    combustivelquerosene integer,
    combustiveleletricidade integer,
    rebocador varchar(7),
    rebocado varchar(7),
    quantidadeestepes integer,
    mediaconsumofabrica numeric,
    observacao text,
    tipomarcador integer not null,
    tara numeric,
    capacidadecarga numeric,
    permissionaria varchar(20),
    alienacaofiduciaria varchar(60),
    cnpjcpfcodigorastreador varchar(20) not null,
    vinculorastreador integer not null,
    numeroantena varchar(20),
    trajeto integer,
    capacidadem3 numeric,
    centrocusto integer,
    utilizarcontacorrente boolean not null,
    mediahistorica numeric,
    mediarodadovazio numeric,
    possuirefrigeracao boolean not null,
    tipomarcadorrefrigeracao integer,
    mediaconsumofabricarefrigeracao numeric,
    combustivelgasolinarefrigeracao boolean not null,
    combustivelgasrefrigeracao boolean not null,
    combustivelquerosenerefrigeracao boolean not null,
    combustivelalcoolrefrigeracao boolean not null,
    combustiveldieselrefrigeracao boolean not null,
    combustiveleletricidaderefrigeracao boolean not null,
    possuimotor boolean not null,
    capacidadetanque numeric,
    emblemado boolean not null,
    fixotransportadora boolean not null,
    codigocontarastreadora integer,
    integrarposicionamentorastreadora boolean not null,
    efetuacoleta boolean not null,
    congelamento boolean not null,
    bitrem boolean not null,
    dtinativo timestamp,
    situacaoveiculorastreamento integer not null,
    funcionarioresponsavel varchar(20) not null,
    gruporastreador integer not null,
    empresarastreador integer not null,
    enderecowebrastreamentoveiculo text,
    usuariorastreamentowebveiculo text,
    senharastreamentowebveiculo text,
    nomeultimagerenciadorarisco varchar(60),
    foneultimagerenciadorarisco varchar(20),
    quantidadedigitosmarcador integer not null,
    quantidadedigitosmarcadorrefrigeracao integer not null,
    contagemmarcador integer not null,
    contagemmarcadorrefrigeracao integer,
    marcacaorodadaimplantacao numeric,
    marcacaorodadasistema numeric,
    marcacaorodadatotal numeric,
    marcacaorodadaimplantacaorefrigeracao numeric,
    marcacaorodadasistemarefrigeracao numeric,
    marcacaorodadatotalrefrigeracao numeric,
    contagemmarcadoratualizoumarcacaorodadasistema integer,
    marcadoratualizoumarcacaorodadasistema numeric,
    contagemmarcadoratualizoumarcacaorodadasistemarefrigeracao integer,
    marcadoratualizoumarcacaorodadasistemarefrigeracao numeric,
    placatemporaria boolean not null,
    dtentrada timestamp,
    numeronotafiscal integer,
    fornecedornotafiscal varchar(20) not null,
    levantareixo boolean not null,
    reduzido integer,
    cnpjcpfcodigocontrato varchar(20),
    razaosocialcontrato text,
    atividadeveiculocontrato varchar(5),
    situacaocontrato integer,
    numerocontrato varchar(30),
    dtvigenciacontrato timestamp,
    tipocontrato integer,
    valortetodescontocontrato numeric,
    dtinativocontrato timestamp,
    percvalorcontrato numeric
);

create table conhecimentonotafiscal (
    idconhecimento bigint not null references conhecimento (id),
    chaveacesso varchar(44) not null,
    numeronotafiscal integer not null,
    primary key (idconhecimento, chaveacesso)
);

create table aboutjetclass (
    id bigserial primary key,
    urlnorvetor varchar(200) not null,
    usuarionorvetor varchar(60) not null,
    senhanorvetor varchar(60) not null,
    dataultimaverificacaonorvetor timestamp not null,
    versaosistema integer not null,
    releasesistema integer not null,
    subreleasesistema integer not null
);

create table pracapedagio (
    id bigint primary key,
    nome varchar(100),
    rodovia varchar(60),
    valor numeric not null,
    dtalteracao timestamp not null
);

create table gerenciamentoservico (
    id bigint primary key,
    descricao varchar(200)
);

create table gerenciamentoservicoversao (
    id bigint primary key,
    versao integer not null,
    descricao varchar(200)
);

create table filial (
    grupo integer not null,
    empresa_id integer not null,
    codigo integer not null,
    cnpj varchar(14) not null unique,
    primary key (grupo, empresa_id, codigo)
);

create table xmldocumentoeletronico (
    chaveacesso varchar(44) primary key,
    numerodocumento integer not null,
    xml text not null
);

create table cadastrointegracao (
    id bigserial primary key,
    tipointegracao integer not null,
    ambiente integer not null,
    grupo integer not null,
    empresa integer not null,
    filial integer not null,
    unidade integer not null,
    cnpj varchar(14),
    usuario varchar(60),
    senha varchar(60),
    token varchar(200),
    codigotransportadora varchar(20),
    porta integer not null default 0
);

create table url (
    id bigserial primary key,
    idcadastrointegracao_id bigint not null references cadastrointegracao (id),
    tipourl integer not null,
    ambiente integer not null,
    url varchar(200) not null
);

create table xmlintegracao (
    id bigserial primary key,
    idcadastrointegracao_id bigint not null references cadastrointegracao (id),
    dtinc timestamp not null,
    tipoxmlenvio integer not null,
    xmlenvio text,
    xmlretorno text,
    mensagem text,
    protocolo varchar(60)
);

create table notafiscalbaixada (
    id bigserial primary key,
    idcadastrointegracao_id bigint not null references cadastrointegracao (id),
    dtinc timestamp not null,
    situacao integer not null,
    chaveacesso varchar(44) not null unique,
    numeronotafiscal integer not null,
    protocolo varchar(60)
);

create table documentointegracao (
    id bigserial primary key,
    idcadastrointegracao_id bigint not null references cadastrointegracao (id),
    dtinc timestamp not null,
    situacao integer not null,
    tipodocumento integer not null,
    grupo integer not null,
    empresa integer not null,
    filial integer not null,
    unidade integer not null,
    diferenciadornumero integer,
    serie integer,
    numero integer,
    placa varchar(7),
    valor numeric,
    dtautorizacao timestamp,
    chaveacesso varchar(44)
);

create table documentointegracaocomposicao (
    id bigserial primary key,
    iddocumentointegracao bigint not null references documentointegracao (id),
    situacao integer not null,
    tipodocumento integer not null,
    chaveacesso varchar(44) not null
);

create table xmlimportacaonfse (
    id bigserial primary key,
    idcadastrointegracao_id bigint not null references cadastrointegracao (id),
    dtinc timestamp not null,
    nomearquivo varchar(200) not null,
    situacao integer not null,
    xmlarquivo text
);
