using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    /// <summary>
    /// The list part the registries share, as in Browser_Marca: a read-only grid of the records
    /// with Novo, Alterar, Excluir, Visualizar, Atualizar and Sair; each button opens the record's
    /// form with its Acao and the code of the current row, and the list reloads when it closes.
    /// </summary>
    public abstract class BrowserRegistro : Form
    {
        protected DataGridView Grid;
        protected Button btNovo, btAlterar, btExcluir, btVisualizar, btAtualizar, btSair;
        protected StatusStrip statusStrip1;
        protected ToolStripStatusLabel tooUsuario, tooVersao;

        protected BrowserRegistro(string pTitulo)
        {
            Text = pTitulo;
            ClientSize = new Size(820, 520);
            Grid = new DataGridView { Name = "Grid", Location = new Point(6, 50), Size = new Size(808, 440),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            btNovo = Botao("btNovo", "Novo", 6);
            btAlterar = Botao("btAlterar", "Alterar", 96);
            btExcluir = Botao("btExcluir", "Excluir", 186);
            btVisualizar = Botao("btVisualizar", "Visualizar", 276);
            btAtualizar = Botao("btAtualizar", "Atualizar", 366);
            btSair = Botao("btSair", "Sair", 456);
            statusStrip1 = new StatusStrip();
            tooUsuario = new ToolStripStatusLabel();
            tooVersao = new ToolStripStatusLabel();
            statusStrip1.Items.AddRange(new ToolStripItem[] { tooUsuario, tooVersao });
            Controls.Add(Grid);
            Controls.Add(statusStrip1);

            btNovo.Click += btNovo_Click;
            btAlterar.Click += btAlterar_Click;
            btExcluir.Click += btExcluir_Click;
            btVisualizar.Click += btVisualizar_Click;
            btAtualizar.Click += btAtualizar_Click;
            btSair.Click += btSair_Click;
            Grid.DoubleClick += Grid_DoubleClick;
            Load += Browser_Load;
        }

        private Button Botao(string pNome, string pTexto, int pX)
        {
            Button b = new Button { Name = pNome, Text = pTexto, Location = new Point(pX, 10), Size = new Size(84, 30) };
            Controls.Add(b);
            return b;
        }

        /// <summary>The records shown; the first column must be the code.</summary>
        protected abstract DataTable Registros();

        /// <summary>The record's form, set up for the Acao and code.</summary>
        protected abstract Form Cadastro(Util_Ambiente.Enu_AcaoForm pAcao, int pCodigo);

        private void Browser_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            Atualizar();
        }

        protected void Atualizar()
        {
            Grid.DataSource = Registros();
        }

        /// <summary>The code of the current row, or 0 (with its warning) when none.</summary>
        protected int CodigoSelecionado()
        {
            if (Grid.SelectedCells.Count == 0 || Grid.CurrentRow == null)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            return int.Parse(Grid.CurrentRow.Cells[0].Value.ToString());
        }

        private void Abrir(Util_Ambiente.Enu_AcaoForm pAcao, int pCodigo)
        {
            Form frm = Cadastro(pAcao, pCodigo);
            frm.FormClosed += (s, e) => { if (!IsDisposed) Atualizar(); };
            frm.Show();
        }

        private void AbrirSelecionado(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            int codigo = CodigoSelecionado();
            if (codigo > 0) Abrir(pAcao, codigo);
        }

        protected virtual void btNovo_Click(object sender, EventArgs e) { Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo, 0); }
        protected virtual void btAlterar_Click(object sender, EventArgs e) { AbrirSelecionado(Util_Ambiente.Enu_AcaoForm.Acao_Alterar); }
        protected void btExcluir_Click(object sender, EventArgs e) { AbrirSelecionado(Util_Ambiente.Enu_AcaoForm.Acao_Excluir); }
        protected void btVisualizar_Click(object sender, EventArgs e) { AbrirSelecionado(Util_Ambiente.Enu_AcaoForm.Acao_Visualizar); }
        protected void btAtualizar_Click(object sender, EventArgs e) { Atualizar(); }
        protected void btSair_Click(object sender, EventArgs e) { Close(); }
        protected virtual void Grid_DoubleClick(object sender, EventArgs e) { btAlterar_Click(sender, e); }
    }
}
