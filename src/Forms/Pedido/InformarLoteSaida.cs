using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace BrasaTec.Forms.Pedido
{
    public partial class InformarLoteSaida : Form
    {
        /// <summary>
        /// Before showing the form, the caller sets DTProdutosLote (columns CodProduto, sku,
        /// NomeProduto, Qtd), CodigoPedido and EhVendaBalcao.
        /// </summary>
        public InformarLoteSaida()
        {
            InitializeComponent();
        }
        Bitmap ValidoMais30DeDias;
        Bitmap ValidoMenosDe30Dias;
        Bitmap Vencido;
        /// <summary>
        /// This is the order number, or the counter-sale number when EhVendaBalcao is true.
        /// </summary>
        long _CodigoPedido;
        public DataTable DTProdutosLote
        {
            get { return _DTProdutosLote; }
            set { this._DTProdutosLote = value; }
        }
       
        bool _Confirmou = false;
        public bool Confirmou
        {
            set { this._Confirmou = value; }
            get { return _Confirmou; }
        }
        public long CodigoPedido
        {
            get { return _CodigoPedido; }
            set { _CodigoPedido = value; }
        }
        DataTable _DTProdutosLote = null;
        bool _EhVendaBalcao = false;
        public bool EhVendaBalcao
        {
            get { return _EhVendaBalcao; }
            set { this._EhVendaBalcao = value; }
        }
        DataTable _DTLote = null;

        /// <summary>
        /// Rebuilds the lot list for one SKU. Each lot gets any quantity already stored for this
        /// order, so reopening the form shows earlier choices.
        /// </summary>
        private void CriarDTLotes(int pSku)
        {

            _DTLote = new DataTable();
            _DTLote.Columns.Add("status", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("Vencimento", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("CodProduto", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("Qtd.", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("Saldo", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("Lote", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("Ean", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("sku", System.Type.GetType("System.String"));
            _DTLote.Columns.Add("CodigoLote", System.Type.GetType("System.String"));


            _DTLote.Rows.Clear();

            DataTable DT = null;
            AcessoADados.LoteProduto obj = new AcessoADados.LoteProduto();
            obj.RetornarLotePorSku(pSku, ref DT);
            foreach (DataRow row in DT.Rows)
            {
                DataRow DtRow1 = _DTLote.NewRow();
                DtRow1["CodProduto"] = int.Parse(row["lop_produto_IN"].ToString());
                DtRow1["sku"] = int.Parse(row["lop_sku_IN"].ToString());
                DtRow1["status"] = int.Parse(row["StatusVencimento"].ToString());
                DtRow1["Lote"] = row["lop_lote_VC"];
                DtRow1["CodigoLote"] = row["lop_codigo_IN"];
                DtRow1["Vencimento"] = row["lop_validade_DT"];
                DtRow1["Saldo"] = row["lop_quantidade_DB"];
                DtRow1["Ean"] = row["lop_ean_VC"];
                DtRow1["Qtd."] = 0;
                _DTLote.Rows.Add(DtRow1);
            }

            // The columns are recreated before rows are added, because Rows.Add by position needs
            // them in place.
            CriarGridLote();
            foreach (DataRow row in _DTLote.Rows)
            {
                DataRow LDataRow = null;
                // No stored row leaves the quantity at 0. A counter sale's lots are kept apart
                // from an order's, in the table VerificaQtdLoteInformada writes them to.
                if (_EhVendaBalcao)
                    new AcessoADados.ItemVendaBalcaoLote().RetornarItemVendaBalcaoLotePorVendaLoteESku(_CodigoPedido, int.Parse(row["sku"].ToString()), int.Parse(row["CodigoLote"].ToString()), ref LDataRow);
                else
                    new AcessoADados.itemPedidolote().RetornarItemPedidoLotePorPedidoLoteESku(_CodigoPedido, int.Parse(row["sku"].ToString()), int.Parse(row["CodigoLote"].ToString()), ref LDataRow);

                double Qtd = 0;
                if (LDataRow  != null)
                    Qtd = double.Parse(LDataRow[_EhVendaBalcao ? "ivl_quantidade_DB" : "itl_quantidade_DB"].ToString());

                // The value order must match the column order set in CriarGridLote: status, Venc.,
                // Qtd., Saldo, Lote, Ean, Código, sku, CódigoLote.
                GridLotesProdutos.Rows.Add(new object[] 
                        {
                            row["status"].ToString(),
                            row["Vencimento"].ToString(),
                            Qtd,
                            row["Saldo"].ToString(),
                            row["Lote"].ToString(),
                            row["Ean"].ToString(),
                            row["CodProduto"].ToString(),
                            row["sku"].ToString(),
                            row["CodigoLote"].ToString()
                        });
            }
        }
        private void btSair_Click(object sender, EventArgs e)
        {
            // Leaving without confirming reports false. Quantities already saved per lot are not
            // removed here.
            _Confirmou = false;
            Close();
        }

        private void InformarLoteSaida_Load(object sender, EventArgs e)
        {
            CriarGridProduto();
            try
            {
                // The first lot list follows the current product row. If the product grid is
                // empty, CurrentRow is null, the exception is swallowed and the lot grid stays
                // empty.
                CriarDTLotes(int.Parse(GridProduto.CurrentRow.Cells["CodSku"].Value.ToString()));
            }
            catch { };
        }

        private void CriarGridLote()
        {
            GridLotesProdutos.Columns.Clear();
            try
            {
                if (Vencido == null)
                {
                    ValidoMais30DeDias = new Bitmap(BrasaTec.Properties.Resources.quadradoverde);
                    ValidoMenosDe30Dias = new Bitmap(BrasaTec.Properties.Resources.quadradoamarelo);
                    Vencido = new Bitmap(BrasaTec.Properties.Resources.quadradovermelho);
                }
            }
            catch (System.ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            GridLotesProdutos.AllowUserToAddRows = false;
            GridLotesProdutos.Columns.AddRange(
               new DataGridViewColumn[]
			{
				new DataGridViewImageColumn(),
				new DataGridViewTextBoxColumn(),
				new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
				


			});

            // Other methods look cells up by these names, so renaming a column breaks those
            // lookups.
            GridLotesProdutos.Columns[0].Name = "";
            GridLotesProdutos.Columns[1].Name = "Venc.";
            GridLotesProdutos.Columns[2].Name = "Qtd.";
            GridLotesProdutos.Columns[3].Name = "Saldo";
            GridLotesProdutos.Columns[4].Name = "Lote";
            GridLotesProdutos.Columns[5].Name = "Ean";
            GridLotesProdutos.Columns[6].Name = "Código";
            GridLotesProdutos.Columns[7].Name = "sku";
            GridLotesProdutos.Columns[8].Name = "CódigoLote";

            GridLotesProdutos.Columns[0].HeaderText = "";
            GridLotesProdutos.Columns[1].HeaderText = "Venc.";
            GridLotesProdutos.Columns[2].HeaderText = "Qtd.";
            GridLotesProdutos.Columns[3].HeaderText = "Saldo";
            GridLotesProdutos.Columns[4].HeaderText = "Lote";
            GridLotesProdutos.Columns[5].HeaderText = "Ean";
            GridLotesProdutos.Columns[6].HeaderText = "Código";
            GridLotesProdutos.Columns[7].HeaderText = "sku";
            GridLotesProdutos.Columns[8].HeaderText = "CódigoLote";
            GridLotesProdutos.Columns["Código"].Visible = false;
            GridLotesProdutos.Columns["sku"].Visible = false;
            GridLotesProdutos.Columns["CódigoLote"].Visible = false;
            GridLotesProdutos.Columns["Qtd."].DefaultCellStyle.BackColor = Color.Yellow;
            GridLotesProdutos.Columns[0].Width = 40;
            GridLotesProdutos.Columns["Lote"].Width = 80;
            GridLotesProdutos.Columns["Venc."].Width = 80;
            GridLotesProdutos.Columns["Qtd."].Width = 60;
            GridLotesProdutos.Columns["Ean"].Width = 100;
            GridLotesProdutos.Columns["Lote"].ReadOnly = true;
            GridLotesProdutos.Columns["Venc."].ReadOnly = true;
            GridLotesProdutos.Columns["Qtd."].ReadOnly = false;
            GridLotesProdutos.Columns["Ean"].ReadOnly = true;
            GridLotesProdutos.Columns["Saldo"].ReadOnly = true;
            GridLotesProdutos.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridLotesProdutos.Columns["Qtd."].DefaultCellStyle.BackColor = Color.Yellow;
            GridLotesProdutos.Columns["Saldo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridLotesProdutos.AllowUserToAddRows = false;
            GridLotesProdutos.AllowUserToDeleteRows = false;
            GridLotesProdutos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridLotesProdutos.AllowUserToAddRows = false;
            GridLotesProdutos.AllowUserToDeleteRows = false;
            GridLotesProdutos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GridLotesProdutos.CellFormatting -= new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridLotesProdutos_CellFormatting);
            GridLotesProdutos.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridLotesProdutos_CellFormatting);


        }

        private void GridLotesProdutos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // Only the status column is drawn as an image. The cell value stays the status string,
            // which is also shown as its tooltip.
            if (e.ColumnIndex == 0)
            {
                string status = e.Value as string;

                // Values that are not strings, such as the bitmap itself, are left alone.
                if (status == null) return;

                if (e.RowIndex < 0) return;

                DataGridViewCell cel = GridLotesProdutos[e.ColumnIndex, e.RowIndex];
                cel.ToolTipText = status;
                switch (status)
                {
                    // The codes match the legend: green for valid over 30 days, yellow for under
                    // 30 days, red for expired. Any other code leaves e.Value unchanged.
                    case "1":
                        e.Value = ValidoMais30DeDias;
                        break;
                    case "2":
                        e.Value = ValidoMenosDe30Dias;
                        break;
                    case "3":
                        e.Value = Vencido;
                        break;


                }
            }


        }

        private void CriarGridProduto()
        {

            try
            {
                GridProduto.Columns.Clear();
                GridProduto.AllowUserToAddRows = false;
                GridProduto.Columns.AddRange(
                   new DataGridViewColumn[]
			{
				new DataGridViewTextBoxColumn(),
				new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()
				


			});

                GridProduto.Columns[0].Name = "CodProduto";
                GridProduto.Columns[1].Name = "CodSku";
                GridProduto.Columns[2].Name = "Nome do Produto";
                GridProduto.Columns[3].Name = "Qtd.";
                GridProduto.Columns["CodProduto"].Visible = false;
                GridProduto.Columns["CodSku"].Visible = false;
                GridProduto.Columns["Nome do Produto"].Width = 200;
                GridProduto.Columns["Qtd."].Width = 60;
                GridProduto.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                GridProduto.Columns["Qtd."].DefaultCellStyle.BackColor = Color.Aquamarine;
                // The product grid is read-only. Ordered quantities are fixed here, and only lot
                // quantities are edited.
                GridProduto.ReadOnly = true;
                GridProduto.AllowUserToAddRows = false;
                GridProduto.AllowUserToDeleteRows = false;
                GridProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                // When DTProdutosLote is null or lacks one of these columns, the exception is
                // swallowed and the product grid stays partly or wholly empty.
                foreach (DataRow row in _DTProdutosLote.Rows)
                {
                    GridProduto.Rows.Add(new object[] 
                        {
                            row["CodProduto"],
                            row["sku"],
                            row["NomeProduto"],
                            row["Qtd"]
                        });
                }

            }
            catch { }
        }

        /// <summary>
        /// Clicking a product reloads its lots. This is also the only way to see lots created
        /// through btNovoLote.
        /// </summary>
        private void GridProduto_Click(object sender, EventArgs e)
        {
            try
            {
                CriarDTLotes(int.Parse(GridProduto.CurrentRow.Cells["CodSku"].Value.ToString()));
            }
            catch { }
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            try
            {

                // For each product, the stored lot quantities for this order and SKU must add up
                // to exactly the ordered "Qtd". The comparison uses double equality. The first
                // mismatch stops the loop and leaves Confirmou false.
                if (_EhVendaBalcao)
                {

                    foreach (DataRow row in _DTProdutosLote.Rows)
                    {
                        AcessoADados.ItemVendaBalcaoLote _AcessoADados = new AcessoADados.ItemVendaBalcaoLote();
                        if (_AcessoADados.RetornarTotalItemVendaBalcaoPorSkuEVenda(_CodigoPedido, int.Parse(row["sku"].ToString())) != double.Parse(row["Qtd"].ToString()))
                        {

                            MessageBox.Show("Existem quantidades a serem definidas. Verifique.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;

                        }
                    }
                }
                else {
                    foreach (DataRow row in _DTProdutosLote.Rows)
                    {
                        AcessoADados.itemPedidolote _AcessoADados = new AcessoADados.itemPedidolote();
                        if (_AcessoADados.RetornarTotalItemPedidoPorSkuEPedido(_CodigoPedido, int.Parse(row["sku"].ToString())) != double.Parse(row["Qtd"].ToString()))
                        {

                            MessageBox.Show("Existem quantidades a serem definidas. Verifique.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;

                        }
                    }
                }

                // This is reached only when every SKU matched. The caller reads Confirmou after
                // the form closes.
                _Confirmou = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btNovoLote_Click(object sender, EventArgs e)
        {
            try
            {
                AcessoADados.Usuario _AcessoADados = new AcessoADados.Usuario();
                // Stock entry opens only for users with this permission. It opens non-modally, and
                // the lot list is not refreshed when it closes.
                if (_AcessoADados.VerificaPermissao("ENTRADAESTOQUE", "ENTRADA", true))
                {
                    Ajuste_Estoque AjusteEstoque = new Ajuste_Estoque();
                    AjusteEstoque.MovimentarProduto = true;
                    AjusteEstoque.CodigoProduto = int.Parse(GridProduto.CurrentRow.Cells["CodProduto"].Value.ToString());
                    AjusteEstoque.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Entrada_Estoque;
                    AjusteEstoque.Show();
                }

            }
            catch { }

        }

        private void btAlterarLote_Click(object sender, EventArgs e)
        {

        }

        private void btExcluirLote_Click(object sender, EventArgs e)
        {
           
        }



        private void GridLotesProdutos_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void GridLotesProdutos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Every value change in the lot grid comes through here, including the resets to 0
            // made in VerificaQtdLoteInformada. So a rejected entry re-enters it and takes the
            // delete branch, which removes any quantity already stored for that lot.
            VerificaQtdLoteInformada();
        }

        /// <summary>
        /// Validates the edited "Qtd." of the current lot row and saves it at once, as an insert or
        /// a delete. Example: the ordered Qtd is 10 and the lot's Saldo is 6. Typing 7 resets the
        /// cell to 0. Typing 6 saves 6, and another lot with 4 then brings the total to the 10 that
        /// btConfirmar_Click requires. Text that does not parse throws, the exception is swallowed,
        /// and nothing is saved.
        /// </summary>
        private void VerificaQtdLoteInformada()
        {
            try
            {
                // Zero and negative quantities both go to the delete branch below.
                if (double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()) > 0)
                {
                    if (double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()) > double.Parse(GridLotesProdutos.CurrentRow.Cells["Saldo"].Value.ToString()))
                    {
                        GridLotesProdutos.CurrentRow.Cells["Qtd."].Value = 0;
                        return;
                    }


                    // This compares one lot's quantity with the whole ordered quantity of the
                    // selected product. The sum across lots is checked only at confirmation.
                    if (double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()) > double.Parse(GridProduto.CurrentRow.Cells["Qtd."].Value.ToString()))
                    {
                        GridLotesProdutos.CurrentRow.Cells["Qtd."].Value = 0;
                        return;
                    }


                    if (double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()) > 0)
                    {
                        // Cells[0] still holds the raw status string, because CellFormatting swaps
                        // in the bitmap only for display. "3" is the code drawn with the Vencido
                        // icon.
                        if (GridLotesProdutos.CurrentRow.Cells[0].Value.ToString() == "3")
                        {
                            MessageBox.Show("ATENÇÃO!!!!!" + Environment.NewLine + "O lote encontra-se vencido.", "ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            GridLotesProdutos.CurrentRow.Cells["Qtd."].Value = 0;
                            return;
                        }
                    }


                    // The flag decides which table is written. It must match the table
                    // btConfirmar_Click totals, or confirmation never passes.
                    if (_EhVendaBalcao)
                    {
                        AcessoADados.ItemVendaBalcaoLote _AcessoADados = new AcessoADados.ItemVendaBalcaoLote();
                        _AcessoADados.Incluir(int.Parse(GridLotesProdutos.CurrentRow.Cells["CódigoLote"].Value.ToString()),
                                                          _CodigoPedido,
                                                          int.Parse(GridLotesProdutos.CurrentRow.Cells["Sku"].Value.ToString()),
                                                          double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()));
                    }
                    else {
                        AcessoADados.itemPedidolote _AcessoADados = new AcessoADados.itemPedidolote();
                        _AcessoADados.Incluir(int.Parse(GridLotesProdutos.CurrentRow.Cells["CódigoLote"].Value.ToString()),
                                                          _CodigoPedido,
                                                          int.Parse(GridLotesProdutos.CurrentRow.Cells["Sku"].Value.ToString()),
                                                          double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()));
                    }
                }
                else
                {if (_EhVendaBalcao)
                    {
                        AcessoADados.ItemVendaBalcaoLote _AcessoADados = new AcessoADados.ItemVendaBalcaoLote();
                        _AcessoADados.ExcluirPorLotePedidoSku(int.Parse(GridLotesProdutos.CurrentRow.Cells["CódigoLote"].Value.ToString()),
                                                                _CodigoPedido,
                                                                int.Parse(GridLotesProdutos.CurrentRow.Cells["Sku"].Value.ToString()),
                                                                double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()));
                    }
                    else
                    {
                        AcessoADados.itemPedidolote _AcessoADados = new AcessoADados.itemPedidolote();
                        _AcessoADados.ExcluirPorLotePedidoSku(int.Parse(GridLotesProdutos.CurrentRow.Cells["CódigoLote"].Value.ToString()),
                                                                _CodigoPedido,
                                                                int.Parse(GridLotesProdutos.CurrentRow.Cells["Sku"].Value.ToString()),
                                                                double.Parse(GridLotesProdutos.CurrentRow.Cells["Qtd."].Value.ToString()));
                    }
                }
            }
            catch { }
        }
    }
}
