/*
 * Lets a user exchange a set of cheques, marked in a grid supplied by the caller, for cash, new
 * cheques or both, and then records the settlement. On Load the marked rows are copied into
 * GridCheques and their net values are summed into _dblValorTotalChequesTroca, the target. Each
 * new cheque comes back from the CadastrarCheque dialog, is read from the cheque store by its code
 * and is listed in GridChequesIncluidos. CalculaTotal turns the cash box and the new cheques' net
 * values into the totals, the balance and txtValorCheque, which btSalvar checks against the target
 * to the cent before it settles, annotates and posts everything inside one cheque transaction and
 * sets Confirmou. If the user closes the form without that flag, every listed new cheque is
 * deleted again, so GridViewCheque and CodigoCliente must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using static BrasaTec.Util_Ambiente;

namespace BrasaTec
{
    public partial class TrocarCheque : Form
    {
        #region Variáveis Públicas e Privadas

        /// <summary>
        /// Icons for columns 0 and 1 of both grids. The CellFormatting handlers read these fields
        /// each time a cell paints, so whichever of CriarGrid and CriarGridNovosCheques assigned a
        /// field last supplies its image.
        /// </summary>
        private Bitmap noprazo = null;
        private Bitmap vencido = null;
        private Bitmap aberto = null;
        private Bitmap baixado = null;
        private Bitmap transferido = null;
        private Bitmap devolvido = null;
        private Bitmap troca = null;
        private Bitmap QuadradoAzul = null;
        private Bitmap QuadradoAmarelo = null;

        private Global _global = new Global();

        /// <summary>
        /// Target amount: the sum of the net values (cell 14) of the cheques marked in
        /// GridViewCheque, added up by carregacheque during Load. CalculaTotal and btSalvar measure
        /// cash plus new cheques against it.
        /// </summary>
        private double _dblValorTotalChequesTroca = 0;

        private Enu_AcaoForm _EnuAcao;

        public Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }


        /// <summary>
        /// Source grid from the caller, which must be set before Load. carregacheque reads its
        /// cells by position, so each row needs at least 27 cells in the column order of
        /// GridCheques, with a Boolean-parsable mark in cell 3 and currency text in cell 14.
        /// </summary>
        public DataGridView _GridViewCheque;

        public DataGridView GridViewCheque
        {
            get { return _GridViewCheque; }
            set { _GridViewCheque = value; }
        }

        /// <summary>
        /// Client code handed to the CadastrarCheque dialog for each new cheque and to the
        /// Financeiro calls in btSalvar.
        /// </summary>
        public int _CodigoCliente;

        public int CodigoCliente
        {
            get { return _CodigoCliente; }
            set { _CodigoCliente = value; }
        }

        /// <summary>
        /// Set true by btSalvar only after ConfirmarTransacao; TrocarCheque_FormClosed reads it to
        /// decide whether the new cheques must be deleted, and the caller can read it once the
        /// dialog has closed.
        /// </summary>
        public bool _blnConfirmou;

        public bool Confirmou
        {
            get { return _blnConfirmou; }
            set { _blnConfirmou = value; }
        }

        #endregion


        #region Loadings

        public TrocarCheque()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: CriarGrid loads the icons, copies the marked cheques and computes the
        /// target, and only then does CriarGridNovosCheques replace six of the icon fields and
        /// build the second grid.
        /// </summary>
        private void TrocarCheque_Load(object sender, EventArgs e)
        {
            // Fills cmbBanco; btSalvar rejects a selected value of "0" as no bank chosen.
            new UtilForms().PreencherComboBanco(ref cmbBanco, true, 0);

            CriarGrid();
            CriarGridNovosCheques();

            // The date later passed to Compensar defaults to today, replacing the fixed value set
            // in the designer.
            dtDataBaixa.Value = DateTime.Today.Date;

            // tooUsuario.Text is reused later as the user name in the history notes and in the
            // Financeiro calls.
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
        }

        #endregion

        #region Propriedades da Grade

        private void TrocarCheque_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Swaps code strings for icons at display time only: the cell Value keeps the code, which
        /// also becomes the tooltip. Column 0 maps "0" to aberto, "1" to baixado, "2" to
        /// transferido, "3" to devolvido and "4" to troca; column 1 maps "0" to noprazo and "1" to
        /// vencido. Any other string, or a value that is not a string, is shown unchanged.
        /// </summary>
        private void GridCheques_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string valor = e.Value as string;
                if (valor != null)
                {
                    // The tooltip keeps the raw code, so hovering shows the number behind the
                    // icon.
                    DataGridViewCell cell = GridCheques[e.ColumnIndex, e.RowIndex];
                    cell.ToolTipText = valor;

                    switch (valor)
                    {
                        case "1":
                            e.Value = baixado;
                            break;
                        case "0":
                            e.Value = aberto;
                            break;
                        case "2":
                            e.Value = transferido;
                            break;
                        case "3":
                            e.Value = devolvido;
                            break;
                        case "4":
                            e.Value = troca;
                            break;
                    }
                }
            }

            if (e.ColumnIndex == 1)
            {
                string valor = e.Value as string;
                if (valor != null)
                {
                    DataGridViewCell cell = GridCheques[e.ColumnIndex, e.RowIndex];
                    cell.ToolTipText = valor;

                    switch (valor)
                    {
                        case "0":
                            e.Value = noprazo;
                            break;
                        case "1":
                            e.Value = vencido;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the 27-column grid of cheques being exchanged, fills it from GridViewCheque, then
        /// makes it read-only and hooks the formatter. The column order must match the source grid,
        /// because carregacheque copies cells by index and btSalvar later reads cells 5 to 10 and
        /// 15 of these rows.
        /// </summary>
        private void CriarGrid()
        {
            // Limpa a Grid.
            this.GridCheques.Columns.Clear();

            // If a resource fails to load, the message is shown and the method carries on, leaving
            // the icon fields not yet assigned at their previous values.
            try
            {
                aberto = new Bitmap(Properties.Resources.tituloaberto);
                baixado = new Bitmap(Properties.Resources.titulobaixado);
                transferido = new Bitmap(Properties.Resources.Transferir);
                devolvido = new Bitmap(Properties.Resources.bolavermelha);
                troca = new Bitmap(Properties.Resources.troca_pequeno);
                vencido = new Bitmap(Properties.Resources.triangulovermelho);
                noprazo = new Bitmap(Properties.Resources.trianguloverde);

                QuadradoAmarelo = new Bitmap(Properties.Resources.quadradoamarelo);
                QuadradoAzul = new Bitmap(Properties.Resources.quadradoazul);

            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            this.GridCheques.AllowUserToAddRows = false;


            // Columns 0 to 2 are image columns fed with status codes that the formatter turns into
            // icons; column 3 is a check box that receives the source grid's Boolean mark.
            this.GridCheques.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewImageColumn(),                    //0
                new DataGridViewImageColumn(),                    //1
                new DataGridViewImageColumn(),                    //2
                new DataGridViewCheckBoxColumn(),                 //3
                new DataGridViewTextBoxColumn(),                  //4
                new DataGridViewTextBoxColumn(),                  //5
                new DataGridViewTextBoxColumn(),                  //6
                new DataGridViewTextBoxColumn(),                  //7
                new DataGridViewTextBoxColumn(),                  //8
                new DataGridViewTextBoxColumn(),                  //9
                new DataGridViewTextBoxColumn(),                  //10
                new DataGridViewTextBoxColumn(),                  //11
                new DataGridViewTextBoxColumn(),                  //12
                new DataGridViewTextBoxColumn(),                  //13
                new DataGridViewTextBoxColumn(),                  //14
                new DataGridViewTextBoxColumn(),                  //15
                new DataGridViewTextBoxColumn(),                  //16
                new DataGridViewTextBoxColumn(),                  //17
                new DataGridViewTextBoxColumn(),                  //18
                new DataGridViewTextBoxColumn(),                  //19
                new DataGridViewTextBoxColumn(),                  //20
                new DataGridViewTextBoxColumn(),                  //21
                new DataGridViewTextBoxColumn(),                  //22
                new DataGridViewTextBoxColumn(),                  //23
                new DataGridViewTextBoxColumn(),                  //24
                new DataGridViewTextBoxColumn(),                  //25
                new DataGridViewTextBoxColumn()                   //26
            });

            // Ajustar o tamanho das colunas(horizontal).
            this.GridCheques.Columns[0].Width = 30;
            this.GridCheques.Columns[1].Width = 30;
            this.GridCheques.Columns[2].Width = 30;
            this.GridCheques.Columns[3].Width = 20;
            this.GridCheques.Columns[4].Width = 60;
            this.GridCheques.Columns[5].Width = 50;
            this.GridCheques.Columns[6].Width = 80;
            this.GridCheques.Columns[7].Width = 80;
            this.GridCheques.Columns[8].Width = 80;
            this.GridCheques.Columns[9].Width = 80;
            this.GridCheques.Columns[10].Width = 80;
            this.GridCheques.Columns[11].Width = 90;
            this.GridCheques.Columns[12].Width = 80;
            this.GridCheques.Columns[13].Width = 100;
            this.GridCheques.Columns[14].Width = 100;
            this.GridCheques.Columns[15].Width = 80;
            this.GridCheques.Columns[16].Width = 80;
            this.GridCheques.Columns[17].Width = 80;
            this.GridCheques.Columns[18].Width = 180;
            this.GridCheques.Columns[19].Width = 80;
            this.GridCheques.Columns[20].Width = 80;
            this.GridCheques.Columns[21].Width = 180;
            this.GridCheques.Columns[22].Width = 180;
            this.GridCheques.Columns[23].Width = 100;
            this.GridCheques.Columns[24].Width = 100;
            this.GridCheques.Columns[25].Width = 250;
            this.GridCheques.Columns[26].Width = 250;

            // Cabeçalho.
            this.GridCheques.Columns[0].Name = "";
            this.GridCheques.Columns[1].Name = "";
            this.GridCheques.Columns[2].Name = "";
            this.GridCheques.Columns[3].Name = "";
            this.GridCheques.Columns[4].Name = "Próprio?";
            this.GridCheques.Columns[5].Name = "Código";
            this.GridCheques.Columns[6].Name = "Banco";
            this.GridCheques.Columns[7].Name = "Agência";
            this.GridCheques.Columns[8].Name = "Conta";
            this.GridCheques.Columns[9].Name = "Numero";
            this.GridCheques.Columns[10].Name = "Valor";
            this.GridCheques.Columns[11].Name = "Dias venc.";
            this.GridCheques.Columns[12].Name = "Juros";
            this.GridCheques.Columns[13].Name = "Valor Juros";
            this.GridCheques.Columns[14].Name = "Valor Líquido";
            this.GridCheques.Columns[15].Name = "Vencimento";
            this.GridCheques.Columns[16].Name = "Bom Para";
            this.GridCheques.Columns[17].Name = "Cliente";
            this.GridCheques.Columns[18].Name = "Nome Cliente\\Empresa";
            this.GridCheques.Columns[19].Name = "Compensado";
            this.GridCheques.Columns[20].Name = "Emissao";
            this.GridCheques.Columns[21].Name = "Obs.";
            this.GridCheques.Columns[22].Name = "BancoCompensar";
            this.GridCheques.Columns[23].Name = "Nominal";
            this.GridCheques.Columns[24].Name = "Fornecedor";
            this.GridCheques.Columns[25].Name = "Nome Fornecedor Transferência Cheque";
            this.GridCheques.Columns[26].Name = "Trocado";
            this.GridCheques.Columns[26].Visible = false;

            // Ocultar Colunas.
            this.GridCheques.Columns[4].Visible = false;
            this.GridCheques.Columns[15].Visible = false;
            this.GridCheques.Columns[21].Visible = false;

            // Carregar conteúdo nas celulas da grade.
            this.carregacheque();

            // Proibir edição
            this.GridCheques.ReadOnly = true;
            this.GridCheques.AllowUserToAddRows = false;
            this.GridCheques.AllowUserToDeleteRows = false;
            this.GridCheques.Visible = true;
            this.GridCheques.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The handler is attached each time CriarGrid runs; Load calls it once.
            this.GridCheques.CellFormatting += new DataGridViewCellFormattingEventHandler(GridCheques_CellFormatting);

            // Inserir o objeto DataGridView no Form.
            this.Controls.Add(this.GridCheques);
        }

        /// <summary>
        /// Copies every row of GridViewCheque whose cell 3 parses as true into GridCheques, all 27
        /// cells in order, and adds that row's net value to _dblValorTotalChequesTroca. Any failure
        /// (a null source, a missing cell, an unparsable mark or amount) ends the loop, shows the
        /// message and keeps the rows and total gathered up to that point.
        /// </summary>
        private void carregacheque()
        {
            try
            {
                double totalreceber = 0; int qtde = 0;

                foreach (DataGridViewRow item in _GridViewCheque.Rows)
                {
                    // Boolean.Parse accepts only "True" or "False" in any letter case; a null
                    // Value throws before that, at ToString.
                    if (Boolean.Parse(item.Cells[3].Value.ToString()))
                    {
                        GridCheques.Rows.Add(item.Cells[0].Value,
                                         item.Cells[1].Value,
                                         item.Cells[2].Value,
                                         item.Cells[3].Value,
                                         item.Cells[4].Value,
                                         item.Cells[5].Value,
                                         item.Cells[6].Value,
                                         item.Cells[7].Value,
                                         item.Cells[8].Value,
                                         item.Cells[9].Value,
                                         item.Cells[10].Value,
                                         item.Cells[11].Value,
                                         item.Cells[12].Value,
                                         item.Cells[13].Value,
                                         item.Cells[14].Value,
                                         item.Cells[15].Value,
                                         item.Cells[16].Value,
                                         item.Cells[17].Value,
                                         item.Cells[18].Value,
                                         item.Cells[19].Value,
                                         item.Cells[20].Value,
                                         item.Cells[21].Value,
                                         item.Cells[22].Value,
                                         item.Cells[23].Value,
                                         item.Cells[24].Value,
                                         item.Cells[25].Value,
                                         item.Cells[26].Value);

                        // Cell 14 (Valor Líquido) holds currency text. For example, "R$ 1.234,50"
                        // becomes " 1.234,50" after the replace, and double.Parse reads that as
                        // 1234.5 when the current culture uses comma decimals and dot grouping.
                        // Text in any other layout throws.
                        _dblValorTotalChequesTroca = _dblValorTotalChequesTroca + double.Parse(item.Cells[14].Value.ToString().Replace("R$", ""));
                        qtde++;
                    }
                }

                // Formatted with the current culture's currency pattern, e.g. 1234.5 shows as "R$
                // 1.234,50" under pt-BR.
                lblValorTotal.Text = "Total de líquido cheques incluídos : " + String.Format("{0:C}", _dblValorTotalChequesTroca);

            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        /// <summary>
        /// Opens CadastrarCheque in exchange mode for this client. If the dialog confirms, the
        /// cheque is read back by the returned code and appended as a row that matches the 11
        /// columns built by CriarGridNovosCheques. The totals are recomputed whether or not a
        /// cheque was added.
        /// </summary>
        private void btAdiconar_Click(object sender, EventArgs e)
        {
            double totalreceber = 0; int qtde = 0;

            CadastrarCheque fChequeForm = new CadastrarCheque();

            fChequeForm.Cliente = _CodigoCliente;
            fChequeForm.TrocaCheque = true;
            fChequeForm.ShowDialog();
            
            if (fChequeForm.Confirmou)
            {
                DataRow rowCheque = null;
                cheque CadCheque = new cheque();

                // rowCheque is filled through the ref parameter from the cheque code the dialog
                // returned.
                CadCheque.RetornarParcelaChequePorCodigo(fChequeForm.Codigo, ref rowCheque);
                
                String TransferidoDevolvido, vencido, bomPara;

                // Status code for column 0, tested in order: devolvido_BT of "1" gives "3";
                // otherwise any Transferido other than "0" gives "2"; otherwise a true
                // che_compensado_BT gives "1"; otherwise "0". A cheque that is both returned and
                // transferred therefore shows "3".
                if (rowCheque["devolvido_BT"].ToString() == "1")
                    TransferidoDevolvido = "3";
                else if (rowCheque["Transferido"].ToString()!="0")
                    TransferidoDevolvido="2";
                else if (Boolean.Parse(rowCheque["che_compensado_BT"].ToString()))
                    TransferidoDevolvido = "1";
                else
                    TransferidoDevolvido = "0";

                // Only a vencido of exactly 1 marks the cheque as overdue; Int32.Parse throws on
                // text that is not an integer.
                if (Int32.Parse(rowCheque["vencido"].ToString()) == 1)
                    vencido = "1";
                else
                    vencido = "0";
          
                bomPara = rowCheque["datacompensado_DT"].ToString();

                // Value and net value are stored as currency text, and CalculaTotal parses column
                // 9 back, so under pt-BR 250.5 is shown as "R$ 250,50" and read again as 250.5.
                // Column 3 holds the code that is later used for deletion and for the history
                // notes.
                GridChequesIncluidos.Rows.Add(TransferidoDevolvido, 
                                              vencido,
                                              rowCheque["che_proprio_BT"].ToString()=="True" ? "Sim" : "Não",
                                              rowCheque["che_codigo_IN"],
                                              rowCheque["che_banco_VC"],
                                              rowCheque["che_agencia_VC"],
                                              rowCheque["che_conta_VC"],
                                              rowCheque["che_numero_VC"],
                                              String.Format("{0:C}",rowCheque["che_valor_DB"]),
                                              String.Format("{0:C}",rowCheque["che_valorliquido_DB"]),
                                              DateTime.Parse(rowCheque["che_vencimento_DT"].ToString()));

                totalreceber += Double.Parse(rowCheque["che_valorliquido_DB"].ToString());
                qtde++;
            }

           CalculaTotal();
        }

        /// <summary>
        /// Recomputes the display from the new-cheque grid and the cash box, then writes the
        /// combined total, the balance left against the target and the cheque-only total. Example:
        /// with a target of 500, cash "R$ 100,00" and one new cheque of "R$ 250,50", the total is
        /// R$ 350,50, the balance is R$ 149,50 and txtValorCheque becomes "R$ 250,50". The balance
        /// turns negative when more is given than is owed.
        /// </summary>
        private void CalculaTotal()
        {
            double totalChequesIncluidos=0, valorDinheiro=0;

            foreach (DataGridViewRow item in GridChequesIncluidos.Rows)
            {
                // Strips "R$" and parses the rest with the current culture; a row with a null cell
                // 9 throws.
                totalChequesIncluidos = totalChequesIncluidos + double.Parse(item.Cells[9].Value.ToString().Replace("R$",""));
            }

            // Cash counts only when the text left after removing "R$" is non-empty and parses as
            // positive; text that is not a number throws FormatException.
            if (txtValorDinheiro.Text.Replace("R$", "") != "")
            {
                if (double.Parse(txtValorDinheiro.Text.Replace("R$", "")) > 0)
                {
                    valorDinheiro = double.Parse(txtValorDinheiro.Text.Replace("R$", ""));
                }
            }

            lblTotalChequeIncluido.Text = "Total de Cheques Incluídos : " + (valorDinheiro + totalChequesIncluidos).ToString("C");
            lblSaldoDevedor.Text = (_dblValorTotalChequesTroca - (valorDinheiro + totalChequesIncluidos)).ToString("C");

            // btSalvar reads the cheque part back from this box, so the box is current only after
            // CalculaTotal has run.
            txtValorCheque.Text = totalChequesIncluidos.ToString("C");
        }

        /// <summary>
        /// Recomputes the totals and validates them. Then, inside one cheque transaction, it
        /// settles each exchanged cheque, writes history notes on both sides and posts the cash
        /// part through Financeiro, commits, sets the flag and closes. Any exception cancels the
        /// transaction and keeps the form open.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Filled below with readable lists of both sides, which go into each other's
                // history notes.
                String idChequesTrocados = ""; String idChequesIncluidos = "";

                CalculaTotal();
                // An empty cash box counts as zero, as it does in CalculaTotal.
                if (txtValorDinheiro.Text.Replace("R$", "") == "") txtValorDinheiro.Text = "R$ 0,00";

                #region Validação

                // A selected value of "0" means no bank; a null SelectedValue throws and is
                // handled by the catch below.
                if (cmbBanco.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show("Informe o Banco.", "Informe o banco", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    cmbBanco.Focus();
                    return;
                }

                // This check and the next one together accept only a match to the cent between
                // cash plus cheques and the target.
                if (Math.Round(double.Parse(txtValorDinheiro.Text.Replace("R$", "")) + double.Parse(txtValorCheque.Text.Replace("R$", "")), 2) < Math.Round(_dblValorTotalChequesTroca, 2))
                {
                    MessageBox.Show("Divergencia de valores. " +
                                    "Valor para troca: Valor troca: " + string.Format("{0:C}", _dblValorTotalChequesTroca) +
                                    " Valor trocado: " +
                                    string.Format("{0:C}", double.Parse(txtValorDinheiro.Text.Replace("R$", ""))
                                    + double.Parse(txtValorCheque.Text.Replace("R$", ""))) +
                                    "Verifique.",
                                    "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Rounding both sides to cents absorbs floating-point noise: a target built as 0.1
                // + 0.2 is 0.30000000000000004, which rounds to 0.30 and so matches cash of "R$
                // 0,30".
                if (Math.Round(double.Parse(txtValorDinheiro.Text.Replace("R$", "")) + double.Parse(txtValorCheque.Text.Replace("R$", "")), 2) > Math.Round(_dblValorTotalChequesTroca, 2))
                {
                    MessageBox.Show("Divergencia de valores. " +
                                    "Valor para troca: Valor troca: " + string.Format("{0:C}", _dblValorTotalChequesTroca) +
                                    " Valor trocado: " +
                                    string.Format("{0:C}", double.Parse(txtValorDinheiro.Text.Replace("R$", ""))
                                    + double.Parse(txtValorCheque.Text.Replace("R$", ""))) +
                                    "Verifique.",
                                    "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The cheque part is the grid sum that CalculaTotal wrote at the top of this
                // method; a positive cheque amount with no listed rows is refused.
                if (double.Parse(txtValorCheque.Text.Replace("R$", "")) > 0)
                {
                    if (GridChequesIncluidos.Rows.Count == 0)
                    {
                        MessageBox.Show("Informe os cheques para troca.", "Informe os cheques", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                #endregion

                // Each exchanged cheque contributes bank, agency, account, number, value and the
                // hidden due date from column 15, and each new cheque the same fields from columns
                // 4 to 7, its net value (column 9) and its due date (column 10). Every entry ends
                // with a blank line. A null cell throws here, before the transaction begins.
                foreach (DataGridViewRow item in GridCheques.Rows)
                {
                    idChequesTrocados = idChequesTrocados + "Banco: " + item.Cells[6].Value.ToString() + " Agência: " + item.Cells[7].Value.ToString() + " Conta: " + item.Cells[8].Value.ToString() + " Número: " + item.Cells[9].Value.ToString() + " Valor: " + item.Cells[10].Value.ToString() + " Vencimento: " + item.Cells[15].Value.ToString() + Environment.NewLine + Environment.NewLine;
                }

                foreach (DataGridViewRow item in GridChequesIncluidos.Rows)
                {
                    idChequesIncluidos = idChequesIncluidos + "Banco: " + item.Cells[4].Value.ToString() + " Agência: " + item.Cells[5].Value.ToString() + " Conta: " + item.Cells[6].Value.ToString() + " Número: " + item.Cells[7].Value.ToString() + " Valor: " + item.Cells[9].Value.ToString() + " Vencimento: " + item.Cells[10].Value.ToString() + Environment.NewLine + Environment.NewLine;
                }

                #region Baixa Cheque

                // Begins the transaction that ends either with ConfirmarTransacao below or with
                // CancelarTransacao in the catch; every step calls a new cheque object.
                new cheque().IniciarTransacao();

                foreach (DataGridViewRow dr in GridCheques.Rows)
                {
                    // Settles each exchanged cheque by its code in column 5 on the date chosen in
                    // dtDataBaixa.
                    new cheque().Compensar(Int32.Parse(dr.Cells[5].Value.ToString()), dtDataBaixa.Value.Date, "", "", true);
                }

                #region Histórico - Dinheiro

                // Chooses the note text by how the amount was paid, and a cash amount of zero
                // always takes this first branch. New cheques get their note as the second
                // argument of AlterarDetalhes and exchanged cheques as the third.
                if (double.Parse(txtValorDinheiro.Text.Replace("R$", "")) == 0)
                {
                    //Apenas cheque.
                    foreach (DataGridViewRow item in GridChequesIncluidos.Rows)
                    {
                        new cheque().AlterarDetalhes(Int32.Parse(item.Cells[3].Value.ToString()), "Cheque(s) gerado(s) via troca: " + idChequesTrocados + " . Usuário: " + tooUsuario.Text, "");
                    }

                    foreach (DataGridViewRow item in GridCheques.Rows)
                    {
                        new cheque().AlterarDetalhes(Int32.Parse(item.Cells[5].Value.ToString()), "",
                        "Baixa realizada via troca de cheque(s): " + idChequesIncluidos + " . Usuário: " + tooUsuario.Text);
                    }
                }
                else if (double.Parse(txtValorDinheiro.Text.Replace("R$", "")) > 0 && double.Parse(txtValorCheque.Text.Replace("R$", "")) == 0)
                {
                    //Apenas dinheiro.
                    foreach (DataGridViewRow item in GridCheques.Rows)
                    {
                        new cheque().AlterarDetalhes(Int32.Parse(item.Cells[5].Value.ToString()), "",
                        "Baixa realizada via pagamento em dinheiro: " + txtValorDinheiro.Text + " . Usuário: " + tooUsuario.Text);
                    }
                }
                else if (double.Parse(txtValorDinheiro.Text.Replace("R$", "")) > 0 && double.Parse(txtValorCheque.Text.Replace("R$", "")) > 0)
                {
                    //Cheque e Dinheiro.
                    foreach (DataGridViewRow item in GridChequesIncluidos.Rows)
                    {
                        new cheque().AlterarDetalhes(Int32.Parse(item.Cells[3].Value.ToString()), "Cheque(s) gerado(s) via troca: " + idChequesTrocados + " . Usuário: " + tooUsuario.Text, "");
                    }

                    foreach (DataGridViewRow item in GridCheques.Rows)
                    {
                        new cheque().AlterarDetalhes(Int32.Parse(item.Cells[5].Value.ToString()), "",
                        "Baixa realizada via troca de cheque(s): " + idChequesIncluidos + " e via pagamento em dinheiro: " + txtValorDinheiro.Text + " . Usuário: " + tooUsuario.Text);
                    }
                }
                #endregion

                #endregion


                #region Baixa Financeiro

                // Codigo is filled by Incluir through its ref parameter and then passed to
                // IncluirParcela and BaixarParcela, so the three calls must stay in this order.
                // They run on every save, including one with a cash amount of zero.
                int Codigo = 0, CodigoParcela = 0;

                Financeiro FACR_Atual = new Financeiro();

                // The cash amount is parsed after removing "R$" and then any leftover "R" or "$",
                // e.g. "R$ 100,00" becomes " 100,00", which reads as 100 under pt-BR. The bank
                // comes from cmbBanco and the client from CodigoCliente.
                FACR_Atual.Incluir("TROCA-CHEQUE", double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                                   Int32.Parse(cmbBanco.SelectedValue.ToString()), 1, 1, _CodigoCliente, "Título gerado via troca de cheque(s): ", true, 0, 0,
                                   tooUsuario.Text, System.DateTime.Today.Date, 0, "", "", ref Codigo, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);

                FACR_Atual.IncluirParcela(Codigo, double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                                          System.DateTime.Today.Date, 1, 0, 1, ref CodigoParcela, false, "", 1, double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), 0, 0, 0, 0, 0);

                FACR_Atual.BaixarParcela(Codigo, "TROCA-CHEQUE", 1,
                                         Int32.Parse(cmbBanco.SelectedValue.ToString()),
                                          double.Parse(txtValorDinheiro.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                                         1, "", System.DateTime.Today.Date, _CodigoCliente,
                                          tooUsuario.Text, "", "", true, "", "", 0, 0, 0, 0, 0, false, 0, 0, 0, 0, 0, true, 0, true, 0);


                #endregion

                // Commits the cheque settlements and the history notes together; the flag below is
                // set only after this call has returned.
                new cheque().ConfirmarTransacao();

                // Set once the commit succeeded and before Close() below. Otherwise FormClosed
                // would delete the cheques that were just recorded as part of the exchange.
                _blnConfirmou = true;

                MessageBox.Show("Operação realizada com sucesso.", "Troca de Cheques", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception Erro)
            {
                // Also reached when a step before IniciarTransacao fails, such as an unparsable
                // amount in the checks above; the message shows the exception text.
                new cheque().CancelarTransacao();

                MessageBox.Show(Erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        #region Grade Cheques Incluido

        /// <summary>
        /// Same icon mapping as GridCheques_CellFormatting, but column 0 has no "4" case, and the
        /// codes come from btAdiconar.
        /// </summary>
        private void GridChequesIncluidos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string valor = e.Value as string;
                if (valor != null)
                {
                    DataGridViewCell cell = GridChequesIncluidos[e.ColumnIndex, e.RowIndex];
                    cell.ToolTipText = valor;

                    switch (valor)
                    {
                        case "1":
                            e.Value = baixado;
                            break;
                        case "0":
                            e.Value = aberto;
                            break;
                        case "2":
                            e.Value = transferido;
                            break;
                        case "3":
                            e.Value = devolvido;
                            break;
                    }
                }
            }

            if (e.ColumnIndex == 1)
            {
                string valor = e.Value as string;
                if (valor != null)
                {
                    DataGridViewCell cell = GridChequesIncluidos[e.ColumnIndex, e.RowIndex];
                    cell.ToolTipText = valor;

                    switch (valor)
                    {
                        case "0":
                            e.Value = noprazo;
                            break;
                        case "1":
                            e.Value = vencido;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the 11-column grid of new cheques. btAdiconar adds rows in this column order,
        /// CalculaTotal reads column 9 and btExcluirItem finds column 3 by its name "Código". It
        /// also reloads six icon fields, replacing the bitmaps CriarGrid assigned to them.
        /// </summary>
        private void CriarGridNovosCheques()
        {
            // Limpa a Grid.
            this.GridChequesIncluidos.Columns.Clear();

            try
            {
                aberto = new Bitmap(Properties.Resources.tituloaberto);
                baixado = new Bitmap(Properties.Resources.titulobaixado);
                transferido = new Bitmap(Properties.Resources.Transferir);
                devolvido = new Bitmap(Properties.Resources.bolavermelha);
                vencido = new Bitmap(Properties.Resources.triangulovermelho);
                noprazo = new Bitmap(Properties.Resources.trianguloverde);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            this.GridChequesIncluidos.AllowUserToAddRows = false;


            this.GridChequesIncluidos.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewImageColumn(),                    //0
                new DataGridViewImageColumn(),                    //1
                new DataGridViewTextBoxColumn(),                  //2
                new DataGridViewTextBoxColumn(),                  //3
                new DataGridViewTextBoxColumn(),                  //4
                new DataGridViewTextBoxColumn(),                  //5
                new DataGridViewTextBoxColumn(),                  //6
                new DataGridViewTextBoxColumn(),                  //7
                new DataGridViewTextBoxColumn(),                  //8
                new DataGridViewTextBoxColumn(),                  //9
                new DataGridViewTextBoxColumn()                   //10
            });

            // Ajustar o tamanho das colunas(horizontal).
            this.GridChequesIncluidos.Columns[0].Width = 30;
            this.GridChequesIncluidos.Columns[1].Width = 30;
            this.GridChequesIncluidos.Columns[2].Width = 60;
            this.GridChequesIncluidos.Columns[3].Width = 60;
            this.GridChequesIncluidos.Columns[4].Width = 50;
            this.GridChequesIncluidos.Columns[5].Width = 80;
            this.GridChequesIncluidos.Columns[6].Width = 80;
            this.GridChequesIncluidos.Columns[7].Width = 80;
            this.GridChequesIncluidos.Columns[8].Width = 80;
            this.GridChequesIncluidos.Columns[9].Width = 80;
            this.GridChequesIncluidos.Columns[10].Width = 100;

            // Cabeçalho.
            this.GridChequesIncluidos.Columns[0].Name = "";
            this.GridChequesIncluidos.Columns[1].Name = "";
            this.GridChequesIncluidos.Columns[2].Name = "Próprio?";
            this.GridChequesIncluidos.Columns[3].Name = "Código";
            this.GridChequesIncluidos.Columns[4].Name = "Banco";
            this.GridChequesIncluidos.Columns[5].Name = "Agência";
            this.GridChequesIncluidos.Columns[6].Name = "Conta";
            this.GridChequesIncluidos.Columns[7].Name = "Numero";
            this.GridChequesIncluidos.Columns[8].Name = "Valor";
            this.GridChequesIncluidos.Columns[9].Name = "Valor Líquido";
            this.GridChequesIncluidos.Columns[10].Name = "Vencimento";

            // Proibir edição
            this.GridChequesIncluidos.ReadOnly = true;
            this.GridChequesIncluidos.AllowUserToAddRows = false;
            this.GridChequesIncluidos.AllowUserToDeleteRows = false;
            this.GridChequesIncluidos.Visible = true;
            this.GridChequesIncluidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GridChequesIncluidos.CellFormatting += new DataGridViewCellFormattingEventHandler(GridChequesIncluidos_CellFormatting);
        }

        private void CarregaChequeIncluido()
        {
            try
            {
                double totalreceber = 0; int qtde = 0;

                foreach (DataGridViewRow item in _GridViewCheque.Rows)
                {
                    if (Boolean.Parse(item.Cells[2].Value.ToString()))
                    {
                        GridCheques.Rows.Add(item.Cells[0].Value,
                                         item.Cells[1].Value,
                                         item.Cells[2].Value,
                                         item.Cells[3].Value,
                                         item.Cells[4].Value,
                                         item.Cells[5].Value,
                                         item.Cells[6].Value,
                                         item.Cells[7].Value,
                                         item.Cells[8].Value,
                                         item.Cells[9].Value,
                                         item.Cells[10].Value,
                                         item.Cells[11].Value,
                                         item.Cells[12].Value,
                                         item.Cells[13].Value,
                                         item.Cells[14].Value,
                                         item.Cells[15].Value,
                                         item.Cells[16].Value,
                                         item.Cells[17].Value,
                                         item.Cells[18].Value,
                                         item.Cells[19].Value,
                                         item.Cells[20].Value,
                                         item.Cells[21].Value,
                                         item.Cells[22].Value,
                                         item.Cells[23].Value,
                                         item.Cells[24].Value,
                                         item.Cells[25].Value);

                        totalreceber = totalreceber + double.Parse(item.Cells[13].Value.ToString().Replace("R$", ""));
                        qtde++;
                    }
                }

                lblValorTotal.Text = "Total de Cheques Incluídos : " + String.Format("{0:C}", totalreceber);

            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        #endregion


        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes with CloseReason.UserClosing, so TrocarCheque_FormClosed deletes the new cheques
        /// unless the exchange has been saved.
        /// </summary>
        private void btAbandonar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes the current row's cheque from the store in its own transaction, because the
        /// dialog had already stored it, then removes the row and recomputes the totals. The row
        /// acted on is CurrentRow, not the selection that the check below inspects.
        /// </summary>
        private void btExcluirItem_Click(object sender, EventArgs e)
        {
            if (GridChequesIncluidos.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                new cheque().IniciarTransacao();
                new cheque().Excluir(Int32.Parse(GridChequesIncluidos.CurrentRow.Cells["Código"].Value.ToString()));
                new cheque().ConfirmarTransacao();

                GridChequesIncluidos.Rows.Remove(GridChequesIncluidos.CurrentRow);

                CalculaTotal();
            }
        }

        /// <summary>
        /// Lets through digits (48–57), comma (44), period (46), Enter (13) and Backspace (8), and
        /// replaces any other key with (char)0. A period or comma becomes a comma only if the text
        /// has none yet, so while the default "R$ 0,00" is still in the box a separator is replaced
        /// with (char)0. KeyPress fires before the character reaches the text, so the totals
        /// computed here lag one keystroke behind.
        /// </summary>
        private void txtValorDinheiro_KeyPress(object sender, KeyPressEventArgs e)
        {
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && //proíbe digitação de caracter diferente de número
                   (e.KeyChar != 44) && (e.KeyChar != 46) && (e.KeyChar != 13) && (e.KeyChar != 8))
                {
                    e.KeyChar = (char)0;//retira o caracter digitado
                }
                else
                {
                    if (e.KeyChar == 46 || e.KeyChar == 44)
                    {
                        if (!txtValorDinheiro.Text.Contains((char)44))
                        {
                            e.KeyChar = (char)44;//troca ponto como caracter como vírgula e aceita (padrão brasileiro)
                        }
                        else
                        {
                            e.KeyChar = (char)0;//retira o caracter digitado
                        }
                    }
                }

                CalculaTotal();
            }
        }

        /// <summary>
        /// Recomputes once focus leaves with the final text, which picks up the last keystroke that
        /// KeyPress could not see.
        /// </summary>
        private void txtValorDinheiro_Validated(object sender, EventArgs e)
        {
            CalculaTotal();
        }

        private void TrocarCheque_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// When the user closes the form (Abandonar, the close box, or Close() in btSalvar) and the
        /// flag is still false, every listed new cheque is deleted by its code in column 3 inside
        /// one transaction, undoing what the CadastrarCheque dialog stored. Closes for any other
        /// reason, such as Windows shutting down, leave the cheques in place.
        /// </summary>
        private void TrocarCheque_FormClosed(object sender, FormClosedEventArgs e)
        {

            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!_blnConfirmou)
                {
                    new cheque().IniciarTransacao();

                    foreach (DataGridViewRow dr in GridChequesIncluidos.Rows)
                    {
                        new cheque().Excluir(Int32.Parse(dr.Cells[3].Value.ToString()));
                    }

                    new cheque().ConfirmarTransacao();
                }
            }
        }
    }
}
