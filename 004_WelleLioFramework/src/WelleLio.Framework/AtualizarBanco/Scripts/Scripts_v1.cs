/*
 * Builds the ordered list of T-SQL scripts that make up database version "1.0". The constructor
 * passes that label to ScriptVersao. RetornaScripts appends ScriptMV entries to the inherited
 * _scripts collection and returns that collection; each entry pairs an integer ID with one SQL
 * string. IDs run from 1 to 167 in the order they are added, and many scripts rely on earlier ones
 * having run. Tables are created before anything references them, columns are added before they
 * are filled, and existing rows are backfilled before a column becomes NOT NULL or gains a foreign
 * key. Some strings hold several statements separated only by whitespace, which T-SQL accepts.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelleLio.Framework.AtualizarBanco.Scripts
{
    /// <summary>
    /// Version "1.0" script set. Its only work is filling the inherited _scripts collection when
    /// RetornaScripts is called.
    /// </summary>
    public class Scripts_v1 : ScriptVersao
    {
        /// <summary>
        /// Hands the version label "1.0" to the ScriptVersao constructor and sets nothing else. No
        /// script exists on the instance until RetornaScripts runs.
        /// </summary>
        public Scripts_v1()
            : base("1.0")
        {
        }

        /// <summary>
        /// Adds all entries to _scripts in ascending ID order and returns that same collection, not
        /// a copy. Nothing here clears _scripts first, so calling this twice on one instance
        /// appends the full 167 entries a second time. The order is part of the contract: script 7
        /// puts a foreign key on the id_produto column that script 4 creates, and script 49 needs
        /// the profile row that script 45 inserts.
        /// </summary>
        public override IList<ScriptMV> RetornaScripts()
        {
            // Creates setor with a required responsible user. The foreign key names dbo.usuario, a
            // table not created in this method, so usuario must already exist in the target
            // database. Scripts 25 and 28 later point foreign keys at setor.id_setor.
            _scripts.Add(new ScriptMV
            {
                ID = 1,
                SQL = @"create table setor(
                        id_setor INT IDENTITY(1,1) NOT NULL,
                        id_usuario_responsavel INT not null,
                        descricao varchar(255) NOT NULL,
                        PRIMARY KEY (id_setor),
                        CONSTRAINT fk_setor_usuario FOREIGN KEY(id_usuario_responsavel) REFERENCES dbo.usuario(id_usuario) 
                        ); ",
            });
            // auditoria requires a filial, a responsible user and a situacao value on insert. The
            // name and all three date columns may stay NULL, so an audit row can exist before it
            // is scheduled, started or finished. Both foreign keys reference tables that must
            // already exist.
            _scripts.Add(new ScriptMV
            {
                ID = 2,
                SQL = @"CREATE TABLE auditoria (
                        id_auditoria int identity(1,1) not null,
                        id_filial int not null,
                        id_usuario_responsavel int not null,
                        nome varchar(150),
                        situacao smallint not null,
                        data_prevista datetime,
                        data_hora_inicio datetime,
                        data_hora_termino datetime, 
                        PRIMARY KEY (id_auditoria),
                        CONSTRAINT fk_auditoria_usuario FOREIGN KEY(id_usuario_responsavel) REFERENCES dbo.usuario(id_usuario), 
                        CONSTRAINT fk_auditoria_filial FOREIGN KEY(id_filial) REFERENCES dbo.filial(id_filial) 
                        ) ",
            });
            // auditoria_item depends on auditoria from script 2 and on produto_endereco_estoque.
            // decimal(13,3) leaves 10 digits before the point and 3 after, so the largest quantity
            // it stores is 9999999999.999.
            _scripts.Add(new ScriptMV
            {
                ID = 3,
                SQL = @"CREATE TABLE auditoria_item (
                        id_auditoria_item int identity(1,1) not null,
                        id_auditoria int not null,
                        id_produto_endereco_estoque int not null,
                        quantidade decimal (13,3) not null,
                        PRIMARY KEY(id_auditoria_item),
                        CONSTRAINT fk_auditoria_auditoria_item FOREIGN KEY (id_auditoria) REFERENCES dbo.auditoria(id_auditoria),
                        CONSTRAINT fk_prod_end_esto_auditoria_item FOREIGN KEY (id_produto_endereco_estoque) REFERENCES dbo.produto_endereco_estoque(id_produto_endereco_estoque)
                        ) ",
            });
            // Links each general nonconformity to an inconformidade row. id_produto gets no
            // foreign key here; script 7 adds it, and script 107 later makes the column nullable.
            // decimal(15,3) allows up to 12 integer digits.
            _scripts.Add(new ScriptMV
            {
                ID = 4,
                SQL = @"CREATE TABLE inconformidade_geral (
                        id_inconformidade_geral int identity(1,1) not null,
                        id_inconformidade int not null,
                        id_produto int not null,
                        quantidade decimal(15,3) not null,
                        observacao text,
                        PRIMARY KEY (id_inconformidade_geral),
                        CONSTRAINT fk_inconformidade_geral_inconf FOREIGN KEY (id_inconformidade) REFERENCES inconformidade(id_inconformidade)
                        ) ",
            });
            // Drops conferencia_expedicao_inconformidade so that script 6 can create a table with
            // the same name. CREATE TABLE fails while the name exists, and DROP TABLE fails if the
            // table is missing, so the table must be present when this runs.
            _scripts.Add(new ScriptMV
            {
                ID = 5,
                SQL = @"DROP TABLE conferencia_expedicao_inconformidade ",
            });
            // Recreates the table dropped by script 5, now linking each row to an
            // inconformidade_geral row from script 4 and to a conferencia_expedicao row. Script 29
            // drops this table again, before its parent conferencia_expedicao.
            _scripts.Add(new ScriptMV
            {
                ID = 6,
                SQL = @"CREATE TABLE conferencia_expedicao_inconformidade (
                        id_conferencia_expedicao_inconformidade int identity(1,1) not null, 
                        id_inconformidade_geral int not null,
                        id_conferencia_expedicao int not null,
                        PRIMARY KEY (id_conferencia_expedicao_inconformidade),
                        CONSTRAINT fk_conf_exp_inconf_geral FOREIGN KEY (id_inconformidade_geral) REFERENCES inconformidade_geral(id_inconformidade_geral),
                        CONSTRAINT fk_conf_exp_inconf_expedicao FOREIGN KEY (id_conferencia_expedicao) REFERENCES conferencia_expedicao(id_conferencia_expedicao)
                        ) ",
            });
            // Adds the product foreign key that script 4 left out. Any existing id_produto value
            // without a matching produto row makes this ALTER fail.
            _scripts.Add(new ScriptMV
            {
                ID = 7,
                SQL = @"ALTER TABLE inconformidade_geral ADD CONSTRAINT fk_inconformidade_geral_produto
                        FOREIGN KEY (id_produto) REFERENCES produto(id_produto) ",
            });
            // Drops three tables in one batch. None of them is created in this method, so all
            // three must exist in the target database or the batch stops with an error.
            _scripts.Add(new ScriptMV
            {
                ID = 8,
                SQL = @"drop table coleta_recebimento;
                        drop table lote_conferencia;
                        drop table coleta_recebimento_inconformidade;  ",
            });
            // Batch table for receiving checks. Scripts 10 and 11 reference it, and script 35
            // drops the whole conferencia_recebimento group, which scripts 36 to 39 replace with
            // recebimento tables.
            _scripts.Add(new ScriptMV
            {
                ID = 9,
                SQL = @"CREATE TABLE conferencia_recebimento_lote (
                        id_conferencia_recebimento_lote int identity (1,1) not null,
                        id_conferencia_recebimento int not null,
                        codigo varchar(50),
                        aberto bit,
                        PRIMARY KEY (id_conferencia_recebimento_lote),
                        CONSTRAINT fk_conf_rec_lote_conf FOREIGN KEY (id_conferencia_recebimento) REFERENCES conferencia_recebimento(id_conferencia_recebimento)
                        ) ",
            });
            // Each collected row belongs to a batch from script 9 and a product, and needs a
            // quantity. The batch foreign key means script 9 must have succeeded first.
            _scripts.Add(new ScriptMV
            {
                ID = 10,
                SQL = @"CREATE TABLE conferencia_recebimento_coleta (
                        id_conferencia_recebimento_coleta int identity(1,1) not null,
                        id_conferencia_recebimento_lote int not null,
                        id_produto int not null,
                        quantidade decimal(15,3) not null,
                        PRIMARY KEY (id_conferencia_recebimento_coleta),
                        CONSTRAINT fk_conf_rec_col_lote FOREIGN KEY (id_conferencia_recebimento_lote) REFERENCES conferencia_recebimento_lote(id_conferencia_recebimento_lote),
                        CONSTRAINT fk_conf_rec_col_prod FOREIGN KEY (id_produto) REFERENCES produto(id_produto)
                        ) ",
            });
            // Joins a receiving check to a general nonconformity. Script 35 drops it before
            // dropping conferencia_recebimento, because its foreign key would otherwise block that
            // drop.
            _scripts.Add(new ScriptMV
            {
                ID = 11,
                SQL = @"CREATE TABLE conferencia_recebimento_inconformidade (
                        id_conferencia_recebimento_inconformidade int identity (1,1) not null,
                        id_inconformidade_geral int not null,
                        id_conferencia_recebimento int not null,
                        PRIMARY KEY (id_conferencia_recebimento_inconformidade),
                        CONSTRAINT fk_conf_rec_inc_inc_geral FOREIGN KEY (id_inconformidade_geral) REFERENCES inconformidade_geral(id_inconformidade_geral),
                        CONSTRAINT fk_conf_rec_inc_conf_rec FOREIGN KEY (id_conferencia_recebimento) REFERENCES conferencia_recebimento(id_conferencia_recebimento)
                        ) ",
            });
            // Batches inside an audit. codigo is required, and the open flag and both timestamps
            // are nullable. Scripts 13 and 147 reference this table.
            _scripts.Add(new ScriptMV
            {
                ID = 12,
                SQL = @"CREATE TABLE auditoria_lote (
                        id_auditoria_lote int identity(1,1) not null,
                        id_auditoria int not null,
                        codigo varchar(50) not null,
                        data_hora_abertura datetime,
                        data_hora_encerramento datetime,
                        aberto bit,
                        primary key(id_auditoria_lote),
                        CONSTRAINT fk_auditoria_lote_auditoria FOREIGN KEY (id_auditoria) REFERENCES auditoria(id_auditoria)
                        )",
            });
            // The primary key column is spelled id_auditora_coleta, and code that reads it must
            // use that spelling. Scripts 142 to 145 later empty this table and replace its
            // stock-address link with separate address and product columns.
            _scripts.Add(new ScriptMV
            {
                ID = 13,
                SQL = @"CREATE TABLE auditoria_coleta (
                        id_auditora_coleta int identity(1,1) not null,
                        id_auditoria_lote int not null,
                        id_produto_endereco_estoque int not null,
                        quantidade decimal(15,3),
                        PRIMARY KEY (id_auditora_coleta),
                        CONSTRAINT fk_auditoria_coleta_auditoria_lote FOREIGN KEY (id_auditoria_lote) REFERENCES auditoria_lote(id_auditoria_lote),
                        CONSTRAINT fk_auditoria_col_prod_end_estoque FOREIGN KEY (id_produto_endereco_estoque) REFERENCES produto_endereco_estoque(id_produto_endereco_estoque)
                        )",
            });
            // Joins an audit to a general nonconformity. Script 147 later adds an optional link to
            // the audit batch.
            _scripts.Add(new ScriptMV
            {
                ID = 14,
                SQL = @"CREATE TABLE auditoria_inconformidade (
                        id_auditoria_inconformidade int identity(1,1) not null,
                        id_inconformidade_geral int not null,
                        id_auditoria int not null,
                        PRIMARY KEY (id_auditoria_inconformidade),
                        CONSTRAINT fk_audit_inconf_inconf_geral FOREIGN KEY (id_inconformidade_geral) REFERENCES inconformidade_geral(id_inconformidade_geral),
                        CONSTRAINT fk_audit_inconf_auditoria FOREIGN KEY (id_auditoria) REFERENCES auditoria(id_auditoria)
                        ) ",
            });
            // Standalone reading sessions with a required responsible user. Script 17 later adds a
            // required filial and script 19 a required situacao, with no defaults.
            _scripts.Add(new ScriptMV
            {
                ID = 15,
                SQL = @"CREATE TABLE leitura_avulsa (
                        id_leitura_avulsa int identity(1,1) not null,
                        id_usuario_responsavel int not null,
                        descricao varchar (100),
                        data_hora_inicio datetime,
                        data_hora_termino datetime,
                        primary key (id_leitura_avulsa),
                        constraint fk_leitura_avulsa_usuario foreign key (id_usuario_responsavel) references usuario(id_usuario)
                        )",
            });
            // Items of a reading session. Product code and description are stored as text here,
            // with no produto foreign key, so an item row does not depend on a produto row
            // existing.
            _scripts.Add(new ScriptMV
            {
                ID = 16,
                SQL = @"CREATE TABLE leitura_avulsa_item (
                        id_leitura_avulsa_item int identity(1,1) not null,
                        id_leitura_avulsa int not null,
                        codigo_produto varchar(50),
                        descricao_produto varchar(150),
                        quantidade decimal (15,3),
                        primary key (id_leitura_avulsa_item),
                        constraint fk_leitura_avulsa_item_leitura_avulsa foreign key (id_leitura_avulsa) references leitura_avulsa(id_leitura_avulsa)
                        )",
            });
            // Adds a NOT NULL column with no default. SQL Server accepts that only while
            // leitura_avulsa has no rows, so this succeeds only if the table created by script 15
            // is still empty.
            _scripts.Add(new ScriptMV
            {
                ID = 17,
                SQL = @"ALTER TABLE leitura_avulsa ADD id_filial int not null;",
            });
            // Foreign key kept as a separate script from the column it constrains, which script 17
            // creates.
            _scripts.Add(new ScriptMV
            {
                ID = 18,
                SQL = @"ALTER TABLE leitura_avulsa ADD constraint fk_leitura_avulsa_filial foreign key (id_filial) references filial(id_filial);",
            });
            // Another NOT NULL column with no default, so the same empty-table condition as script
            // 17 applies.
            _scripts.Add(new ScriptMV
            {
                ID = 19,
                SQL = @"ALTER TABLE leitura_avulsa ADD situacao smallint not null",
            });
            // Nullable time column. Existing rows get NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 20,
                SQL = @"ALTER TABLE leitura_avulsa ADD tempo time",
            });
            // Same nullable time column on the item table. Script 22 adds a nullable timestamp
            // after it.
            _scripts.Add(new ScriptMV
            {
                ID = 21,
                SQL = @"ALTER TABLE leitura_avulsa_item ADD tempo time",
            });
            _scripts.Add(new ScriptMV
            {
                ID = 22,
                SQL = @"ALTER TABLE leitura_avulsa_item ADD data_hora_ultima_leitura datetime",
            });
            // Nullable flag on usuario. Existing users get NULL rather than 0, so code must treat
            // NULL as not set.
            _scripts.Add(new ScriptMV
            {
                ID = 23,
                SQL = @"ALTER TABLE usuario ADD inativo BIT",
            });
            // One ALTER TABLE ADD carries three nullable columns and a constraint, separated by
            // commas. Existing rows get NULL in all three, which the foreign key accepts.
            _scripts.Add(new ScriptMV
            {
                ID = 24,
                SQL = @"ALTER TABLE inconformidade_geral ADD 
                        situacao smallint,
                        data_geracao datetime,
                        id_usuario_responsavel int,
						CONSTRAINT fk_inconformidade_geral_usuario FOREIGN KEY(id_usuario_responsavel) REFERENCES dbo.usuario(id_usuario);",
            });
            // Action table for general nonconformities. The primary key clause sits between column
            // definitions and tipo follows it, which T-SQL allows. Both user foreign keys are NOT
            // NULL, so the concluding user is required as soon as a row is created. Script 27
            // drops this table.
            _scripts.Add(new ScriptMV
            {
                ID = 25,
                SQL = @"CREATE TABLE acao_inconformidade_geral (
                        id_acao int identity(1,1) not null,
                        id_inconformidade_geral int not null,
                        id_usuario_geracao int not null,
                        id_usuario_conclusao int not null,
                        id_setor int not null,
                        data_hora_geracao datetime,
                        situacao varchar(50),
                        data_previsao_conclusao datetime,
                        data_hora_conclusao datetime,
                        acao varchar(255) not null,
                        primary key (id_acao),
                        tipo varchar(50) not null,
                        constraint fk_acao_inconformidade_geral foreign key (id_inconformidade_geral) references inconformidade_geral(id_inconformidade_geral),
                        constraint fk_acao_usuario_geracao foreign key (id_usuario_geracao) references usuario(id_usuario),
                        constraint fk_acao_usuario_conclusao foreign key (id_usuario_conclusao) references usuario(id_usuario),
                        constraint fk_acao_setor foreign key (id_setor) references setor(id_setor)
                        )",
            });
            // Nullable tipo on inconformidade_geral. Script 159 later branches on the values 1, 2
            // and 3 in this column to decide where each row's filial comes from.
            _scripts.Add(new ScriptMV
            {
                ID = 26,
                SQL = @"ALTER TABLE inconformidade_geral ADD tipo varchar(50)",
            });
            // Drops the table from script 25. This frees its constraint names, such as
            // fk_acao_setor, because SQL Server requires constraint names to be unique within a
            // schema.
            _scripts.Add(new ScriptMV
            {
                ID = 27,
                SQL = @"drop table acao_inconformidade_geral",
            });
            // Same columns as the table dropped in script 27 except tipo, under the name
            // inconformidade_geral_acao, and it reuses the same constraint names. That works only
            // because script 27 removed the old table and its constraints first.
            _scripts.Add(new ScriptMV
            {
                ID = 28,
                SQL = @"CREATE TABLE inconformidade_geral_acao (
                        id_acao int identity(1,1) not null,
                        id_inconformidade_geral int not null,
                        id_usuario_geracao int not null,
                        id_usuario_conclusao int not null,
                        id_setor int not null,
                        data_hora_geracao datetime,
                        situacao varchar(50),
                        data_previsao_conclusao datetime,
                        data_hora_conclusao datetime,
                        acao varchar(255) not null,
                        primary key (id_acao),
                        constraint fk_acao_inconformidade_geral foreign key (id_inconformidade_geral) references inconformidade_geral(id_inconformidade_geral),
                        constraint fk_acao_usuario_geracao foreign key (id_usuario_geracao) references usuario(id_usuario),
                        constraint fk_acao_usuario_conclusao foreign key (id_usuario_conclusao) references usuario(id_usuario),
                        constraint fk_acao_setor foreign key (id_setor) references setor(id_setor)
                        )",
            });
            // Drops two child tables before conferencia_expedicao. Both children hold foreign keys
            // to it, so reversing the order would fail. Scripts 30 to 32 create the replacement
            // expedicao tables.
            _scripts.Add(new ScriptMV
            {
                ID = 29,
                SQL = @"drop table conferencia_expedicao_inconformidade;
                        drop table conferencia_expedicao_coleta;
                        drop table conferencia_expedicao;",
            });
            // Three statements in one string: CREATE TABLE, then two ALTER TABLE ADD CONSTRAINT
            // statements. The constraints can only be added once the table exists. The WITH
            // options spell out clustered primary key index settings, and separacao must already
            // exist for the first foreign key.
            _scripts.Add(new ScriptMV
            {
                ID = 30,
                SQL = @"CREATE TABLE expedicao (
	                        [id_expedicao] [int] IDENTITY(1,1) NOT NULL,
	                        [id_separacao] [int] NOT NULL,
	                        [data_conferencia] [datetime] NOT NULL,
	                        [id_usuario] [int] NOT NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_expedicao] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        ALTER TABLE [dbo].[expedicao]  ADD  CONSTRAINT [fk_expedicao_separacao] FOREIGN KEY([id_separacao])
                        REFERENCES [dbo].[separacao] ([id_separacao]);

                        ALTER TABLE [dbo].[expedicao]  ADD  CONSTRAINT [fk_expedicao_usuario] FOREIGN KEY([id_usuario])
                        REFERENCES [dbo].[usuario] ([id_usuario]);",
            });
            // Unlike most collection tables here, quantidade is nullable. The product and
            // expedition links are required and are added as constraints after CREATE.
            _scripts.Add(new ScriptMV
            {
                ID = 31,
                SQL = @"CREATE TABLE [dbo].[expedicao_coleta](
	                        [id_expedicao_coleta] [int] IDENTITY(1,1) NOT NULL,
	                        [id_expedicao] [int] NOT NULL,
	                        [id_produto] [int] NOT NULL,
	                        [quantidade] [decimal](15, 3) NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_expedicao_coleta] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        ALTER TABLE [dbo].[expedicao_coleta] ADD  CONSTRAINT [fk_expedicao_coleta_exp] FOREIGN KEY([id_expedicao])
                        REFERENCES [dbo].[expedicao] ([id_expedicao]);

                        ALTER TABLE [dbo].[expedicao_coleta]  ADD  CONSTRAINT [fk_expedicao_coleta_produto] FOREIGN KEY([id_produto])
                        REFERENCES [dbo].[produto] ([id_produto]); ",
            });
            // WITH CHECK makes SQL Server validate existing rows against the new foreign key. The
            // table was created in the same batch and is empty, so that check always passes here.
            _scripts.Add(new ScriptMV
            {
                ID = 32,
                SQL = @" CREATE TABLE [dbo].[expedicao_inconformidade](
	                        [id_expedicao_inconformidade] [int] IDENTITY(1,1) NOT NULL,
	                        [id_inconformidade_geral] [int] NOT NULL,
	                        [id_expedicao] [int] NOT NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_expedicao_inconformidade] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        ALTER TABLE [dbo].[expedicao_inconformidade]  ADD  CONSTRAINT [fk_exp_inconf_expedicao] FOREIGN KEY([id_expedicao])
                        REFERENCES [dbo].[expedicao] ([id_expedicao]);

                        ALTER TABLE [dbo].[expedicao_inconformidade]  WITH CHECK ADD  CONSTRAINT [fk_exp_inconf_geral] FOREIGN KEY([id_inconformidade_geral])
                        REFERENCES [dbo].[inconformidade_geral] ([id_inconformidade_geral]); ",
            });
            // Drops the constraint before the column because SQL Server refuses to drop a column
            // that a foreign key depends on. This is one of two scripts, with script 34, that
            // clear outside references to conferencia_recebimento so that script 35 can drop it.
            _scripts.Add(new ScriptMV
            {
                ID = 33,
                SQL = @"ALTER TABLE alocacao DROP CONSTRAINT fk_alocacao_conferencia_recebimento
                        ALTER TABLE alocacao DROP COLUMN id_conferencia_recebimento",
            });
            // Same constraint-then-column order as script 33, for nota_fiscal. Script 41 later
            // adds the replacement id_recebimento link.
            _scripts.Add(new ScriptMV
            {
                ID = 34,
                SQL = @"ALTER TABLE nota_fiscal DROP CONSTRAINT fk_nota_fiscal_conf_receb
                        ALTER TABLE nota_fiscal DROP COLUMN id_conferencia_recebimento",
            });
            // Drop order follows the foreign keys. The collection rows reference the batch table
            // and both the batch table and the nonconformity link reference
            // conferencia_recebimento, so the parent goes last. Scripts 33 and 34 must already
            // have removed its other references.
            _scripts.Add(new ScriptMV
            {
                ID = 35,
                SQL = @"DROP TABLE conferencia_recebimento_coleta;
                        DROP TABLE conferencia_recebimento_inconformidade;
                        DROP TABLE conferencia_recebimento_lote;
                        DROP TABLE conferencia_recebimento;",
            });
            // New receiving header. User, conference date, situacao and filial are required, and
            // situacao_alocacao is nullable. Scripts 83 and 99 later extend it or point at it.
            _scripts.Add(new ScriptMV
            {
                ID = 36,
                SQL = @"CREATE TABLE [dbo].[recebimento](
	                        [id_recebimento] [int] IDENTITY(1,1) NOT NULL,
	                        [id_usuario] [int] NOT NULL,
	                        [data_conferencia] [datetime] NOT NULL,
	                        [situacao] [smallint] NOT NULL,
	                        [id_filial] [int] NOT NULL,
	                        [situacao_alocacao] [smallint] NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_recebimento] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        ALTER TABLE [dbo].[recebimento]  ADD  CONSTRAINT [fk_recebimento_filial] FOREIGN KEY([id_filial])
                        REFERENCES [dbo].[filial] ([id_filial]);

                        ALTER TABLE [dbo].[recebimento]  ADD  CONSTRAINT [fk_recebimento_usuario] FOREIGN KEY([id_usuario])
                        REFERENCES [dbo].[usuario] ([id_usuario]); ",
            });
            // No semicolon separates CREATE TABLE from ALTER TABLE here, and T-SQL accepts the
            // whitespace. Script 89 later adds a required user to each batch, with default 0.
            _scripts.Add(new ScriptMV
            {
                ID = 37,
                SQL = @"CREATE TABLE [dbo].[recebimento_lote](
	                        [id_recebimento_lote] [int] IDENTITY(1,1) NOT NULL,
	                        [id_recebimento] [int] NOT NULL,
	                        [codigo] [varchar](50) NULL,
	                        [aberto] [bit] NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_recebimento_lote] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY]

                        ALTER TABLE [dbo].[recebimento_lote]  ADD  CONSTRAINT [fk_recebimento_lote_recebimento] FOREIGN KEY([id_recebimento])
                        REFERENCES [dbo].[recebimento] ([id_recebimento]);",
            });
            // Collection rows per receiving batch. Quantity is required, unlike expedicao_coleta
            // from script 31.
            _scripts.Add(new ScriptMV
            {
                ID = 38,
                SQL = @"CREATE TABLE [dbo].[recebimento_coleta](
	                        [id_recebimento_coleta] [int] IDENTITY(1,1) NOT NULL,
	                        [id_recebimento_lote] [int] NOT NULL,
	                        [id_produto] [int] NOT NULL,
	                        [quantidade] [decimal](15, 3) NOT NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_recebimento_coleta] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        ALTER TABLE [dbo].[recebimento_coleta]  ADD  CONSTRAINT [fk_rec_coleta_lote] FOREIGN KEY([id_recebimento_lote])
                        REFERENCES [dbo].[recebimento_lote] ([id_recebimento_lote]);

                        ALTER TABLE [dbo].[recebimento_coleta] ADD  CONSTRAINT [fk_rec_coleta_prod] FOREIGN KEY([id_produto])
                        REFERENCES [dbo].[produto] ([id_produto]); ",
            });
            // Links a receiving to a general nonconformity. Script 151 later adds an optional
            // batch link, and script 159 uses this table to find the filial of nonconformities
            // with tipo 1.
            _scripts.Add(new ScriptMV
            {
                ID = 39,
                SQL = @"CREATE TABLE [dbo].[recebimento_inconformidade](
	                        [id_recebimento_inconformidade] [int] IDENTITY(1,1) NOT NULL,
	                        [id_inconformidade_geral] [int] NOT NULL,
	                        [id_recebimento] [int] NOT NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_recebimento_inconformidade] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY];

                        ALTER TABLE [dbo].[recebimento_inconformidade]  ADD  CONSTRAINT [fk_rec_inc_rec] FOREIGN KEY([id_recebimento])
                        REFERENCES [dbo].[recebimento] ([id_recebimento]);

                        ALTER TABLE [dbo].[recebimento_inconformidade]  ADD  CONSTRAINT [fk_rec_inc_inc_geral] FOREIGN KEY([id_inconformidade_geral])
                        REFERENCES [dbo].[inconformidade_geral] ([id_inconformidade_geral]);",
            });
            // id_recebimento is nullable, so existing alocacao rows keep NULL, which the foreign
            // key accepts. The column must exist before the constraint, hence the two statements
            // in this order.
            _scripts.Add(new ScriptMV
            {
                ID = 40,
                SQL = @"ALTER TABLE alocacao ADD id_recebimento int;
                        ALTER TABLE alocacao ADD CONSTRAINT fk_alocacao_recebimento FOREIGN KEY (id_recebimento)
                        REFERENCES [dbo].[recebimento] ([id_recebimento]);",
            });
            // Same nullable link on nota_fiscal, replacing the id_conferencia_recebimento column
            // removed by script 34.
            _scripts.Add(new ScriptMV
            {
                ID = 41,
                SQL = @"ALTER TABLE nota_fiscal ADD id_recebimento int;
                        ALTER TABLE nota_fiscal ADD CONSTRAINT fk_nota_fiscal_recebimento FOREIGN KEY (id_recebimento)
                        REFERENCES [dbo].[recebimento] ([id_recebimento]);",
            });
            // Profile table. It is empty after creation, so the first row inserted gets identity
            // value 1.
            _scripts.Add(new ScriptMV
            {
                ID = 42,
                SQL = @"CREATE TABLE perfil_usuario (
                        id_perfil_usuario int identity(1,1) not null,
                        nome varchar(100),
                        PRIMARY KEY (id_perfil_usuario))",
            });
            // Permissions use a string key up to 10 characters and point to an optional parent
            // through a self-referencing foreign key. A child row can only be inserted after its
            // parent row.
            _scripts.Add(new ScriptMV
            {
                ID = 43,
                SQL = @"CREATE TABLE permissao_acesso (
                        id_permissao_acesso varchar(10) not null,
                        rotulo varchar(70) not null,
                        nome varchar(70) not null,
                        detalhe text not null,
                        id_permissao_acesso_pai varchar(10),
                        sequencia smallint not null,
                        primary key(id_permissao_acesso),
                        constraint fk_permissao_acesso_permissao_acesso foreign key (id_permissao_acesso_pai)  references permissao_acesso(id_permissao_acesso))",
            });
            // Link table between permissions and profiles. It has no unique constraint on the
            // pair, so the same permission can be linked to the same profile twice.
            _scripts.Add(new ScriptMV
            {
                ID = 44,
                SQL = @"CREATE TABLE permissao_acesso_perfil_usuario (
                        id_permissao_acesso_perfil_usuario int identity(1,1) not null,
                        id_permissao_acesso varchar(10) not null,
                        id_perfil_usuario int not null,
                        primary key (id_permissao_acesso_perfil_usuario),
                        constraint fk_permissao_acesso_p_u_perm_acesso foreign key (id_permissao_acesso)  references permissao_acesso(id_permissao_acesso),
                        constraint fk_permissao_acesso_p_u_perfil_usuario foreign key (id_perfil_usuario)  references perfil_usuario(id_perfil_usuario)
                        )",
            });
            // Inserts with only one value. That works because nome is the only column that is not
            // an identity column. On the table just created by script 42 this row gets id 1, which
            // scripts 47, 49 and 134 use as a literal.
            _scripts.Add(new ScriptMV
            {
                ID = 45,
                SQL = @"INSERT INTO perfil_usuario VALUES ('ADMIN')",
            });
            // The column starts nullable so it can be added to a populated usuario table. Scripts
            // 47 to 49 then fill it, make it required and constrain it.
            _scripts.Add(new ScriptMV
            {
                ID = 46,
                SQL = @"ALTER TABLE usuario ADD id_perfil_usuario int",
            });
            // Gives every existing user profile 1, the profile inserted by script 45. It must run
            // before script 48, or the NOT NULL change would fail on the NULLs left by script 46.
            _scripts.Add(new ScriptMV
            {
                ID = 47,
                SQL = @"UPDATE usuario SET id_perfil_usuario = 1",
            });
            // Succeeds only because script 47 left no NULLs in this column.
            _scripts.Add(new ScriptMV
            {
                ID = 48,
                SQL = @"ALTER TABLE usuario ALTER COLUMN id_perfil_usuario int not null",
            });
            // The foreign key comes last, after every user points at profile 1, which exists from
            // script 45. Adding it earlier would not help, since script 48 already needs the
            // values.
            _scripts.Add(new ScriptMV
            {
                ID = 49,
                SQL = @"ALTER TABLE usuario ADD CONSTRAINT fk_usuario_perfil_usuario FOREIGN KEY (id_perfil_usuario) REFERENCES perfil_usuario(id_perfil_usuario)",
            });
            // Module '1' is inserted before its children in the same batch because the
            // self-referencing foreign key is checked on each insert. Children '1.1' to '1.5' name
            // '1' as parent and carry sequencia 1 to 5. Script 133 later appends '1.6' and '1.7'
            // under the same parent.
            _scripts.Add(new ScriptMV
            {
                ID = 50,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('1', 'ModRecebimento', 'Recebimento', 'Acesso ao módulo de recebimento', 1)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.1', 'FncRecebSelecaoNotas', 'Seleção de notas', 'Acesso a seleção de notas do recebimento', '1', 1)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.2', 'FncRecebRecebimentos', 'Recebimentos', 'Acesso a listagem de recebimentos', '1', 2)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.3', 'FncRecebEditarContinuar', 'Editar ou Continuar', 'Acesso a edição ou continuação de um recebimento', '1', 3)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.4', 'FncRecebCancelar', 'Cancelar', 'Acesso para cancelar um recebimento', '1', 4)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.5', 'FncRecebAlocar', 'Alocar', 'Acesso para iniciar uma alocação', '1', 5)",
            });
            // Module '2' with one child '2.1'. The module row's sequencia is 2, following module
            // '1' at 1.
            _scripts.Add(new ScriptMV
            {
                ID = 51,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('2', 'ModAlocacao', 'Alocacao', 'Acesso ao módulo de alocação', 2)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('2.1', 'FncAlocAlocar', 'Alocar', 'Acesso a continuação de uma alocação', '2', 1)",
            });
            // Module '3' and its child '3.1', parent inserted first for the same foreign key
            // reason as script 50.
            _scripts.Add(new ScriptMV
            {
                ID = 52,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('3', 'ModSeparacao', 'Separação', 'Acesso ao módulo de separação', 3)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('3.1', 'FncSepSeparar', 'Separar', 'Acesso para efetuar uma separação', '3', 1)",
            });
            // Module '4' with children '4.1' and '4.2', sequencia 1 and 2.
            _scripts.Add(new ScriptMV
            {
                ID = 53,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('4', 'ModExpedicao', 'Expedição', 'Acesso ao módulo de expedição', 4)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('4.1', 'FncExpConferir', 'Conferir', 'Acesso para efetuar a conferência', '4', 1)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('4.2', 'FncExpVerItens', 'Ver itens', 'Acesso a visualização de itens', '4', 2)",
            });
            // Nullable text column on filial. Existing filiais get NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 54,
                SQL = @"ALTER TABLE filial ADD nome_conexao varchar(100)",
            });
            // Per-filial integration code for each product. Nothing prevents several rows for the
            // same product and filial.
            _scripts.Add(new ScriptMV
            {
                ID = 55,
                SQL = @"CREATE TABLE produto_filial (
                        id_produto_filial int identity(1,1) not null,
                        id_produto int not null, 
                        id_filial int not null,
                        codigo_integracao varchar(100),
                        primary key(id_produto_filial),
                        constraint fk_prod_filial_prod foreign key (id_produto) references produto(id_produto),
                        constraint fk_prod_filial_filial foreign key (id_filial) references filial(id_filial)
                        )",
            });
            // Several codes per product, each required. Script 61 later drops codigo_barras,
            // etiqueta and codigo_integracao from produto itself.
            _scripts.Add(new ScriptMV
            {
                ID = 56,
                SQL = @"CREATE TABLE produto_codigo (
                        id_produto_codigo int identity(1,1) not null,
                        id_produto int not null,
                        codigo varchar(100) not null,
                        primary key (id_produto_codigo),
                        constraint fk_produto_cod_produto foreign key(id_produto) references produto(id_produto))",
            });
            // Added nullable so it can be added to populated rows. Scripts 58 and 59 fill it and
            // then make it required.
            _scripts.Add(new ScriptMV
            {
                ID = 57,
                SQL = @"ALTER TABLE endereco_estoque ADD id_filial int",
            });
            // Points every existing stock address at filial 1. Script 59 needs no NULLs left and
            // needs filial 1 to exist whenever there are rows.
            _scripts.Add(new ScriptMV
            {
                ID = 58,
                SQL = @"UPDATE endereco_estoque set id_filial = 1 ",
            });
            // NOT NULL first, then the foreign key, in one batch. If endereco_estoque has rows but
            // filial has no id 1, the constraint fails.
            _scripts.Add(new ScriptMV
            {
                ID = 59,
                SQL = @"ALTER TABLE endereco_estoque ALTER COLUMN id_filial int not null
                        ALTER TABLE endereco_estoque ADD CONSTRAINT fk_endereco_estoque_filial FOREIGN KEY (id_filial) REFERENCES filial(id_filial)",
            });
            // Nullable timestamp. Script 163 copies it into the stock import timestamp.
            _scripts.Add(new ScriptMV
            {
                ID = 60,
                SQL = @"ALTER TABLE filial ADD data_hora_ultima_importacao_produto datetime",
            });
            // Drops three columns in one statement, so all three must exist and none may have a
            // constraint or index depending on it, or the whole statement fails.
            _scripts.Add(new ScriptMV
            {
                ID = 61,
                SQL = @"ALTER TABLE produto drop column codigo_barras, etiqueta, codigo_integracao",
            });
            // Redeclares id_pessoa_fornecedor as int without NOT NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 62,
                SQL = @"alter table nota_fiscal alter column id_pessoa_fornecedor int",
            });
            // Nullable per-filial timestamp. Script 84 later sets it to one fixed date for every
            // filial.
            _scripts.Add(new ScriptMV
            {
                ID = 63,
                SQL = @"ALTER TABLE filial ADD data_hora_ultima_importacao_nota_fiscal datetime",
            });
            // Nullable timestamp on each invoice.
            _scripts.Add(new ScriptMV
            {
                ID = 64,
                SQL = @"ALTER TABLE nota_fiscal ADD data_hora_cadastro_erp datetime",
            });
            // Nullable per-filial timestamp alongside the other import timestamps.
            _scripts.Add(new ScriptMV
            {
                ID = 65,
                SQL = @"ALTER TABLE filial ADD data_hora_ultima_importacao_pedido datetime",
            });
            // Constraint before column, as in script 33. After this and script 67, a pedido points
            // at its separacao instead of the reverse, so one separacao can be referenced by
            // several pedidos.
            _scripts.Add(new ScriptMV
            {
                ID = 66,
                SQL = @"ALTER TABLE separacao DROP CONSTRAINT fk_separacao_pedido;
                        ALTER TABLE separacao DROP COLUMN id_pedido;",
            });
            // Nullable link, so existing pedidos keep NULL and the foreign key accepts them.
            _scripts.Add(new ScriptMV
            {
                ID = 67,
                SQL = @"ALTER TABLE pedido ADD id_separacao int;
                        ALTER TABLE pedido ADD CONSTRAINT fk_pedido_separacao FOREIGN KEY (id_separacao) REFERENCES separacao(id_separacao)",
            });
            // Nullable integer status. Existing filiais get NULL until script 69 runs.
            _scripts.Add(new ScriptMV
            {
                ID = 68,
                SQL = @"ALTER TABLE filial ADD status int;",
            });
            // Sets status 1 for every existing filial.
            _scripts.Add(new ScriptMV
            {
                ID = 69,
                SQL = @"update filial set status = 1",
            });
            // Module '5' with child '5.1', parent inserted first in the batch.
            _scripts.Add(new ScriptMV
            {
                ID = 70,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('5', 'ModAuditoria', 'Auditoria', 'Acesso ao módulo de auditoria', 5)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('5.1', 'FncAudColetar', 'Coletar', 'Acesso inicio de coleta', '5', 1)",
            });
            // Module '6' with four children, sequencia 1 to 4, all with parent '6'.
            _scripts.Add(new ScriptMV
            {
                ID = 71,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('6', 'ModCadastro', 'Cadastro', 'Acesso ao módulo de cadastro', 6)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('6.1', 'FncCadFilial', 'Filial', 'Acesso ao cadastro de filial', '6', 1)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('6.2', 'FncCadUsuario', 'Usuario', 'Acesso ao cadastro de usuario', '6', 2)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('6.3', 'FncCadSetor', 'Setor', 'Acesso ao cadastro de setor', '6', 3)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('6.4', 'FncCadInconformidade', 'Inconformidade', 'Acesso ao cadastro de inconformidade', '6', 4)",
            });
            // Module '7' with child '7.1'.
            _scripts.Add(new ScriptMV
            {
                ID = 72,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, sequencia) 
                        VALUES ('7', 'ModInconformidadeGeral', 'Inconformidade Geral', 'Acesso ao módulo de inconfirmidade', 7)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('7.1', 'FncCadAcoesInconformidadeGeral', 'Ações', 'Acesso ao cadastro de ações', '7', 1)",
            });
            // Groups use string keys of up to 60 characters. id_parametro_grupo_pai has no foreign
            // key, so the schema does not check that a parent group exists.
            _scripts.Add(new ScriptMV
            {
                ID = 73,
                SQL = @"CREATE TABLE [dbo].[parametro_grupo](
	                        [id_parametro_grupo] [varchar](60) NOT NULL,
	                        [id_parametro_grupo_pai] [varchar](60) NULL,
	                        [descricao] [varchar](255) NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [id_parametro_grupo] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY] ",
            });
            // Parameters are keyed by chave, so a second insert with the same chave fails on the
            // primary key. Each parameter must name an existing group, which is why scripts 79 and
            // 82 insert groups before the parameters that use them.
            _scripts.Add(new ScriptMV
            {
                ID = 74,
                SQL = @"CREATE TABLE [dbo].[parametro](
	                        [chave] [varchar](100) NOT NULL,
	                        [id_parametro_grupo] [varchar](60) NOT NULL,
	                        [descricao] [varchar](255) NULL,
	                        [valor] [varchar](255) NULL,
                        PRIMARY KEY CLUSTERED 
                        (
	                        [chave] ASC
                        )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
                        ) ON [PRIMARY]

                        ALTER TABLE [dbo].[parametro]  ADD  CONSTRAINT [FK_parametro_grupo_parametro] FOREIGN KEY([id_parametro_grupo])
                        REFERENCES [dbo].[parametro_grupo] ([id_parametro_grupo]) ",
            });
            // Label templates with required description, type and source text.
            _scripts.Add(new ScriptMV
            {
                ID = 75,
                SQL = @"CREATE TABLE etiqueta (
                        id_etiqueta int identity(1,1) not null,
                        descricao varchar(200) not null,
                        tipo_etiqueta smallint not null,
                        codigo_fonte text not null,
                        primary key (id_etiqueta)
                        ); ",
            });
            // Ordered parameters of a label template. sequencia is required and has no uniqueness
            // rule.
            _scripts.Add(new ScriptMV
            {
                ID = 76,
                SQL = @"CREATE TABLE etiqueta_parametro (
                        id_etiqueta_parametro int identity(1,1) not null,
                        id_etiqueta int not null,
                        sequencia int not null,
                        tipo_parametro smallint not null,
                        label varchar (50),
                        primary key (id_etiqueta_parametro),
                        constraint fk_etiqueta_parametro_etiqueta foreign key (id_etiqueta) references etiqueta(id_etiqueta)
                        ) ",
            });
            // Links an alocacao to a general nonconformity with an optional note. Script 159 reads
            // it for nonconformities with tipo 3.
            _scripts.Add(new ScriptMV
            {
                ID = 77,
                SQL = @"CREATE TABLE alocacao_inconformidade (
                        id_alocacao_inconformidade int identity(1,1) not null,
                        id_inconformidade_geral int not null,
                        id_alocacao int not null,
                        observacao varchar (300),
                        PRIMARY KEY (id_alocacao_inconformidade),
                        CONSTRAINT fk_aloc_inc_inconformidade_geral FOREIGN KEY (id_inconformidade_geral) references inconformidade_geral(id_inconformidade_geral),
                        CONSTRAINT fk_aloc_inc_alocacao FOREIGN KEY (id_alocacao) references alocacao(id_alocacao)
                        ) ",
            });
            // Nullable; existing parameters get NULL. The parameters inserted by scripts 80, 82,
            // 86 and 115 set it to 4, 1, 4 and 5.
            _scripts.Add(new ScriptMV
            {
                ID = 78,
                SQL = @"ALTER TABLE parametro ADD tipo_parametro smallint",
            });
            // Root group '1' comes first, then three children naming it as parent. Script 80 uses
            // group '1.1' and script 86 uses group '1.3'.
            _scripts.Add(new ScriptMV
            {
                ID = 79,
                SQL = @"INSERT INTO parametro_grupo (id_parametro_grupo, descricao) VALUES ('1', 'Inconformidades padrão');
                        INSERT INTO parametro_grupo (id_parametro_grupo_pai, id_parametro_grupo, descricao) VALUES ('1', '1.1', 'Inconformidades recebimento');
                        INSERT INTO parametro_grupo (id_parametro_grupo_pai, id_parametro_grupo, descricao) VALUES ('1', '1.2', 'Inconformidades alocação');
                        INSERT INTO parametro_grupo (id_parametro_grupo_pai, id_parametro_grupo, descricao) VALUES ('1', '1.3', 'Inconformidades expedição'); ",
            });
            // Three parameters in group '1.1' with tipo_parametro 4. valor is not given, so each
            // starts NULL; script 117 later reads these values into configuracao.
            _scripts.Add(new ScriptMV
            {
                ID = 80,
                SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('rec_inconf_falta_produto_nota', '1.1', 'Id da inconformidade de falta de produto da nota', 4);
                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('rec_inconf_sobra_produto_nota', '1.1', 'Id da inconformidade de sobra de produto da nota', 4);
                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('rec_inconf_produto_nao_consta_nota', '1.1', 'Id da inconformidade do produto que não consta na nota', 4); ",
            });
            // Three nonconformity types with tipo 1. Script 85 inserts the same three descriptions
            // with tipo 2, so a description alone does not identify one row.
            _scripts.Add(new ScriptMV
            {
                ID = 81,
                SQL = @"INSERT INTO inconformidade (descricao, tipo) VALUES ('Falta de produto da nota fiscal', 1);
                        INSERT INTO inconformidade (descricao, tipo) VALUES ('Sobra de produto da nota fiscal', 1);
                        INSERT INTO inconformidade (descricao, tipo) VALUES ('Produto não consta na nota fiscal', 1); ",
            });
            // Group '2' is inserted before the parameter that references it, in the same batch.
            // The printer parameter starts with a NULL valor.
            _scripts.Add(new ScriptMV
            {
                ID = 82,
                SQL = @"INSERT INTO parametro_grupo (id_parametro_grupo, descricao) VALUES ('2', 'Etiquetas');
                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('etiq_nome_impressora', '2', 'Nome da impressora de etiquetas', 1);",
            });
            // Two nullable timestamps on recebimento.
            _scripts.Add(new ScriptMV
            {
                ID = 83,
                SQL = @"ALTER TABLE recebimento ADD data_hora_inicio datetime;
                        ALTER TABLE recebimento ADD data_hora_termino datetime"
            });
            // Sets one fixed starting date in the invoice import timestamp of every filial.
            _scripts.Add(new ScriptMV
            {
                ID = 84,
                SQL = @"update filial set data_hora_ultima_importacao_nota_fiscal = '2018-05-01'"
            });
            // Same three descriptions as script 81, with tipo 2.
            _scripts.Add(new ScriptMV
            {
                ID = 85,
                SQL = @"INSERT INTO inconformidade (descricao, tipo) VALUES ('Falta de produto da nota fiscal', 2);
                        INSERT INTO inconformidade (descricao, tipo) VALUES ('Sobra de produto da nota fiscal', 2);
                        INSERT INTO inconformidade (descricao, tipo) VALUES ('Produto não consta na nota fiscal', 2); "
            });
            // Expedition counterparts of the parameters in script 80, in group '1.3', each with a
            // NULL valor.
            _scripts.Add(new ScriptMV
            {
                ID = 86,
                SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('exp_inconf_falta_produto_nota', '1.3', 'Id da inconformidade de falta de produto da nota', 4);
                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('exp_inconf_sobra_produto_nota', '1.3', 'Id da inconformidade de sobra de produto da nota', 4);
                        INSERT INTO parametro (chave, id_parametro_grupo, descricao, tipo_parametro) VALUES ('exp_inconf_produto_nao_consta_nota', '1.3', 'Id da inconformidade do produto que não consta na nota', 4); "
            });
            // Nullable; script 88 fills it for existing rows.
            _scripts.Add(new ScriptMV
            {
                ID = 87,
                SQL = @"ALTER TABLE produto_endereco_estoque ADD tipo_endereco smallint"
            });
            // Sets tipo_endereco 1 on every existing product address. Rows inserted later stay
            // NULL unless their insert sets a value.
            _scripts.Add(new ScriptMV
            {
                ID = 88,
                SQL = @"UPDATE produto_endereco_estoque set tipo_endereco = 1"
            });
            // DEFAULT 0 lets a NOT NULL column be added to a populated table, since SQL Server
            // fills existing rows with 0. Script 90 then replaces those zeros.
            _scripts.Add(new ScriptMV
            {
                ID = 89,
                SQL = @"ALTER TABLE recebimento_lote ADD id_usuario INT NOT NULL DEFAULT 0;"
            });
            // Correlated subquery. recebimento_lote.id_recebimento is NOT NULL with a foreign key
            // to the recebimento primary key, so each batch finds exactly one user. A batch under
            // a recebimento whose user is 7 gets id_usuario 7.
            _scripts.Add(new ScriptMV
            {
                ID = 90,
                SQL = @"UPDATE recebimento_lote set id_usuario = (select id_usuario from recebimento where id_recebimento = recebimento_lote.id_recebimento);"
            });
            // Added after script 90 so that every row holds a real user. A leftover 0 would make
            // this fail unless usuario has a row with id 0.
            _scripts.Add(new ScriptMV
            {
                ID = 91,
                SQL = @"ALTER TABLE recebimento_lote ADD CONSTRAINT fk_usuario_lote FOREIGN KEY (id_usuario) REFERENCES usuario(id_usuario);"
            });
            // Nullable flag; existing alocacao rows get NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 92,
                SQL = @"ALTER TABLE alocacao ADD avulsa bit "
            });
            // Two nullable columns, added by two statements with no separator.
            _scripts.Add(new ScriptMV
            {
                ID = 93,
                SQL = @"ALTER TABLE pedido ADD vendedor varchar(200)
                        ALTER TABLE pedido ADD numero_nota varchar(100)"
            });
            // Per-filial settings for adjusting scanned codes: characters to add or remove at the
            // start and end, and lengths to trim. Every column except filial is nullable. Script
            // 121 later adds a maximum code length.
            _scripts.Add(new ScriptMV
            {
                ID = 94,
                SQL = @"CREATE TABLE configuracao_leitura_codigo (
                        id_configuracao_leitura_codigo int identity(1,1) not null,
                        id_filial int not null, 
                        adicionar_char_inicio varchar(200),
                        adicionar_char_fim varchar(200),
                        remover_char varchar(100),
                        remover_char_inicio varchar(200),
                        remover_char_fim varchar(200),
                        remover_tamanho_inicio int,
                        remover_tamanho_fim int,
                        constraint fk_config_leit_cod_filial foreign key (id_filial) references filial(id_filial),
                        primary key(id_configuracao_leitura_codigo)) "
            });
            // Load manifest header with required code, filial, creating user, creation time and
            // situacao.
            _scripts.Add(new ScriptMV
            {
                ID = 95,
                SQL = @"CREATE TABLE romaneio_carga (
                        id_romaneio_carga int identity(1,1) not null,
                        codigo_romaneio_carga varchar(200) not null,
                        id_filial int not null,
                        id_usuario_cadastro int not null,
                        data_hora_cadastro datetime not null,
                        situacao smallint not null,
                        data_romaneio_carga datetime,
                        primary key(id_romaneio_carga),
                        constraint fk_romaneio_carga_usuario_cadastro foreign key (id_usuario_cadastro) references usuario(id_usuario),
                        constraint fk_romaneio_carga_filail foreign key (id_filial) references filial(id_filial))"
            });
            // Volumes of a manifest. The primary key constraint is named explicitly. Scripts 98,
            // 102, 140 and 141 add columns later.
            _scripts.Add(new ScriptMV
            {
                ID = 96,
                SQL = @"CREATE TABLE romaneio_carga_volume (
                        id_romaneio_carga_volume int identity(1,1) not null,
                        id_romaneio_carga int not null,
                        codigo_volume varchar(200) not null,
                        constraint pk_romaneio_carga_volume primary key (id_romaneio_carga_volume),
                        constraint fk_rc_volume_rc foreign key (id_romaneio_carga) references romaneio_carga(id_romaneio_carga)
                        )"
            });
            // Links manifests to invoices. Nothing stops the same invoice from being linked to a
            // manifest twice.
            _scripts.Add(new ScriptMV
            {
                ID = 97,
                SQL = @"CREATE TABLE romaneio_carga_nota_fiscal (
                        id_romaneio_carga_nota_fiscal int identity(1,1) not null,
                        id_romaneio_carga int not null,
                        id_nota_fiscal int not null,
                        constraint pk_romaneio_carga_nota_fiscal primary key (id_romaneio_carga_nota_fiscal),
                        constraint fk_rc_nota_fiscal_rc foreign key (id_romaneio_carga) references romaneio_carga(id_romaneio_carga),
                        constraint fk_rc_nota_fiscal_nf foreign key (id_nota_fiscal) references nota_fiscal(id_nota_fiscal))"
            });
            // Nullable flag; existing volumes get NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 98,
                SQL = @"ALTER TABLE romaneio_carga_volume ADD conferido bit"
            });
            // Nullable link from a manifest to a receiving. The column must be added before its
            // constraint.
            _scripts.Add(new ScriptMV
            {
                ID = 99,
                SQL = @"ALTER TABLE romaneio_carga ADD id_recebimento int;
                        ALTER TABLE romaneio_carga ADD CONSTRAINT fk_romaneio_carga_recebimento foreign key (id_recebimento) references recebimento(id_recebimento);"
            });
            // Nullable timestamp.
            _scripts.Add(new ScriptMV
            {
                ID = 100,
                SQL = @"ALTER TABLE nota_fiscal ADD data_hora_entrada datetime"
            });
            // volume starts as int. Scripts 105 and 106 empty this table and change the column to
            // varchar(50).
            _scripts.Add(new ScriptMV
            {
                ID = 101,
                SQL = @"CREATE TABLE nota_fiscal_volume (
                        id_nota_fiscal_volume int identity(1,1) not null,
                        id_nota_fiscal int not null, 
                        volume int not null,
                        primary key(id_nota_fiscal_volume),
                        constraint fk_nota_fiscal foreign key (id_nota_fiscal) references nota_fiscal(id_nota_fiscal)
                        )"
            });
            // NOT NULL with DEFAULT 0, so existing volumes get sequencia 0.
            _scripts.Add(new ScriptMV
            {
                ID = 102,
                SQL = @"ALTER TABLE romaneio_carga_volume ADD sequencia INT NOT NULL DEFAULT 0"
            });
            // Nullable; script 104 sets 1 on existing labels.
            _scripts.Add(new ScriptMV
            {
                ID = 103,
                SQL = @"ALTER TABLE etiqueta ADD modelo_etiqueta smallint "
            });
            // Every existing label gets modelo_etiqueta 1.
            _scripts.Add(new ScriptMV
            {
                ID = 104,
                SQL = @"UPDATE etiqueta SET modelo_etiqueta = 1"
            });
            // Deletes every row, since there is no WHERE clause.
            _scripts.Add(new ScriptMV
            {
                ID = 105,
                SQL = @"delete nota_fiscal_volume"
            });
            // Runs on the table that script 105 emptied, so no existing volume values are carried
            // into the varchar(50) column.
            _scripts.Add(new ScriptMV
            {
                ID = 106,
                SQL = @"ALTER TABLE nota_fiscal_volume ALTER COLUMN volume varchar(50)"
            });
            // Lets a general nonconformity exist without a product. Script 108 adds the
            // manifest-volume link used by such rows.
            _scripts.Add(new ScriptMV
            {
                ID = 107,
                SQL = @"ALTER TABLE inconformidade_geral ALTER COLUMN id_produto INT NULL"
            });
            // Nullable column, then its foreign key. The constraint name fk_romaneio_carga_volume
            // must not already be used in the schema.
            _scripts.Add(new ScriptMV
            {
                ID = 108,
                SQL = @"ALTER TABLE inconformidade_geral ADD id_romaneio_carga_volume int NULL;
                        ALTER TABLE inconformidade_geral ADD CONSTRAINT fk_romaneio_carga_volume foreign key (id_romaneio_carga_volume) references romaneio_carga_volume(id_romaneio_carga_volume);"
            });
            // Links a manifest to a general nonconformity.
            _scripts.Add(new ScriptMV
            {
                ID = 109,
                SQL = @"CREATE TABLE romaneio_inconformidade (
                        id_romaneio_inconformidade int identity(1,1) not null,
                        id_inconformidade_geral int not null,
                        id_romaneio_carga int not null,
                        PRIMARY KEY (id_romaneio_inconformidade),
                        CONSTRAINT fk_rom_inc_inconformidade_geral FOREIGN KEY (id_inconformidade_geral) references inconformidade_geral(id_inconformidade_geral),
                        CONSTRAINT fk_rom_inc_romaneio_carga FOREIGN KEY (id_romaneio_carga) references romaneio_carga(id_romaneio_carga)
                        )"
            });
            // Nullable smallint; script 111 sets 1 on existing filiais.
            _scripts.Add(new ScriptMV
            {
                ID = 110,
                SQL = "ALTER TABLE filial ADD layout_concessionaria SMALLINT"
            });
            // Plain string rather than a verbatim one; the SQL has no quotes or backslashes, so it
            // makes no difference.
            _scripts.Add(new ScriptMV
            {
                ID = 111,
                SQL = "update filial set layout_concessionaria = 1"
            });
            // Printer table with a required name and path. Script 114 seeds it, and scripts 122 to
            // 125 tie each printer to a filial.
            _scripts.Add(new ScriptMV
            {
                ID = 112,
                SQL = @"create table impressora(
                        id_impressora INT IDENTITY(1,1) NOT NULL,
                        nome varchar(255) NOT NULL,
                        caminho varchar(255) NOT NULL,
                        PRIMARY KEY (id_impressora)
                        )"
            });
            // Two nullable timestamps, added by statements with no separator.
            _scripts.Add(new ScriptMV
            {
                ID = 113,
                SQL = @"ALTER TABLE produto_endereco_estoque ADD data_hora_cadastro datetime
                        ALTER TABLE produto_endereco_estoque ADD data_hora_alteracao datetime"
            });
            // chave is the primary key of parametro, so this inserts at most one printer, with
            // valor used as both name and path. If no such parameter exists nothing is inserted.
            // If its valor is still NULL, the NOT NULL columns reject the insert.
            _scripts.Add(new ScriptMV
            {
                ID = 114,
                SQL = @"INSERT INTO impressora (nome, caminho) SELECT valor, valor from parametro where chave = 'etiq_nome_impressora' "
            });
            // The group id is written as the number 2 and is converted to the varchar key,
            // matching group '2' from script 82. valor 'false' is later read by script 117 into a
            // bit column.
            _scripts.Add(new ScriptMV
            {
                ID = 115,
                SQL = @"INSERT INTO parametro (chave, id_parametro_grupo, descricao, valor, tipo_parametro) values('etiq_imprimir_lote', 2, 'Imprimir etiquetas finalizar o lote', 'false', 5) "
            });            
            // One settings row per filial is the apparent shape, but no unique constraint enforces
            // it. The six nonconformity columns are nullable foreign keys to inconformidade, and
            // the two flags are nullable bits.
            _scripts.Add(new ScriptMV
            {
                ID = 116,
                SQL = @"CREATE TABLE configuracao (
                        id_configuracao int not null identity(1,1),
                        id_filial int not null,
                        id_inconf_rec_falta_produto_nota int,
                        id_inconf_rec_sobra_produto_nota int,
                        id_inconf_rec_produto_nao_consta int,
                        id_inconf_exp_falta_produto_nota int,
                        id_inconf_exp_sobra_produto_nota int,
                        id_inconf_exp_produto_nao_consta int,
                        solicitar_impressao_etiqueta_encerrar_lote bit,
                        solicitar_conferencia_qtd_encerrar_lote bit,
                        constraint pk_configuracao primary key (id_configuracao),
                        constraint fk_filial_configuracao foreign key (id_filial) references filial (id_filial),
                        constraint fk_inconf_rec_falta_prod foreign key (id_inconf_rec_falta_produto_nota) references inconformidade (id_inconformidade),
                        constraint fk_inconf_rec_sobra_prod foreign key (id_inconf_rec_sobra_produto_nota) references inconformidade (id_inconformidade),
                        constraint fk_inconf_rec_prod_nao_costa foreign key (id_inconf_rec_produto_nao_consta) references inconformidade (id_inconformidade),
                        constraint fk_inconf_exp_falta_prod foreign key (id_inconf_exp_falta_produto_nota) references inconformidade (id_inconformidade),
                        constraint fk_inconf_exp_sobra_prod foreign key (id_inconf_exp_sobra_produto_nota) references inconformidade (id_inconformidade),
                        constraint fk_inconf_exp_prod_nao_costa foreign key (id_inconf_exp_produto_nao_consta) references inconformidade (id_inconformidade))"
            });
            // Creates a single settings row. Each parameter subquery filters on the primary key
            // chave, so it returns one value or NULL. varchar values convert to int, and 'false'
            // converts to bit 0. If rec_inconf_falta_produto_nota holds '3', the column gets 3,
            // which must match an inconformidade id. A non-numeric valor fails the conversion. An
            // empty filial table gives NULL for the required id_filial and the insert fails.
            _scripts.Add(new ScriptMV
            {
                ID = 117,
                SQL = @"INSERT INTO configuracao (
                        id_filial, 
                        id_inconf_rec_falta_produto_nota, 
                        id_inconf_rec_sobra_produto_nota,
                        id_inconf_rec_produto_nao_consta,
                        id_inconf_exp_falta_produto_nota,
                        id_inconf_exp_sobra_produto_nota,
                        id_inconf_exp_produto_nao_consta,
                        solicitar_impressao_etiqueta_encerrar_lote,
                        solicitar_conferencia_qtd_encerrar_lote)
                        VALUES (
                        (select top 1 id_filial from filial),
                        (select valor from parametro where chave = 'rec_inconf_falta_produto_nota'),
                        (select valor from parametro where chave = 'rec_inconf_sobra_produto_nota'),
                        (select valor from parametro where chave = 'rec_inconf_produto_nao_consta_nota'),
                        (select valor from parametro where chave = 'exp_inconf_falta_produto_nota'),
                        (select valor from parametro where chave = 'exp_inconf_sobra_produto_nota'),
                        (select valor from parametro where chave = 'exp_inconf_produto_nao_consta_nota'),
                        (select valor from parametro where chave = 'etiq_imprimir_lote'),
                        1)"
            });
            // Nullable flag. No value is set for the existing settings row.
            _scripts.Add(new ScriptMV
            {
                ID = 118,
                SQL = @"ALTER TABLE configuracao ADD efetuar_recebimento_erp bit"
            });
            // Nullable timestamp; script 131 backfills it from data_pedido.
            _scripts.Add(new ScriptMV
            {
                ID = 119,
                SQL = @"ALTER TABLE pedido ADD data_hora_emissao_nota datetime"
            });
            // Nullable long text on manifests.
            _scripts.Add(new ScriptMV
            {
                ID = 120,
                SQL = @"ALTER TABLE romaneio_carga ADD observacao text"
            });
            // Nullable limit on scanned code length.
            _scripts.Add(new ScriptMV
            {
                ID = 121,
                SQL = @"ALTER TABLE configuracao_leitura_codigo ADD tamanho_maximo_codigo int"
            });
            // Added nullable so existing printers can be filled by script 123 before script 124
            // makes it required.
            _scripts.Add(new ScriptMV
            {
                ID = 122,
                SQL = @"ALTER TABLE impressora ADD id_filial int"
            });
            // Gives every existing printer the same single filial picked by top 1. If filial is
            // empty the value is NULL, and script 124 then fails when printers exist.
            _scripts.Add(new ScriptMV
            {
                ID = 123,
                SQL = @"UPDATE impressora SET id_filial = (select top 1 id_filial from filial)"
            });
            // Succeeds only if script 123 left no NULLs.
            _scripts.Add(new ScriptMV
            {
                ID = 124,
                SQL = @"ALTER TABLE impressora ALTER COLUMN id_filial int not null;"
            });
            // Constraint added after the column holds valid filial ids.
            _scripts.Add(new ScriptMV
            {
                ID = 125,
                SQL = @"ALTER TABLE impressora ADD constraint fk_impressora_filial foreign key (id_filial) references filial(id_filial);"
            });
            // Nullable flag; existing settings rows get NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 126,
                SQL = @"ALTER TABLE configuracao ADD iniciar_recebimento_conferir_volume bit"
            });
            // Nullable flag; script 128 sets 1 on existing rows.
            _scripts.Add(new ScriptMV
            {
                ID = 127,
                SQL = @"ALTER TABLE configuracao ADD monitor_validar_tipo_emiss_nota bit"
            });
            // Turns the flag on for every existing settings row.
            _scripts.Add(new ScriptMV
            {
                ID = 128,
                SQL = @"UPDATE configuracao set monitor_validar_tipo_emiss_nota = 1"
            });
            // Nullable smallint; script 130 sets 1 on existing rows.
            _scripts.Add(new ScriptMV
            {
                ID = 129,
                SQL = @"ALTER TABLE configuracao ADD monitor_sincr_tipo_data_nota smallint"
            });
            // Sets 1 on every existing settings row.
            _scripts.Add(new ScriptMV
            {
                ID = 130,
                SQL = @"UPDATE configuracao set monitor_sincr_tipo_data_nota = 1"
            });
            // Only rows still NULL are copied from data_pedido, so values already set are kept.
            // Rerunning it changes nothing that was already filled.
            _scripts.Add(new ScriptMV
            {
                ID = 131,
                SQL = @"UPDATE pedido set data_hora_emissao_nota = data_pedido where data_hora_emissao_nota is null"
            });
            // Nullable per-filial import timestamp.
            _scripts.Add(new ScriptMV
            {
                ID = 132,
                SQL = @"ALTER TABLE filial ADD data_hora_ultima_importacao_ordem_servico datetime"
            });
            // Adds children '1.6' and '1.7' under module '1', which script 50 created, continuing
            // its sequencia at 6 and 7.
            _scripts.Add(new ScriptMV
            {
                ID = 133,
                SQL = @"INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.6', 'FncRecebVerNotas', 'Ver Notas', 'Acesso para visualizar as notas de um recebimento', '1', 6)

                        INSERT INTO permissao_acesso (id_permissao_acesso, rotulo, nome, detalhe, id_permissao_acesso_pai, sequencia) 
                        VALUES ('1.7', 'FncRecebVerItens', 'Ver Itens', 'Acesso para visualizar os itens de um recebimento', '1', 7)"
            });
            // Grants the two new permissions to profile 1, the id that script 45 produced. Running
            // it again would insert duplicate links, because script 44 set no unique constraint.
            _scripts.Add(new ScriptMV
            {
                ID = 134,
                SQL = @"INSERT INTO permissao_acesso_perfil_usuario (id_permissao_acesso, id_perfil_usuario) VALUES ('1.6', 1);
                        INSERT INTO permissao_acesso_perfil_usuario (id_permissao_acesso, id_perfil_usuario) VALUES ('1.7', 1);"
            });
            // Three column-then-constraint pairs in one batch, separated only by whitespace. Each
            // column must exist before its foreign key, so the statements stay in that order.
            _scripts.Add(new ScriptMV
            {
                ID = 135,
                SQL = @"ALTER TABLE configuracao ADD id_inconf_audit_falta_produto int
                        ALTER TABLE configuracao ADD CONSTRAINT fk_inconf_audit_falta_prod 
                        FOREIGN KEY (id_inconf_audit_falta_produto) REFERENCES inconformidade (id_inconformidade)

                        ALTER TABLE configuracao ADD id_inconf_audit_sobra_produto int
                        ALTER TABLE configuracao ADD CONSTRAINT fk_inconf_audit_sobra_prod 
                        FOREIGN KEY (id_inconf_audit_sobra_produto) REFERENCES inconformidade (id_inconformidade)

                        ALTER TABLE configuracao ADD id_inconf_audit_produto_nao_consta int
                        ALTER TABLE configuracao ADD CONSTRAINT fk_inconf_audit_prod_nao_consta 
                        FOREIGN KEY (id_inconf_audit_produto_nao_consta) REFERENCES inconformidade (id_inconformidade)"
            });
            // Nullable flag; script 137 sets it to 0 on existing rows.
            _scripts.Add(new ScriptMV
            {
                ID = 136,
                SQL = @"ALTER TABLE configuracao ADD monitor_validar_chave_nota bit"
            });
            // Sets the new flag to 0 on every existing settings row.
            _scripts.Add(new ScriptMV
            {
                ID = 137,
                SQL = @"update configuracao set monitor_validar_chave_nota = 0"
            });
            // NOT NULL with DEFAULT 1, so SQL Server fills existing volumes with prioridade 1.
            _scripts.Add(new ScriptMV
            {
                ID = 138,
                SQL = @"ALTER TABLE nota_fiscal_volume ADD prioridade smallint default 1 not null"
            });
            // Nullable long text.
            _scripts.Add(new ScriptMV
            {
                ID = 139,
                SQL = @"ALTER TABLE nota_fiscal_volume ADD observacao text"
            });
            // Same NOT NULL default-1 pattern as script 138, for manifest volumes.
            _scripts.Add(new ScriptMV
            {
                ID = 140,
                SQL = @"ALTER TABLE romaneio_carga_volume ADD prioridade smallint default 1 not null"
            });
            // Nullable long text.
            _scripts.Add(new ScriptMV
            {
                ID = 141,
                SQL = @"ALTER TABLE romaneio_carga_volume ADD observacao text"
            });
            // Empties auditoria_coleta so that scripts 144 and 145 can add NOT NULL columns
            // without defaults, which SQL Server accepts only on a table with no rows.
            _scripts.Add(new ScriptMV
            {
                ID = 142,
                SQL = @"delete auditoria_coleta "
            });
            // Constraint before column, as in script 33.
            _scripts.Add(new ScriptMV
            {
                ID = 143,
                SQL = @"ALTER TABLE auditoria_coleta DROP CONSTRAINT fk_auditoria_col_prod_end_estoque
                        ALTER TABLE auditoria_coleta DROP COLUMN id_produto_endereco_estoque"
            });
            // Required address column with no default, possible only because script 142 emptied
            // the table.
            _scripts.Add(new ScriptMV
            {
                ID = 144,
                SQL = @"ALTER TABLE auditoria_coleta ADD id_endereco_estoque int not null
                        ALTER TABLE auditoria_coleta ADD CONSTRAINT fk_aud_col_endereco_estoque 
                        FOREIGN KEY (id_endereco_estoque) REFERENCES endereco_estoque(id_endereco_estoque) "
            });
            // Same condition as script 144 for the required product column.
            _scripts.Add(new ScriptMV
            {
                ID = 145,
                SQL = @"ALTER TABLE auditoria_coleta ADD id_produto int not null
                        ALTER TABLE auditoria_coleta ADD CONSTRAINT fk_aud_col_produto
                        FOREIGN KEY (id_produto) REFERENCES produto(id_produto) "
            });
            // Another nullable nonconformity reference on configuracao, added before its
            // constraint.
            _scripts.Add(new ScriptMV
            {
                ID = 146,
                SQL = @"ALTER TABLE configuracao ADD id_inconf_audit_prod_nao_pertence_endereco int
                        ALTER TABLE configuracao ADD CONSTRAINT fk_inconf_audit_prod_nao_pertence_endereco
                        FOREIGN KEY (id_inconf_audit_prod_nao_pertence_endereco) REFERENCES inconformidade (id_inconformidade)"
            });
            // Nullable batch link, so existing audit nonconformities keep NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 147,
                SQL = @"alter table auditoria_inconformidade add id_auditoria_lote int
                        alter table auditoria_inconformidade ADD CONSTRAINT fk_aud_inconf_audit_lote
                        foreign key (id_auditoria_lote) references auditoria_lote(id_auditoria_lote)"
            });
            // Two nullable timestamps; script 150 fills them for existing rows.
            _scripts.Add(new ScriptMV
            {
                ID = 148,
                SQL = @"ALTER TABLE separacao ADD data_hora_inicio datetime;
                        ALTER TABLE separacao ADD data_hora_termino datetime;"
            });
            // Nullable smallint on stock addresses.
            _scripts.Add(new ScriptMV
            {
                ID = 149,
                SQL = @"ALTER TABLE endereco_estoque ADD periodo_auditoria smallint;"
            });
            // For rows whose start is still NULL, both start and end take data_separacao, giving
            // those separations a zero duration.
            _scripts.Add(new ScriptMV
            {
                ID = 150,
                SQL = @"UPDATE separacao SET data_hora_inicio = data_separacao, data_hora_termino = data_separacao where data_hora_inicio is null;"
            });
            // Nullable batch link on receiving nonconformities, column before constraint.
            _scripts.Add(new ScriptMV
            {
                ID = 151,
                SQL = @"alter table recebimento_inconformidade add id_recebimento_lote int
                        alter table recebimento_inconformidade ADD CONSTRAINT fk_rec_inconf_receb_lote
                        foreign key (id_recebimento_lote) references recebimento_lote(id_recebimento_lote)"
            });
            // The default applies only to rows inserted later; existing settings rows keep NULL,
            // since the ALTER has no WITH VALUES.
            _scripts.Add(new ScriptMV
            {
                ID = 152,
                SQL = @"ALTER TABLE configuracao ADD gerar_alocacao_encerrar_lote_recebimento bit default 0"
            });
            // REFERENCES names recebimento_lote without a column list, so SQL Server uses that
            // table's primary key, id_recebimento_lote. The leading line break inside the string
            // is harmless.
            _scripts.Add(new ScriptMV
            {
                ID = 153,
                SQL = @"
                        ALTER TABLE alocacao ADD id_recebimento_lote int
                        ALTER TABLE alocacao add constraint fk_alocacao_recebimento_lote 
                        foreign key (id_recebimento_lote) references recebimento_lote"
            });
            // Nullable long text on alocacao.
            _scripts.Add(new ScriptMV
            {
                ID = 154,
                SQL = @"Alter table alocacao add observacao text"
            });
            // cancelado gets DEFAULT 0 but stays nullable, so existing items get NULL in both
            // columns. That is why script 156 sets both.
            _scripts.Add(new ScriptMV
            {
                ID = 155,
                SQL = @"ALTER TABLE pedido_item ADD encaminhado_separacao bit
                        ALTER TABLE pedido_item ADD cancelado bit default 0"
            });
            // Sets both flags to 0 on every existing order item. Rows inserted later get 0 for
            // cancelado from the default, but NULL for encaminhado_separacao unless set.
            _scripts.Add(new ScriptMV
            {
                ID = 156,
                SQL = @"update pedido_item set encaminhado_separacao = 0, cancelado = 0"
            });
            // Two nullable columns. Only id_filial receives a constraint, in script 158.
            _scripts.Add(new ScriptMV
            {
                ID = 157,
                SQL = @"ALTER TABLE inconformidade_geral ADD id_filial int
                        ALTER TABLE inconformidade_geral ADD id_origem int"
            });
            // The foreign key is added while id_filial is still NULL everywhere, which it accepts.
            // Every value that script 159 writes must then match a filial, including its fallback
            // 1.
            _scripts.Add(new ScriptMV
            {
                ID = 158,
                SQL = @"ALTER TABLE inconformidade_geral ADD CONSTRAINT fk_inconf_geral_filial 
                        FOREIGN KEY (id_filial) REFERENCES filial(id_filial)"
            });
            // Fills id_filial for every general nonconformity from the record it came from. A
            // manifest-volume link wins first; otherwise tipo 1 looks through recebimento, tipo 2
            // goes through expedicao to separacao, and tipo 3 uses alocacao. Any other tipo, or a
            // subquery finding no row, falls back to 1 through ELSE and ISNULL. A tipo 2 row with
            // no expedicao_inconformidade link therefore gets filial 1. A row linked twice in one
            // path makes the scalar subquery return two rows and the update fails.
            _scripts.Add(new ScriptMV
            {
                ID = 159,
                SQL = @"UPDATE inconformidade_geral SET id_filial = ISNULL(
                        (
	                        CASE  
		                        WHEN ig.id_romaneio_carga_volume is not null THEN 
			                        (SELECT roma.id_filial FROM romaneio_carga_volume rcv 
			                        INNER JOIN romaneio_carga roma on roma.id_romaneio_carga = rcv.id_romaneio_carga
			                        WHERE rcv.id_romaneio_carga_volume = ig.id_romaneio_carga_volume)

		                        WHEN ig.tipo = 1 THEN 
			                        (SELECT rc.id_filial FROM recebimento_inconformidade ri 
			                        INNER JOIN recebimento rc ON rc.id_recebimento = ri.id_recebimento
			                        WHERE ri.id_inconformidade_geral = ig.id_inconformidade_geral)

		                        WHEN ig.tipo = 2 THEN 
			                        (SELECT sep.id_filial FROM expedicao_inconformidade ei 
			                        INNER JOIN expedicao exp ON exp.id_expedicao = ei.id_expedicao
			                        INNER JOIN separacao sep ON sep.id_separacao = exp.id_separacao 
			                        WHERE ei.id_inconformidade_geral = ig.id_inconformidade_geral)

		                        WHEN ig.tipo = 3 THEN 
			                        (SELECT aloc.id_filial FROM alocacao_inconformidade ai 			
			                        INNER JOIN alocacao aloc ON aloc.id_alocacao = ai.id_alocacao
			                        WHERE ai.id_inconformidade_geral = ig.id_inconformidade_geral)
					
		                        ELSE 1
	                        END
                        ), 1)
                        FROM inconformidade_geral ig"
            });
            // Nullable smallint; script 161 sets 1 on existing filiais.
            _scripts.Add(new ScriptMV
            {
                ID = 160,
                SQL = @"ALTER TABLE filial ADD integracao_erp smallint"
            });
            // Every existing filial gets integracao_erp 1.
            _scripts.Add(new ScriptMV
            {
                ID = 161,
                SQL = @"UPDATE filial SET integracao_erp = 1"
            });
            // Nullable timestamp; script 163 seeds it.
            _scripts.Add(new ScriptMV
            {
                ID = 162,
                SQL = @"ALTER TABLE filial ADD data_hora_ultima_importacao_estoque datetime"
            });
            // Starts each filial's stock import timestamp at its product import timestamp from
            // script 60; a NULL there stays NULL.
            _scripts.Add(new ScriptMV
            {
                ID = 163,
                SQL = @"UPDATE filial SET data_hora_ultima_importacao_estoque = data_hora_ultima_importacao_produto"
            });
            // Nullable per-filial timestamp.
            _scripts.Add(new ScriptMV
            {
                ID = 164,
                SQL = @"ALTER TABLE filial ADD data_hora_ultima_importacao_nota_saida datetime"
            });
            // Nullable series text, limited to 3 characters.
            _scripts.Add(new ScriptMV
            {
                ID = 165,
                SQL = @"ALTER TABLE pedido ADD serie_nota varchar(3)"
            });
            // Nullable long text on orders.
            _scripts.Add(new ScriptMV
            {
                ID = 166,
                SQL = @"ALTER TABLE pedido ADD observacao text"
            });
            // Nullable long text on separations, the last script of this version.
            _scripts.Add(new ScriptMV
            {
                ID = 167,
                SQL = @"ALTER TABLE separacao ADD observacao text"
            });
            // Returns the same _scripts collection the entries were added to, now ending with ID
            // 167.
            return _scripts;
        }
    }
}
