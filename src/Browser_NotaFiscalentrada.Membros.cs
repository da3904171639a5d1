using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec
{
    /// <summary>The entry invoices: import of the suppliers' NF-e XML files of a folder, the list, the return to the supplier.</summary>
    public partial class Browser_NotaFiscalentrada : Form
    {
        public Browser_NotaFiscalentrada()
        {
            InitializeComponent();
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            cmbStatus.Items.AddRange(new object[] { "Todos", "Devolvidas", "Não Devolvidas" });
            cmbStatus.SelectedIndex = 0;
        }

        private void btAtualizar_Click(object sender, EventArgs e)
        {
            DataTable dt = null;
            new notafiscalentrada().RetornarNotas(ref dt, cmbStatus.Text);
            GridPedidos.Rows.Clear();
            GridPedidos.Columns.Clear();
            GridPedidos.AllowUserToAddRows = false;
            GridPedidos.ReadOnly = true;
            GridPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            foreach (string c in new[] { "Código", "Nº NF", "Série", "Emissão", "Fornecedor", "Razão Social", "CNPJ", "Valor", "Itens", "Parcelas", "Natureza da Operação",
                "Chave Eletrônica", "Devolução" })
                GridPedidos.Columns.Add(c, c);
            GridPedidos.Columns["Fornecedor"].Visible = false;
            foreach (DataRow r in dt.Rows)
                GridPedidos.Rows.Add(r["nfe_codigo_IN"], r["nfe_numero_VC"], r["nfe_serie_VC"], r["nfe_emissao_DT"], r["nfe_fornecedor_IN"], r["nfe_razaosocial_VC"],
                    r["nfe_cnpjemitente_VC"], Convert.ToDouble(r["nfe_valornota_DB"]).ToString("C"), r["itens"], r["parcelas"], r["nfe_naturezaoperacao_VC"], r["nfe_chave_VC"],
                    r["devolucao"]);
            HabilitaBotons();
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>A chosen invoice can show its supplier; one not returned yet can be returned.</summary>
        private void HabilitaBotons()
        {
            bool linha = GridPedidos.CurrentRow != null;
            btVisualizarFornecedor.Enabled = linha;
            btGerarDevolucao.Enabled = linha && Convert.ToString(GridPedidos.CurrentRow.Cells["Devolução"].Value) == "0";
        }

        /// <summary>The folder of the XML files, picked from the working folder; "" when cancelled.</summary>
        private string EscolherPasta()
        {
            fdDialogo.SelectedPath = Environment.CurrentDirectory;
            return fdDialogo.ShowDialog() == DialogResult.OK ? fdDialogo.SelectedPath : "";
        }

        /// <summary>Every XML of the folder, of several items each (a file of one item hands the folder to the one-item importer).</summary>
        private void NovaImportacaoXML()
        {
            string pasta = EscolherPasta();
            if (pasta == "") return;
            NovaImportacaoXML_01(pasta);
            btAtualizar_Click(this, EventArgs.Empty);
        }

        /// <summary>Every XML of the folder, of one item each.</summary>
        private void Importacao_1XML()
        {
            string pasta = EscolherPasta();
            if (pasta == "") return;
            NovaImportacaoXML_02(pasta);
            btAtualizar_Click(this, EventArgs.Empty);
        }
    }
}
