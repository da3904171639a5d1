using System.Data;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    /// <summary>Picks one of the active carriers (CodigoTransportadora) for the invoices or labels.</summary>
    public class TransportadoraNFe : EscolhaEmLista
    {
        public bool Confirmou1 { get { return Escolheu; } }
        public int CodigoTransportadora { get { return Escolhido; } }

        public TransportadoraNFe() : base("Transportadora", Transportadoras(), "tra_razaosocial_VC", "tra_codigo_IN", "cmbTransportadora")
        {
        }

        private static DataTable Transportadoras()
        {
            DataTable dt = null;
            new AcessoADados.Transportadora().RetornarTodastransportadorasAtivas(ref dt);
            return dt;
        }
    }
}
