using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BrasaTec.AcessoADados
{
    internal partial class AtualizarBD : ClasseBase
    {
        /// <summary>
        /// Defini a tabela e campo de controle da classeBase.
        /// Classe que gerencia a atualizacão do banco de dados
        /// </summary>
        public override void DefinirTabelaECampoPK()
        {
            // These table and key names come from ClasseBase's contract, while this class itself
            // works on the versao table.
            this._Tabela = "armazem";
            this._CampoPK = "arm_codigo_IN";
        }
        /// <summary>
        /// Atualiza a versão com o parâmetro passado
        /// </summary>
        /// <param name="pVersao"></param>
        public void AtualizarVersao(string pVersao)
        {
            // Doubling single quotes keeps the value inside the SQL string literal; null becomes
            // an empty version. The UPDATE has no WHERE clause, so it rewrites every row of
            // versao.
            string strSQL = "UPDATE versao set ver_versao_VC = '" + (pVersao ?? string.Empty).Replace("'", "''") + "'";
            this.CN.ExecutarQuery(strSQL);
        }
        /// <summary>
        /// Retorna a versão do sistema
        /// </summary>
        /// <returns></returns>
        public string RetornaVersao()
        {
            DataRow tabela = null;
            string strSQL = "SELECT ver_versao_VC from versao ";
            this.CN.ExecutarQuery(strSQL, ref tabela);
            // Reads the column from whatever row ExecutarQuery returns; ToString turns a DBNull
            // value into an empty string.
            return tabela["ver_versao_VC"].ToString();
        }
    }
}
