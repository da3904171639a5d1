/*
 * Reads and writes system-wide settings and reference data through the inherited connection CN:
 * the global parameter table, the version table, card brand rows, active programs, active messages
 * and the server date. Parameter reads and writes are limited to the company from
 * dllConexao.Ambiente, and two of them use company 1 when that lookup throws. SQL is built by
 * concatenation, and text values are escaped by doubling backslashes and single quotes before
 * being embedded. Single-value reads use the DataRow overload of ExecutarQuery and treat a null
 * row as not found.
 */
using System;
using System.Linq;
using System.Data;
using ConexaoDB;

namespace BrasaTec.AcessoADados
{
    class Global : ClasseBase
    {
        /// <summary>
        /// Supplies the table name and key column that are kept in the base class fields _Tabela
        /// and _CampoPK.
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            this._Tabela = "global";
            this._CampoPK = "glo_codigo_IN";
        }

        public string RetornaVersaoAtual()
        {
            string SQL = "SELECT * FROM versao";
            DataRow DR = null;
            CN.ExecutarQuery(SQL, ref DR);
            // An empty version table yields the literal text "NULL", not a null reference, so
            // callers must compare against that string.
            if (DR == null) return "NULL";
            return DR["ver_versao_VC"].ToString().Trim();
        }

        public string RetornarValorPorCodigo(int pCodigo)
        {

            int Empresa = 1;
            try //api não passa registro as vezes
            {
                Empresa = dllConexao.Ambiente.ObterInstancia().Empresa;
            }
            catch
            {
                Empresa = 1;
            }


            string SQL = "SELECT glo_valor_VC FROM global WHERE glo_codigo_IN = " + pCodigo + " and glo_empresa_IN = " + Empresa;
            DataRow DR = null;
            CN.ExecutarQuery(SQL, ref DR);
            // Same "NULL" text on a missing row; unlike the version value, this one is returned
            // untrimmed.
            if (DR == null) return "NULL";
            return DR["glo_valor_VC"].ToString();

        }

        public void AlterarParametro(int pCodigo, string pValor, int pEmpresa = 1)
        {

            int Empresa = 1;


             try //api não passa registro as vezes
            {
                Empresa = dllConexao.Ambiente.ObterInstancia().Empresa;
            }
            catch
            {
                Empresa = 1;
            }



            // Backslashes are doubled before quotes, so a value a\b'c is stored as the literal
            // a\\b''c and cannot end the SQL string early.
            string SQL = "UPDATE global SET " +
                                " glo_valor_VC  = '" + pValor.Replace("\\", "\\\\").Replace("'", "''") + "' " +
                         "WHERE glo_codigo_IN  = " + pCodigo + " and glo_empresa_IN = " + Empresa;

            CN.ExecutarQuery(SQL);


        }

        public void RetornaParametros(ref DataTable DT)
        {

            // This lookup has no fallback, so an exception from the environment reaches the
            // caller.
            string SQL = "select * from global where glo_empresa_IN = " + dllConexao.Ambiente.ObterInstancia().Empresa;


            CN.ExecutarQuery(SQL, ref DT);
        }

        public void AtualizarCustoDeTodosOsPedidos(long pPedido = 0 )
        {
         
            string SQL = "";

            // Copies each item's unit cost from the product row matching product, colour, size and
            // VTEX SKU; with pPedido at 0 or below, every item row is rewritten, and items with no
            // match get NULL.
            SQL = "UPDATE itempedido "+
                  " SET ite_custoitem_DB = (SELECT pct_custo_DB " +
                                            "FROM produtocortamanho   "+
                                            "WHERE pct_produto_IN = ite_produto_IN " +
                                              "AND pct_cor_IN = ite_cor_IN " +
                                              "AND pct_tamanho_IN = ite_tamanho_IN " +
                                              "AND ite_VTEX_SKU_IN = pct_VTEX_sku_IN)  ";
            if (pPedido > 0)   SQL = SQL + " where ite_pedido_IN  = " + pPedido;
            CN.ExecutarQuery(SQL);
        

            // Must run after the item update because order cost sums item cost times conferred
            // quantity. For status 1, a null conferred quantity counts as 0, so an order whose
            // items are all unconferred gets 0 rather than NULL.
            SQL = " UPDATE pedido " +
                    "SET ped_custo_DB = (SELECT SUM(ite_custoitem_DB * if(isnull(ite_conferido_DB),0,ite_conferido_DB)) FROM itempedido WHERE ite_pedido_IN = ped_codigo_IN ) " +
                    "WHERE ped_status_IN = 1 ";
            // Appended with "and" because the status condition already supplies the WHERE.
            if (pPedido > 0) SQL = SQL + " and ped_codigo_IN  = " + pPedido;
            CN.ExecutarQuery(SQL);

            // Statuses 3 and 2 multiply directly, so a null conferred quantity drops that item
            // from SUM, and an order with only such items gets NULL.
            SQL = " UPDATE pedido " +
                    "SET ped_custo_DB = (SELECT SUM(ite_custoitem_DB * ite_conferido_DB) FROM itempedido WHERE ite_pedido_IN = ped_codigo_IN ) " +
                    "WHERE ped_status_IN = 3 ";
            if (pPedido > 0) SQL = SQL + " and ped_codigo_IN  = " + pPedido;
            CN.ExecutarQuery(SQL);

            SQL = " UPDATE pedido " +
                    "SET ped_custo_DB = (SELECT SUM(ite_custoitem_DB * ite_conferido_DB) FROM itempedido WHERE ite_pedido_IN = ped_codigo_IN ) " +
                    "WHERE ped_status_IN = 2 ";
            if (pPedido > 0) SQL = SQL + " and ped_codigo_IN  = " + pPedido;
            CN.ExecutarQuery(SQL);


        }



        public void AlterarBandeiras(int pCodigo, double pTaxa, int pDias, string pDetalhes ,int pParcela)
        {
            // The rate's decimal comma is swapped for a dot, so 2,5 from a comma-decimal culture
            // becomes 2.5 in the SQL.
            string SQL = "UPDATE bandeiras_cartoes SET" +
                               " ban_dias_IN  = " + pDias + ", " +
                               " ban_detalhes_VC = '" + (pDetalhes ?? "").Replace("\\", "\\\\").Replace("'", "''") + "', " +
                               " ban_parcela_BT = '" + pParcela + "', " +

                               " ban_taxa_DB  = '" + pTaxa.ToString().Replace(",", ".") + "' " +
                        " WHERE ban_codigo_IN  = " + pCodigo;

            CN.ExecutarQuery(SQL);


        }
        public void RetornarBandeiras(ref DataTable pDT)
        {
            string SQL = "SELECT * FROM bandeiras_cartoes";

            CN.ExecutarQuery(SQL, ref pDT);
        }
        public void RetornaModulosAtivos(ref DataTable DT)
        {

          // Programs are ordered by sequence, falling back to their code when the sequence is
          // null.
          string SQL = "SELECT distinct prp_nome_VC  FROM programas WHERE prp_ativo_BT = 1 order by if(isnull( prp_sequencia_IN),prp_codigo_IN,prp_sequencia_IN) ASC ";



          CN.ExecutarQuery(SQL, ref DT);
        }
        public bool VerificaSeProgramaEstaHabilitado(string pNomePrograma)
        {
            DataRow DR = null;
            // A null name is searched as an empty string; any returned row means the program is
            // enabled.
            string SQL = "SELECT distinct prp_nome_VC  FROM programas WHERE prp_ativo_BT = 1 AND prp_nome_VC = '"+ (pNomePrograma ?? "").Replace("\\", "\\\\").Replace("'", "''") + "' LIMIT 1 ";



            CN.ExecutarQuery(SQL, ref DR);
            if(DR==null) return false;

            return true;
        }
        public void RetornaNovidades(ref DataTable DT)
        {

            string SQL = "SELECT  DISTINCT  men_mensagem_VC " +
                          " FROM mensagemcirius where men_ativo_BT = 1 order by men_codigo_IN desc ";

          
           

            CN.ExecutarQuery(SQL, ref DT);
        }

        public string RetornaDataServidor()
        {
            DataRow DR = null;

            // Rearranges the server's yyyy-mm-dd CURRENT_DATE into dd/mm/yyyy text, so the date
            // comes from the database server, not the client clock.
            string SQL = "SELECT CONCAT( RIGHT( CURRENT_DATE(),2),'/',SUBSTRING(CURRENT_DATE(),6,2),'/',LEFT(CURRENT_DATE(),4)) AS DATA";
        
            CN.ExecutarQuery(SQL, ref DR);

            return DR["DATA"].ToString();


        }

       
        
    }
}
