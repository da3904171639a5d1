/*
 * Manages the item grid of a purchase order: it builds the grid's columns, adds a product or
 * raw-material line after checking the entry fields, recomputes quantities and money totals, and
 * splits freight plus taxes across the lines. The flow starts in txtReferencia, whose Enter and
 * Validated handlers call CarregarProduto or CarregarMateriaPrima, which set
 * _pCodigoProdutoMateiraPrima. IncluirProdutoMatPrimaPedido then uses that code to append or merge
 * a row and calls CalculaTotalPedido, which ends by calling RatearValorFrete_Impostos.
 * _blnCompraProduto decides throughout whether the lines are products or raw materials.
 * CriarGridProduto_MatPrima must run before any row is added, because every other method reads
 * cells by column name.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using static BrasaTec.Util_Ambiente;
using System.Net.Mail;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms.DataVisualization.Charting;
using Infragistics.Win.UltraWinEditors;
using System.Xml.Linq;
using Infragistics.Win;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using ConsultarCNPJ;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.ComponentModel;

namespace BrasaTec
{
    public partial class Gerar_Compra : Form
    {
        /// <summary>
        /// Rebuilds all 23 columns from scratch. Clearing them first means a repeated call does not
        /// stack duplicate columns. The column names set below are the keys the other methods use
        /// to read cells, so renaming one breaks IncluirProdutoMatPrimaPedido, CalculaTotalPedido
        /// and RatearValorFrete_Impostos.
        /// </summary>
        private void CriarGridProduto_MatPrima()
        {
            GridProduto_MateriaPrima.Columns.Clear();
            try
            {
                // The four bitmaps go into fields that GridProduto_MateriaPrima_CellFormatting
                // paints in column 0. If loading raises ArgumentException, the method returns
                // after the columns were already cleared, so the grid is left with no columns.
                quadradoverde = new Bitmap(Properties.Resources.quadradoverde);
                quadradoamarela = new Bitmap(Properties.Resources.quadradoamarelo);
                quadradovermelha = new Bitmap(Properties.Resources.quadradovermelho);
                quadradoazul = new Bitmap(Properties.Resources.quadradoazul);                
            }
            catch (System.ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GridProduto_MateriaPrima.AllowUserToAddRows = false;
            // This array fixes the column order. It must match, position by position, the object
            // array that IncluirProdutoMatPrimaPedido passes to Rows.Add. Index 0 is the image
            // status column and the other 22 are text columns.
            GridProduto_MateriaPrima.Columns.AddRange
                (
                    new DataGridViewColumn[]{
                    new DataGridViewImageColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn()}
                );

            // These names also serve as the headers. Column 0 holds the status code that the
            // formatting handler turns into a coloured square.
            GridProduto_MateriaPrima.Columns[00].Name = "";
            GridProduto_MateriaPrima.Columns[01].Name = "Produto";
            GridProduto_MateriaPrima.Columns[02].Name = "MateriaPrima";
            GridProduto_MateriaPrima.Columns[03].Name = "Ref.";
            GridProduto_MateriaPrima.Columns[04].Name = "Descrição";
            GridProduto_MateriaPrima.Columns[05].Name = "Cor";
            GridProduto_MateriaPrima.Columns[06].Name = "Tam.";
            GridProduto_MateriaPrima.Columns[07].Name = "Und.";
            GridProduto_MateriaPrima.Columns[08].Name = "Preço";
            GridProduto_MateriaPrima.Columns[09].Name = "Qtd.";
            GridProduto_MateriaPrima.Columns[10].Name = "Valor Total";
            GridProduto_MateriaPrima.Columns[11].Name = "Qtd. Entregue";
            GridProduto_MateriaPrima.Columns[12].Name = "Valor Entregue";
            GridProduto_MateriaPrima.Columns[13].Name = "Qtd. Pendente";
            GridProduto_MateriaPrima.Columns[14].Name = "Qtd. Excedente";
            GridProduto_MateriaPrima.Columns[15].Name = "CodigoCor";
            GridProduto_MateriaPrima.Columns[16].Name = "CodigoTamanho";
            GridProduto_MateriaPrima.Columns[17].Name = "R$ Frete + Impost.";
            GridProduto_MateriaPrima.Columns[18].Name = "R$ Custo + Frete + Impost.";
            GridProduto_MateriaPrima.Columns[19].Name = "Sku";
            GridProduto_MateriaPrima.Columns[20].Name = "PossuiValidade";
            GridProduto_MateriaPrima.Columns[21].Name = "ControlaNumeroRegistro";
            GridProduto_MateriaPrima.Columns[22].Name = "Fator Conversão";

            // These hidden columns carry flags and the variant code filled in by
            // IncluirProdutoMatPrimaPedido. They travel with the row without being shown.
            GridProduto_MateriaPrima.Columns["ControlaNumeroRegistro"].Visible = false;
            GridProduto_MateriaPrima.Columns["PossuiValidade"].Visible = false;
            GridProduto_MateriaPrima.Columns["Sku"].Visible = false;
            GridProduto_MateriaPrima.Columns["Qtd."].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
            GridProduto_MateriaPrima.Columns["Qtd. Entregue"].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
            GridProduto_MateriaPrima.Columns["Qtd. Pendente"].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
            GridProduto_MateriaPrima.Columns["Qtd. Excedente"].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
            GridProduto_MateriaPrima.Columns["Valor Total"].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
            GridProduto_MateriaPrima.Columns["R$ Frete + Impost."].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
            GridProduto_MateriaPrima.Columns["R$ Custo + Frete + Impost."].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
            
            GridProduto_MateriaPrima.Columns["Preço"].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;
            GridProduto_MateriaPrima.Columns["Valor Entregue"].DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleRight;

            // Yellow marks the columns the user is meant to type into: price, quantity and
            // delivered quantity.
            GridProduto_MateriaPrima.Columns["Preço"].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto_MateriaPrima.Columns["Qtd."].DefaultCellStyle.BackColor = Color.Yellow;
            GridProduto_MateriaPrima.Columns["Qtd. Entregue"].DefaultCellStyle.BackColor = Color.Yellow;

            // Columns 1, 2, 15 and 16 hold the product code, raw-material code, colour code and
            // size code. The duplicate check in IncluirProdutoMatPrimaPedido compares against
            // them, but the user never needs to see them.
            GridProduto_MateriaPrima.Columns[01].Visible = false;
            GridProduto_MateriaPrima.Columns[02].Visible = false;
            GridProduto_MateriaPrima.Columns[15].Visible = false;
            GridProduto_MateriaPrima.Columns[16].Visible = false;
            
            GridProduto_MateriaPrima.Columns[00].Width = 25;
            GridProduto_MateriaPrima.Columns[01].Width = 35;
            GridProduto_MateriaPrima.Columns[02].Width = 55;
            GridProduto_MateriaPrima.Columns[03].Width = 100;
            GridProduto_MateriaPrima.Columns[04].Width = 280;
            GridProduto_MateriaPrima.Columns[05].Width = 120;
            GridProduto_MateriaPrima.Columns[06].Width = 50;
            GridProduto_MateriaPrima.Columns[07].Width = 060;
            GridProduto_MateriaPrima.Columns[08].Width = 60;
            // Column 9 is given a width twice; the later value, 60, is the one in effect.
            GridProduto_MateriaPrima.Columns[09].Width = 100;
            GridProduto_MateriaPrima.Columns[09].Width = 060;
            GridProduto_MateriaPrima.Columns[10].Width = 120;
            GridProduto_MateriaPrima.Columns[11].Width = 120;
            GridProduto_MateriaPrima.Columns[12].Width = 120;
            GridProduto_MateriaPrima.Columns[13].Width = 120;
            GridProduto_MateriaPrima.Columns[14].Width = 120;
            GridProduto_MateriaPrima.Columns[17].Width = 180;
            GridProduto_MateriaPrima.Columns[18].Width = 180;
            GridProduto_MateriaPrima.Columns[22].Width = 180;
            
            // Price, quantity and total stay editable at all times. Delivered quantity and
            // delivered value are editable only when _EnuAcao is Acao_FinalizarPedido. Whatever is
            // typed into Valor Total or Valor Entregue is overwritten the next time
            // CalculaTotalPedido runs, since it recomputes both from quantity times price.
            GridProduto_MateriaPrima.Columns[00].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[01].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[02].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[03].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[04].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[05].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[06].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[07].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[08].ReadOnly = false;
            GridProduto_MateriaPrima.Columns[09].ReadOnly = false;
            GridProduto_MateriaPrima.Columns[10].ReadOnly = false;
            GridProduto_MateriaPrima.Columns[11].ReadOnly = _EnuAcao==Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido ? false : true;
            GridProduto_MateriaPrima.Columns[12].ReadOnly = _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_FinalizarPedido ? false : true; 
            GridProduto_MateriaPrima.Columns[13].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[14].ReadOnly = true;
            GridProduto_MateriaPrima.Columns[15].ReadOnly = true;
            GridProduto_MateriaPrima.AllowUserToAddRows = false;
            GridProduto_MateriaPrima.AllowUserToDeleteRows = false;
            GridProduto_MateriaPrima.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


            // Removing the handler before adding it keeps exactly one subscription even when this
            // method runs more than once. Otherwise the formatting would run once per extra
            // subscription for each cell.
            GridProduto_MateriaPrima.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridProduto_MateriaPrima_CellFormatting);
            GridProduto_MateriaPrima.CellFormatting += new DataGridViewCellFormattingEventHandler(GridProduto_MateriaPrima_CellFormatting);
        }
        /// <summary>
        /// Only column 0 is handled here. The stored status code is swapped for a bitmap at display
        /// time, so the cell's underlying value stays the code, and that code also becomes the
        /// tooltip. Codes "1" to "4" map to green, yellow, red and blue; any other value is left as
        /// it is. New rows from IncluirProdutoMatPrimaPedido start with 1, so they show green.
        /// </summary>
        private void GridProduto_MateriaPrima_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 00)
            {
                // A cell with no value keeps the default formatting and gets no tooltip.
                if (e.Value == null) return;
                String StrValue = e.Value.ToString();
                DataGridViewCell cell = GridProduto_MateriaPrima[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = StrValue;
                switch (StrValue)
                {
                    case "1":
                        e.Value = quadradoverde;
                        break;
                    case "2":
                        e.Value = quadradoamarela;
                        break;
                    case "3":
                        e.Value = quadradovermelha;
                        break;
                    case "4":
                        e.Value = quadradoazul;
                        break;
                }
            }
        }
        /// <summary>
        /// Filters keystrokes in the volume box. Digits, '.', ',', Enter and Backspace (char 8)
        /// pass; setting KeyChar to '\0' swallows every other key.
        /// </summary>
        private void txtVolume_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != '\r' && e.KeyChar != 8))
            {
                e.KeyChar = '\0';
            }
            else
            {
                // Both '.' and ',' become ',', so the text always uses a comma as its decimal
                // separator, and a second separator is swallowed. For example, typing 1, 2, '.', 5
                // gives "12,5", and pressing '.' again adds nothing.
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtVolume.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
        }
        /// <summary>
        /// Opens the basic-registrations form in payment-method mode with LngCodigo 0. Because
        /// ShowDialog is modal, the combo is refilled only after that form closes, so an entry
        /// saved there shows up in the list.
        /// </summary>
        private void btFormaPagamento_Click(object sender, EventArgs e)
        {
            CadastrosBasicos fr = new CadastrosBasicos();
            fr.LngCodigo = 0;
            fr.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_FormaPagamento;
            fr.ShowDialog();
            new UtilForms().PreencherComboFormaPagamento(ref cmbFormaPagamento, true, "COMPRA");
        }
        /// <summary>
        /// Same pattern as the payment-method button. It opens the form in payment-condition mode,
        /// then reloads cmbCondicaoPagamento once the dialog closes.
        /// </summary>
        private void btCondicaoPagamento_Click(object sender, EventArgs e)
        {
            CadastrosBasicos fr = new CadastrosBasicos();
            fr.LngCodigo = 0;
            fr.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_CondicaoPagamento;
            fr.ShowDialog();
            new UtilForms().PreencherComboCondicaoPagamento(ref cmbCondicaoPagamento, true);
        }
        /// <summary>
        /// Same pattern for banks. It reloads cmbBanco after the dialog closes, passing 0 as the
        /// third argument.
        /// </summary>
        private void btBanco_Click(object sender, EventArgs e)
        {
            CadastrosBasicos fr = new CadastrosBasicos();
            fr.LngCodigo = 0;
            fr.Cadastro = CadastrosBasicos.Enu_Tipo_Cadastro.Cad_Banco;
            fr.ShowDialog();
            new UtilForms().PreencherComboBanco(ref cmbBanco, true, 0);
        }
        /// <summary>
        /// Removes the current row after a Yes answer, then recomputes totals. CalculaTotalPedido
        /// runs even when no row was current, which simply refreshes the figures.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Tem Certeza que deseja excluir esse item?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
            if (result == DialogResult.Yes)
            {
                if (GridProduto_MateriaPrima.CurrentRow != null) GridProduto_MateriaPrima.Rows.Remove(GridProduto_MateriaPrima.CurrentRow);
                CalculaTotalPedido();
                // The supplier fields are unlocked when no row is left selected, for example after
                // the last row is removed. They are locked by IncluirProdutoMatPrimaPedido once a
                // line exists.
                if (GridProduto_MateriaPrima.SelectedRows.Count == 0)
                {
                    txtFornecedor.Enabled = true;
                    cmbFornecedor.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Checks, in order, the item code, an empty quantity, a supplier of "0" or empty, a
        /// quantity of exactly "0", a purchase unit, and the colour and size. Each failed check
        /// shows a message, usually moves focus to the field, and returns. A line that passes is
        /// either merged into a matching row or appended as a new row. Parse errors and other
        /// exceptions anywhere in the body end up in the catch at the bottom, which only shows the
        /// message.
        /// </summary>
        private void IncluirProdutoMatPrimaPedido()
        {
            try
            {
                //Verifica se o item foi passado
                if (_pCodigoProdutoMateiraPrima == 0)
                {
                    MessageBox.Show("Informe o Item.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    txtReferencia.Focus();
                    return;
                }
                // ****************************************************
                //verifica se a quantidade foi informada
                if (txtQtd.Text == "")
                {
                    MessageBox.Show("Informe a quantidade do item.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    txtQtd.Focus();
                    return;
                }
                //verifica se o fornecedor foi informado
                if (txtFornecedor.Text == "0")
                {
                    MessageBox.Show("Informe o fornecedor.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    txtFornecedor.Focus();
                    return;
                }
                //verifica se o fornecedor foi informado
                if (txtFornecedor.Text == "")
                {
                    MessageBox.Show("Informe o fornecedor.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    txtFornecedor.Focus();
                    return;
                }
                // ******************************************************
                // verifica se a quantidade é maior que zero para inserir no grid
                if (txtQtd.Text == "0")
                {
                    MessageBox.Show("Informe a quantidade do item.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    txtQtd.Focus();
                    return;
                }
                // verifica se o produto não tem unidade de compra.... se nao tiver avisa o lance
                if (cmbUnidadeCompra.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show("Informe a unidade de compra.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    cmbUnidadeCompra.Focus();
                    return;
                }

                //********************************
                // Verifica se a cor para produtos foi informada
                if (cmbTamanho.Text == "" || cmbCor.Text == "")
                {
                    MessageBox.Show("Informe a Cor e Tamanho Corretamente.",
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    return;
                }
                // ***********************
                // Verifica se o item já estã no grid
                if (GridProduto_MateriaPrima.RowCount != 0)
                {
                    // A row counts as a duplicate when it has the same item code, the same colour
                    // code and the same size code. The item code is read from the Produto column
                    // when buying products and from MateriaPrima otherwise. Whatever the user
                    // answers, the entry fields are cleared and the method returns without adding
                    // a new row.
                    foreach (DataGridViewRow Produto in GridProduto_MateriaPrima.Rows)
                    {
                        // Column lookups by name in a DataGridView ignore case, so "codigocor" and
                        // "codigotamanho" find the CodigoCor and CodigoTamanho columns. Every
                        // compared cell must hold an integer string, or int.Parse throws.
                        if ((_blnCompraProduto ? int.Parse(Produto.Cells["Produto"].Value.ToString()) : int.Parse(Produto.Cells["MateriaPrima"].Value.ToString())) == _pCodigoProdutoMateiraPrima &&
                            int.Parse(Produto.Cells["codigocor"].Value.ToString()) == int.Parse(cmbCor.SelectedValue.ToString()) &&
                            int.Parse(Produto.Cells["codigotamanho"].Value.ToString()) == int.Parse(cmbTamanho.SelectedValue.ToString()))
                        {
                            DialogResult result = MessageBox.Show("Produto já incluído no pedido de compra. Deseja Somar a quantidade? ", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            if (result == DialogResult.Yes)
                            {
                                // Only Qtd. is changed here: an existing 10 plus a typed 5 becomes
                                // 15. Valor Total and the freight columns are then refreshed by
                                // the CalculaTotalPedido call below.
                                Produto.Cells["Qtd."].Value = (double.Parse(Produto.Cells["Qtd."].Value.ToString()) + double.Parse(txtQtd.Text));
                                LimparCamposProdutoMatPrima();
                                _pCodigoProdutoMateiraPrima = 0;
                                txtReferencia.Focus();
                                CalculaTotalPedido();
                                return;
                            }
                            else
                            {
                                //**************************************
                                // LIMPAR OS DADOS DA TELA APÓS INCLUIR **
                                LimparCamposProdutoMatPrima();
                                _pCodigoProdutoMateiraPrima = 0;
                                txtReferencia.Focus();
                                CalculaTotalPedido();
                                //**************************************
                            }
                            return;
                        }
                    }
                }
                //******** FIm Verifica se o item já estã no grid

                // GUARDA O CODIGO DE BARRA NO GRIDN
                int iCodigoCodigoDeBarra = 0;
                if (_blnCompraProduto)
                {
                    iCodigoCodigoDeBarra = new ProdutoCorTamanho().RetornaCodigoProdutoCorTamanho(_pCodigoProdutoMateiraPrima, int.Parse(cmbTamanho.SelectedValue.ToString()), int.Parse(cmbCor.SelectedValue.ToString()));
                }
                else
                {
                    iCodigoCodigoDeBarra = new MateriaPrimaCorTamanho().RetornaCodigoMateriaPrimaCorTamanho(_pCodigoProdutoMateiraPrima, int.Parse(cmbCor.SelectedValue.ToString()), int.Parse(cmbTamanho.SelectedValue.ToString()));
                }

                // Whether the item tracks validity and registration numbers is only looked up for
                // products. Raw-material rows always store "0" for both flags.
                bool blnPossuiValidade = false;

                if (_blnCompraProduto)
                    blnPossuiValidade = _Produto.ProdutoPossuiValidade(_pCodigoProdutoMateiraPrima);

                bool blnPossuiControleRegistro = false;
                if (_blnCompraProduto)
                    blnPossuiControleRegistro = _Produto.ProdutoPossuiControleRegistro(_pCodigoProdutoMateiraPrima);

                // The conversion factor for this supplier and item defaults to 1 when the lookup
                // throws, including when txtFornecedor is not a whole number. The product lookup
                // is called for raw-material codes as well.
                double Fator = 1;
                try
                {
                   Fator = new Produto().RetornaFatorConversaoPorFornecedorEProduto(int.Parse(txtFornecedor.Text), _pCodigoProdutoMateiraPrima);
                }
                catch
                {
                }

                //insere os dados do produto no grid
                GridProduto_MateriaPrima.Rows.Add(
                                    new object[]{   1,
                                                    _blnCompraProduto ? _pCodigoProdutoMateiraPrima : 0,                                    
                                                    !_blnCompraProduto ? _pCodigoProdutoMateiraPrima : 0,
                                                    txtReferencia.Text,
                                                    cmbProdutos_MateriaPrima.Text,
                                                    cmbCor.Text,
                                                    cmbTamanho.Text,
                                                    cmbUnidadeCompra.Text,
                                                    string.Format("{0:C}",txtPrecoCompra.Text.Replace("R$", "").Replace("R","").Replace("$","")),
                                                    txtQtd.Text,
                                                    ((double.Parse(txtQtd.Text)*double.Parse(txtPrecoCompra.Text.Replace("R$", "").ToString()))),
                                                    0,
                                                    "0",
                                                    0,
                                                    0,
                                                    cmbCor.SelectedValue.ToString(),
                                                    cmbTamanho.SelectedValue.ToString(),
                                                    0,
                                                    0,
                                                    iCodigoCodigoDeBarra,
                                                    blnPossuiValidade ? "1" : "0",
                                                    blnPossuiControleRegistro ? "1" : "0",
                                                    Fator
                                                });

                // Resetting the code means the next Include needs a new item load. Locking the
                // supplier keeps every line in the order tied to one supplier.
                _pCodigoProdutoMateiraPrima = 0;
                //um item foi inserido no pedido, logo o fornecedor já foi escolhido.
                //Com isso desativa ele caso for incluso.
                txtFornecedor.Enabled = false;
                cmbFornecedor.Enabled = false;
                LimparCamposProdutoMatPrima();
                CalculaTotalPedido();
                txtReferencia.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Recomputes each row's money columns and the form totals from the grid. The first loop
        /// sets Valor Total to quantity times price and Valor Entregue to delivered times price,
        /// counting negative delivered or excess quantities as 0 in the money sums. The second loop
        /// totals the raw quantities. The amount to pay is the delivered value minus the discount,
        /// and when the full-payment box is unchecked, the excess value is subtracted as well. For
        /// example, delivered 100, discount 10 and excess 20 give 90 when checked and 70 when
        /// unchecked. Freight and taxes are then split across the rows.
        /// </summary>
        private void CalculaTotalPedido()
        {
            double dTotalPedido = 0;
            double dTotalAtendido = 0;
            double dTotalExcedente = 0;
            double dQtd = 0;
            double dPreco = 0;
            double dDesconto = 0;
            double dQtdExcedentePedido = 0;

            double dQtdPedido=0;
            double dQtdEntregue=0;
            double dQtdExcedente = 0;
            double dPrecoGrid=0;

            if (GridProduto_MateriaPrima.RowCount != 0)
            {

                try
                {
                    // A discount box whose text will not parse as a number, after "R$" is removed,
                    // counts as zero.
                    dDesconto = double.Parse(txtDesconto.Text.Replace("R$", "").ToString());
                }
                catch
                {
                    dDesconto = 0;
                }

                //Soma o total e calcula valor total
                foreach (DataGridViewRow item in GridProduto_MateriaPrima.Rows)
                {
                    // Each of these cells must hold numeric text. A null cell or text that will
                    // not parse throws, and the exception goes to the caller.
                    dQtdPedido = double.Parse(item.Cells["Qtd."].Value.ToString());
                    dQtdEntregue = double.Parse(item.Cells["Qtd. Entregue"].Value.ToString())<0 ? 0 : double.Parse(item.Cells["Qtd. Entregue"].Value.ToString());
                    dQtdExcedente = double.Parse(item.Cells["Qtd. Excedente"].Value.ToString()) < 0 ? 0 : double.Parse(item.Cells["Qtd. Excedente"].Value.ToString());
                    // The letters R and $ are stripped so that both a formatted "R$ 12,50" and
                    // plain typed text parse. The leftover leading space is allowed by
                    // double.Parse.
                    dPrecoGrid = double.Parse(item.Cells["Preço"].Value.ToString().Replace("R$", "").Replace("R","").Replace("$",""));

                    //atualiza os campo no grid valor entregue e valor total
                    item.Cells["Valor Entregue"].Value = string.Format("{0:C}", (dQtdEntregue * dPrecoGrid)).ToString();
                    item.Cells["Valor Total"].Value = string.Format("{0:C}", (dQtdPedido * dPrecoGrid)).ToString();

                    dTotalAtendido = dTotalAtendido + (dQtdEntregue * dPrecoGrid);
                    dTotalPedido = dTotalPedido + (dQtdPedido * dPrecoGrid);
                    dTotalExcedente = dTotalExcedente + (dQtdExcedente*dPrecoGrid);                    
                }
                // These three variables are reset here because the second loop uses them as
                // running sums.
                dQtdExcedente = 0;
                dQtdPedido = 0;
                dQtdEntregue = 0;

                // Here quantities are summed without clamping, so a negative delivered quantity
                // lowers the total. Only the final sum is clamped to 0 for display: rows of 5 and
                // -2 show 3.
                foreach (DataGridViewRow item in GridProduto_MateriaPrima.Rows)
                {
                    dQtdPedido = dQtdPedido + double.Parse(item.Cells["Qtd."].Value.ToString());
                    dQtdEntregue = dQtdEntregue + double.Parse(item.Cells["Qtd. Entregue"].Value.ToString());
                    dQtdExcedente = dQtdExcedente + double.Parse(item.Cells["Qtd. Excedente"].Value.ToString());
                }
                
                txtQtdItens.Text = dQtdPedido.ToString();
                txtQtdAtendida.Text = (dQtdEntregue<0 ? 0 : dQtdEntregue).ToString();
                txtQtdExcedida.Text = (dQtdExcedente <0 ? 0 : dQtdExcedente).ToString();
                txtTotalPedido.Text = dTotalPedido.ToString("C");
                txtTotalAtendido.Text = (dTotalAtendido<0 ? 0 : dTotalAtendido).ToString("C");
                txtTotalExcedido.Text = (dTotalExcedente <0 ? 0 : dTotalExcedente).ToString("C");
                txtValorPagarExcedido.Text = (dTotalExcedente <0 ? 0 : dTotalExcedente).ToString("C");

                if (chkPagamentoTotal.Checked)
                {
                    txtValorPagar.Text = string.Format("{0:C}",(dTotalAtendido-dDesconto));
                }
                else
                {
                    txtValorPagar.Text = string.Format("{0:C}",(dTotalAtendido - (dDesconto + dTotalExcedente)));
                }

                if (cmbCondicaoPagamento.SelectedValue.ToString() != "0")
                {
                }
                RatearValorFrete_Impostos();
            }
            else
            {
                txtQtdItens.Text = "0";
                txtQtdAtendida.Text = "0";
                txtQtdExcedida.Text = "0";
                txtTotalPedido.Text = 0.ToString("C");
                txtTotalAtendido.Text = 0.ToString("C");
                txtTotalExcedido.Text = 0.ToString("C");

            }

        }
        /// <summary>
        /// Splits freight plus taxes across the rows in proportion to each row's delivered value,
        /// meaning delivered quantity times price. Each share is a percentage rounded to 2
        /// decimals, applied to the freight total and rounded again. The last row takes whatever
        /// remains, when that is positive, so rounding gaps land on it. Example: freight plus taxes
        /// of 10 and delivered values of 100 and 200 (300 in all). The first row gets 33.33%, which
        /// is 3.33, and the last row gets 10 - 3.33 = 6.67. If that last row delivered 4 at 50, its
        /// unit cost is (200 + 6.67) / 4 = 51.67.
        /// </summary>
        private void RatearValorFrete_Impostos()
        {
            double dPorcentagemValorItem = 0;
            double dCustoAdicional = 0;
            double dValorItem=0;
            double dPrecoGrid = 0;
            double dTotalFreteImpostos = 0;
            double dTotalGeral = 0;
            bool blnUltimoItem = false;
            double _RestoUltimoItem = 0;
            double _TotalRateado = 0;
            int i = 0;

            // Both boxes must parse as numbers once "R$" is removed. This method catches nothing,
            // so a failure goes to the caller.
            dTotalFreteImpostos = double.Parse(txtValorFrete.Text.Replace("R$", "")) + double.Parse(txtValorImpostos.Text.Replace("R$", ""));
            
            // The first pass only builds the total delivered value that the shares are based on.
            // Rows with nothing delivered add 0 and later get a 0% share.
            foreach (DataGridViewRow item in GridProduto_MateriaPrima.Rows)
            {
                dValorItem = double.Parse(item.Cells["Qtd. Entregue"].Value.ToString());
                dPrecoGrid = double.Parse(item.Cells["Preço"].Value.ToString().Replace("R$", ""));
                dTotalGeral = dTotalGeral + (dValorItem * dPrecoGrid);
            }
                       
            foreach (DataGridViewRow item in GridProduto_MateriaPrima.Rows)
            {
                i++;
                // The running index marks the final row, which absorbs the rounding remainder.
                if (i == GridProduto_MateriaPrima.Rows.Count) blnUltimoItem = true;

                dValorItem = double.Parse(item.Cells["Qtd. Entregue"].Value.ToString());
                dPrecoGrid = double.Parse(item.Cells["Preço"].Value.ToString().Replace("R$", ""));
                // When nothing has been delivered, the total is zero and every row gets the
                // literal "R$ 0,00", which also avoids dividing by zero.
                if (dTotalGeral > 0)
                {
                    dPorcentagemValorItem = Math.Round(((dPrecoGrid * dValorItem) * 100) / dTotalGeral,2);
                    dCustoAdicional = Math.Round(((dPorcentagemValorItem / 100) * dTotalFreteImpostos),2);

                    // If the earlier rows already used up the whole amount, the remainder is not
                    // positive, and the last row keeps its own computed share instead.
                    if (blnUltimoItem)
                    {
                        _RestoUltimoItem = Math.Round((dTotalFreteImpostos - Math.Round(_TotalRateado,2)),2);
                        if (_RestoUltimoItem > 0)
                        {
                            dCustoAdicional = _RestoUltimoItem;
                        }
                        else
                        {
                            _TotalRateado = Math.Round((_TotalRateado + dCustoAdicional),2);
                        }
                    }
                    else
                    {
                        _TotalRateado = Math.Round((_TotalRateado + dCustoAdicional),2);
                    }

                    // The unit cost is the line's delivered value plus its share, divided by the
                    // delivered quantity. Rows with no delivered quantity show zero for both
                    // columns rather than dividing by zero.
                    item.Cells["R$ Frete + Impost."].Value = (dValorItem>0 ? dCustoAdicional.ToString("C") : 0.ToString("C"));
                    item.Cells["R$ Custo + Frete + Impost."].Value = (dValorItem > 0 ? ((dPrecoGrid * dValorItem) + dCustoAdicional) / dValorItem : 0).ToString("C");
                }
                else
                {
                    item.Cells["R$ Frete + Impost."].Value = "R$ 0,00";
                    item.Cells["R$ Custo + Frete + Impost."].Value = "R$ 0,00";
                }
            }
        }
        /// <summary>
        /// Runs when focus leaves the reference box. Blank or "0" clears every item-entry field and
        /// the item code; any other text loads a product or raw material, depending on
        /// _blnCompraProduto. Unlike the Enter handler, this path does not clear the name or code
        /// before loading and does not open the variation search.
        /// </summary>
        private void txtReferencia_Validated(object sender, EventArgs e)
        {
            //se for em branco ou 0 limpa tudo
            if (txtReferencia.Text == "" || txtReferencia.Text == "0")
            {
                _pCodigoProdutoMateiraPrima = 0;
                txtQtd.Text = "0";
                txtPrecoCompra.Text = "R$ 0,00";
                txtEstoque.Text = "0";
                cmbProdutos_MateriaPrima.Text = "";
                txtReferencia.Text = "";
                txtTotalItem.Text = "R$ 0,00";
                cmbUnidadeCompra.Text = "";
                cmbCor.Text = "";
                cmbTamanho.Text = "";
            }
            else
            {
                if (_blnCompraProduto)
                {
                    CarregarProduto();
                }
                else
                {
                    CarregarMateriaPrima();
                }
            }
        }
        /// <summary>
        /// Only Enter starts a lookup; other keys pass through untouched. Blank or "0" clears the
        /// entry fields just as the Validated handler does.
        /// </summary>
        private void txtReferencia_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Verifica se a tecla passada foi Enter a busca inicia
            if (e.KeyChar == '\r')
            {
                //se for em branco ou 0 limpa tudo
                if (txtReferencia.Text == "" || txtReferencia.Text == "0")
                {
                    _pCodigoProdutoMateiraPrima = 0;
                    txtQtd.Text = "0";
                    txtPrecoCompra.Text = "R$ 0,00";
                    txtEstoque.Text = "0";
                    cmbProdutos_MateriaPrima.Text = "";
                    txtReferencia.Text = "";
                    txtTotalItem.Text = "R$ 0,00";
                    cmbUnidadeCompra.Text = "";
                    cmbCor.Text = "";
                    cmbTamanho.Text = "";
                }
                else
                {
                    //limpa
                    cmbProdutos_MateriaPrima.Text = "";
                    _pCodigoProdutoMateiraPrima = 0;

                    // chama a função que carrega a o produto na tela
                    if (_blnCompraProduto)
                    {
                        CarregarProduto();
                    }
                    else
                    {
                        CarregarMateriaPrima();
                    }
                    //*******************

                    //Busca a variação
                    if (btBuscarVariacao.Visible==true && _pCodigoProdutoMateiraPrima > 0)
                    {
                        CarregaTelaBuscarVariacao();
                        return;
                    }
                    else    
                    {
                        //verifica se o produto foi carregado corretamente
                        if (_pCodigoProdutoMateiraPrima > 0)
                        {
                            if (new Global().RetornarValorPorCodigo(1030) == "2") txtQtd.Focus(); else cmbUnidadeCompra.Focus();
                        }
                    }
                    
                }
                
            }
        }
        
    }
}
