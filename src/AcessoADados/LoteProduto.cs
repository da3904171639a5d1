using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The lots of a SKU with their expiry and balance.</summary>
    class LoteProduto : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "loteproduto";
            _CampoPK = "lop_codigo_IN";
        }

        /// <summary>The SKU's lots, the first to expire first; StatusVencimento 1 valid beyond 30 days, 2 within 30 days, 3 expired.</summary>
        public void RetornarLotePorSku(int pSku, ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT lop_codigo_IN, lop_produto_IN, lop_sku_IN, lop_lote_VC, DATE_FORMAT(lop_validade_DT, '%d/%m/%Y') AS lop_validade_DT, " +
                "lop_quantidade_DB, IFNULL(lop_ean_VC, '') AS lop_ean_VC, " +
                "IF(lop_validade_DT < CURDATE(), 3, IF(lop_validade_DT < CURDATE() + INTERVAL 30 DAY, 2, 1)) AS StatusVencimento " +
                "FROM loteproduto WHERE lop_sku_IN = @sku ORDER BY lop_validade_DT", ref pDT, P("@sku", pSku));
        }

        public bool ExisteLotePorSku(int pSku)
        {
            return Existe("SELECT 1 FROM loteproduto WHERE lop_sku_IN = @sku LIMIT 1", P("@sku", pSku));
        }
    }
}
