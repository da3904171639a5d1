/*
 * Lists the NCM codes in a grid and opens CadastrarNCM for them. Atualizar reads every NCM, copies
 * it into a table with display headers and binds that table; it runs on load and again after each
 * CadastrarNCM opened through Abrir.
 */
using System.Data;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec.Forms.NCM
{
    /// <summary>Lists the NCM codes and opens CadastrarNCM to add, change or view one.</summary>
    public class Browser_NCM : Form
    {
        DataGridView Grid;

        public Browser_NCM()
        {
            Text = "Configuração NCM";
            // Abrir and Atualizar are handed to MontarTela.Lista, which builds the window and the
            // grid.
            Grid = MontarTela.Lista(this, 700, Abrir, Atualizar, false);
            Load += (s, e) => Atualizar();
        }

        private void Atualizar()
        {
            DataTable dt = new DataTable();
            new AcessoADados.Ncm().RetornarTodosNCM(ref dt);

            DataTable lista = new DataTable();
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("NCM", typeof(string));
            lista.Columns.Add("DESCRIÇÃO", typeof(string));
            lista.Columns.Add("IPI", typeof(double));
            lista.Columns.Add("ATIVO?", typeof(string));
            // The active flag shows SIM only when its text is "1"; any other value, null included,
            // shows NÃO.
            foreach (DataRow dr in dt.Rows)
                lista.Rows.Add(dr["ncm_codigo_IN"], dr["ncm_NCM_VC"], dr["ncm_descricao_VC"], dr["ncm_IPI_DB"],
                    dr["ncm_ativo_BT"].ToString() == "1" ? "SIM" : "NÃO");
            Grid.DataSource = lista;
            Grid.Columns["DESCRIÇÃO"].Width = 350;
        }

        /// <summary>Opens CadastrarNCM for the action and reloads the list when it closes.</summary>
        private void Abrir(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            MontarTela.AbrirCadastro(Grid, pAcao, codigo => new CadastrarNCM { Codigo = codigo, Acao = pAcao });
            Atualizar();
        }
    }
}
