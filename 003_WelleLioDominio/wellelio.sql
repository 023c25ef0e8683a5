-- Esquema do banco WelleLio para PostgreSQL (tipo_banco 4), gerado dos mapeamentos de WelleLio.Dominio
-- por uma conexão com salvar_script="1"; nomes de chave estrangeira acima de 63 caracteres abreviados.

create table alocacao_inconformidade (
    id_alocacao_inconformidade  serial,
    observacao varchar(300),
    id_inconformidade_geral int4 not null,
    id_alocacao int4 not null,
    primary key (id_alocacao_inconformidade)
    );

create table alocacao_produto_alocado (
    id_alocacao_produto_alocado  serial,
    id_alocacao int4 not null,
    id_produto_endereco_estoque int4 not null,
    quantidade_alocada decimal(13, 3) not null,
    primary key (id_alocacao_produto_alocado)
    );

create table alocacao_produto (
    id_alocacao_produto  serial,
    id_alocacao int4 not null,
    id_produto int4 not null,
    quantidade decimal(13, 3),
    primary key (id_alocacao_produto)
    );

create table alocacao (
    id_alocacao  serial,
    id_filial int4 not null,
    id_usuario int4 not null,
    id_recebimento int4,
    id_recebimento_lote int4,
    data_alocacao timestamp not null,
    situacao int2 not null,
    avulsa boolean,
    observacao varchar(255),
    primary key (id_alocacao)
    );

create table auditoria_coleta (
    id_auditora_coleta  serial,
    id_auditoria_lote int4 not null,
    id_produto int4 not null,
    id_endereco_estoque int4 not null,
    quantidade decimal(15, 3),
    primary key (id_auditora_coleta)
    );

create table auditoria_inconformidade (
    id_auditoria_inconformidade  serial,
    id_inconformidade_geral int4 not null,
    id_auditoria int4 not null,
    id_auditoria_lote int4,
    primary key (id_auditoria_inconformidade)
    );

create table auditoria_item (
    id_auditoria_item  serial,
    id_auditoria int4 not null,
    id_produto_endereco_estoque int4 not null,
    quantidade decimal(19,5) not null,
    primary key (id_auditoria_item)
    );

create table auditoria_lote (
    id_auditoria_lote  serial,
    id_auditoria int4 not null,
    codigo varchar(50) not null,
    data_hora_abertura timestamp,
    data_hora_encerramento timestamp,
    aberto boolean,
    primary key (id_auditoria_lote)
    );

create table auditoria (
    id_auditoria  serial,
    id_filial int4 not null,
    id_usuario_responsavel int4 not null,
    nome varchar(150),
    situacao int2 not null,
    data_prevista timestamp,
    data_hora_inicio timestamp,
    data_hora_termino timestamp,
    primary key (id_auditoria)
    );

create table expedicao_coleta (
    id_expedicao_coleta  serial,
    id_expedicao int4 not null,
    id_produto int4 not null,
    quantidade decimal(15, 3),
    primary key (id_expedicao_coleta)
    );

create table expedicao_inconformidade (
    id_expedicao_inconformidade  serial,
    id_expedicao int4 not null,
    id_inconformidade_geral int4 not null,
    primary key (id_expedicao_inconformidade)
    );

create table expedicao (
    id_expedicao  serial,
    id_separacao int4 not null,
    id_usuario int4 not null,
    data_conferencia timestamp not null,
    primary key (id_expedicao)
    );

create table nota_fiscal_item (
    id_nota_fiscal_item  serial,
    id_nota_fiscal int4 not null,
    id_produto int4 not null,
    sequencia int4 not null,
    quantidade decimal(19,5) not null,
    primary key (id_nota_fiscal_item)
    );

create table nota_fiscal (
    id_nota_fiscal  serial,
    id_pessoa_fornecedor int4,
    id_filial int4 not null,
    id_recebimento int4,
    chave_acesso varchar(44) not null,
    serie varchar(3),
    numero int4 not null,
    data_hora_emissao timestamp,
    codigo_integracao varchar(255),
    data_hora_cadastro_erp timestamp,
    data_hora_entrada timestamp,
    primary key (id_nota_fiscal)
    );

create table inconformidade (
    id_inconformidade  serial,
    descricao varchar(200) not null,
    codigo_integracao varchar(100),
    tipo int2 not null,
    primary key (id_inconformidade)
    );

create table configuracao_leitura_codigo (
    id_configuracao_leitura_codigo  serial,
    id_filial int4 not null,
    adicionar_char_inicio varchar(255),
    adicionar_char_fim varchar(255),
    remover_char varchar(255),
    remover_char_inicio varchar(255),
    remover_char_fim varchar(255),
    remover_tamanho_inicio int4,
    remover_tamanho_fim int4,
    tamanho_maximo_codigo int4,
    primary key (id_configuracao_leitura_codigo)
    );

create table configuracao (
    id_configuracao  serial,
    id_filial int4,
    id_inconf_rec_falta_produto_nota int4,
    id_inconf_rec_sobra_produto_nota int4,
    id_inconf_rec_produto_nao_consta int4,
    id_inconf_exp_falta_produto_nota int4,
    id_inconf_exp_sobra_produto_nota int4,
    id_inconf_exp_produto_nao_consta int4,
    id_inconf_audit_falta_produto int4,
    id_inconf_audit_sobra_produto int4,
    id_inconf_audit_produto_nao_consta int4,
    id_inconf_audit_prod_nao_pertence_endereco int4,
    solicitar_conferencia_qtd_encerrar_lote boolean,
    solicitar_impressao_etiqueta_encerrar_lote boolean,
    efetuar_recebimento_erp boolean,
    iniciar_recebimento_conferir_volume boolean,
    monitor_validar_tipo_emiss_nota boolean,
    monitor_sincr_tipo_data_nota int2,
    monitor_validar_chave_nota boolean,
    gerar_alocacao_encerrar_lote_recebimento boolean,
    primary key (id_configuracao)
    );

create table etiqueta_parametro (
    id_etiqueta_parametro  serial,
    id_etiqueta int4 not null,
    sequencia int2 not null,
    label varchar(255),
    tipo_parametro int2 not null,
    primary key (id_etiqueta_parametro)
    );

create table etiqueta (
    id_etiqueta  serial,
    descricao varchar(200) not null,
    tipo_etiqueta int2 not null,
    codigo_fonte text,
    modelo_etiqueta int2,
    primary key (id_etiqueta)
    );

create table inconformidade_geral_acao (
    id_acao  serial,
    id_inconformidade_geral int4 not null,
    id_usuario_geracao int4 not null,
    id_usuario_conclusao int4 not null,
    id_setor int4 not null,
    data_hora_geracao timestamp not null,
    situacao int2,
    data_previsao_conclusao timestamp,
    data_hora_conclusao timestamp,
    acao varchar(255),
    primary key (id_acao)
    );

create table inconformidade_geral (
    id_inconformidade_geral  serial,
    id_inconformidade int4 not null,
    id_produto int4,
    id_romaneio_carga_volume int4,
    id_usuario_responsavel int4,
    id_filial int4,
    quantidade decimal(15, 3) not null,
    observacao text,
    data_geracao timestamp not null,
    situacao int2,
    tipo int2,
    id_origem int4,
    primary key (id_inconformidade_geral)
    );

create table leitura_avulsa_item (
    id_leitura_avulsa_item  serial,
    id_leitura_avulsa int4 not null,
    codigo_produto varchar(50),
    descricao_produto varchar(150),
    quantidade decimal(15, 3),
    tempo time,
    data_hora_ultima_leitura timestamp,
    primary key (id_leitura_avulsa_item)
    );

create table leitura_avulsa (
    id_leitura_avulsa  serial,
    id_usuario_responsavel int4 not null,
    id_filial int4 not null,
    descricao varchar(100),
    situacao int2 not null,
    data_hora_inicio timestamp,
    data_hora_termino timestamp,
    tempo time,
    primary key (id_leitura_avulsa)
    );

create table parametro_grupo (
    id_parametro_grupo varchar(255) not null,
    id_parametro_grupo_pai varchar(255),
    descricao varchar(255),
    primary key (id_parametro_grupo)
    );

create table parametro (
    chave varchar(255) not null,
    id_parametro_grupo varchar(255) not null,
    descricao varchar(255),
    valor varchar(255),
    tipo_parametro int2,
    primary key (chave)
    );

create table endereco_estoque (
    id_endereco_estoque  serial,
    id_filial int4 not null,
    codigo varchar(100) not null,
    descricao varchar(200) not null,
    point int4,
    periodo_auditoria int2,
    primary key (id_endereco_estoque)
    );

create table produto (
    id_produto  serial,
    descricao varchar(200) not null,
    referencia varchar(100),
    unidade_medida varchar(20),
    observacoes varchar(300),
    primary key (id_produto)
    );

create table produto_codigo (
    id_produto_codigo  serial,
    id_produto int4 not null,
    codigo varchar(100) not null,
    primary key (id_produto_codigo)
    );

create table produto_endereco_estoque (
    id_produto_endereco_estoque  serial,
    id_produto int4 not null,
    id_endereco_estoque int4 not null,
    quantidade decimal(13, 3),
    tipo_endereco int2,
    data_hora_cadastro timestamp,
    data_hora_alteracao timestamp,
    primary key (id_produto_endereco_estoque)
    );

create table produto_filial (
    id_produto_filial  serial,
    id_produto int4 not null,
    id_filial int4 not null,
    codigo_integracao varchar(100),
    primary key (id_produto_filial)
    );

create table empresa (
    id_empresa  serial,
    nome varchar(200) not null,
    codigo_integracao varchar(100),
    primary key (id_empresa)
    );

create table filial (
    id_filial  serial,
    id_empresa int4 not null,
    cnpj varchar(14) not null,
    razao_social varchar(200) not null,
    nome_fantasia varchar(200),
    endereco varchar(100),
    numero int4,
    bairro varchar(100),
    nome_cidade varchar(200),
    sigla_uf varchar(2),
    telefone varchar(20),
    codigo_integracao varchar(100),
    nome_conexao varchar(100),
    data_hora_ultima_importacao_produto timestamp,
    data_hora_ultima_importacao_estoque timestamp,
    data_hora_ultima_importacao_nota_fiscal timestamp,
    data_hora_ultima_importacao_pedido timestamp,
    data_hora_ultima_importacao_ordem_servico timestamp,
    data_hora_ultima_importacao_nota_saida timestamp,
    status int2,
    layout_concessionaria int2,
    integracao_erp int2,
    primary key (id_filial)
    );

create table pessoa (
    Id_Pessoa  serial,
    cpf varchar(11),
    cnpj varchar(14),
    tipo_pessoa int2 not null,
    nome varchar(200) not null,
    endereco varchar(100),
    numero varchar(50),
    bairro varchar(100),
    cidade varchar(200),
    sigla_uf varchar(2),
    email varchar(100),
    telefone varchar(20),
    celular varchar(20),
    flag_cliente boolean,
    flag_fornecedor boolean,
    codigo_integracao varchar(255),
    primary key (Id_Pessoa)
    );

create table recebimento_coleta (
    id_recebimento_coleta  serial,
    id_recebimento_lote int4 not null,
    id_produto int4 not null,
    quantidade decimal(19,5) not null,
    primary key (id_recebimento_coleta)
    );

create table recebimento_inconformidade (
    id_recebimento_inconformidade  serial,
    id_inconformidade_geral int4 not null,
    id_recebimento int4 not null,
    id_recebimento_lote int4,
    primary key (id_recebimento_inconformidade)
    );

create table recebimento_lote (
    id_recebimento_lote  serial,
    id_recebimento int4 not null,
    id_usuario int4 not null,
    codigo varchar(50),
    aberto boolean,
    primary key (id_recebimento_lote)
    );

create table recebimento (
    id_recebimento  serial,
    id_usuario int4 not null,
    id_filial int4 not null,
    data_conferencia timestamp not null,
    situacao int2 not null,
    situacao_alocacao int2,
    data_hora_inicio timestamp,
    data_hora_termino timestamp,
    primary key (id_recebimento)
    );

create table nota_fiscal_volume (
    id_nota_fiscal_volume  serial,
    id_nota_fiscal int4 not null,
    volume varchar(255) not null,
    prioridade int2 not null,
    observacao text,
    primary key (id_nota_fiscal_volume)
    );

create table romaneio_carga_nota_fiscal (
    id_romaneio_carga_nota_fiscal  serial,
    id_romaneio_carga int4 not null,
    id_nota_fiscal int4 not null,
    primary key (id_romaneio_carga_nota_fiscal)
    );

create table romaneio_carga_volume (
    id_romaneio_carga_volume  serial,
    id_romaneio_carga int4 not null,
    codigo_volume varchar(200) not null,
    sequencia int4,
    conferido boolean,
    prioridade int2,
    observacao text,
    primary key (id_romaneio_carga_volume)
    );

create table romaneio_carga (
    id_romaneio_carga  serial,
    id_filial int4 not null,
    id_usuario_cadastro int4 not null,
    id_recebimento int4,
    codigo_romaneio_carga varchar(200) not null,
    data_hora_cadastro timestamp not null,
    situacao int2 not null,
    data_romaneio_carga timestamp,
    observacao text,
    primary key (id_romaneio_carga)
    );

create table romaneio_inconformidade (
    id_romaneio_inconformidade  serial,
    id_inconformidade_geral int4 not null,
    id_romaneio_carga int4 not null,
    primary key (id_romaneio_inconformidade)
    );

create table impressora (
    id_impressora  serial,
    id_filial int4 not null,
    nome varchar(255),
    caminho varchar(255),
    primary key (id_impressora)
    );

create table setor (
    id_setor  serial,
    descricao varchar(255),
    id_usuario_responsavel int4 not null,
    primary key (id_setor)
    );

create table pedido_item (
    id_pedido_item  serial,
    id_pedido int4 not null,
    id_produto_endereco_estoque int4 not null,
    quantidade decimal(13, 3) not null,
    codigo_integracao varchar(255),
    encaminhado_separacao boolean,
    cancelado boolean,
    primary key (id_pedido_item)
    );

create table pedido (
    id_pedido  serial,
    id_filial int4 not null,
    id_separacao int4,
    numero varchar(255),
    codigo_integracao varchar(255),
    vendedor varchar(255),
    numero_nota varchar(255),
    data_pedido timestamp not null,
    situacao_separacao int2 not null,
    data_hora_emissao_nota timestamp,
    observacao text,
    primary key (id_pedido)
    );

create table separacao_item (
    id_separacao_item  serial,
    id_separacao int4 not null,
    id_produto_endereco_estoque int4 not null,
    quantidade decimal(13, 3),
    quantidade_separada decimal(13, 3),
    primary key (id_separacao_item)
    );

create table separacao (
    id_separacao  serial,
    id_filial int4 not null,
    id_usuario int4 not null,
    data_separacao timestamp not null,
    situacao int2 not null,
    situacao_expedicao int4,
    data_hora_inicio timestamp,
    data_hora_termino timestamp,
    observacao text,
    primary key (id_separacao)
    );

create table usuario (
    id_usuario  serial,
    id_filial int4 not null,
    id_perfil_usuario int4 not null,
    nome varchar(100),
    login varchar(50),
    senha varchar(50),
    inativo boolean,
    primary key (id_usuario)
    );

create table perfil_usuario (
    id_perfil_usuario  serial,
    nome varchar(100) not null,
    primary key (id_perfil_usuario)
    );

create table permissao_acesso_perfil_usuario (
    id_permissao_acesso_perfil_usuario  serial,
    id_permissao_acesso varchar(255) not null,
    id_perfil_usuario int4 not null,
    primary key (id_permissao_acesso_perfil_usuario)
    );

create table permissao_acesso (
    id_permissao_acesso varchar(255) not null,
    id_permissao_acesso_pai varchar(255),
    rotulo varchar(70) not null,
    nome varchar(70) not null,
    sequencia int2 not null,
    detalhe text not null,
    primary key (id_permissao_acesso)
    );

alter table alocacao_inconformidade 
    add constraint FK_ALC_Alocacao_Inconformidade_GER_Inconformidade_Gera_7aadb6e9 
    foreign key (id_inconformidade_geral) 
    references inconformidade_geral;

alter table alocacao_inconformidade 
    add constraint FK_ALC_Alocacao_Inconformidade_ALC_Alocacao_Alocacao 
    foreign key (id_alocacao) 
    references alocacao;

alter table alocacao_produto_alocado 
    add constraint FK_ALC_Alocacao_Produto_Alocado_ALC_Alocacao_Alocacao 
    foreign key (id_alocacao) 
    references alocacao;

alter table alocacao_produto_alocado 
    add constraint FK_ALC_Alocacao_Produto_Alocado_LGT_Produto_Endereco_E_3298be19 
    foreign key (id_produto_endereco_estoque) 
    references produto_endereco_estoque;

alter table alocacao_produto 
    add constraint FK_ALC_Alocacao_Produto_ALC_Alocacao_Alocacao 
    foreign key (id_alocacao) 
    references alocacao;

alter table alocacao_produto 
    add constraint FK_ALC_Alocacao_Produto_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table alocacao 
    add constraint FK_ALC_Alocacao_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table alocacao 
    add constraint FK_ALC_Alocacao_SIS_Usuario_Usuario 
    foreign key (id_usuario) 
    references usuario;

alter table alocacao 
    add constraint FK_ALC_Alocacao_RCB_Recebimento_Recebimento 
    foreign key (id_recebimento) 
    references recebimento;

alter table alocacao 
    add constraint FK_ALC_Alocacao_RCB_Recebimento_Lote_Recebimento_Lote 
    foreign key (id_recebimento_lote) 
    references recebimento_lote;

alter table auditoria_coleta 
    add constraint FK_AUD_Auditoria_Coleta_AUD_Auditoria_Lote_Auditoria_Lote 
    foreign key (id_auditoria_lote) 
    references auditoria_lote;

alter table auditoria_coleta 
    add constraint FK_AUD_Auditoria_Coleta_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table auditoria_coleta 
    add constraint FK_AUD_Auditoria_Coleta_LGT_Endereco_Estoque_Endereco_Estoque 
    foreign key (id_endereco_estoque) 
    references endereco_estoque;

alter table auditoria_inconformidade 
    add constraint FK_AUD_Auditoria_Inconformidade_GER_Inconformidade_Ger_24a83163 
    foreign key (id_inconformidade_geral) 
    references inconformidade_geral;

alter table auditoria_inconformidade 
    add constraint FK_AUD_Auditoria_Inconformidade_AUD_Auditoria_Auditoria 
    foreign key (id_auditoria) 
    references auditoria;

alter table auditoria_inconformidade 
    add constraint FK_AUD_Auditoria_Inconformidade_AUD_Auditoria_Lote_Aud_934fe42c 
    foreign key (id_auditoria_lote) 
    references auditoria_lote;

alter table auditoria_item 
    add constraint FK_AUD_Auditoria_Item_AUD_Auditoria_Auditoria 
    foreign key (id_auditoria) 
    references auditoria;

alter table auditoria_item 
    add constraint FK_AUD_Auditoria_Item_LGT_Produto_Endereco_Estoque_Pro_0f4f2962 
    foreign key (id_produto_endereco_estoque) 
    references produto_endereco_estoque;

alter table auditoria_lote 
    add constraint FK_AUD_Auditoria_Lote_AUD_Auditoria_Auditoria 
    foreign key (id_auditoria) 
    references auditoria;

alter table auditoria 
    add constraint FK_AUD_Auditoria_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table auditoria 
    add constraint FK_AUD_Auditoria_SIS_Usuario_Usuario_Responsavel 
    foreign key (id_usuario_responsavel) 
    references usuario;

alter table expedicao_coleta 
    add constraint FK_EXP_Expedicao_Coleta_EXP_Expedicao_Expedicao 
    foreign key (id_expedicao) 
    references expedicao;

alter table expedicao_coleta 
    add constraint FK_EXP_Expedicao_Coleta_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table expedicao_inconformidade 
    add constraint FK_EXP_Expedicao_Inconformidade_EXP_Expedicao_Expedicao 
    foreign key (id_expedicao) 
    references expedicao;

alter table expedicao_inconformidade 
    add constraint FK_EXP_Expedicao_Inconformidade_GER_Inconformidade_Ger_d4890d50 
    foreign key (id_inconformidade_geral) 
    references inconformidade_geral;

alter table expedicao 
    add constraint FK_EXP_Expedicao_SPR_Separacao_Separacao 
    foreign key (id_separacao) 
    references separacao;

alter table expedicao 
    add constraint FK_EXP_Expedicao_SIS_Usuario_Usuario 
    foreign key (id_usuario) 
    references usuario;

alter table nota_fiscal_item 
    add constraint FK_FIS_Nota_Fiscal_Item_FIS_Nota_Fiscal_Nota_Fiscal 
    foreign key (id_nota_fiscal) 
    references nota_fiscal;

alter table nota_fiscal_item 
    add constraint FK_FIS_Nota_Fiscal_Item_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table nota_fiscal 
    add constraint FK_FIS_Nota_Fiscal_PES_Pessoa_Pessoa_Fornecedor 
    foreign key (id_pessoa_fornecedor) 
    references pessoa;

alter table nota_fiscal 
    add constraint FK_FIS_Nota_Fiscal_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table nota_fiscal 
    add constraint FK_FIS_Nota_Fiscal_RCB_Recebimento_Recebimento 
    foreign key (id_recebimento) 
    references recebimento;

alter table configuracao_leitura_codigo 
    add constraint FK_GER_Configuracao_Leitura_Codigo_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table configuracao 
    add constraint FK_GER_Configuracao_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__0640fdc4 
    foreign key (id_inconf_rec_falta_produto_nota) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__f9685454 
    foreign key (id_inconf_rec_sobra_produto_nota) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__b248745f 
    foreign key (id_inconf_rec_produto_nao_consta) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__251ad998 
    foreign key (id_inconf_exp_falta_produto_nota) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__6bbec43b 
    foreign key (id_inconf_exp_sobra_produto_nota) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__2063e120 
    foreign key (id_inconf_exp_produto_nao_consta) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__ee4b69c4 
    foreign key (id_inconf_audit_falta_produto) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__92910411 
    foreign key (id_inconf_audit_sobra_produto) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__9cde0c1e 
    foreign key (id_inconf_audit_produto_nao_consta) 
    references inconformidade;

alter table configuracao 
    add constraint FK_GER_Configuracao_GER_Inconformidade_Inconformidade__c8c621f9 
    foreign key (id_inconf_audit_prod_nao_pertence_endereco) 
    references inconformidade;

alter table etiqueta_parametro 
    add constraint FK_Parametros_GER_Etiqueta 
    foreign key (id_etiqueta) 
    references etiqueta;

alter table inconformidade_geral_acao 
    add constraint FK_GER_Inconformidade_Geral_Acao_GER_Inconformidade_Ge_a4cd42a4 
    foreign key (id_inconformidade_geral) 
    references inconformidade_geral;

alter table inconformidade_geral_acao 
    add constraint FK_GER_Inconformidade_Geral_Acao_SIS_Usuario_Usuario_Geracao 
    foreign key (id_usuario_geracao) 
    references usuario;

alter table inconformidade_geral_acao 
    add constraint FK_GER_Inconformidade_Geral_Acao_SIS_Usuario_Usuario_Conclusao 
    foreign key (id_usuario_conclusao) 
    references usuario;

alter table inconformidade_geral_acao 
    add constraint FK_GER_Inconformidade_Geral_Acao_GER_Setor_Setor 
    foreign key (id_setor) 
    references setor;

alter table inconformidade_geral 
    add constraint FK_GER_Inconformidade_Geral_GER_Inconformidade_Inconformidade 
    foreign key (id_inconformidade) 
    references inconformidade;

alter table inconformidade_geral 
    add constraint FK_GER_Inconformidade_Geral_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table inconformidade_geral 
    add constraint FK_GER_Inconformidade_Geral_RCB_Romaneio_Carga_Volume__f4535bec 
    foreign key (id_romaneio_carga_volume) 
    references romaneio_carga_volume;

alter table inconformidade_geral 
    add constraint FK_GER_Inconformidade_Geral_SIS_Usuario_Usuario_Responsavel 
    foreign key (id_usuario_responsavel) 
    references usuario;

alter table inconformidade_geral 
    add constraint FK_GER_Inconformidade_Geral_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table leitura_avulsa_item 
    add constraint FK_GER_Leitura_Avulsa_Item_GER_Leitura_Avulsa_Leitura_Avulsa 
    foreign key (id_leitura_avulsa) 
    references leitura_avulsa;

alter table leitura_avulsa 
    add constraint FK_GER_Leitura_Avulsa_SIS_Usuario_Usuario_Responsavel 
    foreign key (id_usuario_responsavel) 
    references usuario;

alter table leitura_avulsa 
    add constraint FK_GER_Leitura_Avulsa_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table parametro_grupo 
    add constraint FK_GER_Parametro_Grupo_GER_Parametro_Grupo_Parametro_Grupo_Pai 
    foreign key (id_parametro_grupo_pai) 
    references parametro_grupo;

alter table parametro 
    add constraint FK_GER_Parametro_GER_Parametro_Grupo_Parametro_Grupo 
    foreign key (id_parametro_grupo) 
    references parametro_grupo;

alter table endereco_estoque 
    add constraint FK_LGT_Endereco_Estoque_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table produto_codigo 
    add constraint FK_LGT_Produto_Codigo_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table produto_endereco_estoque 
    add constraint FK_LGT_Produto_Endereco_Estoque_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table produto_endereco_estoque 
    add constraint FK_LGT_Produto_Endereco_Estoque_LGT_Endereco_Estoque_E_e1b7ae72 
    foreign key (id_endereco_estoque) 
    references endereco_estoque;

alter table produto_filial 
    add constraint FK_LGT_Produto_Filial_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table produto_filial 
    add constraint FK_LGT_Produto_Filial_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table filial 
    add constraint FK_PES_Filial_PES_Empresa_Empresa 
    foreign key (id_empresa) 
    references empresa;

alter table recebimento_coleta 
    add constraint FK_RCB_Recebimento_Coleta_RCB_Recebimento_Lote_Recebimento_Lote 
    foreign key (id_recebimento_lote) 
    references recebimento_lote;

alter table recebimento_coleta 
    add constraint FK_RCB_Recebimento_Coleta_LGT_Produto_Produto 
    foreign key (id_produto) 
    references produto;

alter table recebimento_inconformidade 
    add constraint FK_RCB_Recebimento_Inconformidade_GER_Inconformidade_G_b2718ef3 
    foreign key (id_inconformidade_geral) 
    references inconformidade_geral;

alter table recebimento_inconformidade 
    add constraint FK_RCB_Recebimento_Inconformidade_RCB_Recebimento_Recebimento 
    foreign key (id_recebimento) 
    references recebimento;

alter table recebimento_inconformidade 
    add constraint FK_RCB_Recebimento_Inconformidade_RCB_Recebimento_Lote_e31de34d 
    foreign key (id_recebimento_lote) 
    references recebimento_lote;

alter table recebimento_lote 
    add constraint FK_RCB_Recebimento_Lote_RCB_Recebimento_Recebimento 
    foreign key (id_recebimento) 
    references recebimento;

alter table recebimento_lote 
    add constraint FK_RCB_Recebimento_Lote_SIS_Usuario_Usuario 
    foreign key (id_usuario) 
    references usuario;

alter table recebimento 
    add constraint FK_RCB_Recebimento_SIS_Usuario_Usuario 
    foreign key (id_usuario) 
    references usuario;

alter table recebimento 
    add constraint FK_RCB_Recebimento_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table nota_fiscal_volume 
    add constraint FK_RCB_Nota_Fiscal_Volume_FIS_Nota_Fiscal_Nota_Fiscal 
    foreign key (id_nota_fiscal) 
    references nota_fiscal;

alter table romaneio_carga_nota_fiscal 
    add constraint FK_RCB_Romaneio_Carga_Nota_Fiscal_RCB_Romaneio_Carga_R_f50dbd26 
    foreign key (id_romaneio_carga) 
    references romaneio_carga;

alter table romaneio_carga_nota_fiscal 
    add constraint FK_RCB_Romaneio_Carga_Nota_Fiscal_FIS_Nota_Fiscal_Nota_Fiscal 
    foreign key (id_nota_fiscal) 
    references nota_fiscal;

alter table romaneio_carga_volume 
    add constraint FK_RCB_Romaneio_Carga_Volume_RCB_Romaneio_Carga_Romaneio_Carga 
    foreign key (id_romaneio_carga) 
    references romaneio_carga;

alter table romaneio_carga 
    add constraint FK_RCB_Romaneio_Carga_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table romaneio_carga 
    add constraint FK_RCB_Romaneio_Carga_SIS_Usuario_Usuario_Cadastro 
    foreign key (id_usuario_cadastro) 
    references usuario;

alter table romaneio_carga 
    add constraint FK_RCB_Romaneio_Carga_RCB_Recebimento_Recebimento 
    foreign key (id_recebimento) 
    references recebimento;

alter table romaneio_inconformidade 
    add constraint FK_RCB_Romaneio_Inconformidade_GER_Inconformidade_Gera_591ffde5 
    foreign key (id_inconformidade_geral) 
    references inconformidade_geral;

alter table romaneio_inconformidade 
    add constraint FK_RCB_Romaneio_Inconformidade_RCB_Romaneio_Carga_Romaneio 
    foreign key (id_romaneio_carga) 
    references romaneio_carga;

alter table impressora 
    add constraint FK_GER_Impressora_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table setor 
    add constraint FK_GER_Setor_SIS_Usuario_Usuario_Responsavel 
    foreign key (id_usuario_responsavel) 
    references usuario;

alter table pedido_item 
    add constraint FK_SPR_Pedido_Item_SPR_Pedido_Pedido 
    foreign key (id_pedido) 
    references pedido;

alter table pedido_item 
    add constraint FK_SPR_Pedido_Item_LGT_Produto_Endereco_Estoque_Produt_7789f7b6 
    foreign key (id_produto_endereco_estoque) 
    references produto_endereco_estoque;

alter table pedido 
    add constraint FK_SPR_Pedido_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table pedido 
    add constraint FK_SPR_Pedido_SPR_Separacao_Separacao 
    foreign key (id_separacao) 
    references separacao;

alter table separacao_item 
    add constraint FK_SPR_Separacao_Item_SPR_Separacao_Separacao 
    foreign key (id_separacao) 
    references separacao;

alter table separacao_item 
    add constraint FK_SPR_Separacao_Item_LGT_Produto_Endereco_Estoque_Pro_3d751ee0 
    foreign key (id_produto_endereco_estoque) 
    references produto_endereco_estoque;

alter table separacao 
    add constraint FK_SPR_Separacao_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table separacao 
    add constraint FK_SPR_Separacao_SIS_Usuario_Usuario 
    foreign key (id_usuario) 
    references usuario;

alter table usuario 
    add constraint FK_SIS_Usuario_PES_Filial_Filial 
    foreign key (id_filial) 
    references filial;

alter table usuario 
    add constraint FK_SIS_Usuario_SIS_Perfil_Usuario_Perfil_Usuario 
    foreign key (id_perfil_usuario) 
    references perfil_usuario;

alter table permissao_acesso_perfil_usuario 
    add constraint FK_SIS_Permissao_Acesso_Perfil_Usuario_SIS_Permissao_A_592fe0e2 
    foreign key (id_permissao_acesso) 
    references permissao_acesso;

alter table permissao_acesso_perfil_usuario 
    add constraint FK_SIS_Permissao_Acesso_Perfil_Usuario_SIS_Perfil_Usua_9cea46c4 
    foreign key (id_perfil_usuario) 
    references perfil_usuario;

alter table permissao_acesso 
    add constraint FK_SIS_Permissao_Acesso_SIS_Permissao_Acesso_Permissao_49cf70ec 
    foreign key (id_permissao_acesso_pai) 
    references permissao_acesso;
