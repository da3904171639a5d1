using System.Data;

namespace BrasaTec.AcessoADados
{
    class Tamanho : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "tamanho";
            _CampoPK = "tam_codigo_IN";
        }

        public void RetornarTodasOsTamanhos(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT * FROM tamanho ORDER BY tam_codigo_IN", ref pDT);
        }
    }
}
