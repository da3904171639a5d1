/*
 * Keeps a local table of the store's SKU reservations. Incluir writes one reservation under its
 * lock id, replacing any earlier row with that lock id. Excluir removes every reservation of a SKU
 * at once, whatever its lock id.
 */
using System;
using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>The store's open reservations of each SKU, as last read from it.</summary>
    class ItensReservaEcommece : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "itensreservaecommerce";
            _CampoPK = "ire_codigo_IN";
        }

        /// <summary>Records a reservation; one read again replaces its earlier row.</summary>
        public void Incluir(string pLockId, int pSKU, double pQuantidade, string pCanal, DateTime pDataReserva, DateTime pDataConfirmacaoMaxima,
            string pDataConfirmacao, string pStatus, string pDataReconhecimento)
        {
            // Deleting by lock id before inserting keeps one row per lock id. A reservation read
            // again overwrites its old values instead of adding a second row. Different lock ids
            // for the same SKU still sit side by side.
            CN.ExecutarQuery("DELETE FROM itensreservaecommerce WHERE ire_lockid_VC = @lock", P("@lock", pLockId));
            // The confirmation and recognition dates go into _VC columns as the text the caller
            // passes. The reservation date and deadline go in as DateTime values.
            CN.ExecutarQuery("INSERT INTO itensreservaecommerce (ire_lockid_VC, ire_sku_IN, ire_quantidade_DB, ire_canal_VC, ire_datareserva_DT, " +
                "ire_dataconfirmacaomaxima_DT, ire_dataconfirmacao_VC, ire_status_VC, ire_datareconhecimento_VC) VALUES (@lock, @sku, @quantidade, @canal, " +
                "@reserva, @maxima, @confirmacao, @status, @reconhecimento)", P("@lock", pLockId), P("@sku", pSKU), P("@quantidade", pQuantidade),
                P("@canal", pCanal), P("@reserva", pDataReserva), P("@maxima", pDataConfirmacaoMaxima), P("@confirmacao", pDataConfirmacao),
                P("@status", pStatus), P("@reconhecimento", pDataReconhecimento));
        }

        /// <summary>Drops the SKU's reservations.</summary>
        public void Excluir(int pSKU)
        {
            CN.ExecutarQuery("DELETE FROM itensreservaecommerce WHERE ire_sku_IN = @sku", P("@sku", pSKU));
        }
    }
}
