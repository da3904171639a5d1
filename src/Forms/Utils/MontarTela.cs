using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Utils
{
    /// <summary>Builds the plain controls the basic registry screens share.</summary>
    static class MontarTela
    {
        /// <summary>Size, place and colour of a plain registry window.</summary>
        public static void Janela(Form pForm, int pLargura, int pAltura)
        {
            pForm.ClientSize = new Size(pLargura, pAltura);
            pForm.StartPosition = FormStartPosition.CenterScreen;
            pForm.BackColor = Color.White;
        }

        /// <summary>A record window with Salvar and Abandonar; returns the Salvar button.</summary>
        public static Button JanelaDeCadastro(Form pForm, EventHandler pSalvar)
        {
            Janela(pForm, 420, 150);
            Botao(pForm, "Abandonar", 1, (s, e) => pForm.Close());
            return Botao(pForm, "Salvar", 0, pSalvar);
        }

        /// <summary>
        /// A list window: the buttons Novo, Alterar, [Excluir,] Visualizar, Atualizar and Sair over a
        /// grid whose double-click is Alterar. pAbrir opens the record form for an action.
        /// </summary>
        public static DataGridView Lista(Form pForm, int pLargura, Action<Util_Ambiente.Enu_AcaoForm> pAbrir, Action pAtualizar, bool pComExcluir)
        {
            Janela(pForm, pLargura, 450);
            int ordem = 0;
            Botao(pForm, "Novo", ordem++, (s, e) => pAbrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo));
            Botao(pForm, "Alterar", ordem++, (s, e) => pAbrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar));
            if (pComExcluir) Botao(pForm, "Excluir", ordem++, (s, e) => pAbrir(Util_Ambiente.Enu_AcaoForm.Acao_Excluir));
            Botao(pForm, "Visualizar", ordem++, (s, e) => pAbrir(Util_Ambiente.Enu_AcaoForm.Acao_Visualizar));
            Botao(pForm, "Atualizar", ordem++, (s, e) => pAtualizar());
            Botao(pForm, "Sair", ordem, (s, e) => pForm.Close());
            DataGridView grid = Grade(pForm, 45);
            grid.DoubleClick += (s, e) => pAbrir(Util_Ambiente.Enu_AcaoForm.Acao_Alterar);
            return grid;
        }

        /// <summary>
        /// Opens, modally, the record form pCriar makes for the code of the selected row (0 for
        /// Novo); with no row selected it only warns.
        /// </summary>
        public static void AbrirCadastro(DataGridView pGrid, Util_Ambiente.Enu_AcaoForm pAcao, Func<int, Form> pCriar)
        {
            int codigo = 0;
            if (pAcao != Util_Ambiente.Enu_AcaoForm.Acao_Novo)
            {
                codigo = CodigoSelecionado(pGrid, "CODIGO");
                if (codigo == 0) return;
            }
            pCriar(codigo).ShowDialog();
        }

        /// <summary>A button in the top bar of the form, at position pOrdem from the left.</summary>
        public static Button Botao(Control pPai, string pTexto, int pOrdem, EventHandler pClique)
        {
            Button bt = new Button { Text = pTexto, Location = new Point(7 + pOrdem * 85, 8), Size = new Size(80, 28) };
            bt.Click += pClique;
            pPai.Controls.Add(bt);
            return bt;
        }

        /// <summary>A read-only, whole-row grid filling the form below the top bar.</summary>
        public static DataGridView Grade(Control pPai, int pTopo)
        {
            DataGridView grid = new DataGridView
            {
                Location = new Point(7, pTopo),
                Size = new Size(pPai.ClientSize.Width - 14, pPai.ClientSize.Height - pTopo - 7),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White
            };
            pPai.Controls.Add(grid);
            return grid;
        }

        /// <summary>A label and its text box, one below the other, at the given place.</summary>
        public static TextBox Campo(Control pPai, string pRotulo, int pX, int pY, int pLargura)
        {
            pPai.Controls.Add(new Label { Text = pRotulo, Location = new Point(pX, pY), AutoSize = true });
            TextBox txt = new TextBox { Location = new Point(pX, pY + 16), Width = pLargura };
            pPai.Controls.Add(txt);
            return txt;
        }

        /// <summary>The code in the column pColuna of the current row, or 0 (with the warning) when none is selected.</summary>
        private static int CodigoSelecionado(DataGridView pGrid, string pColuna)
        {
            if (pGrid.CurrentRow == null)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            return Convert.ToInt32(pGrid.CurrentRow.Cells[pColuna].Value);
        }

        /// <summary>The title of a record form for the action it was opened with.</summary>
        public static string Titulo(Util_Ambiente.Enu_AcaoForm pAcao, string pNome)
        {
            switch (pAcao)
            {
                case Util_Ambiente.Enu_AcaoForm.Acao_Novo: return "Incluir " + pNome;
                case Util_Ambiente.Enu_AcaoForm.Acao_Alterar: return "Alterar " + pNome;
                case Util_Ambiente.Enu_AcaoForm.Acao_Excluir: return "Excluir " + pNome;
                default: return "Visualizar " + pNome;
            }
        }
    }
}
