/*
 * Upgrades the company's MySQL schema and seed data one version step at a time inside
 * QueryAtualizacaoBD. The stored version string picks the first block to run. Each block runs its
 * statement through CN, records the next version with AtualizarVersao and rereads it with
 * RetornaVersao, and that reread value gates the following block, so a failure halts the chain
 * until the next call. Some steps first ask the private ColunaExiste whether a column is already
 * present. At the end, the version read back is copied into the shared environment object and the
 * result of the last step run is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;


namespace BrasaTec.AcessoADados
{
    partial class AtualizarBD : ClasseBase
    {
        /// <summary>
        /// Brings the company database from whatever version it records up to the newest step
        /// below. Each block runs only when the version read back equals its own starting version.
        /// On success it records the next version and rereads it, so the blocks run one after
        /// another within a single call. The return value is the result of the last step that ran.
        /// A failed step leaves the version unchanged, so no later block matches and the next call
        /// retries that step first.
        /// </summary>
        public bool QueryAtualizacaoBD()
        {
            // query is shared by every block and keeps its last value from one block to the next.
            // The loops at 12.7.1 and 14.4.2 rerun whatever statement it holds when they finish,
            // so a new block placed before them changes what they rerun.
            string query = "";
            // The version is kept as dotted text, and every block below compares it against an
            // exact string.
            string vVersao = RetornaVersao();
            // Starts true, so a call that runs no step returns true. That happens when the
            // database is already at the newest version or at a version no block starts from, such
            // as 11.1.1.
            bool vRetorno = true;
            DataRow row = null;



            // Removing the dots gives a number for a rough "older than 3.1.0" test. For example,
            // "3.0.9" becomes 309, which is below 310, so it is lifted to 3.1.0. "10.4.5" becomes
            // 1045 and is left alone. Text that is not digits and dots makes int.Parse throw, and
            // that exception leaves the method.
            if (int.Parse(vVersao.Replace(".", "")) < 310)
                AtualizarVersao("3.1.0");

            // Reread because the line above may have changed the stored version.
            vVersao = RetornaVersao();

            // vVersao is not reread after this update, so none of the blocks below match during
            // this call. The next call resumes from 10.4.6.
            if (vVersao == "10.4.5")
            {
                // No schema statement runs for 10.4.5. Only the stored version moves.
                AtualizarVersao("10.4.6");
            }

            if (vVersao == "10.4.6")
            {
                // Seeds setting 3003 for company 1 only. A second insert of the same key fails if
                // the table enforces uniqueness, and the version then stays at 10.4.6.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(3003, '1', 'Exibe Coluna Descricao SKU Lancamento Estoque 1 = SIM | 2 = NÃO', '1');";

                // This try/catch shape repeats in every block. When the statement throws, the
                // version is not recorded and vRetorno becomes false. Because no later block then
                // matches, the run stops at this step.
                try
                {
                    CN.ExecutarQuery(query);
                    // AtualizarVersao runs only after the statement has returned, so in this block
                    // the recorded version never runs ahead of the change it stands for.
                    AtualizarVersao("10.4.7");
                    // Rereading the version, rather than assigning it directly, is what lets the
                    // next block match only if the update was actually stored.
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.4.7")
            {
                // Adds a nullable text column of up to 1000 characters to order items. Existing
                // items read NULL because no default is given. If the column already exists, the
                // ALTER throws, the catch keeps the version at 10.4.7, and nothing after it runs
                // in this call.
                query = @"ALTER TABLE `itempedido` 
                                    ADD COLUMN `ite_descricaosku_VC` VARCHAR(1000) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.4.8")
            {
                // A DATETIME column declared without NOT NULL accepts NULL, so every existing
                // order starts with no label-printing date. Setting 3015, seeded at 10.7.2,
                // describes sending only orders with a printed label.
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_dataimpressaoetiqueta_DT` DATETIME";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.4.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.4.9")
            {
                // Adds a 20-character warranty text to products, and existing products start with
                // NULL. Setting 8030, seeded at 12.1.7, describes making the warranty mandatory on
                // the product register.
                query = "ALTER TABLE produto ADD pro_garantialoja_VC VARCHAR(20);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.0")
            {
                // Adds cli_rg_VC to cliente as a nullable VARCHAR(20). Existing clients read NULL,
                // since the column has neither a default nor NOT NULL.
                query = "ALTER TABLE cliente ADD cli_rg_VC VARCHAR(20);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.1")
            {
                // The four columns go in one ALTER TABLE, which MySQL runs as one statement. If
                // any of them already exists, the whole statement fails and none is added.
                // mar_ativa_BT defaults to 1, so existing brands read 1, and the other three read
                // NULL. Steps 11.0.5 to 11.0.7 add three of these names again, only when
                // ColunaExiste reports them missing.
                query = @"ALTER TABLE `marca` 
                                    ADD COLUMN `mar_title_VC` VARCHAR(100) NULL , 
                                    ADD COLUMN `mar_ativa_BT` TINYINT DEFAULT '1' NULL , 
                                    ADD COLUMN `mar_detalhes_VC` TEXT NULL , 
                                    ADD COLUMN `mar_adwords_VC` TEXT NULL ;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.2")
            {
                // This is the first of four order columns added one per step through 10.5.5: a
                // reason text here, then the freeze date, the unfreeze date and the prior status.
                // Each has its own version, so a failure resumes at the exact column that was not
                // added.
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_motivocongelamento_VC` TEXT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.3")
            {
                // Nullable DATETIME for the freeze. Existing orders read NULL, so none of them
                // carries a freeze date after this step.
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_datacongelamento_DT` DATETIME";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }

            }

            if (vVersao == "10.5.4")
            {
                // Nullable DATETIME for the unfreeze. It pairs with the freeze date from 10.5.3
                // and also starts NULL on every existing order.
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_datadescongelamento_DT` DATETIME";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;

                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.5")
            {
                // Stores an order status number as a nullable INT with no default, next to the
                // freeze columns added in the three steps before.
                query = @"ALTER TABLE `pedido` 
                    ADD COLUMN `ped_statusoldcongelamento_IN` INT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.6")
            {
                // Adds ped_dataenviocaixa_DT to pedido as a nullable DATETIME. Existing orders
                // start with NULL, and no later step in this method fills it.
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_dataenviocaixa_DT` DATETIME";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.7")
            {
                // DEFAULT '0' is converted to the TINYINT 0, and MySQL writes that default into
                // every existing product. No product has the flag set until someone changes it.
                query = @"ALTER TABLE `produto` 
                                    ADD COLUMN `pro_controlanumeroregistro_BT` TINYINT DEFAULT '0';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;

                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.8")
            {
                // Setting 3010 starts disabled ('2'), so the registration-number control added at
                // 10.5.7 stays off until it is switched on.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(3010, '1', 'Utiliza Nº de Registros Conrole de Saída e Entrada 1 = SIM = 2 NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.5.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.5.9")
            {
                // Adds a nullable purchase-unit code to produtofornecedor, and existing supplier
                // links read NULL. Its companion conversion factor follows at 10.6.0.
                query = @"ALTER TABLE `produtofornecedor` 
                                    ADD COLUMN `pfo_unidadecompra_IN` INT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.6.0")
            {
                // The factor defaults to 0, so every existing supplier link reads 0. The backfill
                // into the new supplier table at 10.6.7 writes 1 for each row it copies.
                query = @"ALTER TABLE `produtofornecedor` 
                                    ADD COLUMN `pfo_fatorconversao_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.6.1")
            {
                // Widens the additional-information column to TEXT. The column keeps its name, so
                // existing readers are unaffected.
                query = @"ALTER TABLE `pedido` 
                                    CHANGE `ped_InformacaoAdicional_VC` `ped_InformacaoAdicional_VC` TEXT NULL;";

                try
                {
                    // Changing VARCHAR to TEXT keeps every stored value, because TEXT holds at
                    // least as much as the old column. NULL stays allowed.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            // 10.6.2 and 10.6.3 run nothing and only move the version forward. They are reread, so
            // the chain continues in the same call.
            if (vVersao == "10.6.2")
            {
                AtualizarVersao("10.6.3");
                vVersao = RetornaVersao();
            }

            if (vVersao == "10.6.3")
            {
                AtualizarVersao("10.6.4");
                vVersao = RetornaVersao();
            }

            if (vVersao == "10.6.4")
            {
                // Created without a key here. The next step makes pfc_codigo_IN auto-increment and
                // the primary key, so the backfill at 10.6.7 can leave it out.
                query = @" CREATE TABLE `produtofornecedor_cadatro` (  `pfc_codigo_IN` INT ,  `pfc_fornecedor_IN` INT ,  `pfc_produto_IN` INT ,  `pfc_referencia_CH` VARCHAR(300),  `pfc_custo_DB` DOUBLE ,  `pfc_custounidade_DB` DOUBLE ,  `pfc_fatorconversao_DB` DOUBLE ,  `pfc_principal_BT` TINYINT ,   pfc_unidade_IN INT,  `pfc_empresa_IN` INT); ";

                try
                {
                    // CREATE TABLE without IF NOT EXISTS throws when the table is already there,
                    // which holds the version at 10.6.4. The name is spelled
                    // produtofornecedor_cadatro until 10.6.6 renames it, so 10.6.5 must still use
                    // this spelling.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.6.5")
            {
                // Must run before any insert. Without auto-increment, the backfill below would
                // need explicit codes.
                query = @"ALTER TABLE `produtofornecedor_cadatro` 
                                    CHANGE `pfc_codigo_IN` `pfc_codigo_IN` INT(11) NOT NULL AUTO_INCREMENT,
                                    ADD PRIMARY KEY(`pfc_codigo_IN`);";


                try
                {
                    // In the normal order the table is still empty at this point, so no NULL or
                    // repeated code can stop NOT NULL or the new primary key from being applied.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }

            }

            if (vVersao == "10.6.6")
            {
                // Later steps use the corrected table name. Renaming here, before the backfill,
                // keeps them consistent.
                query = @"RENAME TABLE `produtofornecedor_cadatro` TO `produtofornecedor_cadastro`;";

                try
                {
                    // RENAME TABLE fails if the source is gone or the target name already exists.
                    // Either case keeps the version at 10.6.6 and stops the chain there.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }

            }

            if (vVersao == "10.6.7")
            {
                // Copies each product's current supplier into the supplier table. It uses cost 0,
                // conversion factor 1, marks the row as principal, and assigns company 1. A null
                // supplier is treated as 0 and excluded, so only products with a supplier above 0
                // are copied.
                query = @"INSERT INTO produtofornecedor_cadastro(pfc_fornecedor_IN, pfc_produto_IN, pfc_referencia_CH, pfc_custo_DB, pfc_custounidade_DB, pfc_fatorconversao_DB, pfc_principal_BT, pfc_unidade_IN, pfc_empresa_IN) SELECT pro_fornecedor_IN, pro_codigo_IN, pro_referenciafornecedor_VC,0,0,1,1,pro_unidadecompra_IN,1 FROM produto WHERE IF(ISNULL(pro_fornecedor_IN),0,pro_fornecedor_IN) > 0";

                try
                {
                    // For example, a product with supplier 7 gets one row for supplier 7, flagged
                    // as principal, while a product with supplier 0 or NULL gets none.
                    // pfc_unidade_IN copies pro_unidadecompra_IN as it stands, NULL included. A
                    // rerun of this INSERT adds the copies again.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.6.8")
            {
                // Adds a nullable VARCHAR(200) registration number to stock movements, and
                // existing movements read NULL. Setting 3010 and the product flag from 10.5.7
                // belong to the same feature set.
                query = @"ALTER TABLE `movimentacaoestoque` 
                                    ADD COLUMN `mov_numeroregistro_VC` VARCHAR(200) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.6.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.6.9")
            {
                // Registration numbers on purchase orders get their own table, with one row per
                // purchase, product and number. The only key is the auto-increment code, so rows
                // are told apart by that code alone.
                query = @"CREATE TABLE `pedidocompra_registro`( 
                                    `nrc_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `nrc_compra_IN` INT , 
                                    `nrc_produto_IN` INT , 
                                    `nrc_numeroregistro_VC` VARCHAR(200) , PRIMARY KEY(`nrc_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }

            }

            if (vVersao == "10.7.0")
            {
                // Adds an SKU column to the table created one step before. Rows stored in the
                // meantime read NULL.
                query = @"ALTER TABLE `pedidocompra_registro` 
                                    ADD COLUMN `nrc_sku_IN` INT NULL ;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.1")
            {
                // DEFAULT 1 is written into every existing purchase-order item, so each reads a
                // factor of 1 instead of NULL or 0.
                query = @"ALTER TABLE itenspedidocompra ADD ipc_fatorconversao_DB DOUBLE DEFAULT 1";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.2")
            {
                // Quoted and unquoted codes both appear in these inserts. MySQL converts a quoted
                // number to the type of a numeric column, so '3015' and 3015 store the same code.
                // Like most seeds here, it is written for company 1 only.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('3015', '1', 'Envia para PLP Somente Pedidos Com Etiqueta Impressa 1 = SIM 2 = NÃO', '1');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.3")
            {
                // Renames the cost columns in place. Any code still reading pfc_custo_DB fails
                // after this step.
                query = @"ALTER TABLE `produtofornecedor_cadastro` 
                                    CHANGE `pfc_custo_DB` `pfc_valorcompra_DB` DOUBLE NULL, 
                                    CHANGE `pfc_custounidade_DB` `pfc_valorcompraunidade_DB` DOUBLE NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.4")
            {
                // Adds a nullable VARCHAR(200) registration column to
                // itemnotafiscalentradamovimentouestoque. Existing rows read NULL.
                query = @"ALTER TABLE itemnotafiscalentradamovimentouestoque ADD ine_registro_VC VARCHAR(200)";


                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.5")
            {
                // Adds vst_acrescimo_DB to the store table with default 0, so existing stores read
                // 0. A separate vst_valoracrescimo_DB is added at 12.1.5. The two columns are
                // distinct.
                query = @"ALTER TABLE `vtex_store` 
                                    ADD COLUMN `vst_acrescimo_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.6")
            {
                // This is the per-product counterpart of the surcharge column added in the step
                // before, and existing rows read 0. Step 12.1.4 later adds a distinct
                // vpl_valoracrescimo_DB next to it.
                query = @"ALTER TABLE `vtex_produto_store` 
                                    ADD COLUMN `vpl_acrescimo_DB` DOUBLE DEFAULT '0'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.7")
            {
                // Program and permission codes are passed as NULL so the table assigns them. A
                // rerun after a later failure would add a second row.
                query = @"INSERT INTO `programas`(`prp_codigo_IN`,`prp_empresa_IN`,`prp_nome_VC`,`prp_ativo_BT`,`prp_sequencia_IN`) VALUES(NULL, '1', 'ConsultarPrecoProduto', '0', NULL);";
                
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.8")
            {
                // Same NULL-code pattern as the program row one step earlier. The table assigns
                // the permission code, so a rerun adds a second ACESSO row for CONSULTADEPRECO
                // instead of failing.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONSULTADEPRECO', 'ACESSO', 'PERMITE ACESSAR TELA DE CONSULTAR PREÇO DE PRODUTO', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.7.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.7.9")
            {
                // Both columns go in one ALTER, so either both are added or neither is.
                // ved_descricaostatus_IN is declared VARCHAR(100) and holds text. Existing sales
                // read NULL in both columns.
                query = @"ALTER TABLE `vendabalcao`
                                    ADD COLUMN `ved_status_IN` INT NULL, 
                                    ADD COLUMN `ved_descricaostatus_IN` VARCHAR(100) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.0")
            {
                // Widened to TEXT so settings such as the custom NFe text at 3030 can hold long
                // values.
                query = @"ALTER TABLE `global`
                                    CHANGE `glo_valor_VC` `glo_valor_VC` TEXT NULL;";


                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.1")
            {
                // Adds moc_aberturacaixa_IN to movimentacaocaixa as a nullable INT with no
                // default, so existing cash movements read NULL.
                query = @"ALTER TABLE `movimentacaocaixa`
                                    ADD COLUMN `moc_aberturacaixa_IN` INT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.2")
            {
                // Creates resumocaixa with entry, exit and balance amounts for each
                // rsc_aberturafechamento_IN and payment-method text. Each amount defaults to 0, so
                // a row inserted with only the other columns reads 0 in all three. The balance
                // column is named rsc_sado_DB.
                query = @"  CREATE TABLE `resumocaixa`(
                                     `rsc_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                     `rsc_aberturafechamento_IN` INT , 
                                     `rsc_formapagamento_VC` VARCHAR(120) , 
                                     `rsc_entrada_DB` DOUBLE DEFAULT '0' , 
                                     `rsc_saida_DB` DOUBLE DEFAULT '0' , 
                                     `rsc_sado_DB` DOUBLE DEFAULT '0' , PRIMARY KEY(`rsc_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.3")
            {
                // Creates pedidovenda_registro for registration numbers on sales orders, keyed by
                // its own auto-increment code. The counter-sale table at 10.8.4 uses the same nrv_
                // column prefix.
                query = @"CREATE TABLE `pedidovenda_registro`( 
                                    `nrv_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `nrv_pedidodevenda_IN` INT , `nrv_sku_IN` INT , 
                                    `nrv_produto_IN` INT , 
                                    `nrv_numeroregistro_VC` VARCHAR(200) , PRIMARY KEY(`nrv_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.4")
            {
                // Same layout as pedidovenda_registro, with nrv_vendabalcao_IN in place of the
                // order column. Column names repeat across the two tables, so a query joining both
                // needs table qualifiers.
                query = @"CREATE TABLE `vendabalcao_registro`( 
                                `nrv_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                `nrv_vendabalcao_IN` INT , 
                                `nrv_sku_IN` INT , 
                                `nrv_produto_IN` INT , 
                                `nrv_numeroregistro_VC` VARCHAR(200) , PRIMARY KEY(`nrv_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.5")
            {
                // Adds a nullable shipping-type list to transportadora. The next step fills it
                // only for carriers with one integration value.
                query = @"ALTER TABLE `transportadora` 
                                    ADD COLUMN `tra_tipoenvio_VC` VARCHAR(100) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.6")
            {
                // Fills default shipping types only for carriers whose integration column equals
                // 'CORREIOS'. All other carriers keep NULL.
                query = @"UPDATE transportadora SET tra_tipoenvio_VC = 'PAC,SEDEX,E-SEDEX' WHERE tra_integracao_VC = 'CORREIOS';";

                try
                {
                    // Rerunning this update writes the same text again, so repeating the step
                    // leaves the rows as they were.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.7")
            {
                // If the insert succeeds but AtualizarVersao throws, the catch keeps the version
                // at 10.8.7. The next call then inserts a second copy of this row, unless the
                // table rejects it.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('3030', '1', 'Preencher Total de Tributos na NFe 1 = SIM | 2 = NÃO', '1');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.8")
            {
                // Reuses code 3030, seeded just before as a yes/no flag, for a free-text setting.
                // Step 10.9.4 then clears the old '1' value.
                query = @"UPDATE `global` SET `glo_descricao_VC`= 'Informação personalizada final NFe.' WHERE `glo_codigo_IN`= '3030' AND `glo_empresa_IN`= '1';";

                try
                {
                    // Matches on both code and company, so only company 1's row is retitled. Rows
                    // for code 3030 under other companies keep their text.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.8.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.8.9")
            {
                // Creates the price-per-payment-method table for products. fpp_empresa_IN is added
                // one step later, and the two foreign keys after that depend on it.
                query = @"CREATE TABLE `formadepagamentoproduto`( 
                                    `fpp_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `fpp_formapagamento_IN` INT , 
                                    `fpp_produto_IN` INT , 
                                    `fpp_preco_DB` DOUBLE , PRIMARY KEY(`fpp_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.0")
            {
                // Existing rows read NULL for the company. InnoDB skips a composite foreign-key
                // check when any of its columns is NULL, so such rows do not block 10.9.1.
                query = @"ALTER TABLE `formadepagamentoproduto` 
                                    ADD COLUMN `fpp_empresa_IN` INT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.1")
            {
                // The key is composite (product, company), so fpp_empresa_IN added at 10.9.0 must
                // exist before this constraint. Existing rows without a matching product make it
                // fail.
                query = @"ALTER TABLE `formadepagamentoproduto` ADD CONSTRAINT `FK_formadepagamentoproduto_produto` FOREIGN KEY(`fpp_produto_IN`,`fpp_empresa_IN`) REFERENCES `produto` (`pro_codigo_IN`,`pro_empresa_IN`) ON DELETE RESTRICT ON UPDATE RESTRICT;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.2")
            {
                // Needs an index on formadepagamento that starts with fop_codigo_IN and
                // fop_empresa_IN. Any row whose method and company have no match there makes the
                // ALTER fail and holds the version at 10.9.2. RESTRICT then blocks deleting or
                // renumbering a payment method that is still priced here.
                query = @"ALTER TABLE `formadepagamentoproduto` ADD CONSTRAINT `FK_formadepagamentoproduto_formapagamento` FOREIGN KEY(`fpp_formapagamento_IN`,`fpp_empresa_IN`) REFERENCES `formadepagamento` (`fop_codigo_IN`,`fop_empresa_IN`) ON DELETE RESTRICT ON UPDATE RESTRICT;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.3")
            {
                // Adds cat_margemdelucro_DB with default 0. MySQL writes the 0 into every existing
                // category.
                query = @"ALTER TABLE `categoria` 
                                    ADD COLUMN `cat_margemdelucro_DB` DOUBLE DEFAULT '0'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.4")
            {
                // Only clears 3030 where it still holds the flag value '1'. Text that a user has
                // already entered is kept.
                query = @"update global set glo_valor_VC = '' where glo_valor_VC = '1' and glo_codigo_IN = 3030";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.5")
            {
                // Every size and margin column is a FLOAT with default 0, so a row inserted with
                // only coe_etiqueta_IN reads zeros for all of them. This version of the table is
                // dropped in the next step.
                query = @"CREATE TABLE `configuracaoetiqueta`( 
                                     `coe_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                     `coe_etiqueta_IN` INT , 
                                     `coe_largura_pag_FL` FLOAT DEFAULT '0' , 
                                     `coe_altura_pag_FL` FLOAT DEFAULT '0' , 
                                     `coe_largura_eti_FL` FLOAT DEFAULT '0' , 
                                     `coe_altura_eti_FL` FLOAT DEFAULT '0' , 
                                     `coe_margemdireita_FL` FLOAT DEFAULT '0' , 
                                     `coe_margemesquerda_FL` FLOAT DEFAULT '0' , 
                                     `coe_margemtopo_FL` FLOAT DEFAULT '0' , 
                                     `coe_margembaixo_FL` FLOAT DEFAULT '0' , PRIMARY KEY(`coe_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.6")
            {
                // Dropping and recreating the table is the way this step adds coe_colunas_IN. Any
                // label configuration saved in the first version of the table is lost.
                query = @"DROP TABLE configuracaoetiqueta;";

                try
                {
                    // DROP TABLE without IF EXISTS throws when the table is missing, which keeps
                    // the version at 10.9.6.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.7")
            {
                // Same columns as the 10.9.5 table, with coe_colunas_IN after coe_etiqueta_IN.
                // coe_colunas_IN has no default, so a row that leaves it out reads NULL.
                query = @"CREATE TABLE `configuracaoetiqueta`( 
                                     `coe_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                     `coe_etiqueta_IN` INT , 
                                  `coe_colunas_IN` INT , 
                                     `coe_largura_pag_FL` FLOAT DEFAULT '0' , 
                                     `coe_altura_pag_FL` FLOAT DEFAULT '0' , 
                                     `coe_largura_eti_FL` FLOAT DEFAULT '0' , 
                                     `coe_altura_eti_FL` FLOAT DEFAULT '0' , 
                                     `coe_margemdireita_FL` FLOAT DEFAULT '0' , 
                                     `coe_margemesquerda_FL` FLOAT DEFAULT '0' , 
                                     `coe_margemtopo_FL` FLOAT DEFAULT '0' , 
                                     `coe_margembaixo_FL` FLOAT DEFAULT '0' , PRIMARY KEY(`coe_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.8")
            {
                // Renames the foreign column to match the coe_etiqueta_IN naming used by
                // configuracaoetiqueta.
                query = @"ALTER TABLE `camposconfiguracaoetiqueta` 
                                    CHANGE `cae_configuracaoetiqueta_IN` `cae_etiqueta_IN` INT(11) NULL;";

                try
                {
                    // CHANGE keeps the stored values and redeclares the column as a nullable
                    // INT(11) under its new name.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("10.9.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "10.9.9")
            {
                // Renames cat_fonte_IN to cae_fonte_IN, the cae_ prefix that the other columns of
                // camposconfiguracaoetiqueta use after the step before. Stored values are kept.
                query = @"ALTER TABLE `camposconfiguracaoetiqueta` 
                                    CHANGE `cat_fonte_IN` `cae_fonte_IN` INT(11) NULL";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.0")
            {
                // Seeds code 3040 for company 1 only. The two order-item conference columns are
                // added before its value changes at 11.0.3.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(3040, '1', 'Utiliza Separação Individual de Pedidos do e-commerce 1 = SIM | 2 = NÃO', '1');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.1")
            {
                // Adds a nullable integer conference status to order items. Existing items read
                // NULL.
                query = @"ALTER TABLE `itempedido` 
                                    ADD COLUMN `ite_statusconferencia_IN` INT NULL ;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.2")
            {
                // Adds the conferred quantity as a nullable INT, which holds whole numbers only.
                // Existing items read NULL.
                query = @"ALTER TABLE `itempedido` 
                                    ADD COLUMN `ite_quantidadeconferencia_IN` INT NULL ;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.3")
            {
                // Turns setting 3040 off for every company row, even though it was seeded as '1'
                // two steps earlier.
                query = @" UPDATE `global` 
                                     SET `glo_valor_VC` =  '2'
                                     WHERE glo_codigo_IN =  3040;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.4")
            {
                // Adds cli_CRO_VC as a nullable VARCHAR(15). Step 12.7.9 repeats this ALTER behind
                // ColunaExiste, so a database that ran this step only records the version there.
                query = @" ALTER TABLE `cliente` 
                                    ADD COLUMN `cli_CRO_VC` VARCHAR(15) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.5")
            {
                query = @" ALTER TABLE marca ADD mar_title_VC VARCHAR(100); ";

                try
                {
                    // mar_title_VC may already exist from 10.5.1. ColunaExiste then skips the
                    // ALTER and only the version is recorded. Without the check, the duplicate
                    // column would throw and stop the chain at 11.0.5.
                    if (!ColunaExiste("marca", "mar_title_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.6")
            {
                query = @"ALTER TABLE marca ADD mar_detalhes_VC TEXT;";

                try
                {
                    // mar_detalhes_VC was also part of 10.5.1, declared TEXT there as here, so the
                    // definition is the same whichever step created it.
                    if (!ColunaExiste("marca", "mar_detalhes_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.7")
            {
                query = @"ALTER TABLE marca ADD mar_adwords_VC TEXT;";

                try
                {
                    // Third of the guarded re-adds. When mar_adwords_VC already exists, it keeps
                    // the TEXT type it got at 10.5.1.
                    if (!ColunaExiste("marca", "mar_adwords_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.8")
            {
                query = @"ALTER TABLE marca ADD mar_ativo_BT TINYINT;";

                try
                {
                    // Unlike the three steps before, this ALTER runs without a ColunaExiste check.
                    // mar_ativo_BT differs by one letter from mar_ativa_BT of 10.5.1, so it is a
                    // separate column. It has no default, so existing brands read NULL.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.0.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.0.9")
            {
                // Adds debit and credit totals to counter sales in one statement. Both default to
                // 0, so every existing sale reads 0 rather than NULL.
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_totaldebito_DB` DOUBLE DEFAULT '0' NULL, 
                                    ADD COLUMN `ved_totalcredito_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.0")
            {
                // These release-note inserts use SELECT rather than VALUES, so each one adds
                // exactly one active message.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'01-04-2018 - Novos controles da expedição de pedidos ( Etiquetas 80 colunas, Congelamento de Pedidos, Impressão de Etiqueta, NFe sem necessidade de sair da tela da expedição de pedidos ).';";

                try
                {
                    CN.ExecutarQuery(query);
                    // The version jumps from 11.1.0 to 11.1.2, so no block ever starts from
                    // 11.1.1.
                    AtualizarVersao("11.1.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.2")
            {
                // Another one-row release note. If the insert succeeds and recording the version
                // fails, the next call inserts this message a second time.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'10-04-2018 - Novo Cadastro de Campos de filtros para produtos, dessa forma poderá alterar, incluir ou excluir os campos da forma que desejar.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.3")
            {
                // Inserted active, with men_ativo_BT set to 1, like every release note in this
                // chain. No step in this method turns a note off.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'15-04-2018 - Liberação do cadastro de contas bancárias.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.4")
            {
                // Each release note is its own step, so if one insert fails, the notes after it
                // wait for a later call.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'20-04-2018 - Liberação do módulo personalizado de emissão de etiquetas, poderá configurar qualquer modelo de etiqueta.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.5")
            {
                // The message is a literal inside single quotes. An apostrophe in such text would
                // end the literal early, so text added here must leave it out or double it.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'20-04-2018 - Nova impressão de romaneiro de venda para PDV, novo layout e inclusão da logo do cliente.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.6")
            {
                // Release note. Like the others, it sets only the active flag and the text, so any
                // other mensagemcirius columns take their defaults.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'25-04-2018 - Possiblidade de imprimir fluxo de caixa via impressora não fiscal ( 80 Colunas ).';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.7")
            {
                // Release note with no company column, so it is stored once per database rather
                // than once per company.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'28-04-2018 - Liberação do Cadastro Completo de Marcas.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.8")
            {
                // Release note. Its accented characters depend on the connection and table
                // character sets to be stored as written.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'01-05-2018 - Possibilidade de trabalhar com Nº de Série nos produtos ( Entradas ou Saídas, somente com Nº de Série ).';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.1.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.1.9")
            {
                // Release note. The version then rolls from 11.1.9 to 11.2.0, since each digit
                // after a dot goes back to 0 after 9.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'08-05-2018 - Migração para novo servidor 4x mais rápido que o antigo.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.0")
            {
                // Release note. When it succeeds, the chain continues into 11.2.1 in the same
                // call.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'08-05-2018 - Otimizações na tela de Manutenção de Produtos e Procurar Venda ( PDV ).';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.1")
            {
                // Last release note of this group, just before the invoicing-date update.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'11-05-2018 - Conferência de Pedidos do E-commerce com Nº de Série de Produtos.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.2")
            {
                // Fills a missing invoicing date from the first output invoice with status 2 for
                // the same order. It only touches orders approved in one fixed year. A null date
                // is compared as an empty string, so both null and empty count as missing.
                query = @"UPDATE pedido SET ped_datafaturamento_DT = (SELECT nfs_enviosefaz_DT FROM notafiscalsaida WHERE ped_codigo_IN = nfs_pedido_IN AND nfs_status_IN = 2 LIMIT 1 ) WHERE IF(ISNULL(ped_datafaturamento_DT), '', ped_datafaturamento_DT) = '' AND YEAR(ped_dataaprovacao_DT) = 2018";

                // For example, an order with no invoicing date and a status-2 invoice gets that
                // invoice's send time. With no such invoice, the subquery yields NULL and the date
                // stays NULL.
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.3")
            {
                // Seeds code 3050 as '2' for company 1. Its description names pricing by payment
                // method, the subject of the table created at 10.8.9.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('3050', '1', 'Preço definido pela forma de pagamento 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.4")
            {
                // Adds a registration-control flag to counter-sale items. The default 0 is written
                // into every existing item.
                query = @"ALTER TABLE `itemvendabalcao` 
                                    ADD COLUMN `ive_controlaregistro_BT` TINYINT DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.5")
            {
                // Every existing payment method reads 1 here, and a new one that leaves the column
                // out also gets 1.
                query = @"ALTER TABLE `formadepagamento` 
                                    ADD COLUMN `fop_usapdv_BT` TINYINT DEFAULT '1';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.6")
            {
                // The default 0 is written into every existing payment method as its installment
                // count.
                query = @"ALTER TABLE `formadepagamento` 
                                    ADD COLUMN `fop_numeroparcelas_IN` INT DEFAULT '0';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.7")
            {
                // Adds a nullable payment-method code to counter sales. Existing sales read NULL.
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_formadepagamento_IN` INT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.8")
            {
                // Adds a site price to each product variant row with default 0. After the next
                // step succeeds, every row holds its store price here instead of the 0.
                query = @"ALTER TABLE `produtocortamanho` 
                                    ADD COLUMN `pct_precosite_DB` DOUBLE DEFAULT '0'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.2.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.2.9")
            {
                // Seeds the new site price from the store price, so switching setting 3055 on does
                // not change what customers see until prices are edited.
                query = @"UPDATE produtocortamanho SET pct_precosite_DB = pct_preco_DB;";

                try
                {
                    // There is no WHERE clause, so rows with a NULL store price get NULL here,
                    // replacing the default 0.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.0")
            {
                // Seeds code 3055 as '2' for company 1. Step 11.8.6 later seeds code 7150 with the
                // same description text.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(3055, '1', 'Utiliza Preço Site Diferente do Preço Loja 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.1")
            {
                // Seeds code 4000 as '2' for company 1. Its description is a yes/no rule tying
                // quantity to serial numbers.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(4000, '1', 'Rastreabilidade - Quantidade igual a Nº Série 1 = SIM | 2 = NÂO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.2")
            {
                // Order items get the same default-0 registration flag that counter-sale items
                // received at 11.2.4.
                query = @"ALTER TABLE `itempedido` 
                                    ADD COLUMN `ite_controlaregistro_BT` TINYINT DEFAULT '0'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.3")
            {
                // Adds a nullable VARCHAR(100) to return items for an IMEI or registration text.
                // Existing rows read NULL.
                query = @"ALTER TABLE `itemdevolucao` 
                                    ADD COLUMN `idv_imei_registro_VC` VARCHAR(100)";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.4")
            {
                // Return registration numbers get a table shaped like vendabalcao_registro. Its
                // nrd_vendabalcao_IN column is renamed nrd_devolucao_IN at 11.4.6.
                query = @"CREATE TABLE `devolucao_registro`( 
                                    `nrd_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `nrd_vendabalcao_IN` INT , 
                                    `nrd_sku_IN` INT , 
                                    `nrd_produto_IN` INT , 
                                    `nrd_numeroregistro_VC` VARCHAR(200) , PRIMARY KEY(`nrd_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.5")
            {
                // Adds a conference flag to counter sales. The default 0 is written into every
                // existing sale.
                query = @"ALTER TABLE `vendabalcao` 
                                  ADD COLUMN `ved_conferido_BT` TINYINT DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.6")
            {
                // Adds ved_datahoraconferencia_BT as a nullable DATETIME. Step 11.4.8 adds the
                // same name again only when ColunaExiste finds it missing.
                query = @"ALTER TABLE `vendabalcao` 
                                  ADD COLUMN `ved_datahoraconferencia_BT` DATETIME NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.7")
            {
                // Adds the conferring user as VARCHAR(50). The guarded re-add at 11.4.9 asks for
                // VARCHAR(100) but is skipped when this column exists, so the width stays 50.
                query = @"ALTER TABLE `vendabalcao` 
                                  ADD COLUMN `ved_usuarioconferencia_VC` VARCHAR(50) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.8")
            {
                // Adds conference notes as TEXT. The guarded re-add at 11.5.0 asks for
                // VARCHAR(200) but is skipped when this column exists, so it stays TEXT.
                query = @"ALTER TABLE `vendabalcao` 
                                  ADD COLUMN `ved_conferenciaobs_VC`TEXT;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.3.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.3.9")
            {
                // Adds a commission-generated flag with no default. Existing sales read NULL until
                // 11.8.8 sets it to 0 for sales from its cut-off onward.
                query = "ALTER TABLE vendabalcao ADD  ved_comissaogerada_BT TINYINT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.0")
            {
                // Declared TINYINT with no default, so existing sales read NULL here.
                query = "ALTER TABLE vendabalcao ADD  ved_movimentacaofinanceiracomissao_IN TINYINT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.1")
            {
                // Seeds the PDV commission setting, code 3060, as '2' for company 1. This comes
                // before the commission recalculations at 11.7.8 and 11.8.8.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(3060, '1', 'Gerar Comissão de Vendas do PDV 1 = SIM | 2 = NÂO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.2")
            {
                // Adds nrv_item_IN to vendabalcao_registro as a nullable INT, so existing
                // registration rows are not tied to any item.
                query = "ALTER TABLE vendabalcao_registro ADD nrv_item_IN INT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.3")
            {
                // Seeds code 3080, a yes/no printer setting, as '1' for company 1.
                query = @"INSERT INTO  `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('3080', '1', 'Utiliza Impressora Bematech MP-4200 TH 1 = SIM | 2 = NÃO', '1');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.4")
            {
                // Adds a VARCHAR(2000) note to counter sales. Existing sales read NULL.
                query = "ALTER TABLE vendabalcao ADD ved_observacao_VC VARCHAR(2000);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.5")
            {
                // Seeds code 3081 with '0' for company 1. Its description asks for a warehouse
                // code, so this value is a code, not a yes/no flag.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('3081', '1', 'Código Estoque( Armazem ) Venda Balcão - PDV', '0');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.6")
            {
                query = "ALTER TABLE `devolucao_registro` CHANGE `nrd_vendabalcao_IN` `nrd_devolucao_IN` INT(11) NULL";

                try
                {
                    // Renames the column created at 11.3.4 and keeps it a nullable INT(11). Stored
                    // values are kept.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.7")
            {
                // Seeds code 3082 with a NULL value, which glo_valor_VC accepts because 10.8.0
                // made it TEXT NULL.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('3082', '1', 'Termo de Garantia', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.8")
            {
                query = "ALTER TABLE vendabalcao ADD ved_datahoraconferencia_BT DATETIME;";

                try
                {
                    // 11.3.6 normally added this column already. ColunaExiste then skips the ALTER
                    // and only 11.4.9 is recorded.
                    if (!ColunaExiste("vendabalcao", "ved_datahoraconferencia_BT")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.4.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.4.9")
            {
                query = "ALTER TABLE vendabalcao ADD ved_usuarioconferencia_VC VARCHAR(100); ";

                try
                {
                    // As at 11.3.7: when the column exists, it keeps its 50-character width, not
                    // the 100 asked for here.
                    if (!ColunaExiste("vendabalcao", "ved_usuarioconferencia_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.0")
            {
                query = "ALTER TABLE vendabalcao ADD ved_conferenciaobs_VC VARCHAR(200);";

                try
                {
                    // As at 11.3.8: when the column exists, it stays TEXT rather than
                    // VARCHAR(200).
                    if (!ColunaExiste("vendabalcao", "ved_conferenciaobs_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.1")
            {
                // Adds ved_notafiscaleletronica_IN as a nullable INT. Existing sales read NULL.
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_notafiscaleletronica_IN` INT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.2")
            {
                // Adds ved_numeronfegerada_IN. When this succeeds, the version becomes 11.5.3, and
                // the block below, which also starts from 11.5.2, is passed over.
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_numeronfegerada_IN` INT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }


            // Runs only when the block above did not advance the version, which happens when
            // adding ved_numeronfegerada_IN failed. When the block above succeeds, this column is
            // not added in this call.
            if (vVersao == "11.5.2")
            {
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_chaveeletronicanfe_VC` VARCHAR(300) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.3")
            {
                // First of three return columns on vendabalcao, one per step: the flag here, then
                // the date and the user.
                query = "ALTER TABLE vendabalcao ADD ved_devolvida_BT TINYINT;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.4")
            {
                // Nullable return date. Existing sales read NULL.
                query = "ALTER TABLE vendabalcao ADD ved_datadevolucao_DT DATETIME;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.5")
            {
                // Returning user as VARCHAR(100). The same three-column set is added to pedido at
                // 14.4.3 to 14.4.5.
                query = "ALTER TABLE vendabalcao ADD ved_usuariodevolucao_VC VARCHAR(100);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.6")
            {
                // Flag for an NFe generated from the sale. The default 0 is written into every
                // existing sale.
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_gerounfe_BT` TINYINT DEFAULT '0'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.7")
            {
                // Adds ved_notafiscalsaida_IN as a nullable INT. Existing sales read NULL.
                query = @"ALTER TABLE `vendabalcao` 
                                    ADD COLUMN `ved_notafiscalsaida_IN` INT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.8")
            {
                // Adds a VARCHAR(100) token column for bank slips to empresa. Existing companies
                // read NULL.
                query = @"ALTER TABLE `empresa` 
                                    ADD COLUMN `emp_tokenBOLETO_VC` VARCHAR(100)";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.5.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.5.9")
            {
                // Adds a markup column with default 0. Step 11.8.4 fills it from price and cost
                // wherever cost is above 0.
                query = @"ALTER TABLE `produtocortamanho` ADD COLUMN `pct_markup_DB` DOUBLE DEFAULT '0';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.0")
            {
                // The site counterpart of the markup column, filled at 11.8.5 for rows with a cost
                // above 0.
                query = @"ALTER TABLE `produtocortamanho` ADD COLUMN `pct_markupsite_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.1")
            {
                query = @"ALTER TABLE `produtocortamanho` ADD COLUMN `pct_precosite_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    // pct_precosite_DB was added at 11.2.8. When it is present, the ALTER is
                    // skipped, so the site prices copied at 11.2.9 are kept.
                    if (!ColunaExiste("produtocortamanho", "pct_precosite_DB")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.2")
            {
                // Adds an expense percentage to each variant row with default 0.
                query = @"ALTER TABLE `produtocortamanho` ADD COLUMN `pct_percentualdespesa_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.3")
            {
                // Seeds the cost-maintenance setting, code 5000, as '2' for company 1. The
                // price-maintenance permission follows in the next step.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(5000, '1', 'Utiliza Manutenção de Custos 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.4")
            {
                // Adds the ACESSO permission for MANUTENCAO_PRECO with a code assigned by the
                // table. A rerun adds a second row.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'MANUTENCAO_PRECO', 'ACESSO', 'PERMITE ACESSAR ROTINA DE MANUTENÇÃO DE PREÇOS', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.5")
            {
                // vVersao is not reread here, so the rest of this call is skipped. The next call
                // starts at 11.6.6.
                AtualizarVersao("11.6.6");
            }

            if (vVersao == "11.6.6")
            {
                // Seeds code 5001 as '2' for company 1. It is reached only in a call that starts
                // at 11.6.6.
                query = @"INSERT INTO  `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(5001, '1', 'Calculo de Comissão Somente Dia Útil 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.7")
            {
                // Sets the password of the usuarios row whose login is 'adm' to the literal in the
                // statement. With no such row, nothing changes and the version still advances.
                query = @"UPDATE usuarios SET usu_senha = '<ADMIN_PASSWORD>' WHERE usu_login = 'adm';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.8")
            {
                // Registers the 'Vendas por vendedor' program as active for company 1, with a code
                // assigned by the table.
                query = @"INSERT INTO `programas`(`prp_codigo_IN`,`prp_empresa_IN`,`prp_nome_VC`,`prp_ativo_BT`,`prp_sequencia_IN`) VALUES(NULL, '1', 'Vendas por vendedor', '1', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.6.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.6.9")
            {
                // Code 5010 holds text, 'REFERENCIA', rather than a 1/2 flag.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(5010, '1', 'Tipo de Ordenação Romaneio de Separação', 'REFERENCIA');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.0")
            {
                // Seeds code 6000 as '2' for company 1. Step 14.4.6 later sets every row with this
                // code to '1'.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('6000', '1', 'Alterar Preço de Venda Somente Para Cima 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.1")
            {
                // First of five BOLETO_BANCARIO permissions added one per step: ACESSO, INCLUIR,
                // ALTERAR, EXCLUIR and VISUALIZAR. A failure resumes at the first one not yet
                // added.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'BOLETO_BANCARIO', 'ACESSO', 'PERMITE ACESSAR MÓDULO DE BOLETO BANCÁRIO', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.2")
            {
                // INCLUIR permission for BOLETO_BANCARIO, with the same NULL code and company 1 as
                // the ACESSO row before it.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'BOLETO_BANCARIO', 'INCLUIR', 'PERMITE INCLUIR UM BOLETO BANCÁRIO', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.3")
            {
                // ALTERAR permission for BOLETO_BANCARIO, third of the five.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'BOLETO_BANCARIO', 'ALTERAR', 'PERMITE ALTERAR UM BOLETO BANCÁRIO', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.4")
            {
                // EXCLUIR permission for BOLETO_BANCARIO, fourth of the five.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'BOLETO_BANCARIO', 'EXCLUIR', 'PERMITE EXCLUIR UM BOLETO BANCÁRIO', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.5")
            {
                // VISUALIZAR permission, the last of the BOLETO_BANCARIO set.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'BOLETO_BANCARIO', 'VISUALIZAR', 'PERMITE VISUALIZAR UM BOLETO BANCÁRIO', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.6")
            {
                // Adds a TEXT log column to boletobancario. Existing slips read NULL.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_log_TX` TEXT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.7")
            {
                // Adds a nullable VARCHAR(100) integration ID to bank slips.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_idintegracao_VC` VARCHAR(100) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.8")
            {
                // Recomputes commission for every counter sale. The formula is percent / 100 ×
                // ((products + surcharge) − (discount + credit)), with nulls treated as 0. For
                // example, 5% on 200 + 10 − 20 − 0 gives 9.5.
                query = @"UPDATE vendabalcao SET ved_valorcomissao_DB = IF(ISNULL(ved_percentualcomissaovendedor_DB), 0, ved_percentualcomissaovendedor_DB) / 100 * (((IF(ISNULL(ved_valorprodutos_DB), 0, ved_valorprodutos_DB) +IF(ISNULL(ved_valoracrescimo_DB), 0, ved_valoracrescimo_DB)) - (IF(ISNULL(ved_valordesconto_DB), 0, ved_valordesconto_DB) +IF(ISNULL(ved_valorcredito_DB), 0, ved_valorcredito_DB))));";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.7.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.7.9")
            {
                // Adds a nullable bank code to bank slips. Existing slips read NULL.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_banco_IN` INT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.0")
            {
                // Adds bol_convenio_IN. Step 11.8.1 repeats this ALTER behind ColunaExiste.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_convenio_IN` INT NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.1")
            {
                // Same statement as the 11.8.0 step. It runs only when that column is still
                // missing, so a database that already has it moves on to 11.8.2.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_convenio_IN` INT NULL;";

                try
                {
                    if (!ColunaExiste("boletobancario", "bol_convenio_IN")) CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.2")
            {
                // Auto-increment and the primary key are added together in one statement.
                // Duplicate or null codes already in the table make it fail.
                query = @"ALTER TABLE `boletobancario` 
                                    CHANGE `bol_codigo_IN` `bol_codigo_IN` INT(11) NOT NULL AUTO_INCREMENT,
                                    ADD PRIMARY KEY(`bol_codigo_IN`);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.3")
            {
                // Seeds code 7001, about printing full product names on thermal printouts, as '2'
                // for company 1.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(7001, '1', 'Imprimir Nome Completo do Produto Impressão Térmica 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.4")
            {
                // Markup is (price − cost) × 100 / cost, rounded to 2 places. For example, price
                // 150 and cost 100 give 50.00. The WHERE clause keeps rows with zero or null cost
                // out, which avoids division by zero.
                query = @"UPDATE produtocortamanho SET pct_markup_DB = ROUND(( (IF(ISNULL(pct_preco_DB), 0, pct_preco_DB) - IF(ISNULL(pct_custo_DB), 0, pct_custo_DB)) * 100 / IF(ISNULL(pct_custo_DB), 0, pct_custo_DB)), 2) WHERE IF(ISNULL(pct_custo_DB),0,pct_custo_DB) > 0;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.5")
            {
                // Same expression as 11.8.4, written into pct_markupsite_DB. It reads pct_preco_DB
                // rather than the site price, so both markup columns end with the same value for
                // each row. For example, price 120 and cost 80 give 50.00 in both.
                query = @"UPDATE produtocortamanho SET pct_markupsite_DB = ROUND(( (IF(ISNULL(pct_preco_DB), 0, pct_preco_DB) - IF(ISNULL(pct_custo_DB), 0, pct_custo_DB)) * 100 / IF(ISNULL(pct_custo_DB), 0, pct_custo_DB)), 2) WHERE IF(ISNULL(pct_custo_DB),0,pct_custo_DB) > 0;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.6")
            {
                // Seeds code 7150 as '2' for company 1, with the same description as code 3055
                // from 11.3.0.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('7150', '1', 'Utiliza Preço Site Diferente do Preço Loja 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.7")
            {
                // Adds a nullable VARCHAR(50) print-protocol column to bank slips.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_protocoloimpressao_VC` VARCHAR(50) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.8")
            {
                // Same commission formula as 11.7.8, but rounded to 2 places. It also resets the
                // "commission generated" flag so that commission is issued again. It only applies
                // to sales included from the fixed cut-off onward. Here a null percentage gives a
                // null commission instead of 0.
                query = @"UPDATE vendabalcao SET ved_comissaogerada_BT = 0, ved_valorcomissao_DB = ROUND(ved_percentualcomissaovendedor_DB / 100 * ((IF(ISNULL(ved_valorprodutos_DB), 0, ved_valorprodutos_DB) + IF(ISNULL(ved_valoracrescimo_DB), 0, ved_valoracrescimo_DB)) -  (IF(ISNULL(ved_valorcredito_DB), 0, ved_valorcredito_DB) + IF(ISNULL(ved_valordesconto_DB), 0, ved_valordesconto_DB))), 2) WHERE ved_datainclusao_DT >= '2018-06-01 00:00:00';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.8.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.8.9")
            {
                // Negative commissions from the recalculation above are clamped to 0. Null counts
                // as 0 and is not changed.
                query = @"UPDATE vendabalcao SET ved_valorcomissao_DB = 0 WHERE IF(ISNULL(ved_valorcomissao_DB),0,ved_valorcomissao_DB) < 0;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.0")
            {
                // Adds a TEXT remittance column to bank slips. Existing slips read NULL.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_remessa_TX` TEXT";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.1")
            {
                // Creates fluxocaixaparcelas. Every column uses the flp_ prefix except
                // fpl_empresa_IN, which 13.6.4 renames to flp_empresa_IN.
                query = @"CREATE TABLE `fluxocaixaparcelas`( 
                                    `flp_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `flp_banco_IN` INT , 
                                    `flp_descricao_VC` VARCHAR(250) , 
                                    `flp_entrada_DB` DOUBLE DEFAULT '0' , 
                                    `flp_saida_DB` DOUBLE DEFAULT '0' , 
                                    `flp_saldo_DB` DOUBLE DEFAULT '0' , 
                                    `flp_data_DT` DATETIME , 
                                    `flp_usuario_VC` VARCHAR(50) , 
                                    `flp_parcela_IN` INT , 
                                    `fpl_empresa_IN` INT , PRIMARY KEY(`flp_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.2")
            {
                // Adds a VARCHAR(10) installment-count text to cash movements. Existing movements
                // read NULL.
                query = @"ALTER TABLE `movimentacaocaixa` 
                                    ADD COLUMN `moc_numeroparcelas_VC` VARCHAR(10) NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            // Runs only if the 11.9.2 block above failed. Otherwise the version is already 11.9.3
            // and setting 7600 is not seeded.
            if (vVersao == "11.9.2")
            {
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(7600, '1', 'Paga Comissão sobre venda devolvida 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.3")
            {
                // Adds an adjusted-URL flag with default 0 to product images.
                query = "ALTER TABLE imagemprodutocortamanho ADD fpc_urlajustada_BT TINYINT DEFAULT 0";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.4")
            {
                // Adds a fine amount with default 0 to bank slips.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_TituloValorMulta_DB` DOUBLE DEFAULT '0';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.5")
            {
                // Adds a nullable integer fine code with default 0.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_TituloCodigoMulta_IN` INT DEFAULT '0' NULL ";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.6")
            {
                // Adds an integer interest code with default 0. Step 11.9.9 places the protest
                // code right after it.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_TituloCodigoJuros_IN` INT DEFAULT '0' NULL ";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.7")
            {
                // Adds a flag with default 0 to banco, so every existing bank reads 0.
                query = @"ALTER TABLE `banco` 
                                    ADD COLUMN `ban_saldodefinido_BT` TINYINT DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.8")
            {
                // Empties the installment cash-flow table, so every row already stored in it is
                // lost.
                query = @"DELETE FROM fluxocaixaparcelas;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("11.9.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "11.9.9")
            {
                // AFTER only sets the column's position, but it needs bol_TituloCodigoJuros_IN
                // from 11.9.6 to exist, or the ALTER throws. On success the version rolls from
                // 11.9.9 to 12.0.0.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_TituloCodProtesto_IN` INT NULL AFTER `bol_TituloCodigoJuros_IN`;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.0")
            {
                // Seeds code 8000 as '2' for company 1.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('8000', '1', 'Utiliza NFCe em Contingência 1 = SIM | 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.1")
            {
                // Redeclares two order dates as nullable DATETIME in one statement. Stored dates
                // are kept.
                query = @"ALTER TABLE `pedido` 
                                    CHANGE `ped_datafinalizacao_DT` `ped_datafinalizacao_DT` DATETIME NULL, 
                                    CHANGE `ped_dataexclusao_DT` `ped_dataexclusao_DT` DATETIME NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.2")
            {
                // Release note, the first in a run of ten that ends at 12.1.1.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'15-05-2018 - Novos Filtros No Módulo do Financeiro.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.3")
            {
                // Release note. The '|' in the text is plain data inside the literal.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'18-05-2018 - Novos Controles|Melhorias No Controle de Nº de Série.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.4")
            {
                // Release note. Like every note here, it is inserted once for each successful
                // step.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'20-05-2018 - Novo Relatório de Controle de Nº de Série.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.5")
            {
                // Release note. Only the active flag and the text are set.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'25-05-2018 - Melhorias em performace em telas de controle de factoring.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.6")
            {
                // Release note. Each note waits on the one before it, because the version moves
                // only after a successful insert.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'03-06-2018 - Possibilidade de definição de fornecedor principal direto no momento do pedido de compra.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.7")
            {
                // Release note about bank slips, whose columns and permissions were added from
                // 11.5.8 onward.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'10-06-2018 - Possibilidade de emissão de boletos bancários.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.8")
            {
                // Release note. A failure here leaves the version at 12.0.8 and the two notes
                // after it unsent.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'15-06-2018 - Melhorias no fluxo de caixa PDV.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.0.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.0.9")
            {
                // Release note. Its parentheses are part of the literal and need no escaping.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'18-06-2018 - Separação dos Títulos ( Despesas e Receitas ) em abas no financeiro.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.0")
            {
                // Release note. It runs only after the 12.0.9 note succeeded in this or an earlier
                // call.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'24-06-2018 - Inclusão do Fluxo de Caixa Baseado Nas Baixas de Receitas e Despesas na Tela do Financeiro.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.1")
            {
                // Last of the ten release notes that take the version from 12.0.2 to 12.1.2.
                query = @"INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'01-07-2018 - Possibilidade de Visualização da Imagem do Produto Na Tela do Pedido Televendas e Pedidos E-commerce.';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.2")
            {
                // Creates embalagempedido, which links orders to packaging codes one pair per row,
                // with no foreign keys.
                query = @"CREATE TABLE `embalagempedido`( 
                                    `ebp_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `ebp_pedido_IN` INT , 
                                    `ebp_embalagem_IN` INT , PRIMARY KEY(`ebp_codigo_IN`)  );";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.3")
            {
                // Seeds code 8010 with a NULL value for company 1. Its description offers 1 or 2
                // as print types.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(8010, '1', 'Tipo de Impressão Relatório Devolução 1 A4 | 2 = Térmica', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.4")
            {
                // Adds vpl_valoracrescimo_DB with default 0 next to vpl_acrescimo_DB from 10.7.6.
                // The two are separate columns.
                query = @"ALTER TABLE vtex_produto_store ADD vpl_valoracrescimo_DB DOUBLE DEFAULT 0;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.5")
            {
                // Store-level counterpart: vst_valoracrescimo_DB with default 0, separate from
                // vst_acrescimo_DB of 10.7.5.
                query = @"ALTER TABLE vtex_store 
                                    ADD COLUMN vst_valoracrescimo_DB DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.6")
            {
                // Adds a nullable packaging code to pedido_servicosigep, while embalagempedido
                // from 12.1.2 holds a list per order.
                query = @"ALTER TABLE `pedido_servicosigep` 
                                    ADD COLUMN `pes_embalagem_IN` INT NULL ;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.7")
            {
                // Seeds code 8030 as '2' for company 1, so the warranty on the product register
                // starts as optional.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('8030', '1', 'Obriga informar a Garantia no Cadastro de Produto 1 = SIM | 2 = NÂO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.8")
            {
                // Strips dashes, dots, spaces, slashes and backslashes from company 1's CNPJ. The
                // result is written into every output invoice, whichever company issued it.
                query = @"UPDATE notafiscalsaida SET nfs_CNPJ_VC = (SELECT REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(emp_cnpj_VC, '-', ''), '.', ''), ' ', ''), '/', ''), '\\', '') FROM empresa WHERE emp_codigo_IN = 1);";

                // For example, '12.345.678/0001-90' becomes '12345678000190'. The '\\' in the C#
                // verbatim string reaches MySQL as two backslashes, which its literal reads as
                // one. If company 1 is missing, the subquery yields NULL and every invoice's CNPJ
                // becomes NULL.
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.1.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.1.9")
            {
                // Adds a nullable per-product discount value with default 0.
                query = @"ALTER TABLE `vtex_produto_store` 
                                    ADD COLUMN `vpl_valordesconto_DB` DOUBLE DEFAULT '0' NULL;    ";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.0")
            {
                // Adds vpl_desconto_DB next to the discount value from the step before. Both
                // default to 0.
                query = @"ALTER TABLE `vtex_produto_store` 
                                    ADD COLUMN `vpl_desconto_DB` DOUBLE DEFAULT '0' NULL;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.1")
            {
                // Store-level discount value with default 0.
                query = @"ALTER TABLE `vtex_store` 
                                    ADD COLUMN `vst_valordesconto_DB` DOUBLE DEFAULT '0';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.2")
            {
                // DESCONTO_30 permission under VENDA. The 40 and 50 levels follow, one per step.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'VENDA', 'DESCONTO_30', 'PERMITE DESCONTO 30% ', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.3")
            {
                // DESCONTO_40 permission, second of the three.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'VENDA', 'DESCONTO_40', 'PERMITE DESCONTO 40% ', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.4")
            {
                // DESCONTO_50 permission, last of the three.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'VENDA', 'DESCONTO_50', 'PERMITE DESCONTO 50% ', NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.5")
            {
                // Seeds code 9000 as '2' for company 1. Steps 12.3.0, 12.3.3 and 12.3.4 then
                // change it for every row with this code.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9000', '1', 'Utiliza Versão 4.0 NFe|NFCe|CFe', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.6")
            {
                // Matches on the exact description text instead of the code, so every row with
                // that text, whatever its company, gets the '- MATRIZ' suffix. A rerun finds no
                // rows, because the text has changed.
                query = @"UPDATE `global` SET `glo_descricao_VC`= 'Banco Padrão Para Mov. Caixa - MATRIZ' WHERE `glo_descricao_VC`= 'Banco Padrão Para Mov. Caixa';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.7")
            {
                // vVersao is not reread, so this call stops here and the next call continues at
                // 12.2.8.
                AtualizarVersao("12.2.8");
            }

            if (vVersao == "12.2.8")
            {
                // dev_empresa_IN is added as NOT NULL and becomes part of the primary key.
                // Existing rows get the column default until step 12.2.9 sets them all to company
                // 1.
                query = @"ALTER TABLE `devolucao` 
                                    ADD COLUMN `dev_empresa_IN` INT NOT NULL , 
                                    DROP PRIMARY KEY, 
                                    ADD PRIMARY KEY(`dev_codigo_IN`, `dev_empresa_IN`);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.2.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.2.9")
            {
                // dev_codigo_IN was the whole primary key before 12.2.8, so the codes are unique
                // and giving every row company 1 cannot collide on the new two-column key. With no
                // WHERE clause, rows that already hold another company are also set to 1.
                query = @"UPDATE devolucao SET dev_empresa_IN = 1;";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.0")
            {
                // Matches code 9000 in every company's row and sets each to '1'.
                query = @"UPDATE `global` SET `glo_valor_VC`= '1' WHERE `glo_codigo_IN`= '9000'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.1")
            {
                // Adds a flag with default 0 to armazem, so every existing warehouse reads 0.
                // Setting 9003 is seeded in the next step.
                query = @"ALTER TABLE `armazem` 
                                    ADD COLUMN `arm_somarestoqueonline_BT` TINYINT DEFAULT '0'";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.2")
            {
                // Seeds code 9003 as '2' for company 1.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(9003,'1', 'Somar Armazens On-Line Estoque Unificado On-Line 1 = SIM 2 = NÃO', '2');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.3")
            {
                // Setting 9000 is set to '1' at 12.3.0, turned off here, and turned on again in
                // the next step. The final value is '1'.
                query = "UPDATE GLOBAL SET glo_valor_VC = '2' WHERE glo_codigo_IN = 9000";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.4")
            {
                // Sets code 9000 back to '1' for every row.
                query = "UPDATE GLOBAL SET glo_valor_VC = '1' WHERE glo_codigo_IN = 9000";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.5")
            {
                // Seeds code 9101 with an empty value for company 1.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9101', '1', 'Informação Personalizada NFCe', '');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.6")
            {
                // The same code for company 2 is inserted whether or not empresa has a company 2.
                // The per-company loops from the next step onward read the actual codes instead.
                query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9101', '2', 'Informação Personalizada NFCe', '');";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.7")
            {
                // Company-wide settings from here on get one row per company code read from
                // empresa.
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // This query is outside any try. If it throws, the exception leaves the method and
                // no version is recorded for this step.
                CN.ExecutarQuery(query, ref vtableE);

                // With no companies the loop body never runs, the version stays at 12.3.7, and
                // later blocks do not match. With several companies the version is recorded on
                // each successful insert. A failure for one company does not stop the inserts for
                // the others.
                foreach (DataRow vrowE in vtableE.Rows)
                {
                    // The company code is concatenated into the SQL as text. It comes from
                    // emp_codigo_IN in the database, not from user input.
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(9105, " + vrowE["emp_codigo_IN"].ToString() + @", 'Pode Faturar Pedidos E-commerce em Várias Filiais 1 = SIM 2 = NÃO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("12.3.8");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }


            }

            if (vVersao == "12.3.8")
            {
                // Adds a VARCHAR(10) carrier unit code to transportadora. Existing carriers read
                // NULL.
                query = @"ALTER TABLE `transportadora` 
                                    ADD COLUMN `tra_jadlog_codigounidade_VC` VARCHAR(10);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.3.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.3.9")
            {
                // Adds a VARCHAR(10) carrier client code, paired with the unit code from the step
                // before.
                query = @"ALTER TABLE `transportadora` 
                                    ADD COLUMN `tra_jadlog_codigocliente_VC` VARCHAR(10);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.0")
            {
                // Same per-company pattern as 12.3.7. Setting 9111 starts at '1' for each company.
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // This runs outside any try, so a failure of this SELECT leaves the method with
                // the version still at 12.4.0.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9111', " + vrowE["emp_codigo_IN"].ToString() + @", 'Financeiro Gera Movimentação No Fluxo de Caixa PDV 1 = SIM 2 = NÃO', '1');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("12.4.1");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "12.4.1")
            {
                // Adds a nullable purchase-order link to output invoices.
                query = @"ALTER TABLE `notafiscalsaida` 
                                    ADD COLUMN `nfs_pedidocompra_IN` INT NULL ;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.2")
            {
                DataTable vtableE = null;

                // Same per-company pattern, for setting 9222 with '1'.
                query = "SELECT emp_codigo_IN from empresa";

                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9222', " + vrowE["emp_codigo_IN"].ToString() + @", 'Gerar Título de Venda Cartão de Débito | Crédito no Financeiro 1 = SIM 2 = NÃO', '1');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("12.4.3");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "12.4.3")
            {
                // Adds a flag with default 0 to operacaoentradasaida, so every existing operation
                // reads 0.
                query = "ALTER TABLE `operacaoentradasaida` ADD COLUMN `oes_compraparacomercializacao_BT` TINYINT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.4")
            {
                // Adds a nullable invoice link to purchase orders.
                query = "ALTER TABLE `pedidocompra`  ADD COLUMN `pcp_notafiscalcompra_IN` INT NULL";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.5")
            {
                // CONF_NCM ACESSO permission. The next step adds CONF_ICMS, just before the NCM
                // tables are rebuilt.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONF_NCM', 'ACESSO', 'CONFIGURAR NCM', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.6")
            {
                // CONF_ICMS ACESSO permission, added with a code assigned by the table like the
                // others.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONF_ICMS', 'ACESSO', 'CONFIGURAR ICMS', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.7")
            {
                // The three old tables are each dropped in their own try, so a missing table does
                // not stop the other drops. All three record 12.4.8, and vRetorno ends as the
                // result of the last drop.
                query = @"DROP TABLE `ncm`;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }

                 // The rows of each dropped table are gone. The steps from 12.4.8 onward rebuild
                 // ncm empty and refill it from product codes.
                 query = "DROP TABLE configuracao_ncm;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
                query = @"DROP TABLE ncm_mva_icms;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.8")
            {
                // Recreated with an auto-increment key. Step 12.5.2 fills it from the NCM codes
                // already used on products.
                query = @"CREATE TABLE `ncm`( 
                                    `ncm_codigo_IN` INT NOT NULL AUTO_INCREMENT , 
                                    `ncm_NCM` VARCHAR(8) , 
                                    ncm_descricao_VC VARCHAR(250) , 
                                     PRIMARY KEY(`ncm_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.4.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.4.9")
            {
                // MySQL stores BOOLEAN as TINYINT(1). enc_mva_DB, the two ST columns and enc_ST_BT
                // are dropped again at 12.5.9.
                query = @" CREATE TABLE `ncm_mva_icms`( 
                                    `enc_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `enc_ncm_IN` INT , 
                                    `enc_mva_DB` DOUBLE DEFAULT '0' , 
                                    `enc_uf_IN` INT , 
                                 `enc_icms1_DB` DOUBLE DEFAULT '0' , 
                                    `enc_icms2_DB` DOUBLE DEFAULT '0',  
                                     `enc_icms_Importado1_DB` DOUBLE DEFAULT '0',  
                                   `enc_icms_Importado2_DB` DOUBLE DEFAULT '0',      
                                       `enc_ST_icms_Interno_DB` DOUBLE DEFAULT '0' , 
                                         `enc_ST_icms_Interestadual_DB` DOUBLE DEFAULT '0' , 
                                   `enc_FCP_DB` DOUBLE DEFAULT '0' , 
                                     `enc_ST_BT` BOOLEAN,  
                                         PRIMARY KEY(`enc_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.0")
            {
                // Links each rate row to an NCM. Rows inserted later at 12.5.6 always use codes
                // read from ncm, so they satisfy this key.
                query = @"ALTER TABLE `ncm_mva_icms` ADD CONSTRAINT `FK_ncm_mva_icms_ncm` FOREIGN KEY (`enc_ncm_IN`) REFERENCES `ncm` (`ncm_codigo_IN`) ON DELETE RESTRICT 
 ON UPDATE RESTRICT ;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.1")
            {
                // Creates ncm_cest, one row per NCM row and CEST text. Steps 12.5.4 and 12.6.3
                // both fill it.
                query = @"CREATE TABLE `ncm_cest`( 
                                `ces_codigo_IN` INT NOT NULL AUTO_INCREMENT,
                                `ces_ncm_IN` INT ,
                                `ces_cest_VC` VARCHAR(10) ,
                                 PRIMARY KEY(`ces_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.2")
            {
                // Uses the distinct non-empty NCM codes on products. The code doubles as the
                // description because no text description is available here.
                query = @"INSERT INTO ncm(ncm_NCM, ncm_descricao_VC)(SELECT DISTINCT pro_ncm_VC, pro_ncm_VC FROM produto WHERE IF(ISNULL(pro_ncm_VC), '', pro_ncm_VC) <> '')";
                try
                {
                    // For example, products with NCM A, A, B and one empty give two rows, A and B.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.3")
            {
                // The result of this SELECT is discarded. The step only succeeds or fails, and the
                // version then advances.
                query = @"SELECT(SELECT ncm_codigo_IN FROM ncm WHERE ncm_NCM = pro_ncm_VC) AS ncm, pro_cest_VC  FROM produto WHERE IF(ISNULL(pro_cest_VC),'',pro_cest_VC) <> '' AND IF(ISNULL(pro_ncm_VC),'',pro_ncm_VC) <> ''";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.4")
            {
                // Links each product CEST to its NCM row. Products with the same pair produce
                // duplicate links, because there is no DISTINCT.
                query = @"INSERT INTO ncm_cest(ces_ncm_IN, ces_cest_VC) SELECT(SELECT ncm_codigo_IN FROM ncm WHERE ncm_NCM = pro_ncm_VC) AS ncm, pro_cest_VC  FROM produto WHERE IF(ISNULL(pro_cest_VC),'',pro_cest_VC) <> '' AND IF(ISNULL(pro_ncm_VC),'',pro_ncm_VC) <> ''";
                try
                {
                    // The DISTINCT at 12.5.2 leaves one ncm row per code, so the inner SELECT
                    // finds at most one code per product.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.5")
            {
                // Renamed after the two inserts above, which still use the old name ncm_NCM.
                query = @"ALTER TABLE `ncm` 
                                    CHANGE `ncm_NCM` `ncm_NCM_VC` VARCHAR(8);";
                try
                {
                    // Only the name changes. The column stays VARCHAR(8).
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.6")
            {
                DataTable vtableA = null;

                query = @"SELECT ncm_codigo_IN FROM ncm";
                CN.ExecutarQuery(query, ref vtableA);

                // Adds one rate row per state for every NCM. These inserts are outside any try, so
                // a failure leaves the method.
                foreach (DataRow vrowA in vtableA.Rows)
                {
                    // For example, 3 NCM rows and 5 uf rows give 15 rate rows. Every column not
                    // listed takes its default.
                    query = "INSERT INTO ncm_mva_icms(enc_uf_IN,enc_ncm_IN) SELECT uf_codigo_IN, " + vrowA["ncm_codigo_IN"].ToString() + " FROM uf ";

                    CN.ExecutarQuery(query);
                }

                // The try reruns the NCM SELECT. Only that outcome decides whether 12.5.7 is
                // recorded.
                query = @"SELECT ncm_codigo_IN FROM ncm";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.7")
            {
                // Adds ces_MVA_DB with default 0 to ncm_cest. Step 12.6.1 asks for ces_mva_DB.
                query = @"ALTER TABLE `ncm_cest` 
                                    ADD COLUMN `ces_MVA_DB` DOUBLE DEFAULT '0';";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.8")
            {
                // Adds a product-level MVA with default 0.
                query = @"ALTER TABLE `produto` 
                                    ADD COLUMN `pro_MVA_DB` DOUBLE DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.5.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.5.9")
            {
                // Drops the ST columns so they can be added again at 12.6.2 with a default and
                // NULL allowed.
                query = @"ALTER TABLE `ncm_mva_icms` 
                                    DROP COLUMN `enc_ST_icms_Interno_DB`, 
                                    DROP COLUMN `enc_ST_icms_Interestadual_DB`, 
                                    DROP COLUMN `enc_ST_BT`, 
                                    DROP COLUMN `enc_mva_DB`;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.0")
            {
                // The delete is limited to one company's database, chosen by company 1's CNPJ.
                if (new Empresa().RetornaCNPJ(1) == "18685626000144")
                {
                    // Removes the stock movements that match one fixed SKU with size 1 and colour
                    // 1. Other movements of that SKU stay.
                    query = @"DELETE FROM  movimentacaoestoque WHERE mov_VTEX_sku_IN = 6179 AND mov_tamanho_IN = 1 AND mov_cor_IN = 1;";
                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("12.6.1");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }

                    
                }
                // Recorded without a condition and assigned directly, so the version moves to
                // 12.6.1 whether the delete ran, succeeded or failed.
                AtualizarVersao("12.6.1");
                vVersao = "12.6.1";
            }

            if (vVersao == "12.6.1")
            {
                query = @"ALTER TABLE `ncm_cest` 
                                    ADD COLUMN `ces_mva_DB` DOUBLE DEFAULT '0'";
                try
                {
                    // MySQL column names are not case-sensitive, so ces_mva_DB names the
                    // ces_MVA_DB column from 12.5.7. The ALTER runs only when ColunaExiste reports
                    // it missing.
                    if (!ColunaExiste("ncm_cest", "ces_mva_DB")) CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.2")
            {
                // Both columns default to 0, so every existing rate row reads 0 until 12.7.1 sets
                // the interstate rate per state.
                query = @"ALTER TABLE `ncm_mva_icms` 
                                    ADD COLUMN `enc_ST_icms_Interno_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `enc_ST_icms_Interestadual_DB` DOUBLE DEFAULT '0' NULL";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.3")
            {
                // Gives each NCM the CEST of the first matching product. A NULL or empty CEST
                // fails the <> '' test, so those NCMs are skipped.
                query = @"INSERT INTO ncm_cest(ces_ncm_IN, ces_cest_VC) SELECT ncm_codigo_IN,(SELECT pro_CEST_VC FROM produto WHERE pro_ncm_VC = ncm_NCM_VC LIMIT 1) FROM  ncm WHERE(SELECT pro_CEST_VC FROM produto WHERE pro_ncm_VC = ncm_NCM_VC LIMIT 1) <> ''";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.4")
            {
                // Adds MVA plus ICMS-ST rate, value and base to quote items, all with default 0.
                // The next six steps add ICMS, IPI, PIS, COFINS, IRPJ and CSLL in the same way.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_mva_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ito_icmsst_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valoricmsst_DB` DOUBLE DEFAULT '0' NULL ,   
                                  ADD COLUMN `ito_basecalculoicmsst_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.5")
            {
                // ICMS rate, value and base for quote items, with default 0.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_icms_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valoricms_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ito_basecalculoicms_DB` DOUBLE DEFAULT '0' NULL";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.6")
            {
                // IPI rate, value and base for quote items, with default 0.
                query = @"ALTER TABLE `itemorcamento`
                                   ADD COLUMN `ito_ipi_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valoripi_DB` DOUBLE DEFAULT '0' NULL , 
                                 ADD COLUMN `ito_basecalculoipi_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.7")
            {
                // PIS rate, value and base for quote items.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_pis_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valorpis_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ito_basecalculopis_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.8")
            {
                // COFINS rate, value and base for quote items.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_cofins_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valorcofins_DB` DOUBLE DEFAULT '0' NULL , 
                                ADD COLUMN `ito_basecalculocofins_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.6.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.6.9")
            {
                // IRPJ rate, value and base for quote items.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_irpj_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valorirpj_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ito_basecalculoirpj_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.0")
            {
                // CSLL rate, value and base, the last of this set.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_csll_DB` DOUBLE DEFAULT '0' NULL ,ADD COLUMN `ito_valorcsll_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ito_basecalculocsll_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.1")
            {
                // Created without a key and then given an auto-increment primary key below, the
                // same two-step shape as 10.6.4 and 10.6.5.
                query = @"CREATE TABLE `icms_uf_origemdestino` (  `iod_codigo_IN` INT ,
	`iod_uforigem_CH` VARCHAR(30),
	`iod_ufdestino_CH` VARCHAR(30),
	`iod_icms_DB` DOUBLE);";
                // The create and key steps ignore errors so that a table left from an earlier
                // attempt does not block the rate copy.
                try
                {
                    CN.ExecutarQuery(query);
                }
                catch
                {
                }

                query = @"ALTER TABLE `icms_uf_origemdestino` 
                                    CHANGE `iod_codigo_IN` `iod_codigo_IN` INT(11) NOT NULL AUTO_INCREMENT,
                                    ADD PRIMARY KEY(`iod_codigo_IN`);";
                try
                {
                    CN.ExecutarQuery(query);
                }
                catch
                {
                }

                // Interstate ST rates use origin 'SP' and are joined to uf by state abbreviation.
                query = @" SELECT iod_icms_DB,iod_uforigem_CH,uf_codigo_IN FROM icms_uf_origemdestino INNER JOIN uf on uf_abreviatura_CH  = iod_ufdestino_CH  WHERE iod_uforigem_CH = 'SP' ";
                DataTable vtableN = null;

                // This runs outside any try, so a missing table or column here leaves the method
                // with the version at 12.7.1.
                CN.ExecutarQuery(query, ref vtableN);

                foreach (DataRow vrowN in vtableN.Rows)
                {
                    // Updates all NCM rows for that state with the same rate. Numbers are
                    // concatenated as text in the invariant culture's format.
                    query = @" UPDATE ncm_mva_icms SET enc_ST_icms_Interestadual_DB = " + Convert.ToString(vrowN["iod_icms_DB"], CultureInfo.InvariantCulture) + @" where enc_uf_IN = " + vrowN["uf_codigo_IN"];

                    try
                    {
                        // For example, a row with rate 12 for uf code 31 sets 12 on every
                        // ncm_mva_icms row with enc_uf_IN 31. A rate of 12.5 stays 12.5 in the
                        // SQL, while a comma culture would give 12,5, which MySQL would not read
                        // as one number.
                        CN.ExecutarQuery(query);
                    }
                    catch
                    {
                    }
                }

                // This reruns the last UPDATE, or the SELECT when there were no rows. Only that
                // outcome decides whether 12.7.2 is recorded.
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.2")
            {
                // Adds IPI and ST totals to quotes, with default 0.
                query = @"ALTER TABLE `orcamento` 
                                    ADD COLUMN `orc_valoripi_DB` DOUBLE DEFAULT '0' NULL , ADD COLUMN `orc_valorst_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.3")
            {
                // Adds a CFOP code to quote items, with default 0.
                query = @"  ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_cfop_IN` INT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.4")
            {
                // Adds a calculate-ST flag to quote items, with default 0.
                query = @"   ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_calculast_BT` TINYINT DEFAULT '0' ";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.5")
            {
                // Adds the original MVA to quote items, with default 0.
                query = @" ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_mvaoriginal_DB` DOUBLE DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.6")
            {
                // Adds ST and IPI totals to orders in one statement, with default 0.
                query = @" ALTER TABLE `pedido` 
                                  ADD COLUMN `ped_valorst_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ped_valoripi_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            // Reached only if the identical block above failed and left the version at 12.7.6.
            if (vVersao == "12.7.6")
            {
                query = @" ALTER TABLE `pedido` 
                                  ADD COLUMN `ped_valorst_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ped_valoripi_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.7")
            {
                // All these columns go in one ALTER, so if any name already exists the statement
                // fails, none is added, and the version stays at 12.7.7. Every column defaults to
                // 0.
                query = @"ALTER TABLE `itempedido` 
                                    ADD COLUMN `ite_mva_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_mvaoriginal_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_icmsst_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valoricmsst_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculoicmsst_DB` DOUBLE DEFAULT '0' NULL,    
                                    ADD COLUMN `ite_icms_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valoricms_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculoicms_DB` DOUBLE DEFAULT '0' NULL,  
                                    ADD COLUMN `ite_ipi_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valoripi_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculoipi_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_pis_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valorpis_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculopis_DB` DOUBLE DEFAULT '0' NULL,  
                                    ADD COLUMN `ite_cofins_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valorcofins_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculocofins_DB` DOUBLE DEFAULT '0' NULL,    
                                    ADD COLUMN `ite_irpj_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valorirpj_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculoirpj_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_csll_DB` DOUBLE DEFAULT '0' NULL ,
                                    ADD COLUMN `ite_valorcsll_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ite_basecalculocsll_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_calculast_BT` TINYINT DEFAULT '0' NULL,
                                    ADD COLUMN `ite_reducaodebase_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_valoricmsinterestadual_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_valoricmsintra_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_icmsinterestadual_DB` DOUBLE DEFAULT '0' NULL,
                                    ADD COLUMN `ite_icmsstintra_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.8")
            {
                // Adds to quote items the four interstate and intrastate columns that 12.7.7 gave
                // order items, with default 0.
                query = @"    ALTER TABLE `itemorcamento` 
                                            ADD COLUMN `ito_valoricmsinterestadual_DB` DOUBLE DEFAULT '0' NULL,
                                            ADD COLUMN `ito_valoricmsintra_DB` DOUBLE DEFAULT '0' NULL,
                                            ADD COLUMN `ito_icmsinterestadual_DB` DOUBLE DEFAULT '0' NULL,
                                            ADD COLUMN `ito_icmsstintra_DB` DOUBLE DEFAULT '0' NULL; ";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.7.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.7.9")
            {
                query = @" ALTER TABLE `cliente` 
                                    ADD COLUMN `cli_CRO_VC` VARCHAR(15) NULL;";
                try
                {
                    // cli_CRO_VC was added at 11.0.4, so ColunaExiste skips the ALTER when it is
                    // there.
                    if (!ColunaExiste("cliente", "cli_CRO_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.0")
            {
                // Adds base reduction to quote items with default 0. Order items got theirs at
                // 12.7.7.
                query = @"  ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_reducaodebase_DB` DOUBLE DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.1")
            {
                // Default '1' makes every existing NCM row active.
                query = @"ALTER TABLE `ncm` 
                                    ADD COLUMN `ncm_ativo_BT` TINYINT DEFAULT '1' ";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.2")
            {
                // There is no WHERE clause, so every quote, old or new, gets operation 1.
                query = @"UPDATE orcamento SET orc_operacao_IN = 1;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.3")
            {
                // Several statements are sent in one call. The version advances only if the whole
                // call returns without an exception.
                query = @" INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'ACESSO', 'ACESSO A CONTROLE DE ORDEM DE SERVIÇO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'INCLUIR', 'INCLUIR CONTROLE DE ORDEM DE SERVIÇO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'ALTERAR', 'ALTERAR CONTROLE DE ORDEM DE SERVIÇO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'EXCLUIR', 'EXCLUIR CONTROLE DE ORDEM DE SERVIÇO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'VISUALIZAR', 'VISUALIZAR CONTROLE DE ORDEM DE SERVIÇO', NULL);";
                try
                {
                    // The catch does not undo rows inserted before a failing statement in the
                    // batch, so a retry of the whole batch can add them again.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.4")
            {
                // FINALIZAR and ESTORNAR permissions for CONTROLE_OS, sent together in one call.
                query = @" INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'FINALIZAR', 'FINALIZAR CONTROLE DE ORDEM DE SERVIÇO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_OS', 'ESTORNAR', 'ESTORNAR CONTROLE DE ORDEM DE SERVIÇO', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.5")
            {
                // Adds an IPI rate per NCM, with default 0.
                query = @" ALTER TABLE `ncm` 
                                    ADD COLUMN `ncm_IPI_DB` DOUBLE DEFAULT '0' NULL; ";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.6")
            {
                // Adds an IPI rate per product with default 0, next to the one per NCM.
                query = @"ALTER TABLE `produto` 
                                    ADD COLUMN `pro_IPI_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.7")
            {
                // Default '1' turns ST calculation on for every existing rate row.
                query = @"ALTER TABLE `ncm_mva_icms` 
                                    ADD COLUMN `enc_calcula_ST` TINYINT DEFAULT '1';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.8")
            {
                // Adds pro_CSOSNPJ_IN as a nullable INT. The next step copies pro_CSOSN_IN into
                // it.
                query = @"ALTER TABLE produto ADD pro_CSOSNPJ_IN INT";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.8.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.8.9")
            {
                // Copies the current CSOSN into the new column, so both start with equal values.
                query = @"UPDATE produto SET pro_CSOSNPJ_IN = pro_CSOSN_IN";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.0")
            {
                // Creates ordemdeservico. Money columns arrive at 12.9.4, and the payment-price
                // columns at 13.0.9 and 13.1.0.
                query = @"CREATE TABLE `ordemdeservico`( 
                                    `ord_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `ord_cliente_IN` INT , 
                                    `ord_tecnico_IN` INT , 
                                    `ord_problema_TX` TEXT , 
                                    `ord_laudotecnico_TX` TEXT , 
                                    `ord_datainclusao_DT` DATETIME , 
                                    `ord_dataprevisao_DT` DATETIME , 
                                    `ord_datafinalizacao_DT` DATETIME , 
                                    `ord_banco_IN` INT , 
                                    `ord_formadepagamento_IN` INT , 
                                    `ord_condicaodepagamento_IN` INT , 
                                    `ord_armazem_IN` INT , 
                                    `ord_usuario_VC` VARCHAR(50) , 
                                    `ord_descricaostatus_VC` VARCHAR(50) , 
                                    `ord_status_IN` INT , PRIMARY KEY(`ord_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.1")
            {
                // Parts used on a service order, with quantity and money defaulting to 0. Step
                // 12.9.3 links the table to ordemdeservico.
                query = @"CREATE TABLE `ordemdeservico_peca_utilizadas`( 
                                    `orp_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `orp_ordemdeservico_IN` INT , 
                                    `orp_sku_IN` INT , 
                                    `orp_produto_IN` INT , 
                                    `orp_quantidade_IN` INT DEFAULT '0' , 
                                    `orp_preco_DB` DOUBLE DEFAULT '0' , 
                                    `orp_total_DB` DOUBLE DEFAULT '0' , PRIMARY KEY(`orp_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.2")
            {
                // Creates the technician table with a name only. ord_tecnico_IN refers to it by
                // code, without a foreign key.
                query = @"  CREATE TABLE `tecnico`( 
                                    `tec_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `tec_nome_VC` VARCHAR(200) , PRIMARY KEY(`tec_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.3")
            {
                query = @"  ALTER TABLE `ordemdeservico_peca_utilizadas` ADD CONSTRAINT `FK_ordemdeservico_peca_utilizadas_ordemdeservico` FOREIGN KEY(`orp_ordemdeservico_IN`) REFERENCES `ordemdeservico` (`ord_codigo_IN`) ON DELETE RESTRICT ON UPDATE RESTRICT;";
                try
                {
                    // RESTRICT blocks deleting or renumbering a service order that still has parts
                    // rows. Existing parts rows that point to missing orders make the ALTER fail.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.4")
            {
                // Labour, parts, discount and total amounts in one ALTER, each with default 0.
                query = @"ALTER TABLE `ordemdeservico` ADD COLUMN `ord_valormaodeobra_DB` DOUBLE DEFAULT '0' NULL , 
                                    ADD COLUMN `ord_valorpecas_DB` DOUBLE DEFAULT '0' NULL , 
                                  ADD COLUMN `ord_valordesconto_DB` DOUBLE DEFAULT '0' NULL , ADD COLUMN `ord_totalordemservico_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.5")
            {
                // Adds a VARCHAR(1000) financial-details text to service orders.
                query = @"ALTER TABLE `ordemdeservico` 
                                    ADD COLUMN `ord_detalhesfinanceiro_VC` VARCHAR(1000)";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.6")
            {
                // Creates produto_ordemservico with description, serial number, brand and model.
                // Step 12.9.7 links it to an order.
                query = @"CREATE TABLE `produto_ordemservico`( 
                                    `pos_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `pos_descricao_VC` VARCHAR(1000) , 
                                    `pos_numeroserie_VC` VARCHAR(100) , 
                                    `pos_marca_VC` VARCHAR(100) , 
                                    `pos_modelo_VC` VARCHAR(100) , PRIMARY KEY(`pos_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.7")
            {
                // AFTER only places the new column after pos_modelo_VC. Existing rows read NULL.
                query = @"ALTER TABLE `produto_ordemservico` 
                    ADD COLUMN `pos_ordemdeservico_IN` INT NULL AFTER `pos_modelo_VC`;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.8")
            {
                // Adds ite_fpc_DB with default 0. Step 13.0.0 renames it to ite_fcp_DB.
                query = @"ALTER TABLE `itempedido` 
                    ADD COLUMN `ite_fpc_DB` DOUBLE DEFAULT '0' NULL";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("12.9.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "12.9.9")
            {
                // Adds the FCP value to order items, with default 0.
                query = @"ALTER TABLE `itempedido` 
                    ADD COLUMN `ite_valorfcp_DB` DOUBLE DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.0")
            {
                // Renames ite_fpc_DB, added at 12.9.8, to ite_fcp_DB. The new definition leaves
                // out the old default.
                query = @"ALTER TABLE `itempedido` 
                    CHANGE `ite_fpc_DB` `ite_fcp_DB` DOUBLE";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.1")
            {
                // Six ALTERs sent in one call. The catch does not undo a statement that already
                // ran, so after a failure a retry stops at the first column that now exists.
                query = @" ALTER TABLE itemnotafiscalsaida ADD ins_valoricmsinterestadual_DB DOUBLE DEFAULT '0';
                         ALTER TABLE itemnotafiscalsaida ADD ins_valoricmsintra_DB DOUBLE DEFAULT '0';
                         ALTER TABLE itemnotafiscalsaida ADD ins_icmsinterestadual_DB DOUBLE DEFAULT '0';
                         ALTER TABLE itemnotafiscalsaida ADD ins_icmsstintra_DB DOUBLE DEFAULT '0';
                         ALTER TABLE itemnotafiscalsaida ADD ins_fcp_DB DOUBLE DEFAULT '0';
                         ALTER TABLE itemnotafiscalsaida ADD ins_valorfcp_DB DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.2")
            {
                // Adds the original MVA to output invoice items, with default 0.
                query = @"ALTER TABLE itemnotafiscalsaida ADD ins_mvaoriginal_DB DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.3")
            {
                // Adds a 5-character CSOSN text to order items. The next step fills it.
                query = @"ALTER TABLE itempedido ADD ite_CSOSN_VC VARCHAR(5);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.4")
            {
                // Stores each order item's product CSOSN as text. Items whose product is missing
                // get NULL.
                query = @"UPDATE itempedido SET ite_CSOSN_VC = (SELECT pro_CSOSN_IN FROM produto WHERE pro_codigo_IN = ite_produto_IN)";
                try
                {
                    // For example, a product CSOSN of 102 is stored as '102'.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.5")
            {
                // Adds ito_fcp_DB with default 0. Step 13.0.6 repeats it behind ColunaExiste.
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_fcp_DB` double default '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.6")
            {
                query = @"ALTER TABLE `itemorcamento` 
                                    ADD COLUMN `ito_fcp_DB` double default '0'";
                try
                {
                    // Skips the ALTER when the step before already added ito_fcp_DB.
                    if (!ColunaExiste("itemorcamento", "ito_fcp_DB")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.7")
            {
                // Creates pecasutilizadasordemdeservido for service-order parts, with no defaults
                // and no foreign key, unlike ordemdeservico_peca_utilizadas from 12.9.1.
                query = @"CREATE TABLE `pecasutilizadasordemdeservido`(`puo_codigo_IN` INT NOT NULL AUTO_INCREMENT,
                    `puo_sku_IN` INT , 
                    `puo_produto_IN` INT , 
                    `puo_quantidade_IN` INT , 
                    `puo_preco_DB` DOUBLE , 
                    `puo_total_DB` DOUBLE , 
                    `puo_ordemdeservico_IN` INT , PRIMARY KEY(`puo_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.8")
            {
                query = @"ALTER TABLE `movimentacaofinanceira` 
                                    ADD COLUMN `mof_ordemdeservico_IN` INT NULL";
                try
                {
                    // Adds a nullable service-order link to financial movements.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.0.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.0.9")
            {
                // Declared INT with default 0. The next step adds ord_formadepagamentopreco_IN as
                // a second INT column.
                query = @"ALTER TABLE `ordemdeservico` 
                                    ADD COLUMN `ord_formadepagamentopreco_DB` INT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.0")
            {
                // A separate INT column with default 0. The column from the step before stays in
                // place.
                query = @"ALTER TABLE `ordemdeservico` 
                                    ADD COLUMN `ord_formadepagamentopreco_IN` INT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.1")
            {
                // Adds pui_controlanumerodeserie_BT with default 0 to the parts table from 13.0.7,
                // whose other columns use the puo_ prefix.
                query = @"ALTER TABLE pecasutilizadasordemdeservido ADD pui_controlanumerodeserie_BT TINYINT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.2")
            {
                // Service-order registration numbers, using the nrv_ prefix that
                // pedidovenda_registro and vendabalcao_registro also use.
                query = @"CREATE TABLE `ordemservico_registro`( 
                                    `nrv_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `nrv_ordemservico_IN` INT , 
                                    `nrv_produto_IN` INT , 
                                    `nrv_sku_IN` INT , 
                                    `nrv_numeroregistro_VC` VARCHAR(100) , PRIMARY KEY(`nrv_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.3")
            {
                // 13.1.3 runs nothing and only moves the version forward. It is reread, so the
                // chain continues.
                AtualizarVersao("13.1.4");
                vVersao = RetornaVersao();
                vRetorno = true;
            }

            if (vVersao == "13.1.4")
            {
                // Same per-company pattern as 12.3.7.
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    // Setting 9999 starts at '2' for each company. Its description is corrected at
                    // 13.1.6.
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9999',"+ vrowE["emp_codigo_IN"].ToString() +" ,'Utiliza Nota Rotina de Calculo de NFe 1 = SIM 2 = NÃO', '2');";
                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.1.5");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.1.5")
            {
                DataTable vtableE = null;

                // Same per-company pattern, for setting 9998 with '1'.
                query = "SELECT emp_codigo_IN from empresa";

                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('9998'," + vrowE["emp_codigo_IN"].ToString() + " ,'Imprimir Comprovante de Movimentação de Caixa 1 = SIM 2 = NÃO', '1');";
                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.1.6");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.1.6")
            {
                // Matches on the exact old description, so rows whose text was edited are left
                // unchanged.
                query = @"UPDATE `global` SET `glo_descricao_VC`= 'Utiliza Nova Rotina de Calculo de NFe 1 = SIM 2 = NÃO' WHERE glo_descricao_VC = 'Utiliza Nota Rotina de Calculo de NFe 1 = SIM 2 = NÃO'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.7")
            {
                // Adds a freight-type code to orders, with default 0.
                query = @"ALTER TABLE pedido ADD ped_tipodefrete_IN INT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.8")
            {
                // Aligns the numeric status with the text status for denied invoices, using code
                // 4.
                query = @"UPDATE notafiscalsaida SET nfs_status_IN = 4 WHERE nfs_status_VC = 'DENEGADA';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.1.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.1.9")
            {
                // Default '1' gives every existing quote warehouse 1.
                query = @"ALTER TABLE orcamento ADD orc_armazem_IN INT DEFAULT '1'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.0")
            {
                // Adds a VARCHAR(150) nature description to clients.
                query = @"ALTER TABLE cliente ADD cli_descricaonatureza_VC VARCHAR(150);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.1")
            {
                // Adds the matching nature code as a nullable INT.
                query = @"ALTER TABLE cliente ADD cli_natureza_IN INT;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.2")
            {
                // Adds a flag with default 0 to orders.
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_separartodos_BT` TINYINT DEFAULT '0'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.3")
            {
                // Permission for full access to the sales-by-seller report, under VENDABALCAO.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'VENDABALCAO', 'ACESSOCOMPLETORELATORIOVENDEDOR', 'ACESSO COMPLETO AO RELATÓRIO DE VENDAS POR VENDEDOR', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.4")
            {
                // Default '1' gives every existing inbound invoice company 1.
                query = @"ALTER TABLE `notafiscalentrada` 
                                    ADD COLUMN `nfe_empresa_IN` INT DEFAULT '1'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.5")
            {
                // Adds a VARCHAR(20) destination CNPJ to inbound invoices. Step 13.2.6 repeats it
                // behind ColunaExiste.
                query = @"ALTER TABLE notafiscalentrada ADD nfe_cnpjdestino_VC VARCHAR(20)";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.6")
            {
                query = @"ALTER TABLE notafiscalentrada ADD nfe_cnpjdestino_VC VARCHAR(20)";
                try
                {
                    // Skips the ALTER when the step before already added the column.
                    if (!ColunaExiste("notafiscalentrada", "nfe_cnpjdestino_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.7")
            {
                // When the CNPJ does not match, query still holds the previous step's statement,
                // and that is what the try below runs.
                if ("25097747000130" == dllConexao.Ambiente.ObterInstancia().CNPJ.Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", ""))
                    query = @"UPDATE empresa set emp_sistemativo_BT = 0, emp_diasparaverificacao_IN = 0 ";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.8")
            {
                // Adds two nullable VARCHAR(500) key columns to empresa in one ALTER.
                query = @"ALTER TABLE `empresa` 
                ADD COLUMN `emp_XTECH_APP_KEY_VC` VARCHAR(500) NULL , 
                ADD COLUMN `emp_XTECH_API_KEY_VC` VARCHAR(500) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.2.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.2.9")
            {
                // Same pattern as 13.2.7. It sets a pair of empresa flags only for the matching
                // CNPJ.
                if ("25097747000130" == dllConexao.Ambiente.ObterInstancia().CNPJ.Replace(".", "").Replace("-", "").Replace("/", "").Replace(" ", ""))
                    query = @"UPDATE empresa set emp_sistemativo_BT = 1, emp_diasparaverificacao_IN = 200 ";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.0")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 9805 with '2'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES(9805, " + vrowE["emp_codigo_IN"].ToString() + @", 'Utiliza EAN em NFe|NCFe|CFe 1 = SIM 2 = NÃO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.3.1");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.3.1")
            {
                // Adds a nullable VARCHAR(500) URL column to empresa. Step 13.3.2 repeats it
                // behind ColunaExiste.
                query = @"ALTER TABLE `empresa` 
                ADD COLUMN `emp_XTECH_URL_VC` VARCHAR(500) NULL ";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.2")
            {
                query = @"ALTER TABLE `empresa` 
                ADD COLUMN `emp_XTECH_URL_VC` VARCHAR(500) NULL ";
                try
                {
                    // Skips the ALTER when the step before already added the column.
                    if (!ColunaExiste("empresa", "emp_XTECH_URL_VC")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.3")
            {
                // Registers the CondicaoPagamento program as active for company 1.
                query = @"INSERT INTO `programas`(`prp_codigo_IN`,`prp_empresa_IN`,`prp_nome_VC`,`prp_ativo_BT`,`prp_sequencia_IN`) VALUES(NULL, '1', 'CondicaoPagamento', '1', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.4")
            {
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONDICAOPAGAMENTO', 'ACESSO', 'ACESSAR TELA DE CONDIÇÃO DE PAGAMENTO', NULL);
                        INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONDICAOPAGAMENTO', 'INCLUIR', 'INCLUI UMA CONDIÇÃO DE PAGAMENTO', NULL);
                        INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONDICAOPAGAMENTO', 'ALTERAR', 'ALTERAR UMA CONDIÇÃO DE PAGAMENTO', NULL);
                        INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONDICAOPAGAMENTO', 'EXCLUIR', 'EXCLUIR UMA CONDIÇÃO DE PAGAMENTO', NULL);
                        INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONDICAOPAGAMENTO', 'VISUALIZAR', 'VISUALIZAR UMA CONDIÇÃO DE PAGAMENTO', NULL);";
                try
                {
                    // Five CONDICAOPAGAMENTO permissions in one call. The catch does not undo rows
                    // inserted before a failing statement.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.5")
            {
                // Default '1' makes every existing payment condition active.
                query = @"ALTER TABLE `condicaodepagamento` 
                                    ADD COLUMN `con_ativo_BT` TINYINT DEFAULT '1' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.6")
            {
                // Adds a user column that defaults to an empty string rather than NULL.
                query = @"ALTER TABLE `condicaodepagamento` 
                                    ADD COLUMN `con_usuario_VC` VARCHAR(50) DEFAULT '' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.7")
            {
                // Freight type and two DOUBLE weights in one ALTER. The next three steps add each
                // of them again only when ColunaExiste finds it missing.
                query = @"ALTER TABLE `orcamento`
                   ADD COLUMN `orc_tipodefrete_IN` INT DEFAULT '0' NULL, 
                   ADD COLUMN `orc_pesoliquido_DB` DOUBLE DEFAULT '0' NULL , 
                  ADD COLUMN `orc_pesobruto_DB` DOUBLE DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.8")
            {
                query = @"ALTER TABLE `orcamento`
                   ADD COLUMN `orc_tipodefrete_IN` INT DEFAULT '0' NULL ";
                try
                {
                    // Skips the ALTER when 13.3.7 already added orc_tipodefrete_IN.
                    if (!ColunaExiste("orcamento", "orc_tipodefrete_IN")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.3.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.3.9")
            {
                query = @"ALTER TABLE `orcamento`
                   ADD COLUMN `orc_pesoliquido_DB` INT DEFAULT '0' NULL ";
                try
                {
                    // This ALTER asks for INT but runs only when the column is missing, so a
                    // column from 13.3.7 stays DOUBLE.
                    if (!ColunaExiste("orcamento", "orc_pesoliquido_DB")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.0")
            {
                query = @"ALTER TABLE `orcamento`
                   ADD COLUMN `orc_pesobruto_DB` INT DEFAULT '0' NULL ";
                try
                {
                    // As in the step before, a gross weight from 13.3.7 stays DOUBLE.
                    if (!ColunaExiste("orcamento", "orc_pesobruto_DB")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.1")
            {
                // Gives accounts with a null or 0 company the company 1. Step 13.4.3 repeats the
                // same update.
                query = @"UPDATE contasbancarias SET con_empresa_IN = 1 WHERE IF(ISNULL(con_empresa_IN),0,con_empresa_IN) = 0";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.2")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10000 with '2'. Step 14.0.3 later sets every
                // row with this code to '1'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10000', " + vrowE["emp_codigo_IN"].ToString() + @", 'Utiliza Nova Importação de XML 1 = SIM  | 2 = NÂO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.4.3");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.4.3")
            {
                query = @"UPDATE `contasbancarias` SET `con_empresa_IN`= '1' WHERE IF(ISNULL(con_empresa_IN),0,con_empresa_IN) = 0";
                try
                {
                    // Rows set at 13.4.1 no longer match, so only accounts saved since then with a
                    // NULL or 0 company change.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.4")
            {
                // Adds a VARCHAR(50) purchase-order number to orders.
                query = @"ALTER TABLE `pedido` 
                    ADD COLUMN `ped_numeropedidocompra_VC` VARCHAR(50) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.5")
            {
                // The same purchase-order number column, on output invoices.
                query = @"ALTER TABLE `notafiscalsaida` 
                    ADD COLUMN `nfs_numeropedidocompra_VC` VARCHAR(50) NULL ;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.6")
            {
                // Adds the BC total to inbound invoices with default 0. The other totals follow in
                // one batch.
                query = @"ALTER TABLE notafiscalentrada ADD nfe_TotalBC_DB DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.7")
            {
                // Fifteen ALTERs in one call. The catch does not undo an ALTER that already ran,
                // so after a failure a retry stops at the first column that now exists.
                query = @"ALTER TABLE notafiscalentrada ADD nfe_TotalICMS_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalICMSDeson_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalBCST_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalST_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalProduto_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalFrete_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalSeguro_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalDesconto_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalII_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalIPI_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalPIS_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalCofins_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalOutro_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalNF_DB DOUBLE DEFAULT '0';
                        ALTER TABLE notafiscalentrada ADD nfe_TotalTributos_DB DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.8")
            {
                // Adds an integer external product ID with default 0.
                query = @"ALTER TABLE produto ADD pro_XTECH_ID_IN INT DEFAULT 0";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.4.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.4.9")
            {
                // Adds a nullable last-synchronisation time to products.
                query = @"ALTER TABLE produto ADD pro_dataultimasincronizacao_DT DATETIME;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.0")
            {
                // Adds an external brand ID with no default, so existing brands read NULL.
                query = @"ALTER TABLE marca ADD mar_XTECH_ID_IN INT ;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.1")
            {
                // Adds a nullable parent-brand code.
                query = @"ALTER TABLE `marca` 
                                    ADD COLUMN `mar_pai_IN` INT NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.2")
            {
                // Adds a nullable integer external ID to the field table.
                query = @"ALTER TABLE `vtex_campo` 
                                    ADD COLUMN `cam_XTECH_ID_IN` INT";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.3")
            {
                // Adds a nullable external parent ID to the same table.
                query = @"ALTER TABLE `vtex_campo` 
                                    ADD COLUMN `cam_XTECH_PAI_IN` INT NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.4")
            {
                // Adds a synchronised flag with default 0. Step 13.5.6 repeats it behind
                // ColunaExiste.
                query = @"ALTER TABLE `vtex_campo` 
                                    ADD COLUMN `cam_VTEX_sincronizado_BT` TINYINT DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.5")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10001 with '2'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10001', " + vrowE["emp_codigo_IN"].ToString() + @", 'Imprimir Movimentação Estoque ao Fechar Caixa 1 = SIM  | 2 = NÂO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.5.6");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.5.6")
            {
                query = @"ALTER TABLE `vtex_campo` 
                                    ADD COLUMN `cam_VTEX_sincronizado_BT` TINYINT DEFAULT '0';";
                try
                {
                    // Skips the ALTER when 13.5.4 already added the column.
                    if (!ColunaExiste("vtex_campo", "cam_VTEX_sincronizado_BT")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.7")
            {
                // Marks every order flagged as deleted with status 4.
                query = @"UPDATE pedido set ped_status_IN = 4 WHERE ped_excluido_BT = 1";
                try
                {
                    // There is no other filter, so orders already at status 4 are rewritten with
                    // the same value.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.8")
            {
                // Creates the table and then adds the address columns in the same call. If the
                // call fails partway, the version stays at 13.5.8.
                query = @"
                CREATE TABLE `socio`(     `soc_codigo_IN` INT NOT NULL AUTO_INCREMENT,
                                     soc_empresa_IN INT, 
                                    `soc_nome_VC` VARCHAR(500) , 
                                    `soc_telefone_VC` VARCHAR(500),    
                                    `soc_endereco_IN` INT , 
                                    `soc_cpf_VC` VARCHAR(20) ,

                PRIMARY KEY(`soc_codigo_IN`)  );

                ALTER TABLE socio ADD soc_logradouro_VC VARCHAR(250);
                ALTER TABLE socio ADD soc_cidade_VC VARCHAR(100);
                ALTER TABLE socio ADD soc_numero_VC VARCHAR(15);
                ALTER TABLE socio ADD soc_bairro_VC VARCHAR(120);
                ALTER TABLE socio ADD soc_uf_VC VARCHAR(6);
                ALTER TABLE socio ADD soc_cep_VC VARCHAR(16); ";

                try
                {
                    // On a rerun, the CREATE TABLE throws at once because socio already exists, so
                    // none of the ALTERs after it runs.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.5.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.5.9")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10002 with '2'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10002', " + vrowE["emp_codigo_IN"].ToString() + @", 'Tipo de Impressão Relatório Controle de OS 1 A4 | 2 = Térmica', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.6.0");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.6.0")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10003 with '2'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10003', " + vrowE["emp_codigo_IN"].ToString() + @", 'Exibir Pedidos de Venda Cancelados 1 = SIM  | 2 = NÃO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.6.1");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.6.1")
            {
                // Adds a nullable external ID to cor.
                query = @"ALTER TABLE `cor` 
                                    ADD COLUMN `cor_XTECH_ID_IN` INT NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.6.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.6.2")
            {
                // Adds a nullable external ID to tamanho.
                query = @"ALTER TABLE `tamanho` 
                                    ADD COLUMN `tam_XTECH_ID_IN` INT NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.6.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.6.3")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10009 with an empty value.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10009', " + vrowE["emp_codigo_IN"].ToString() + @", 'Fixar Tipo de Frete Por Código', '');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.6.4");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.6.4")
            {
                // Renames fpl_empresa_IN to flp_empresa_IN, the prefix of the other columns of
                // fluxocaixaparcelas. Values are kept.
                query = @"ALTER TABLE `fluxocaixaparcelas` 
                                    CHANGE `fpl_empresa_IN` `flp_empresa_IN` INT(11) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.6.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.6.5")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10010 with '2'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10010', " + vrowE["emp_codigo_IN"].ToString() + @", 'Utiliza Controle de Transferência 1 = SIM | 2 = NÃO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.6.6");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.6.6")
            {
                query = @" INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'ACESSO', 'ACESSO TRANFERÊNCIA DE ESTOQUE', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'INCLUIR', 'INCLUIR TRANFERÊNCIA DE ESTOQUE', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'ALTERAR', 'ALTERAR TRANFERÊNCIA DE ESTOQUE', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'EXCLUIR', 'EXCLUIR TRANFERÊNCIA DE ESTOQUE', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'ESTORNAR', 'ESTORNAR TRANFERÊNCIA DE ESTOQUE', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'FINALIZAR', 'FINALIZAR TRANFERÊNCIA DE ESTOQUE', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'TRANFERENCIA_ESTOQUE', 'VISUALIZAR', 'VISUALIZAR TRANFERÊNCIA DE ESTOQUE', NULL);";
                try
                {
                    // Seven TRANFERENCIA_ESTOQUE permissions in one call. The catch does not undo
                    // rows inserted before a failing statement.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.6.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.6.7")
            {
                // Creates transferencia_estoque. Steps 13.7.0 and 13.8.7 rename it in turn.
                query = @"CREATE TABLE `transferencia_estoque` (  `tes_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
  `tes_status_IN` INT ,
	`tes_descricaostatus_VC` VARCHAR(150),
	`tes_datainclusao_DT` DATETIME ,
	`tes_datafinalizacao_DT` DATETIME ,
	`tes_armazenorigem_IN` INT ,
	`tes_armazendestino_IN` INT ,
	`tes_usuarioorigem_VC` VARCHAR(150),
	`tes_usuariodestino_VC` VARCHAR(150),
	`tes_observacao_TX` TEXT ,
	`tes_ativo_BT` TINYINT(4),
 PRIMARY KEY(`tes_codigo_IN`));";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.6.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.6.8")
            {
                // Creates the items table. Steps 13.7.1 and 13.9.1 rename it, and its quantity
                // columns change at 13.9.2, 13.9.5 and 13.9.7.
                query = @"CREATE TABLE `itemtransferenciaestoque`( 
                                    `ite_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `ite_produto_IN` INT , 
                                    `ite_sku_IN` INT , 
                                    `ite_quantidade_IN` INT , 
                                    `ite_quantidadetransferida_IN` INT , 
                                    `ite_imei_registro_VC` VARCHAR(100) , PRIMARY KEY(`ite_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.6.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.6.9")
            {
                // prp_ativo_BT is given as the number 1 here rather than the string '1' used
                // elsewhere. MySQL stores either one as 1.
                query = @"INSERT INTO `programas`(`prp_codigo_IN`,`prp_empresa_IN`,`prp_nome_VC`,`prp_ativo_BT`,`prp_sequencia_IN`) VALUES(NULL, '1', 'ControleDeTransferencia', 1, NULL);";

                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.0")
            {
                query = @"RENAME TABLE `transferencia_estoque` TO `transferencia_mov_estoque`;";

                try
                {
                    // Renames the transfer table. The rename fails if the target name already
                    // exists.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.1")
            {
                query = @"RENAME TABLE `itemtransferenciaestoque` TO `itemtransferencia_mov_estoque`;";

                try
                {
                    // Renames the items table to match.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.2")
            {
                query = @"ALTER TABLE `parcelamovfinanceira` 
                                    ADD COLUMN `par_boletobancario_IN` INT;";
                try
                {
                    // Adds a nullable bank-slip link to installments. The next step fills it.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.3")
            {
                // For installments that have a bank slip, sets the slip number to the installment
                // code and links the slip. When several slips share an installment, the subquery
                // returns more than one row and MySQL raises an error.
                query = @"UPDATE parcelamovfinanceira SET par_numeroboleto_VC = par_codigo_IN, par_boletobancario_IN = (SELECT bol_codigo_IN FROM boletobancario WHERE bol_parcela_IN = par_codigo_IN) WHERE (SELECT COUNT(*) FROM boletobancario WHERE bol_parcela_IN = par_codigo_IN) >0";
                try
                {
                    // For example, installment 55 with one slip, 9, gets number '55' and link 9.
                    // Installments with no slip are left untouched.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.4")
            {
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_plataforma_IN` INT NULL COMMENT '1 = VTEX , 2 = XTECH' ;";
                try
                {
                    // The COMMENT text only documents the column. MySQL does not check values
                    // against it.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.5")
            {
                query = @"ALTER TABLE `pedido` 
                                    CHANGE `ped_plataforma_IN` `ped_plataforma_IN` INT(11) DEFAULT '0' NULL COMMENT '1 = VTEX , 2 = XTECH';";
                try
                {
                    // Changing the default does not rewrite rows, so orders that read NULL still
                    // read NULL. Only new orders get 0.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.6")
            {
                // Marks as platform 1 the orders that have a non-empty order number in the
                // platform column. A null number counts as empty.
                query = @"UPDATE pedido SET ped_plataforma_IN = 1 WHERE IF(ISNULL(ped_VTEX_NumeroPedido_VC),'',ped_VTEX_NumeroPedido_VC) <> ''";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.7")
            {
                query = @"ALTER TABLE `pedido` 
                                    ADD COLUMN `ped_plataforma_IN` INT NULL COMMENT '1 = VTEX , 2 = XTECH' ;";
                try
                {
                    // Skips the ALTER when 13.7.4 already added the column.
                    if (!ColunaExiste("pedido", "ped_plataforma_IN")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.8")
            {
                query = @"ALTER TABLE `pedido` 
                                    CHANGE `ped_plataforma_IN` `ped_plataforma_IN` INT(11) DEFAULT '0' NULL COMMENT '1 = VTEX , 2 = XTECH';";
                try
                {
                    // The same redefinition as 13.7.5. Repeating it changes nothing when the
                    // column already has this definition.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.7.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.7.9")
            {
                // The same update as 13.7.6, which now also reaches orders saved since then.
                query = @"UPDATE pedido SET ped_plataforma_IN = 1 WHERE IF(ISNULL(ped_VTEX_NumeroPedido_VC),'',ped_VTEX_NumeroPedido_VC) <> ''";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.0")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10030 with '2'.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10030', "+ vrowE["emp_codigo_IN"].ToString() +@", 'Atualizar EAN NFe Entrada Para Cadastro - Importação 1 = SIM | 2 = NÃO', '2');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.8.1");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.8.1")
            {
                // Adds an external ID with default 0 to product variant rows. Step 13.8.3 repeats
                // it behind ColunaExiste.
                query = @"ALTER TABLE `produtocortamanho` 
                                    ADD COLUMN `pct_XTECH_ID_IN` INT DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.2")
            {
                query = @" INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'ACESSO', 'ACESSO CONTROLE DE INVENTÁRIO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'INCLUIR', 'INCLUIR TCONTROLE DE INVENTÁRIO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'ALTERAR', 'ALTERAR CONTROLE DE INVENTÁRIO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'EXCLUIR', 'EXCLUIR CONTROLE DE INVENTÁRIO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'ESTORNAR', 'ESTORNAR CONTROLE DE INVENTÁRIO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'FINALIZAR', 'FINALIZAR CONTROLE DE INVENTÁRIO', NULL);
                         INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'CONTROLE_INVENTARIO', 'VISUALIZAR', 'VISUALIZAR CONTROLE DE INVENTÁRIO', NULL);";
                try
                {
                    // Seven CONTROLE_INVENTARIO permissions in one call, like the transfer set at
                    // 13.6.6.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.3")
            {
                query = @"ALTER TABLE `produtocortamanho` 
                                    ADD COLUMN `pct_XTECH_ID_IN` INT DEFAULT '0' NULL;";
                try
                {
                    // Skips the ALTER when 13.8.1 already added the column.
                    if (!ColunaExiste("produtocortamanho", "pct_XTECH_ID_IN")) CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.4")
            {
                // Registers 'Controle de Inventário' as a program for company 1, with '1' as its
                // active flag.
                query = @"INSERT INTO `programas`(`prp_codigo_IN`,`prp_empresa_IN`,`prp_nome_VC`,`prp_ativo_BT`,`prp_sequencia_IN`) VALUES(NULL, '1', 'Controle de Inventário', '1', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.5")
            {
                // Sets the active flag on every program row with this exact name, so copies left
                // by reruns are all set.
                query = @"UPDATE programas SET prp_ativo_BT = 1 WHERE prp_nome_VC = 'Controle de Inventário'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.6")
            {
                // Adds a nullable VARCHAR(100) contact column to empresa.
                query = @"ALTER TABLE `empresa` 
                                    ADD COLUMN `emp_contato_VC` VARCHAR(100) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.7")
            {
                // Renames the tables created for stock transfer so they can be reused as inventory
                // control. The items table follows at 13.9.1.
                query = @"RENAME TABLE `transferencia_mov_estoque` TO `controledeinventario`;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.8")
            {
                query = @"RENAME TABLE `transferencia_mov_estoque` TO `controledeinventario`;";
                try
                {
                    // Repeats the 13.8.7 rename. The version moves to 13.8.9 only when this
                    // statement returns without an exception.
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.8.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.8.9")
            {
                // Adds a VARCHAR(500) description to the renamed table, keeping the tes_ prefix of
                // its earlier columns.
                query = @"ALTER TABLE `controledeinventario` 
                                    ADD COLUMN `tes_descricao_VC` VARCHAR(500) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.0")
            {
                // Adds a one-character operation code. Existing rows read NULL.
                query = @"ALTER TABLE `controledeinventario` 
                                    ADD COLUMN `tes_operacao_CH` CHAR(1);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.1")
            {
                // Renames the items table to match controledeinventario.
                query = @"RENAME TABLE `itemtransferencia_mov_estoque` TO `itemcontroledeinventario`;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.2")
            {
                // Renames the transferred quantity to a confirmed quantity, still INT(11).
                query = @"ALTER TABLE `itemcontroledeinventario` 
                                    CHANGE `ite_quantidadetransferida_IN` `ite_quantidadeconfimada_IN` INT(11) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.3")
            {
                // Adds the link from each item to its inventory. Existing items read NULL.
                query = @"ALTER TABLE `itemcontroledeinventario` 
                                    ADD COLUMN `ite_controledeinventario_IN` INT";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.4")
            {
                // Five item columns in one ALTER. ite_quantidadependente_DB is DOUBLE, and the
                // others are INT or TINYINT.
                query = @"  ALTER TABLE `itemcontroledeinventario` 
                                    ADD COLUMN `ite_sequencia_IN` INT NULL,
                                    ADD COLUMN `ite_quantidadependente_DB` DOUBLE NULL,
                                    ADD COLUMN `ite_cor_IN` INT NULL,
                                    ADD COLUMN ite_controlaregistro_BT TINYINT,
                                    ADD COLUMN `ite_tamanho_IN` INT NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.5")
            {
                query = @"  ALTER TABLE `itemcontroledeinventario` 
                                    CHANGE `ite_quantidade_IN` `ite_quantidade_IN` DOUBLE NULL, 
                                    CHANGE `ite_quantidadeconfimada_IN` `ite_quantidadeconfimada_IN` DOUBLE NULL;";
                // Turns both quantities into DOUBLE. Whole numbers carry over, so 3 stays 3.
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.6")
            {
                DataTable vtableE = null;

                query = "SELECT emp_codigo_IN from empresa";

                // Same per-company pattern, for code 10045 with an empty value.
                CN.ExecutarQuery(query, ref vtableE);

                foreach (DataRow vrowE in vtableE.Rows)
                {
                    query = @"INSERT INTO `global`(`glo_codigo_IN`,`glo_empresa_IN`,`glo_descricao_VC`,`glo_valor_VC`) VALUES('10045', " + vrowE["emp_codigo_IN"].ToString() + @", 'Informação Adicional NFe para Fora do Estado.', '');";

                    try
                    {
                        CN.ExecutarQuery(query);
                        AtualizarVersao("13.9.7");
                        vVersao = RetornaVersao();
                        vRetorno = true;
                    }
                    catch
                    {
                        vRetorno = false;
                    }
                }
            }

            if (vVersao == "13.9.7")
            {
                // Changes the quantity columns, made DOUBLE at 13.9.5, to names ending in _DB to
                // match their type.
                query = @"ALTER TABLE `itemcontroledeinventario`
                                    CHANGE `ite_quantidade_IN` `ite_quantidade_DB` DOUBLE NULL, 
                                    CHANGE `ite_quantidadeconfimada_IN` `ite_quantidadeconfimada_DB` DOUBLE NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.8")
            {
                // Adds an ICMS-ST value to inbound invoice items, with default 0.
                query = @"ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN `ine_valorICMSST_DB` DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("13.9.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "13.9.9")
            {
                // Twelve ALTERs in one call. ine_ICMSST_DB here is a different column from
                // ine_valorICMSST_DB of 13.9.8, and the catch does not undo an ALTER that already
                // ran.
                query = @" ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_Orig_VC VARCHAR(200);
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_MVAST_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_RedBCST_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_valorBCST_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_ICMSST_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_valorICMSSTRet_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_valorBCSTRet_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_valorICMSDif_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_dif_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_valorICMSOp_DB DOUBLE DEFAULT '0';
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_motDesICMS_VC VARCHAR(200);
                         ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN ine_valorICMSDeson_DB DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.0")
            {
                // Adds a base-reduction column with default 0.
                query = @" ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN `ine_reducaoBC_DB` DOUBLE DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.1")
            {
                // Redeclares the CST column as CHAR(10) with default '0'. Stored values of up to
                // 10 characters are kept.
                query = @"  ALTER TABLE `itemnotafiscalentrada` 
                                    CHANGE `ine_cst_ICMS_CH` `ine_cst_ICMS_CH` CHAR(10) DEFAULT '0' NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.2")
            {
                // Renames the column and changes it from INT to VARCHAR(10). Numbers become text,
                // so 3 becomes '3'.
                query = @"ALTER TABLE `itemnotafiscalentrada` 
                                    CHANGE `ine_modelobasecalculo_IN` `ine_modelobasecalculo_VC` VARCHAR(10) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.3")
            {
                // Sets setting 10000, seeded as '2' per company at 13.4.2, to '1' for every
                // company.
                query = @"UPDATE `global` SET `glo_valor_VC`= '1' WHERE `glo_codigo_IN`= '10000';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.4")
            {
                // Inventory registration numbers, using the nrc_ prefix that pedidocompra_registro
                // also uses.
                query = @"CREATE TABLE `controleinventario_registro`(     `nrc_codigo_IN` INT NOT NULL AUTO_INCREMENT,     `nrc_controleinventario_IN` INT ,     `nrc_produto_IN` INT ,     `nrc_sku_IN` INT ,     `nrc_numeroregistro_VC` VARCHAR(100) ,     PRIMARY KEY(`nrc_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.5")
            {
                // Adds a nullable company code to inventories.
                query = @"ALTER TABLE `controledeinventario` 
                                    ADD COLUMN `tes_empresa_IN` INT NULL";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.6")
            {
                // Adds nullable old-status text and code to bank slips.
                query = @"ALTER TABLE `boletobancario` 
                                    ADD COLUMN `bol_descricaostatusOLD_VC` VARCHAR(100) NULL , 
                                    ADD COLUMN `bol_statusOLD_IN` INT NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.7")
            {
                // The value is given as the number 1. glo_valor_VC is TEXT since 10.8.0, so MySQL
                // stores it as '1' in every row with code 1032.
                query = @"UPDATE global SET glo_valor_VC = 1 WHERE glo_codigo_IN = 1032";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.8")
            {
                // Sets every bank slip to status 2 'Remessa Gerada', whatever its earlier status
                // was.
                query = @"UPDATE boletobancario SET bol_status_IN = 2, bol_descricaostatus_VC = 'Remessa Gerada'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.0.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.0.9")
            {
                // Adds the cancellation user and date to inventories.
                query = @"ALTER TABLE `controledeinventario` 
                                    ADD COLUMN `tes_usuariocancelamento_VC` VARCHAR(150) NULL , 
                                  ADD COLUMN `tes_datacancelamento_DT` DATETIME NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.0")
            {
                // Keeps only the two listed service codes. The list is unquoted, so MySQL compares
                // each value as a number.
                query = @"DELETE FROM servicossigep WHERE ser_codigoservico_VC NOT IN(04162, 04669);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.1")
            {
                // Release note. This starts a run of nineteen notes that take the version from
                // 14.1.1 to 14.3.0.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'01-08-2018 - Melhorias na rotina de controle de Número de Série.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.2")
            {
                // Release note, inserted as one active message.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'10-08-2018 - Reformulação da tela de Boleto Bancário.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.3")
            {
                // Release note. A failure here leaves the version at 14.1.3.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'20-08-2018 - Etiqueta Para Despacho de Caixas do Pedido de Venda.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.4")
            {
                // Release note. Like the others, it sets no company.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'10-09-2018 - Possibilidade de Vincular uma Natureza Financeira por Cliente.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.5")
            {
                // Release note, in the same single-row SELECT form.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'10-09-2018 - Cadastro de Contas Bancárias.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.6")
            {
                // Release note. It runs only after the 14.1.5 note succeeded.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'15-09-2018 - Relatório de Número de Série.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.7")
            {
                // Release note. The parentheses and '|' are plain text inside the literal.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'20-09-2018 - Importação de NFe Exibindo os Campos ICMS ST | IPI. ( Formação do Custo ).'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.8")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'25-09-2018 - Cadastro de NCM | CEST.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.1.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.1.9")
            {
                // Release note. On success, the version rolls from 14.1.9 to 14.2.0.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'01-10-2018 - Novo Módulo de Controle de Inventário.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.0")
            {
                // Release note, inserted once per successful step.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'10-10-2018 - Novo Módulo de Controle de Ordem de Serviço.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.1")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'15-10-2018 - Novo Relatório de Declaração de Conteúdo.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.2")
            {
                // Release note. Its parentheses need no escaping inside the literal.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'20-10-2018 - Novo Relatório de Aviso de Recebimento ( AR ).'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.3")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'25-10-2018 - Novo Controle de Inutilizar NFe.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.4")
            {
                // Release note. Its parentheses are part of the text.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'28-10-2018 - Novo Módulo de Emissão de SINTEGRA ( MG ).'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.5")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'01-11-2018 - Novo Cadastro de Condição de Pagamento.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.6")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'05-11-2018 - Integração com a Plataforma de e-commerce XTECH.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.7")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'08-11-2018 - Integração com a Transportadora JADLOG.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.8")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'17-11-2018 - Integração com a Transportadora FM Transportes.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.2.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.2.9")
            {
                // Inserts the same text as the 14.2.8 note, so a database that runs both holds the
                // message twice.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'17-11-2018 - Integração com a Transportadora FM Transportes.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.0")
            {
                // Creates pedido_rastreamento, one row per tracking code and order. Step 14.3.2
                // fills it.
                query = @"CREATE TABLE `pedido_rastreamento`( 
                                    `ras_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                    `ras_pedido_IN` INT , 
                                    `ras_rastreamento_VC` VARCHAR(100) , PRIMARY KEY(`ras_codigo_IN`)  );";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.1")
            {
                // Three columns in one ALTER: volume, check digit, and the code without its digit.
                query = @"ALTER TABLE `pedido_rastreamento`
                                    ADD COLUMN `ras_volume_IN` INT NULL, ADD COLUMN `ras_digitoverificador_VC` VARCHAR(10) NULL , 
                                    ADD COLUMN `ras_rastreamentosemdigito_VC` VARCHAR(100) NULL;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.2")
            {
                // Copies each non-empty tracking object from pedido_servicosigep. Values move
                // between text and integer columns, so MySQL converts each one on insert, and a
                // rerun copies them again.
                query = @"INSERT INTO pedido_rastreamento(ras_pedido_IN, ras_rastreamento_VC, ras_volume_IN, ras_digitoverificador_VC, ras_rastreamentosemdigito_VC) SELECT pes_pedido_IN, pes_objeto_VC, pes_qtdobjetos_VC, pes_digitoverificador_IN, pes_objetosemdigito_VC FROM pedido_servicosigep WHERE IF(ISNULL(pes_objeto_VC),'',pes_objeto_VC) <> '';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.3")
            {
                // Adds a nullable SKU code to counter-sale items.
                query = "ALTER TABLE itemvendabalcao ADD ive_vtex_SKU_IN INT";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.4")
            {
                // Adds a bank code to each installment with default 0. The next steps fill it from
                // each installment's financial movement.
                query = @"ALTER TABLE `parcelamovfinanceira` 
                                    ADD COLUMN `par_banco_IN` INT DEFAULT '0';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.5")
            {
                // Copies the bank of each installment's financial movement. Step 14.3.6 repeats
                // this with LIMIT 1 so duplicate movements do not raise an error.
                query = "UPDATE parcelamovfinanceira SET par_banco_IN = (SELECT mof_banco_IN FROM movimentacaofinanceira WHERE par_movimentacaofinanceira_IN = mof_codigo_IN);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.6")
            {
                // An installment with no matching movement gets NULL from the subquery, replacing
                // the default 0.
                query = "UPDATE parcelamovfinanceira SET par_banco_IN = (SELECT mof_banco_IN FROM movimentacaofinanceira WHERE par_movimentacaofinanceira_IN = mof_codigo_IN limit 1);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.7")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'12-11-2018 - Ajuste no Financeiro ( Natureza do Cliente e Banco Por Parcela ).'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.8")
            {
                // Release note.
                query = "INSERT INTO mensagemcirius(men_ativo_BT, men_mensagem_VC) SELECT 1,'15-11-2018 - Análise de Venda de Categorias Similares.'";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.3.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.3.9")
            {
                // Same update as 14.3.6, run again so that installments saved since then also get
                // their bank.
                query = "UPDATE parcelamovfinanceira SET par_banco_IN = (SELECT mof_banco_IN FROM movimentacaofinanceira WHERE par_movimentacaofinanceira_IN = mof_codigo_IN limit 1);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.0");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.0")
            {
                // Adds a VARCHAR(10) customisation column to label fields, defaulting to an empty
                // string.
                query = @"ALTER TABLE camposconfiguracaoetiqueta ADD cae_personalizar_VC VARCHAR(10) DEFAULT '';";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.1")
            {
                query = @"ALTER TABLE `itemnotafiscalentrada` 
                                    ADD COLUMN `ine_sequencia_IN` INT DEFAULT '0' NULL;";
                // Adds a nullable item sequence to inbound invoice items with default 0. The next
                // step numbers them.
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.2")
            {
                // Numbers the items of each inbound invoice 1, 2, 3 … in the order the query
                // returns them. The count restarts for each invoice.
                DataTable vtable = null;
                DataTable vtable1 = null;

                query = "SELECT * FROM notafiscalentrada";
                CN.ExecutarQuery(query, ref vtable);

                foreach (DataRow vrow in vtable.Rows)
                {
                    // Restarts at 1 for each invoice. For example, an invoice with items 10, 11
                    // and 12 gives them 1, 2 and 3.
                    int vSequencia = 1;

                    query = "SELECT * FROM itemnotafiscalentrada where ine_notafiscalentrada_IN = " + vrow["nfe_codigo_IN"];
                    // vtable1 is filled again for each invoice, and the numbering relies on it
                    // holding only that invoice's items.
                    CN.ExecutarQuery(query, ref vtable1);

                    foreach (DataRow vrow1 in vtable1.Rows)
                    {
                        query = "UPDATE itemnotafiscalentrada set ine_sequencia_IN = " + vSequencia + " WHERE ine_codigo_IN = " + vrow1["ine_codigo_IN"];
                        try
                        {
                            // Errors on single items are ignored, so one bad row does not stop the
                            // numbering.
                            CN.ExecutarQuery(query);
                        }
                        catch
                        {
                        }
                        // The counter moves on even when the update failed, so a failed row leaves
                        // a gap. For example, if the second item fails, the third still gets 3.
                        vSequencia++;
                    }
                }

                // This reruns the last UPDATE built in the loop, or the invoice SELECT when there
                // were no items. Only that outcome decides whether 14.4.3 is recorded.
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.3")
            {
                // First of three return columns on pedido, one per step, like 11.5.3 to 11.5.5 on
                // vendabalcao.
                query = @"ALTER TABLE pedido ADD ped_usuariodevolucao_VC VARCHAR(60);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.4")
            {
                // Return flag, with default 0 written into every existing order.
                query = @"ALTER TABLE pedido ADD ped_devolvida_BT TINYINT DEFAULT 0;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.5");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }


            if (vVersao == "14.4.5")
            {
                // Nullable return date.
                query = @"ALTER TABLE pedido ADD ped_datadevolucao_DT DATETIME;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.6");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.6")
            {
                // Sets setting 6000, seeded as '2' at 11.7.0, to '1' for every row with that code.
                query = @"UPDATE GLOBAL SET glo_valor_VC = '1' WHERE glo_codigo_IN = 6000";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.7");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.7")
            {
                // Adds a VARCHAR(12) postal code to carriers.
                query = @"ALTER TABLE transportadora ADD COLUMN tra_CEP_VC VARCHAR(12);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.8");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.8")
            {
                // Adds a VARCHAR(150) trade name to carriers. The next step fills it.
                query = @"ALTER TABLE transportadora ADD COLUMN tra_fantasia_VC VARCHAR(150);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.4.9");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.4.9")
            {
                // Copies the company name into the trade name where the trade name is null or
                // empty.
                query = @"UPDATE transportadora SET tra_fantasia_VC = tra_razaosocial_VC where if(isnull(tra_fantasia_VC),'',tra_fantasia_VC) = '';";
                try
                {
                    CN.ExecutarQuery(query);
                    // The version jumps from 14.4.9 to 14.5.1, so no block starts from 14.5.0.
                    AtualizarVersao("14.5.1");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.5.1")
            {
                // Permission under PEDIDO_PRODUCAO to change the seller's commission on the order.
                query = @"INSERT INTO `permissao`(`per_codigo_IN`,`per_empresa_IN`,`per_programa_CH`,`per_referencia_CH`,`per_descricao_VC`,`per_solicitasenha_BT`) VALUES(NULL, '1', 'PEDIDO_PRODUCAO', 'ALTERAR_COMISSAO_PEDIDO', 'PERMITE ALTERAR A COMISSÃO DO VENDEDOR, NO ATO DO PEDIDO', NULL);";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.5.2");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.5.2")
            {
                // Creates controleenvioemail for outgoing e-mail: recipients, subject, sender,
                // SMTP host and port, SSL flag, body, attachment, user and type.
                query = @"CREATE TABLE `controleenvioemail`( 
                                  `cee_codigo_IN` INT NOT NULL AUTO_INCREMENT, 
                                  `cee_destinoemail_VC` VARCHAR(100) , 
                                      `cee_assunto_VC` VARCHAR(500) , 
                                      `cee_destinoemailcopia_VC` VARCHAR(100) , 
                                  `cee_saidaemail_VC` VARCHAR(100) , 
                                      `cee_saidaporta_VC` VARCHAR(10) , 
                                      `cee_saidaservidorSMTP_VC` VARCHAR(100) , 
                                   `cee_saidaautenticassl_BT` TINYINT DEFAULT '0' , 
                                  `cee_conteudoemail_TX` TEXT , 
                                      `cee_anexoamail_VC` VARCHAR(500) , 
                                      `cee_usuario_VC` VARCHAR(60) , 
                                      `cee_tipo_VC` VARCHAR(20) , PRIMARY KEY(`cee_codigo_IN`)  ); ";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.5.3");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            if (vVersao == "14.5.3")
            {
                // Last step, which adds a TEXT short description to products. A new step goes
                // after this block, starts from 14.5.4, and must come before the final reread.
                query = @"ALTER TABLE `produto` 
                                    ADD COLUMN `pro_descricaoresumida_VC` TEXT NULL ;";
                try
                {
                    CN.ExecutarQuery(query);
                    AtualizarVersao("14.5.4");
                    vVersao = RetornaVersao();
                    vRetorno = true;
                }
                catch
                {
                    vRetorno = false;
                }
            }

            // Reread once more so the published value reflects the database even when the last
            // step failed.
            vVersao = RetornaVersao();
            // Publishes the version to the shared environment object for the rest of the program.
            dllConexao.Ambiente.ObterInstancia().VersaoAtual = vVersao;

            // True unless the last step that ran failed. A call that ran nothing returns true.
            return vRetorno;
        }

        /// <summary>
        /// The table name is placed in the SQL between backticks, and the column name is passed as
        /// a parameter. Returns true when SHOW COLUMNS yields at least one row, and false for a
        /// null or empty table.
        /// </summary>
        private bool ColunaExiste(string pTabela, string pColuna)
        {
            DataTable vtable = null;
            CN.ExecutarQuery("SHOW COLUMNS FROM `" + pTabela + "` WHERE Field = @coluna", ref vtable, new MySqlConnector.MySqlParameter("@coluna", pColuna));
            return vtable != null && vtable.Rows.Count > 0;
        }
    }
}
