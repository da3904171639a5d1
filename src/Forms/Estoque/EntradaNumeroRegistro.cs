using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Properties;

namespace BrasaTec.Forms.Estoque
{
    public partial class EntradaNumeroRegistro : Form
    {
        #region VARIÁVEIS GLOBAIS
        private bool _VerificaSeTemSaldo = true;
        private bool _PerguntaSeQuerSair = true;

        private bool _Confirmou = false;
        private DataTable _DTProdutos = null;
        private DataTable _DTRegistros = new DataTable();
        private string _TipoMovimentacao;
        private int _CodigoVendaBalcao = 0;
        private int _CodigoVenda = 0;
        private int _Armazem = 0;
        private bool _BuscarNumeroRegistro = false;
        private int _CodigoControleInventario = 0;

        private System.Drawing.Bitmap _QuadradoAzul;
        private System.Drawing.Bitmap _QuadradoLaranja;
        private System.Drawing.Bitmap _QuadradoVermelho;
        private DataTable _DTProdutosGrid;
        private int _conferenciaVendaBalcao;

        /// <summary>
        /// True only after btSalvar finds every product complete.
        /// </summary>
        public bool Confirmou
        {
            get { return _Confirmou; }
            set { _Confirmou = value; }
        }

        public DataTable DTProdutosGrid
        {
            get { return _DTProdutosGrid; }
            set { _DTProdutosGrid = value; }
        }

        /// <summary>
        /// Each row needs Referencia, NomeProduto, Sku, Qtd and Produto. A null table leaves the
        /// product grid empty.
        /// </summary>
        public DataTable DTProdutos
        {
            get { return _DTProdutos; }
            set { _DTProdutos = value; }
        }

        public DataTable DTRegistros
        {
            get { return _DTRegistros; }
            set { _DTRegistros = value; }
        }

        public string TipoMovimentacao
        {
            get { return _TipoMovimentacao; }
            set { _TipoMovimentacao = value; }
        }

        /// <summary>
        /// Selects the outgoing path (serial must already exist) or the incoming path (serial must
        /// be new).
        /// </summary>
        public bool BuscarNumeroRegistro
        {
            get { return _BuscarNumeroRegistro; }
            set { _BuscarNumeroRegistro = value; }
        }

        /// <summary>
        /// Defaults to true, and the warehouse balance check runs only when this is set.
        /// </summary>
        public bool VerificaSeTemSaldo
        {
            get { return _VerificaSeTemSaldo; }
            set { _VerificaSeTemSaldo = value; }
        }

        public int CodigoVendaBalcao
        {
            get { return _CodigoVendaBalcao; }
            set { _CodigoVendaBalcao = value; }
        }

        public int CodigoVenda
        {
            get { return _CodigoVenda; }
            set { _CodigoVenda = value; }
        }

        public int Armazem
        {
            get { return _Armazem; }
            set { _Armazem = value; }
        }

        public int CodigoControleInventario
        {
            get { return _CodigoControleInventario; }
            set { _CodigoControleInventario = value; }
        }

        #endregion

        /// <summary>
        /// Callers set DTProdutos and the mode properties before showing the dialog, then read
        /// Confirmou and DTRegistros after it closes.
        /// </summary>
        public EntradaNumeroRegistro()
        {
            InitializeComponent();
        }

        private void EntradaNumeroRegistro_Load(object sender, EventArgs e)
        {
            try
            {
                // The registry table must exist before the product rows are added, because
                // selection events during filling call LocalizaRegistrosPorProduto.
                CriarDTRegistro();
                CriarGridProdutos();
                PreencherGridProdutos();
            }
            catch { }
        }

        private void CriarDTRegistro()
        {
            // Load always replaces the table, so a DTRegistros assigned before the dialog is shown
            // is discarded; callers read it back after closing.
            _DTRegistros = new DataTable();
            _DTRegistros.Columns.Add("Produto", Type.GetType("System.String"));
            _DTRegistros.Columns.Add("Sku", Type.GetType("System.String"));
            _DTRegistros.Columns.Add("Nº Registro", Type.GetType("System.String"));
            _DTRegistros.Columns.Add("Item", Type.GetType("System.String"));

            GridRegistros.DataSource = _DTRegistros;
            // Hiding by index relies on the order Produto, Sku, Nº Registro, Item added above.
            GridRegistros.Columns[0].Visible = false;
            GridRegistros.Columns[1].Visible = false;
            GridRegistros.Columns[3].Visible = false;
            GridRegistros.Columns["Nº Registro"].Width = 250;
            GridRegistros.Columns["Nº Registro"].ReadOnly = true;
            GridRegistros.AllowUserToAddRows = false;
            GridRegistros.AllowUserToDeleteRows = false;
            GridRegistros.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void PreencherGridProdutos()
        {
            try
            {
                foreach (DataRow dr in _DTProdutos.Rows)
                {
                    // Values are positional and must follow the column order set in
                    // CriarGridProdutos: marker "0" (red, nothing entered), reference, name, Sku,
                    // quantity, product, entered count 0, item 0.
                    GridProdutos.Rows.Add("0", dr["Referencia"].ToString(), dr["NomeProduto"].ToString(), dr["Sku"].ToString(), dr["Qtd"].ToString(), dr["Produto"], 0, 0);
                }
            }
            catch (Exception)
            {
            }
        }

        private void IncluirRegistro()
        {
            try
            {
                if (txtNumeroRegistro.Text.Trim() == "") return;
                int intProduto = int.Parse(GridProdutos.CurrentRow.Cells["Produto"].Value.ToString());
                int intSku = int.Parse(GridProdutos.CurrentRow.Cells["Sku"].Value.ToString());
                int intItem = int.Parse(GridProdutos.CurrentRow.Cells["Item"].Value.ToString());
                
                // A serial is accepted only while fewer serials are entered than the quantity. For
                // example, with Qtd. 3 and 3 entered, the limit message is shown.
                if (int.Parse(GridProdutos.CurrentRow.Cells["Qtd.Registros"].Value.ToString()) < int.Parse(GridProdutos.CurrentRow.Cells["Qtd."].Value.ToString()))
                {
                    LocalizaRegistrosPorProduto(intSku);
                    // Serials are trimmed and uppercased, so every comparison below ignores case.
                    string strRegistro = txtNumeroRegistro.Text.Trim().ToUpper();

                    // The loop walks Rows, not DefaultView, so the product filter set just above
                    // does not narrow it: a serial already entered for any product in this dialog
                    // is rejected.
                    foreach (DataRow row in _DTRegistros.Rows)
                    {
                        if (strRegistro.ToUpper() == row["Nº Registro"].ToString().ToUpper())
                        {
                            MessageBox.Show("Registro já informado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    try
                    {
                        // The caller's table must have a "Nº Registro" column. If it is null or
                        // lacks that column, the exception is swallowed and this check is skipped.
                        foreach (DataRow dtRow in _DTProdutosGrid.Rows)
                        {
                            if (strRegistro.ToUpper() == dtRow["Nº Registro"].ToString().ToUpper())
                            {
                                MessageBox.Show("Registro já informado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                    }
                    catch { }

                    // When true, the serial must already exist and pass the sale, inventory,
                    // balance and usage checks. When false, the serial must not exist yet.
                    if (_BuscarNumeroRegistro)
                    {
                        // A counter sale takes precedence, so the inventory membership check runs
                        // only when no counter sale code is set.
                        if (_CodigoVendaBalcao > 0)
                        {
                            if (!new produto_imei().Existe_NumeroRegistroVendaBalcao(_CodigoVendaBalcao, strRegistro.ToUpper()))
                            {
                                MessageBox.Show("O Nº de Série não pertence a venda " + _CodigoVendaBalcao.ToString() + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else if (_CodigoControleInventario > 0)
                        {
                            if (!new produto_imei().VerificaSeNumeroDeSeriaEstaRegistradoEmControleDeInventario(_CodigoControleInventario, strRegistro.ToUpper()))
                            {
                                MessageBox.Show("O Nº de Série não pertence ao controle de Inventário N.: " + _CodigoControleInventario.ToString() + ".", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }

                        DataRow dtrRegistro = null;
                        if (new produto_imei().Existe_NumeroRegistro(strRegistro, ref dtrRegistro, 0))
                        {
                            // The balance is read for the product and the Armazem warehouse, and
                            // anything at or below zero is refused.
                            if (_VerificaSeTemSaldo)
                            {
                                double decSaldo = new produto_imei().RetornaSaldoNumeroRegistro(intProduto, strRegistro.ToUpper(), Armazem);

                                if (decSaldo <= 0)
                                {
                                    MessageBox.Show("O Nº Registro não possui saldo no armazem selecionado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }

                            if (_CodigoControleInventario > 0)
                            {
                                if (!new produto_imei().VerificaSe_Numero_De_SeriePertence_A_Produto_INVENTARIO(intProduto, strRegistro.ToUpper(), _CodigoControleInventario))
                                {
                                    MessageBox.Show("O Nº Registro não pertence ao produto selecionado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }

                            int intCodigoVenda = 0;
                            // A sale code returned above zero means the serial is already linked
                            // to that sale.
                            new VendaBalcao().NumeroDeSerieUtilizado(strRegistro.ToUpper(), _CodigoVendaBalcao, _CodigoVenda, out intCodigoVenda);
                            if (intCodigoVenda > 0)
                            {
                                MessageBox.Show("O Nº Registro " + strRegistro + " está vinculado a venda Nº: " + intCodigoVenda.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            DataRow dtr = _DTRegistros.NewRow();
                            dtr["Produto"] = intProduto;
                            dtr["Sku"] = intSku;
                            dtr["Nº Registro"] = strRegistro;
                            dtr["Item"] = 0;
                            _DTRegistros.Rows.Add(dtr);
                        }
                        else
                        {
                            MessageBox.Show("O Registro informado não houve entrada. Dê entrada no registro para conseguir realizar a saída.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else
                    {
                        DataRow dtrRegistro = null;
                        if (!new produto_imei().Existe_NumeroRegistro(strRegistro.ToUpper(), ref dtrRegistro, 0))
                        {
                            DataRow dtr = _DTRegistros.NewRow();
                            dtr["Produto"] = intProduto;
                            dtr["Sku"] = intSku;
                            dtr["Nº Registro"] = strRegistro;
                            dtr["Item"] = 0;
                            _DTRegistros.Rows.Add(dtr);
                        }
                        else
                        {
                            // dtrRegistro was filled by the lookup above with the row that already
                            // holds this serial.
                            MessageBox.Show("O Registro já lançado no Produto: " + dtrRegistro["pro_descricao_VC"].ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }

                    // The text box is cleared only after a successful addition, so a rejected
                    // serial stays in place for correction.
                    DefinirStatus();
                    txtNumeroRegistro.Text = "";
                }
                else
                {
                    MessageBox.Show("O Total de registros para o item já foi informado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recounts entries per SKU and sets the marker: "0" when none are entered, "1" when
        /// the count equals Qtd., and "2" otherwise. For example, Qtd. 3 with 2 entered gives "2".
        /// </summary>
        private void DefinirStatus()
        {
            try
            {
                foreach (DataGridViewRow dgrProdutos in GridProdutos.Rows)
                {
                    int intCounter = 0;
                    foreach (DataRow drReg in _DTRegistros.Rows)
                    {
                        // Both sides are compared as strings because the cell holds the caller's
                        // value while _DTRegistros stores text.
                        if (drReg["Sku"].ToString() == dgrProdutos.Cells["Sku"].Value.ToString())
                        {
                            intCounter++;
                        }
                    }
                    dgrProdutos.Cells["Qtd.Registros"].Value = intCounter;
                    if (int.Parse(dgrProdutos.Cells["Qtd.Registros"].Value.ToString()) == 0) dgrProdutos.Cells[0].Value = "0";
                    else if (int.Parse(dgrProdutos.Cells["Qtd.Registros"].Value.ToString()) == int.Parse(dgrProdutos.Cells["Qtd."].Value.ToString())) dgrProdutos.Cells[0].Value = "1";
                    else dgrProdutos.Cells[0].Value = "2";
                }
            }
            catch { }
        }

        private void CriarGridProdutos()
        {
            try
            {
                // The bitmaps are created once and reused for every marker cell.
                _QuadradoAzul = new System.Drawing.Bitmap(Resources.quadradoazul);
                _QuadradoLaranja = new System.Drawing.Bitmap(Resources.quadradoamarelo);
                _QuadradoVermelho = new System.Drawing.Bitmap(Resources.quadradovermelho);

                GridProdutos.Columns.Clear();
                GridProdutos.AllowUserToAddRows = false;
                GridProdutos.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewImageColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn()
                ,new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn()});

                GridProdutos.Columns[0].Name = string.Empty;
                GridProdutos.Columns[1].Name = "Referência";
                GridProdutos.Columns[2].Name = "Nome Produto";
                GridProdutos.Columns[3].Name = "Sku";
                GridProdutos.Columns[4].Name = "Qtd.";
                GridProdutos.Columns[5].Name = "Produto";
                GridProdutos.Columns[6].Name = "Qtd.Registros";
                GridProdutos.Columns[7].Name = "Item";
                GridProdutos.Columns[7].Visible = false;
                // Column 0 was given an empty name above, so it is looked up by "".
                GridProdutos.Columns[""].Width = 40;
                GridProdutos.Columns["Referência"].Width = 100;
                GridProdutos.Columns["Nome Produto"].Width = 380;
                GridProdutos.Columns["Qtd."].Width = 100;
                GridProdutos.Columns["Produto"].Visible = false;
                GridProdutos.Columns["Sku"].Visible = false;
                GridProdutos.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridProdutos.Columns["Qtd.Registros"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridProdutos.ReadOnly = true;
                GridProdutos.AllowUserToAddRows = false;
                GridProdutos.AllowUserToDeleteRows = false;
                GridProdutos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                GridProdutos.CellFormatting += new DataGridViewCellFormattingEventHandler(GridProdutos_CellFormatting);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The cell keeps the "0"/"1"/"2" code as its value, and only the displayed value is
        /// swapped for a bitmap. DefinirStatus and the tooltip therefore still see the code.
        /// </summary>
        private void GridProdutos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                string str = e.Value as string;
                if (str == null) return;
                // Rows with a negative index are header cells and have no grid cell to take a
                // tooltip.
                if (e.RowIndex < 0) return;
                var dgvc = GridProdutos[e.ColumnIndex, e.RowIndex];

                dgvc.ToolTipText = str;

                switch (str)
                {
                    case "1":
                        e.Value = _QuadradoAzul;
                        break;
                    case "2":
                        e.Value = _QuadradoLaranja;
                        break;
                    case "0":
                        e.Value = _QuadradoVermelho;
                        break;
                }
            }
        }

        private void btAbandonar_Click(object sender, EventArgs e)
        {
            _Confirmou = false;
            this.Close();
        }

        private void EntradaNumeroRegistro_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_PerguntaSeQuerSair)
            {
                DialogResult dg = MessageBox.Show("Tem certeza que deseja sair?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dg == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                string strItens = "";
                foreach (DataGridViewRow dg in GridProdutos.Rows)
                {
                    // Saving requires an exact match for every product, so partial entries block
                    // it.
                    if (int.Parse(dg.Cells["Qtd.Registros"].Value.ToString()) != int.Parse(dg.Cells["Qtd."].Value.ToString()))
                    {
                        strItens = strItens + dg.Cells["Nome produto"].Value + Environment.NewLine + Environment.NewLine;
                    }
                }

                if (strItens != "")
                {
                    MessageBox.Show("Falta de registro para os produtos: " + Environment.NewLine + Environment.NewLine + strItens, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Clearing this flag lets the close after a successful save skip the exit prompt.
                // Abandoning still asks, and answering No keeps the dialog open.
                _PerguntaSeQuerSair = false;

                _Confirmou = true;
                Close();
            }
            catch (Exception)
            {
            }
        }

        private void btExcluirFornecedorProduto_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridRegistros.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is bound to _DTRegistros, so removing the grid row removes the entry
                // itself. DefinirStatus then recounts every marker.
                GridRegistros.Rows.Remove(GridRegistros.CurrentRow);
                DefinirStatus();
            }
            catch { }

        }

        private void txtNumeroRegistro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (Char)Keys.Enter)
            {
                IncluirRegistro();
            }
        }

        private void GridProdutos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            LocalizaRegistrosPorProduto(int.Parse(GridProdutos.CurrentRow.Cells["Sku"].Value.ToString()));
        }

        private void LocalizaRegistrosPorProduto(int intpProduto)
        {
            try
            {
                if (_DTRegistros.Rows.Count > 0)
                {
                    // Sku is a string column, so both sides are compared as text. For example,
                    // SKU 15 gives "Convert([Sku], 'System.String') = '15'".
                    _DTRegistros.DefaultView.RowFilter = string.Format("Convert([{0}], 'System.String') = '{1}'", "Sku", intpProduto);
                    GridRegistros.DataSource = _DTRegistros;
                }
            }
            catch (Exception)
            {
            }
        }

        private void btAdicionarFornecedorProduto_Click(object sender, EventArgs e)
        {
            IncluirRegistro();
        }

        /// <summary>
        /// Both selection and click refresh the filter so the lower grid shows the current
        /// product's serials.
        /// </summary>
        private void GridProdutos_SelectionChanged(object sender, EventArgs e)
        {
            // Under Mono the first row raises this while it is being added, before it is current and holds its values.
            if (GridProdutos.CurrentRow == null || GridProdutos.CurrentRow.Cells["Sku"].Value == null) return;
            LocalizaRegistrosPorProduto(int.Parse(GridProdutos.CurrentRow.Cells["Sku"].Value.ToString()));
        }
    }
}
