/*
 * Reads and changes which permissions each user holds by building SQL text and running it through
 * CN. Permissions live in permissao and user links in permissaosusuario. Listing flags each
 * permission for one user, Incluir and Excluir add or remove one link row, and
 * VerificaSeUsuarioTemPermissao checks a program and operation pair. Strings pass through Escapar
 * before being quoted, while integer codes are concatenated directly.
 */
using System;
using System.Data;
using System.Data.Sql;

namespace BrasaTec.AcessoADados
{
    class Controle_Permissao : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "permissao";

            _CampoPK = "pus_codigo_IN";

        }

        public void RetornarPermissao(int pCodigo,ref DataTable pDT, string pFitro)
        {
            // A null filter throws here at ToString.
            string filtro = Escapar(pFitro.ToString());
            // PossuiPermissao counts link rows and is 0 when the user lacks the permission. An
            // empty filter compares the description with itself, so every row matches, while "adm"
            // becomes LIKE '%adm%'.
            string query = "SELECT per_codigo_IN, per_descricao_VC " +
                ",(SELECT COUNT(*) FROM permissaosusuario WHERE per_codigo_IN  = pus_permissao_IN AND pus_usuario_IN = " + pCodigo + " ) AS PossuiPermissao " +
                "FROM permissao WHERE per_descricao_VC LIKE if('" + filtro + "' = '',per_descricao_VC,  '%" + filtro + "%')";

            // The caller's table reference is replaced, not filled.
            pDT = new DataTable();
            CN.ExecutarQuery(query, ref pDT);
        }


        public void Excluir(int pCodigopermissao, int pCodigousuario)
        {

            //monta query
            string query = "DELETE FROM permissaosusuario WHERE pus_permissao_IN  = " + pCodigopermissao + " AND pus_usuario_IN = " + pCodigousuario;


            CN.ExecutarQuery(query);

        }

        public void Incluir(int pCodigo, int pPermissao)
        {
            //monta query
            string query = "INSERT INTO permissaosusuario " +
                " (pus_usuario_IN, " +
                " pus_permissao_IN) " +
                " VALUES (" + pCodigo.ToString() + " ," + 
                pPermissao.ToString() + ")";
      

            CN.ExecutarQuery(query);

        }


        public bool VerificaSeUsuarioTemPermissao(int pCodigo, string pPrograma, string pOperacao)
        {
            string query = " SELECT * FROM permissaosusuario " +
                            "    INNER JOIN permissao on per_codigo_IN  = pus_permissao_IN   WHERE pus_usuario_IN = " + pCodigo +
                            " AND   per_programa_CH = '" + Escapar(pPrograma) + "'" +
                            " AND per_referencia_CH = '" + Escapar(pOperacao) + "'";

            DataRow _dr = null;
            CN.ExecutarQuery(query,ref _dr);
            // Any returned row counts as holding the permission.
            if (_dr == null) return false;
            else return true;
        }

        private static string Escapar(string pValor)
        {
            if (pValor == null) return null;
            // Doubles backslashes and single quotes, so O'Brien becomes O''Brien and a\ becomes
            // a\\, which keeps the value inside its quotes.
            return pValor.Replace("\\", "\\\\").Replace("'", "''");
        }

    }
}
