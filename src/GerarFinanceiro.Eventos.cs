using System;
using System.Windows.Forms;
using System.Data;
using BrasaTec.AcessoADados;
using System.Collections.Generic;
using BrasaTec.Forms.Principal;
using System.Drawing;
using System.Linq;
using BrasaTec.Forms.Utils;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;

namespace BrasaTec
{
    public partial class GerarFinanceiro : Form
    {

        /// <summary>
        /// Rebuilds the instalment grid from scratch. Clearing first keeps repeated calls from
        /// stacking columns, but every existing instalment row is dropped with them. Other handlers
        /// find columns by the names set below, so renaming one breaks them.
        /// </summary>
        private void CriarGrid()
        {
            Grid.Columns.Clear();
            DataGridViewComboBoxColumn Banco = new DataGridViewComboBoxColumn();
            DataTable _Dt = new DataTable();
            new Banco().RetornarBancosParaCombo(ref _Dt);
            // Display and value are both ban_nome_VC, so a cell in this column holds the bank
            // name, not its code. The code is kept separately in the hidden CodigoBanco column.
            Banco.DataSource = _Dt;
            Banco.HeaderText = "Banco";
            Banco.DisplayMember = "ban_nome_VC";
            Banco.ValueMember = "ban_nome_VC";
           

            // If a resource cannot be turned into a bitmap, the message is shown and
            // aberto/baixado keep whatever they held before.
            try
            {
                if (aberto == null)
                    aberto = new Bitmap(Properties.Resources.tituloaberto);
                if (baixado == null)
                    baixado = new Bitmap(Properties.Resources.titulobaixado);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Grid.AllowUserToAddRows = false;
           
            // The order here fixes the indexes used below. Index 0 is the status image, 1 the bank
            // combo and 2–18 text columns. Only 0–13 get explicit widths; the hidden ones keep the
            // default.
            Grid.Columns.AddRange(
                new DataGridViewColumn[]
            {
                new DataGridViewImageColumn(),Banco,new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn()
            });

            Grid.Columns[0].Width = 30;
            Grid.Columns[1].Width = 150; //banco
            Grid.Columns[2].Width = 130; //forma
            Grid.Columns[3].Width = 150; //condição
            Grid.Columns[4].Width = 50;
            Grid.Columns[5].Width = 80; //vencto
            Grid.Columns[6].Width = 90; //valor bruto
            Grid.Columns[7].Width = 80; //% Desc
            Grid.Columns[8].Width = 80; //% Acres
            Grid.Columns[9].Width = 90; //Valor desc
            Grid.Columns[10].Width = 90; //valor Acres
            Grid.Columns[11].Width = 110; //valor liquido
            Grid.Columns[12].Width = 200; //codigo
            Grid.Columns[13].Width = 200; //informacoes
            
            // Column 0 holds the status code "0"/"1" as a string. The formatting handler replaces
            // it with an image for display only.
            Grid.Columns[0].Name = "";
            Grid.Columns[1].Name = "Banco";
            Grid.Columns[2].Name = "Forma Pagamento";
            Grid.Columns[3].Name = "Condição de Pagamento";
            Grid.Columns[4].Name = "Parc.";
            Grid.Columns[5].Name = "Vencimento";
            Grid.Columns[6].Name = "Valor Bruto";
            Grid.Columns[7].Name = "% Desc.";
            Grid.Columns[8].Name = "% Acres.";
            Grid.Columns[9].Name = "Desconto";
            Grid.Columns[10].Name = "Acréscimo";
            Grid.Columns[11].Name = "Valor Líquido";
            Grid.Columns[12].Name = "Codigo";
            Grid.Columns[13].Name = "Informação adicional";
            Grid.Columns[14].Name = "codigoformapagamento";
            Grid.Columns[15].Name = "codigocondicaopagamento";
            Grid.Columns[16].Name = "OPERACAO";
            Grid.Columns[17].Name = "Possui Boleto?";
            Grid.Columns[18].Name = "CodigoBanco";

            Grid.Columns["OPERACAO"].Visible = false;
            Grid.Columns["CodigoBanco"].Visible = false;

            Grid.Columns["Valor Bruto"].DefaultCellStyle.Format = "c";
            Grid.Columns["Valor Líquido"].DefaultCellStyle.Format = "c";
            Grid.Columns["Acréscimo"].DefaultCellStyle.Format = "c";
            Grid.Columns["Desconto"].DefaultCellStyle.Format = "c";

            Grid.Columns["% Desc."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Grid.Columns["% Acres."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            Grid.Columns["% Acres."].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["% Desc."].DefaultCellStyle.BackColor = Color.Yellow;

            Grid.Columns["Vencimento"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Grid.Columns["Vencimento"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Valor Bruto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["Valor Bruto"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Valor Líquido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["Valor Líquido"].DefaultCellStyle.BackColor = Color.Yellow;
            Grid.Columns["Desconto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["Acréscimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["codigocondicaopagamento"].Visible = false;
            Grid.Columns["codigoformapagamento"].Visible = false;
            Grid.Columns["Codigo"].Visible = false;
            
            // Columns left out here, such as Banco and Condição de Pagamento, stay editable by
            // default.
            Grid.Columns[0].ReadOnly = true;
            Grid.Columns["Parc."].ReadOnly = false;
            Grid.Columns["Forma Pagamento"].ReadOnly = true;
            Grid.Columns["% Desc."].ReadOnly = false;
            Grid.Columns["% Acres."].ReadOnly = false;
            Grid.Columns["Vencimento"].ReadOnly = false;
            Grid.Columns["Valor Bruto"].ReadOnly = false;
            Grid.Columns["Desconto"].ReadOnly = false;
            Grid.Columns["Acréscimo"].ReadOnly = false;
            Grid.Columns["Valor Líquido"].ReadOnly = false;
            Grid.Columns["Informação adicional"].ReadOnly = false;
            Grid.Columns["Possui Boleto?"].ReadOnly = true;

            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            // Keeps a data-bound source from adding columns beyond the 19 defined here.
            Grid.AutoGenerateColumns = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Removed before subscribing, so a rebuild keeps a single subscription of the handler.
            Grid.CellFormatting -= new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
            Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
        }

        /// <summary>
        /// Builds the read-only history grid and then fills it. PreencherLog needs the columns to
        /// exist, so it must stay last.
        /// </summary>
        private void CriarGridLog()
        {
            GridLog.Columns.Clear();

            try
            {
                if (aberto == null)
                    aberto = new Bitmap(Properties.Resources.tituloaberto);
                if (baixado == null)
                    baixado = new Bitmap(Properties.Resources.titulobaixado);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            GridLog.AllowUserToAddRows = false;

            GridLog.Columns.AddRange(
                new DataGridViewColumn[]
            {
                new DataGridViewImageColumn(),new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn()
            });

            GridLog.Columns[0].Visible = false;
            GridLog.Columns[0].Width = 30;
            GridLog.Columns[1].Width = 500;
            GridLog.Columns[2].Width = 120;
            GridLog.Columns[3].Width = 150;

            GridLog.Columns[0].Name = "";
            GridLog.Columns[1].Name = "Histórico";
            GridLog.Columns[2].Name = "Data - Hora";
            GridLog.Columns[3].Name = "Usuário";



            // "g" shows the short date and time of the stored value, matching the header.
            GridLog.Columns["Data - Hora"].DefaultCellStyle.Format = "g";
            GridLog.Columns["Data - Hora"].DefaultCellStyle.BackColor = Color.Aquamarine;

            GridLog.ReadOnly = true;
            GridLog.AllowUserToAddRows = false;
            GridLog.AllowUserToDeleteRows = false;
            GridLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            PreencherLog();
        }

        private void Browser_Estoque_Load(object sender, EventArgs e)
        {
            CriarGrid();
        }

        /// <summary>
        /// Swaps the status code in column 0 for an icon: "1" is settled and "0" is open. Only
        /// e.Value changes, so the cell's stored Value stays "0"/"1". btExcluir depends on that
        /// when it parses it. Non-string values are left untouched, and any other string keeps
        /// showing as text. Either way the tooltip shows the raw code.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string situacao = e.Value as string;
                if (situacao == null)
                    return;
                DataGridViewCell cell = Grid[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = situacao;
                switch (situacao)
                {
                    case "1":
                        e.Value = baixado;
                        break;
                    case "0":
                        e.Value = aberto;
                        break;
                }
            }
        }

        private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_EntrouNoActivated)
            {
                TipoTitulo(cmbTipo.Text);


            }
        }

        /// <summary>
        /// Switches between customer, salesperson and supplier. Each branch detaches the data
        /// source before refilling the combo and then rebuilds the grid, which discards all
        /// instalments already entered. Any other text does nothing.
        /// </summary>
        private void TipoTitulo(string strTipo)
        {
            if (strTipo == "Cliente")
            {
                cmbClientes_Vendedor_Fornecedor.DataSource = null;
                cmbClientes_Vendedor_Fornecedor.Text = "";
                txtCliente.Text = "";
                lblTipo.Text = "Cliente";
                lblDescricaoTipo.Text = "Nome / Razão Social Cliente";
                new UtilForms().PreencherComboCliente(ref cmbClientes_Vendedor_Fornecedor, 0, false);
                CriarGrid();
            }
            else if (strTipo == "Vendedor")
            {
                cmbClientes_Vendedor_Fornecedor.DataSource = null;
                cmbClientes_Vendedor_Fornecedor.Text = "";
                txtCliente.Text = "";
                lblTipo.Text = "Vendedor";
                lblDescricaoTipo.Text = "Nome Vendedor";
                new UtilForms().PreencherComboVendedor(ref cmbClientes_Vendedor_Fornecedor);
                CriarGrid();
            }
            else if (strTipo == "Fornecedor")
            {
                cmbClientes_Vendedor_Fornecedor.DataSource = null;
                cmbClientes_Vendedor_Fornecedor.Text = "";
                txtCliente.Text = "";
                lblTipo.Text = "Fornecedor";
                lblDescricaoTipo.Text = "Razão Social";
                new UtilForms().PreencherComboFornecedor(ref cmbClientes_Vendedor_Fornecedor, false, 0);
                CriarGrid();
            }
        }

        private void btBanco_Click(object sender, EventArgs e)
        {
            CadastrosBasicos _CadBasicos = new CadastrosBasicos();
            _CadBasicos.LngCodigo = 0;
            _CadBasicos.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_Banco;
            _CadBasicos.ShowDialog();
            new UtilForms().PreencherComboBancos(ref cmbBanco);
        }

        private void btFormaPagamento_Click(object sender, EventArgs e)
        {
            CadastrosBasicos _CadBasicos = new CadastrosBasicos();
            _CadBasicos.LngCodigo = 0;
            _CadBasicos.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_FormaPagamento;
            _CadBasicos.ShowDialog();

            // The payment-method list is filtered by "VENDA" for receivables and "COMPRA" for
            // payables.
            new UtilForms().PreencherComboFormaPagamento_Novo(ref cmbFormaPagamento, _AReceber ? "VENDA" : "COMPRA");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CadastrosBasicos _CadBasicos = new CadastrosBasicos();
            _CadBasicos.LngCodigo = 0;
            _CadBasicos.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_CondicaoPagamento;
            _CadBasicos.ShowDialog();

            new UtilForms().PreencherComboCondicaoPagamento_Novo(ref cmbCondicaoPagamento);
        }

        /// <summary>
        /// The dropdown, click and row-selection handlers do the same thing: take the digits of the
        /// selected value as the code and load the record for the current type.
        /// </summary>
        private void cmbClientes_Vendedor_Fornecedor_AfterDropDown(object sender, EventArgs e)
        {
            if (cmbClientes_Vendedor_Fornecedor.Value != null)
            {
                txtCliente.Text = RetornaSomenteNumeros(cmbClientes_Vendedor_Fornecedor.Value.ToString());
                CarregarCliente_Vendeor_Fornecedor();
            }
        }

        private void cmbClientes_Vendedor_Fornecedor_Click(object sender, EventArgs e)
        {
            if (cmbClientes_Vendedor_Fornecedor.Value != null)
            {
                txtCliente.Text = RetornaSomenteNumeros(cmbClientes_Vendedor_Fornecedor.Value.ToString());
                CarregarCliente_Vendeor_Fornecedor();
            }
        }

        private void cmbClientes_Vendedor_Fornecedor_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            if (cmbClientes_Vendedor_Fornecedor.Value != null)
            {
                txtCliente.Text = RetornaSomenteNumeros(cmbClientes_Vendedor_Fornecedor.Value.ToString());
                CarregarCliente_Vendeor_Fornecedor();
            }
        }

        private void CarregarCliente_Vendeor_Fornecedor()
        {
            if (cmbTipo.Text == "Cliente")
            {
                CarregarCliente();
            }
            else if (cmbTipo.Text == "Vendedor")
            {
                CarregarVendedor();
            }
            else if (cmbTipo.Text == "Fornecedor")
            {
                CarregarFornecedor();
            }
        }

        /// <summary>
        /// Keeps only the characters char.IsNumber accepts, for example "C-0042" gives "0042".
        /// IsNumber also accepts Unicode numerals beyond 0–9. A null input throws inside the try
        /// and comes back as "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string retorno = "";

            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    if (char.IsNumber(Texto, i))
                    {
                        retorno += Texto.Substring(i, 1);
                    }
                }

                return retorno;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Checks run in this order: nothing selected, settled instalment, instalment with a slip,
        /// then delete. Only an open row without a slip is removed, and the total is recalculated
        /// afterwards.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            if (Grid.SelectedCells.Count == 0)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (int.Parse(Grid.CurrentRow.Cells[0].Value.ToString()) == 1)
            {
                //Pago é 1 e aberto é 0.
                MessageBox.Show("Parcela já encontra-se baixada.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (Grid.CurrentRow.Cells["Possui Boleto?"].Value.ToString() == "SIM")
            {
                MessageBox.Show("Parcela possui boleto e não poderá ser excluída.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                
            }
            else
            {
                Grid.Rows.Remove(Grid.CurrentRow);
                CalcularTotalParcelas();
            }
        }

        private void cmbClientes_Vendedor_Fornecedor_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {

        }

        private void cmbCondicaoPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the last calendar day of pData's month. February of a leap year gives day 29.
        /// </summary>
        private DateTime RetornaUltimDiaDoMes(DateTime pData)
        {
            return new DateTime(pData.Year, pData.Month, DateTime.DaysInMonth(pData.Year, pData.Month));
        }

        private void GerarFinanceiro_Load(object sender, EventArgs e)
        {
            // Mono's DateTimePicker takes Text only in its own short format: the value is set instead.
            dtVencimento.Value = DateTime.Now;

            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

            // txtTipoTitulo only displays the title type. Its KeyPress handler throws away every
            // key.
            txtTipoTitulo.Text = _AReceber ? "RECEBER" : "PAGAR";
        }

        private void btCadastroCliForVen_Click(object sender, EventArgs e)
        {
            // Does nothing until a type has been chosen. Generation is switched to "Manual" before
            // the registration dialog opens.
            if (cmbTipo.Text == "")
                return;
            cmbGerarVencimentos.Text = "Manual";

            if (cmbTipo.Text == "Cliente")
            {
                CadastroCliente cadCliente = new CadastroCliente();
                cadCliente.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                cadCliente.ShowDialog();

                // Refilled after the modal dialog closes, so a record created there shows up in
                // the list.
                new UtilForms().PreencherComboCliente(ref cmbClientes_Vendedor_Fornecedor, 0, false);
            }
            else if (cmbTipo.Text == "Vendedor")
            {
                CadastroVendedor cadVendedor = new CadastroVendedor();
                cadVendedor.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                cadVendedor.ShowDialog();

                new UtilForms().PreencherComboVendedor(ref cmbClientes_Vendedor_Fornecedor);
            }
            else if (cmbTipo.Text == "Fornecedor")
            {
                CadastroFornecedor cadFornecedor = new CadastroFornecedor();
                cadFornecedor.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                cadFornecedor.ShowDialog();

                new UtilForms().PreencherComboFornecedor(ref cmbClientes_Vendedor_Fornecedor, false, 0);
            }
        }

        /// <summary>
        /// Accepts digits, ',', '.', Enter and Backspace (8). A '.' becomes ',', and a second
        /// separator is dropped. Enter recalculates. The same filter is repeated for the surcharge
        /// and value boxes.
        /// </summary>
        private void txtPercentualDesconto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = (char)(0);
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    // Looks at the text before the key is applied, so a comma inside a selection
                    // being overtyped still counts.
                    if (!txtPercentualDesconto.Text.Contains(","))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)(0);
                    }
                }
            }

            if (e.KeyChar == 13)
                CalculaPercentual();
        }

        private void CalcularValorLiquidoParcela()
        {
            try
            {
                double _ValBruto = 0;
                double _Desc = 0;
                double _Acres = 0;
                double _PerDesconto = 0;
                double _PerAcresc = 0;
                double _Liquido = 0;

                txtValorLiquido.Text = _Liquido.ToString("C");
            }
            catch (Exception)
            {
            }
        }

        private void cmbFormaPagamento_DropDownClosed(object sender, EventArgs e)
        {
            RetornaPercentualDescontoFormaPagamento();

            if (txtValorBruto.Text != "")
            {
                if (cmbGerarVencimentos.Text != "")
                {
                    if (cmbGerarVencimentos.Text == "Automático")
                    {
                        
                    }
                }
            }
        }

        private void RetornaPercentualDescontoFormaPagamento()
        {
            try
            {
                
            }
            catch
            {
            }
        }

        private void txtPercentualDesconto_Validated(object sender, EventArgs e)
        {
            // An empty discount resets both the percentage and the value so the pair stays
            // consistent, then recalculates.
            if (txtPercentualDesconto.Text == "")
            {
                txtPercentualDesconto.Text = "0";
                txtValorDesconto.Text = "R$ 0,00";
            }
            CalculaPercentual();
        }

        private void cmbFormaPagamento_SelectedIndexChanged(object sender, EventArgs e)
        {
            RetornaPercentualDescontoFormaPagamento();

            if (txtValorBruto.Text != "")
            {
                if (cmbGerarVencimentos.Text != "")
                {
                    if (cmbGerarVencimentos.Text == "Automático")
                    {
                        
                    }
                }
            }
        }

        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            CalcularPercentuaisGridParcelas();
        }

        /// <summary>
        /// Before recalculating, any null Valor Líquido or Valor Bruto, or one with no digit at all
        /// (for example "R$ "), becomes 0. A value such as "R$ 0,00" has digits and is kept. Errors
        /// are only shown; e.Cancel is never set, so focus can still leave the grid.
        /// </summary>
        private void Grid_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in Grid.Rows)
                {
                    if (row.Cells["Valor Líquido"].Value == null)
                    {
                        row.Cells["Valor Líquido"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Valor Líquido"].Value.ToString()) == "")
                    {
                        row.Cells["Valor Líquido"].Value = 0;
                    }
                }

                foreach (DataGridViewRow row in Grid.Rows)
                {
                    if (row.Cells["Valor Bruto"].Value == null)
                    {
                        row.Cells["Valor Bruto"].Value = 0;
                    }
                    if (RetornaSomenteNumeros(row.Cells["Valor Bruto"].Value.ToString()) == "")
                    {
                        row.Cells["Valor Bruto"].Value = 0;
                    }
                }
                CalcularPercentuaisGridParcelas();
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
            
        }

        private void Grid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            CalcularPercentuaisGridParcelas();
        }

        private void dtDataCadastro_Validated(object sender, EventArgs e)
        {
            
        }

        private void btNatureza_Click(object sender, EventArgs e)
        {
            
        }

        private void txtDias_Validated(object sender, EventArgs e)
        {
            // An empty field falls back to 1. The KeyPress filters allow digits only, so no sign
            // or separator can be typed, but "0" can.
            if (txtDias.Text == "")
                txtDias.Text = "1";
        }

        private void txtNumeroParcelas_Validated(object sender, EventArgs e)
        {
            if (txtNumeroParcelas.Text == "")
                txtNumeroParcelas.Text = "1";
        }

        private void txtDias_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = (char)(0);
            }
        }

        private void txtNumeroParcelas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = (char)(0);
            }
        }

        /// <summary>
        /// Builds the category path as "name/name/.../" with a trailing slash. Each level at or
        /// below 0 is skipped; the root code is always looked up. _CodigNatureza ends up with the
        /// code of the deepest level whose name was found.
        /// </summary>
        private void MontaCategoriasProdutoEmTXT(int pNatureza, int pNivel1, int pNivel2, int pNivel3)
        {
            string aux = "";
            DataRow _Row = null;
            Natureza _Natureza = new Natureza();
            txtDescricaoCategoria.Text = "";
            txtDescricaoCategoria.Tag = "";

            _Natureza.RetornarNaturezaPorCodigo(pNatureza, ref _Row);

            if (_Row != null)
            {
                if (_Row["nat_nome_VC"].ToString() != "")
                {
                    aux = _Row["nat_nome_VC"].ToString() + "/";
                    _CodigNatureza = Convert.ToInt32(_Row["nat_codigo_IN"].ToString());
                }
            }

            if (pNivel1 > 0)
            {
                _Natureza.RetornarNaturezaPorCodigo(pNivel1, ref _Row);

                if (_Row != null)
                {
                    if (_Row["nat_nome_VC"].ToString() != "")
                    {
                        aux += _Row["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = Convert.ToInt32(_Row["nat_codigo_IN"].ToString());
                    }
                }
            }

            if (pNivel2 > 0)
            {
                _Natureza.RetornarNaturezaPorCodigo(pNivel2, ref _Row);

                if (_Row != null)
                {
                    if (_Row["nat_nome_VC"].ToString() != "")
                    {
                        aux += _Row["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = Convert.ToInt32(_Row["nat_codigo_IN"].ToString());
                    }
                }
            }

            if (pNivel3 > 0)
            {
                _Natureza.RetornarNaturezaPorCodigo(pNivel3, ref _Row);

                if (_Row != null)
                {
                    if (_Row["nat_nome_VC"].ToString() != "")
                    {
                        aux += _Row["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = Convert.ToInt32(_Row["nat_codigo_IN"].ToString());
                    }
                }
            }
            // All four codes are kept pipe-separated in Tag, zeros included, for example
            // "5|12|0|0".
            txtDescricaoCategoria.Tag = pNatureza + "|" + pNivel1 + "|" + pNivel2 + "|" + pNivel3;
            txtDescricaoCategoria.Text = aux;
        }

        private void btBuscarNatureza_Click(object sender, EventArgs e)
        {
            Browser_Natureza b = new Browser_Natureza();
            // Payables search expense categories and receivables the others. The path is only
            // rebuilt when the user confirms.
            b.BuscaDespesa = !_AReceber;
            b.BuscarNatureza = true;
            b.ShowDialog();

            if (b.Confirmou)
            {
                MontaCategoriasProdutoEmTXT(b.Nivel, b.Nivel1, b.Nivel2, b.Nivel3);
            }
        }

        private void txtPercentualAcrescimo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = (char)(0);
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtPercentualAcrescimo.Text.Contains(","))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)(0);
                    }
                }
            }

            if (e.KeyChar == 13)
                CalculaPercentual();
        }

        private void txtValorAcrescimo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = (char)(0);
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtValorAcrescimo.Text.Contains(","))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)(0);
                    }
                }
            }

            if (e.KeyChar == 13)
                CalculaPercentual();
        }

        private void txtValorDesconto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = (char)(0);
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtValorDesconto.Text.Contains(","))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = (char)(0);
                    }
                }
            }

            if (e.KeyChar == 13)
                CalculaPercentual();
        }

        private void txtValorBruto_Validated(object sender, EventArgs e)
        {
            // Empty fields are refilled with zero text before CalculaPercentual runs, so it never
            // sees an empty box.
            if (txtValorBruto.Text == "")
                txtValorBruto.Text = "R$ 0,00";
            CalculaPercentual();
        }

        private void txtValorDesconto_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtValorDesconto.Text == "")
            {
                // Clearing the discount value also zeroes its percentage, and the surcharge
                // handlers do the same, so a percentage never survives without its value.
                txtPercentualDesconto.Text = "0";
                txtValorDesconto.Text = "R$ 0,00";
            }
            CalculaPercentual();
        }

        private void txtPercentualAcrescimo_Validated(object sender, EventArgs e)
        {
            if (txtPercentualAcrescimo.Text == "")
            {
                txtPercentualAcrescimo.Text = "0";
                txtValorAcrescimo.Text = "R$ 0,00";
            }
            CalculaPercentual();
        }

        private void txtValorAcrescimo_Validated(object sender, EventArgs e)
        {
            if (txtValorAcrescimo.Text == "")
            {
                txtPercentualAcrescimo.Text = "0";
                txtValorAcrescimo.Text = "R$ 0,00";
            }
            CalculaPercentual();
        }

        private void txtValorLiquido_Validated(object sender, EventArgs e)
        {
            if (txtValorLiquido.Text == "")
                txtValorLiquido.Text = "R$ 0,00";
            CalculaPercentual();
        }

        private void Grid_CellValueChanged_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void Grid_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            
        }

        private void Grid_RowValidated_1(object sender, DataGridViewCellEventArgs e)
        {
            CalcularPercentuaisGridParcelas();
        }

        private void Grid_RowValidating_1(object sender, DataGridViewCellCancelEventArgs e)
        {
            CalcularPercentuaisGridParcelas();
        }

        private void cmbCondicaoPagamento_AfterDropDown(object sender, EventArgs e)
        {

        }

        private void cmbCondicaoPagamento_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Instalments are only regenerated in "Automático" mode. Both the selection and the
        /// close-up handlers call CriarParcelas, so it can run more than once for a single pick.
        /// </summary>
        private void cmbCondicaoPagamento_RowSelected(object sender, RowSelectedEventArgs e)
        {
            if (cmbGerarVencimentos.Text == "Automático")
                CriarParcelas();
        }

        private void cmbCondicaoPagamento_AfterCloseUp(object sender, EventArgs e)
        {
            if (cmbGerarVencimentos.Text == "Automático")
                CriarParcelas();
        }

        private void txtTipoTitulo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void Grid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Suppresses the default DataGridView error dialog, for example when a bank-combo cell
            // holds a name missing from its list.
            e.Cancel = true;
        }

        private void cmbBanco_AfterDropDown(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Copies the chosen bank to every row, overwriting any bank picked per row. The name goes
        /// to the combo column and the value to the hidden CodigoBanco. The name must match a
        /// ban_nome_VC entry, otherwise the combo cell raises DataError. Exceptions are swallowed.
        /// </summary>
        private void cmbBanco_AfterCloseUp(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in Grid.Rows)
                {
                    row.Cells["Banco"].Value = cmbBanco.Text;
                    row.Cells["CodigoBanco"].Value = cmbBanco.Value;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same propagation as after close-up, so a bank typed or chosen without opening the list
        /// still reaches every row.
        /// </summary>
        private void cmbBanco_Validated(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in Grid.Rows)
                {
                    row.Cells["Banco"].Value = cmbBanco.Text;
                    row.Cells["CodigoBanco"].Value = cmbBanco.Value;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
