/*
 * Records each opening of a bank's till as a new row and closes it by updating that same row while
 * its closing date is still empty. CaixaAberto and Fechar both find the open row through that
 * empty closing date, so the order is Abrir, then Fechar. AbriuCaixa and FechouCaixa share Existe
 * to ask whether an opening or a closing fell on a given calendar day. The user stored on both
 * steps is the login of the current environment.
 */
using System;
using System.Data;
using MySqlConnector;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// The openings and closings of the till, one row per opening of a bank (caixa); the closing
    /// fills the same row.
    /// </summary>
    class AberturaFechamentoCaixa : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "aberturafechamentocaixa";
            _CampoPK = "afc_codigo_IN";
        }

        public bool CaixaAberto(int pBanco)
        {
            DataRow dr = null;
            // An open till is any row of this bank with no closing date, and finding one such row
            // makes the result true.
            CN.ExecutarQuery("SELECT afc_codigo_IN FROM aberturafechamentocaixa WHERE afc_banco_IN = @banco AND afc_datafechamento_DT IS NULL",
                ref dr, new MySqlParameter("@banco", pBanco));
            return dr != null;
        }

        public bool AbriuCaixa(int pBanco, DateTime pData)
        {
            return Existe("afc_dataabertura_DT", pBanco, pData);
        }

        public bool FechouCaixa(int pBanco, DateTime pData)
        {
            return Existe("afc_datafechamento_DT", pBanco, pData);
        }

        private bool Existe(string pCampoData, int pBanco, DateTime pData)
        {
            DataRow dr = null;
            // pCampoData is joined into the SQL because it is a column name, and parameters carry
            // only values. Both sides go through DATE(), so the time of day is ignored: an opening
            // at 08:15 matches a pData of 00:00 on the same day.
            CN.ExecutarQuery("SELECT afc_codigo_IN FROM aberturafechamentocaixa WHERE afc_banco_IN = @banco AND DATE(" + pCampoData + ") = DATE(@data)",
                ref dr, new MySqlParameter("@banco", pBanco), new MySqlParameter("@data", pData));
            return dr != null;
        }

        public void Abrir(int pBanco, DateTime pData, double pValor)
        {
            // The closing columns are left empty, and that is what CaixaAberto and Fechar read as
            // an open till.
            CN.ExecutarQuery("INSERT INTO aberturafechamentocaixa (afc_banco_IN, afc_dataabertura_DT, afc_valorabertura_DB, afc_usuarioabertura_VC) VALUES (@banco, @data, @valor, @usuario)",
                new MySqlParameter("@banco", pBanco), new MySqlParameter("@data", pData), new MySqlParameter("@valor", pValor),
                new MySqlParameter("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
        }

        public void Fechar(int pBanco, DateTime pData, double pValor)
        {
            // This updates every row of the bank that still has no closing date. When none is
            // open, the UPDATE matches nothing and changes nothing.
            CN.ExecutarQuery("UPDATE aberturafechamentocaixa SET afc_datafechamento_DT = @data, afc_valorfechamento_DB = @valor, afc_usuariofechamento_VC = @usuario WHERE afc_banco_IN = @banco AND afc_datafechamento_DT IS NULL",
                new MySqlParameter("@banco", pBanco), new MySqlParameter("@data", pData), new MySqlParameter("@valor", pValor),
                new MySqlParameter("@usuario", dllConexao.Ambiente.ObterInstancia().LoginUsuario));
        }
    }
}
