-- Stand-in: the Selnelin ERP database is not available here; this creates its tables on PostgreSQL,
-- generated from the mappings of Selnelin.Dominio by a connection with salvar_script="1" (foreign key names over 63 characters shortened). No rows.

create table tab_fun (
    fun_cd varchar(255) not null,
    fun_nm varchar(255),
    primary key (fun_cd)
    );

create table ead_pdloc (
    pd_local varchar(255) not null,
    pdloc_ds varchar(255),
    primary key (pd_local)
    );

create table ger_nfec (
    nf_lanc varchar(255) not null,
    pd_cd varchar(255) not null,
    nf_qtrecebida decimal(19,5),
    primary key (nf_lanc, pd_cd)
    );

create table ger_nfei (
    nf_lanc varchar(255) not null,
    pd_cd varchar(255) not null,
    pc_nr varchar(255) not null,
    nf_qt decimal(19,5),
    primary key (nf_lanc, pd_cd, pc_nr)
    );

create table ger_nfsi (
    nf_serie varchar(255) not null,
    nf_nr varchar(255) not null,
    pd_cd varchar(255) not null,
    nf_qt decimal(19,5),
    primary key (nf_serie, nf_nr, pd_cd)
    );

create table ger_nfs (
    nf_serie varchar(255) not null,
    nf_nr varchar(255) not null,
    fun_cad varchar(255),
    nf_dtemis timestamp,
    nf_hremis int4,
    nf_nota varchar(255),
    nf_chave_nfeletronica varchar(255),
    me_cd varchar(255),
    est_cd varchar(255),
    nf_obs varchar(255),
    primary key (nf_serie, nf_nr)
    );

create table sof_rm (
    pd_cd varchar(255) not null,
    rm_nr varchar(255) not null,
    fun_cad varchar(255),
    os_nr varchar(255),
    rm_dt timestamp,
    rm_hr int4,
    rm_qt decimal(19,5),
    rm_via int4,
    fun_canc varchar(255),
    primary key (pd_cd, rm_nr)
    );

create table blc_pbi (
    pbi_id  serial,
    fun_cd varchar(255),
    pb_nr varchar(255),
    pd_cd varchar(255),
    pb_qt decimal(19,5),
    pb_dtaut timestamp,
    primary key (pbi_id)
    );

create table blc_pb (
    fun_cd varchar(255) not null,
    pb_nr varchar(255) not null,
    nf_serie varchar(255),
    nf_nr varchar(255),
    pb_dt timestamp,
    pb_hr int4,
    pb_impresso varchar(255),
    pb_obsinter varchar(255),
    primary key (fun_cd, pb_nr)
    );

create table ger_pde (
    pd_cd varchar(255) not null,
    est_cd varchar(2) not null,
    pd_local varchar(15) not null,
    pd_qt decimal(19,5) not null,
    pd_qtbloq decimal(19,5) not null,
    pd_ultent timestamp,
    pd_ultsai timestamp,
    primary key (pd_cd, est_cd)
    );

create table ger_pd (
    pd_cd varchar(255) not null,
    pd_ds varchar(255),
    pd_unid varchar(255),
    pd_dtcad timestamp,
    pd_dtalt timestamp,
    pd_referencia varchar(255),
    pd_dsdetalhe varchar(255),
    primary key (pd_cd)
    );

create table tab_est (
    est_cd varchar(2) not null,
    est_ds varchar(35) not null,
    est_tp varchar(2) not null,
    primary key (est_cd)
    );

create table ger_nfe (
    nf_lanc varchar(255) not null,
    nf_chave_nfeletronica varchar(255),
    nf_dtemis timestamp,
    nf_nr varchar(255),
    nf_serie varchar(255),
    nf_tiponf varchar(255),
    nf_tipoemissao_nfeletronica varchar(255),
    nf_dtcad timestamp,
    nf_hrcad int4,
    tdoc_cd varchar(255),
    est_cd varchar(255),
    nf_dtent timestamp,
    primary key (nf_lanc)
    );

alter table ger_nfei 
    add constraint FK_ECA97F69 
    foreign key (nf_lanc) 
    references ger_nfe;

alter table ger_nfei 
    add constraint FK_D36FD01 
    foreign key (pd_cd) 
    references ger_pd;

alter table ger_nfsi 
    add constraint FK_2E76F616 
    foreign key (nf_serie, nf_nr) 
    references ger_nfs;

alter table ger_nfsi 
    add constraint FK_487E53A7 
    foreign key (pd_cd) 
    references ger_pd;

alter table ger_nfs 
    add constraint FK_DLR_Nota_Fiscal_Saida_DLR_Funcionario_Vendedor 
    foreign key (fun_cad) 
    references tab_fun;

alter table sof_rm 
    add constraint FK_AD8F4587 
    foreign key (pd_cd) 
    references ger_pd;

alter table sof_rm 
    add constraint FK_DLR_Ordem_Servico_Requisicao_Material_DLR_Funcionar_d74885c3 
    foreign key (fun_cad) 
    references tab_fun;

alter table blc_pbi 
    add constraint FK_DLR_Pedido_Item_DLR_Pedido_Pedido 
    foreign key (fun_cd, pb_nr) 
    references blc_pb;

alter table blc_pbi 
    add constraint FK_DLR_Pedido_Item_DLR_Produto_Produto 
    foreign key (pd_cd) 
    references ger_pd;

alter table blc_pb 
    add constraint FK_DLR_Pedido_DLR_Nota_Fiscal_Saida_Nota_Saida 
    foreign key (nf_serie, nf_nr) 
    references ger_nfs;

alter table ger_pde 
    add constraint FK_2F0BC48C 
    foreign key (pd_cd) 
    references ger_pd;

alter table ger_pde 
    add constraint FK_D75C4C87 
    foreign key (est_cd) 
    references tab_est;
