using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The client's credit: entries add to it, uses (pEntrada false) take from it.</summary>
    class Credito : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "credito";
            _CampoPK = "cre_codigo_IN";
        }

        public void Incluir(double pValor, int pCliente, string pDescricao, string pUsuario, bool pEntrada)
        {
            CN.ExecutarQuery("INSERT INTO credito (cre_cliente_IN, cre_valor_DB, cre_descricao_VC, cre_usuario_VC, cre_entrada_BT, cre_data_DT) " +
                "VALUES (@cliente, @valor, @descricao, @usuario, @entrada, NOW())", P("@cliente", pCliente), P("@valor", pValor), P("@descricao", pDescricao),
                P("@usuario", pUsuario), P("@entrada", pEntrada));
        }

        public double RetornaSaldo(int pCliente)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT IFNULL(SUM(IF(cre_entrada_BT = 1, cre_valor_DB, -cre_valor_DB)), 0) AS saldo FROM credito WHERE cre_cliente_IN = @cliente",
                ref dr, P("@cliente", pCliente));
            return double.Parse(dr["saldo"].ToString());
        }
    }
}
