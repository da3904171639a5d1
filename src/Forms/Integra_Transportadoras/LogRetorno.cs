using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Principal;

namespace BrasaTec.Forms.Integra_Transportadoras
{
    public partial class LogRetorno : Form
    {
        private int _CodigoRemessa;

        public LogRetorno()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be set before the form is shown; Load reads it once.
        /// </summary>
        public int CodigoRemessa { get => _CodigoRemessa; set => _CodigoRemessa = value; }

        #region "Eventos de form"

        private void LogRetorno_Load(object sender, EventArgs e)
        {
            try
            {
                DataTable Registros = null;

                coleta_totalexpress oColeta = new coleta_totalexpress();

                // Any failure, including no table being returned, is reported to the user and leaves
                // the tree empty.
                oColeta.RetornaLogTransmissao(CodigoRemessa, ref Registros);
                tvRetornos.Nodes.Clear();

                foreach (DataRow dr in Registros.Rows )
                {
                    // Adds one flat node per log row, in the order the rows are returned.
                    tvRetornos.Nodes.Add(dr["ler_retorno_TX"].ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btAbandonar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
