using System.Data;

namespace BrasaTec.AcessoADados
{
    class UF : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "uf";
            _CampoPK = "uf_codigo_IN";
        }

        public void RetornarTodosUF(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT * FROM uf ORDER BY uf_abreviatura_CH", ref pDT);
        }
    }
}
