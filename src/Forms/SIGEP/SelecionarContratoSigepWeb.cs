/*
 * Fills the base list dialog with the contracts' descriptions, keyed by sig_codigo_IN. Confirmou
 * stays false until Confirmar picks one, and IntCodigoContrato is then that code.
 */
using System.Data;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.SIGEP
{
    /// <summary>Picks the postal contract (posting card) whose label numbers the tracking codes take.</summary>
    public class SelecionarContratoSigepWeb : EscolhaEmLista
    {
        public bool Confirmou { get { return Escolheu; } }
        public int IntCodigoContrato { get { return Escolhido; } }

        /// <summary>
        /// Contratos runs inside the base call, so the table is loaded before the combo is built.
        /// </summary>
        public SelecionarContratoSigepWeb() : base("Cartão de Postagem", Contratos(), "sig_descricao_VC", "sig_codigo_IN", "cmbContrato")
        {
        }

        private static DataTable Contratos()
        {
            DataTable dt = null;
            new AcessoADados.sigep().RetornarContratosParaCombo(ref dt);
            return dt;
        }
    }
}
