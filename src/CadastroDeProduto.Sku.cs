/*
 * Builds and maintains the grid of colour and size variants (SKUs) of a product on the product
 * registration form. CriarGrid creates 31 columns by position and then names them, and most later
 * code finds cells by those names. btAdicionarCorTamanho_Click must add its row values in that
 * same positional order. Adding a SKU validates the colour and size combo boxes, the EAN and the
 * dimensions, then checks for duplicates in the grid and, through ProdutoCorTamanho, in stored
 * data before it appends a row marked "NOVO". The value read for code 1018 through Global switches
 * between the stricter EAN-and-dimension rules and a duplicate check on colour and size alone.
 */
using BrasaTec.AcessoADados;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace BrasaTec
{
    public partial class CadastroDeProduto : Form
    {
        /// <summary>
        /// Rebuilds the variant grid from nothing: it clears the columns, adds 31 new ones, then
        /// names, sizes, styles and locks them. btAdicionarCorTamanho_Click adds rows as a
        /// positional object array, so a column inserted or moved here must be matched there. The
        /// names set below are what later code uses to find cells.
        /// </summary>
        private void CriarGrid()
        {
            // Clearing first means a repeated call does not stack a second set of columns on top
            // of the old ones.
            GridCorTamanhoProduto.Columns.Clear();
            // With no blank placeholder row, RowCount and Rows.Count count only real SKU rows.
            // AtualizaQtdSKU and the single-SKU limit rely on that.
            GridCorTamanhoProduto.AllowUserToAddRows = false;
            // Position alone fixes each column's cell type: indices 0, 1, 24 and 25 are checkboxes
            // and all the others are text boxes. Names are assigned afterwards by the same
            // indices.
            GridCorTamanhoProduto.Columns.AddRange(new DataGridViewColumn[] {new DataGridViewCheckBoxColumn(),
                new DataGridViewCheckBoxColumn(),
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
                new DataGridViewTextBoxColumn(),
                new DataGridViewCheckBoxColumn(),
                new DataGridViewCheckBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn()});

            // Only some columns get a width. Columns 14 to 18, 21, 22 and 26 keep the default, and
            // all of them except Codigo are hidden below.
            GridCorTamanhoProduto.Columns[0].Width = 40;
            GridCorTamanhoProduto.Columns[1].Width = 40;
            GridCorTamanhoProduto.Columns[2].Width = 120;
            GridCorTamanhoProduto.Columns[3].Width = 60;
            GridCorTamanhoProduto.Columns[4].Width = 100;
            GridCorTamanhoProduto.Columns[5].Width = 100;
            GridCorTamanhoProduto.Columns[6].Width = 100;
            GridCorTamanhoProduto.Columns[7].Width = 80;
            GridCorTamanhoProduto.Columns[8].Width = 80;
            GridCorTamanhoProduto.Columns[9].Width = 80;
            GridCorTamanhoProduto.Columns[10].Width = 80;
            GridCorTamanhoProduto.Columns[11].Width = 80;
            GridCorTamanhoProduto.Columns[12].Width = 100;
            GridCorTamanhoProduto.Columns[13].Width = 120;
            GridCorTamanhoProduto.Columns[19].Width = 80;
            GridCorTamanhoProduto.Columns[20].Width = 150;
            GridCorTamanhoProduto.Columns[23].Width = 250;
            GridCorTamanhoProduto.Columns[24].Width = 40;
            GridCorTamanhoProduto.Columns[25].Width = 120;
            GridCorTamanhoProduto.Columns[27].Width = 120;
            GridCorTamanhoProduto.Columns[28].Width = 120;
            GridCorTamanhoProduto.Columns[29].Width = 120;
            GridCorTamanhoProduto.Columns[30].Width = 120;

            // Each name must stay at the index whose cell type and Rows.Add value it expects.
            // Column 0 gets an empty name and is later looked up as Columns[""]. New rows, edited
            // rows and rows given a bulk price all set it to true.
            GridCorTamanhoProduto.Columns[0].Name = "";
            GridCorTamanhoProduto.Columns[1].Name = "Ativo";
            GridCorTamanhoProduto.Columns[2].Name = "Cor";
            GridCorTamanhoProduto.Columns[3].Name = "Tamanho";
            GridCorTamanhoProduto.Columns[4].Name = "R$ Custo";
            GridCorTamanhoProduto.Columns[5].Name = "R$ De";
            GridCorTamanhoProduto.Columns[6].Name = "R$ Venda";
            GridCorTamanhoProduto.Columns[7].Name = "Estoque";
            GridCorTamanhoProduto.Columns[8].Name = "Altura";
            GridCorTamanhoProduto.Columns[9].Name = "Largura";
            GridCorTamanhoProduto.Columns[10].Name = "Comprimento";
            GridCorTamanhoProduto.Columns[11].Name = "Peso (Gr.)";
            GridCorTamanhoProduto.Columns[12].Name = "Ean";
            GridCorTamanhoProduto.Columns[13].Name = "Estoque Mínimo";
            GridCorTamanhoProduto.Columns[14].Name = "Codigo";
            GridCorTamanhoProduto.Columns[15].Name = "CodigoCor";
            GridCorTamanhoProduto.Columns[16].Name = "CodigoTamanho";
            GridCorTamanhoProduto.Columns[17].Name = "CodigoProduto";
            GridCorTamanhoProduto.Columns[18].Name = "STATUS";
            GridCorTamanhoProduto.Columns[19].Name = "Qtd. Fotos";
            GridCorTamanhoProduto.Columns[20].Name = "Ref. Sku";
            GridCorTamanhoProduto.Columns[21].Name = "CodigoCor_Old";
            GridCorTamanhoProduto.Columns[22].Name = "CodigoTamanho_Old";
            GridCorTamanhoProduto.Columns[23].Name = "Descrição do Sku";
            GridCorTamanhoProduto.Columns[24].Name = "Kit?";
            GridCorTamanhoProduto.Columns[25].Name = "Venda Kit Sep.";
            GridCorTamanhoProduto.Columns[26].Name = "SKU";
            GridCorTamanhoProduto.Columns[27].Name = "Altura real";
            GridCorTamanhoProduto.Columns[28].Name = "Largura real";
            GridCorTamanhoProduto.Columns[29].Name = "Comprimento real";
            GridCorTamanhoProduto.Columns[30].Name = "Peso(Gr.) real";

            // Hidden columns still carry values. CodigoCor and CodigoTamanho hold the combo box
            // Values used in the duplicate checks, and STATUS is "NOVO" for rows added here.
            // Codigo stays visible and holds the text used to tell rows apart when EANs are
            // compared.
            GridCorTamanhoProduto.Columns["SKU"].Visible = false;
            GridCorTamanhoProduto.Columns["CodigoCor_Old"].Visible = false;
            GridCorTamanhoProduto.Columns["CodigoTamanho_Old"].Visible = false;
            GridCorTamanhoProduto.Columns["STATUS"].Visible = false;
            GridCorTamanhoProduto.Columns["Codigo"].Visible = true;
            GridCorTamanhoProduto.Columns["CodigoCor"].Visible = false;
            GridCorTamanhoProduto.Columns["CodigoTamanho"].Visible = false;
            GridCorTamanhoProduto.Columns["CodigoProduto"].Visible = false;

            GridCorTamanhoProduto.Columns["R$ Custo"].DefaultCellStyle.BackColor = System.Drawing.Color.Azure;
            GridCorTamanhoProduto.Columns["R$ Venda"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            GridCorTamanhoProduto.Columns["R$ De"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            GridCorTamanhoProduto.Columns["Descrição do Sku"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            GridCorTamanhoProduto.Columns["Kit?"].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
            GridCorTamanhoProduto.Columns["Venda Kit Sep."].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;

            GridCorTamanhoProduto.Columns["R$ Custo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCorTamanhoProduto.Columns["R$ De"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCorTamanhoProduto.Columns["Estoque Mínimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Peso (Gr.)"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["R$ Venda"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCorTamanhoProduto.Columns["Estoque"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Altura"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Largura"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Comprimento"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Altura real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Largura real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Comprimento real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridCorTamanhoProduto.Columns["Peso(Gr.) real"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Users without the EXIBIRLUCRO permission of PEDIDO_PRODUCAO do not see the cost
            // column, but its values are still filled in and kept in each row.
            if (!new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXIBIRLUCRO", false))
            {
                GridCorTamanhoProduto.Columns["R$ Custo"].Visible = false;
            }

            // Only these columns get an explicit edit setting, with Cor, Tamanho and Estoque
            // locked. Columns not listed are left at the grid's defaults.
            GridCorTamanhoProduto.Columns[""].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Ativo"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Cor"].ReadOnly = true;
            GridCorTamanhoProduto.Columns["Tamanho"].ReadOnly = true;
            GridCorTamanhoProduto.Columns["R$ Custo"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["R$ De"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["R$ Venda"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Estoque"].ReadOnly = true;
            GridCorTamanhoProduto.Columns["Altura"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Largura"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Comprimento"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Peso (Gr.)"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Ean"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Estoque Mínimo"].ReadOnly = false;
            GridCorTamanhoProduto.Columns["Ref. Sku"].ReadOnly = false;
            // AllowUserToAddRows is set again here. Rows come in through code such as
            // btAdicionarCorTamanho_Click, and the user cannot delete rows from the grid.
            GridCorTamanhoProduto.AllowUserToAddRows = false;
            GridCorTamanhoProduto.AllowUserToDeleteRows = false;
            GridCorTamanhoProduto.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // When grouping by sizes is checked, the colour column is hidden. The setting is
            // applied only when CriarGrid runs.
            if (chkAgruparPorTamanhos.Checked)
                GridCorTamanhoProduto.Columns["Cor"].Visible = false;
            else
                GridCorTamanhoProduto.Columns["Cor"].Visible = true;
            // "R$ De" is shown only when the value read for code 1018 is exactly "1". The same
            // condition turns on the EAN and dimension rules when a SKU is added and the EAN
            // checks when a cell is edited.
            if(new Global().RetornarValorPorCodigo(1018) != "1")
                GridCorTamanhoProduto.Columns["R$ De"].Visible = false;
        }

        /// <summary>
        /// Proposes a SKU description from the colour and size combo texts. Either text counts as
        /// "no value" when, upper-cased and with Ú turned into U, it is *UNICO, *UNICA, UNICA,
        /// UNICO or *UN. If both are absent the product description is used; otherwise colour and
        /// size are joined with a space. Any exception is shown in a message box.
        /// </summary>
        private void MontarDescricaoSKU()
        {
            try
            {
                string strCor;
                // Example: "Única" becomes "ÚNICA", then "UNICA", and matches, so strCor is empty.
                // A text that does not match is kept as typed, not upper-cased.
                if (((cmbCor.Text.ToUpper().Replace("Ú", "U") == "*UNICO") || (cmbCor.Text.ToUpper().Replace("Ú", "U") == "*UNICA") || (cmbCor.Text.ToUpper().Replace("Ú", "U") == "UNICA") || (cmbCor.Text.ToUpper().Replace("Ú", "U") == "UNICO")) || cmbCor.Text.ToUpper().Replace("Ú", "U") == "*UN")
                    strCor = "";
                else
                    strCor = cmbCor.Text;
                string strTamanho;
                // The size uses the same list. A plain "UN" is not in it, so it passes through
                // here and is handled when the description is joined.
                if ((cmbTamanho.Text.ToString().ToUpper().Replace("Ú", "U") == "*UNICO") || (cmbTamanho.Text.ToString().ToString().ToUpper().Replace("Ú", "U") == "*UNICA") || (cmbTamanho.Text.ToString().ToString().ToUpper().Replace("Ú", "U") == "UNICA") || (cmbTamanho.Text.ToString().ToString().ToUpper().Replace("Ú", "U") == "UNICO") || cmbTamanho.Text.ToString().ToString().ToUpper().Replace("Ú", "U") == "*UN")
                    strTamanho = "";
                else
                    strTamanho = cmbTamanho.Text.ToString().ToString();

                string strDescricao;
                // Colour "Azul" with size "M" gives "Azul M". Colour "Azul" with size "*UN" gives
                // "Azul " and the Trim below leaves "Azul". Colour "UN" with size "M" gives "UN
                // M", which the regex below reduces to "M". Colour and size both "*UN" give
                // txtDescricao.Text, still passed through that regex.
                if (strCor == "" && strTamanho == "")
                    strDescricao = txtDescricao.Text;
                else
                    strDescricao = strCor + (strTamanho == "UN" ? "" : " " + strTamanho);

                // An empty result leaves txtDescricaoSku unchanged. The words "UN" and "un" are
                // removed, and mixed case such as "Un" is kept.
                if (strDescricao != "")
                    txtDescricaoSku.Text = System.Text.RegularExpressions.Regex.Replace(strDescricao, @"\b(UN|un)\b", "").Trim();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// User-added rows are disabled in CriarGrid, so RowCount is exactly the number of SKU
        /// rows. It is called after each successful add.
        /// </summary>
        private void AtualizaQtdSKU()
        {
            lblQtdSKU.Text = "Qtd de Skus: " + GridCorTamanhoProduto.RowCount.ToString();
        }
        /// <summary>
        /// Validates the combo boxes and text fields and appends one SKU row; each failed check
        /// shows a message and returns without touching the grid. The checks run in this order:
        /// colour and size texts, then colour and size Values that must parse as int, then the
        /// single-SKU limit. After that comes either the EAN and dimension rules with a
        /// colour-size-description duplicate check, or a colour-size-only duplicate check, each
        /// followed by a database lookup through ProdutoCorTamanho.
        /// </summary>
        private void btAdicionarCorTamanho_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-empty text is not enough; the Value must also be non-null and parse as a
                // whole number below.
                if (cmbCor.Text == "")
                {
                    MessageBox.Show("Informe a Cor do produto. ( *UN caso não possua Cor. )", "Cadastro de Produto",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (cmbTamanho.Text == "")
                {
                    MessageBox.Show("Informe o tamanho do produto. ( *UN caso não possoa tamanho. )", "Cadastro de Produto",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (cmbCor.Value == null)
                {
                    MessageBox.Show("Informe a Cor do produto. ( *UN caso não possua Cor. )", "Cadastro de Produto",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                int intCorExiste = 0;
                try
                {
                    // A Value that does not parse as an int lands in this catch and is reported as
                    // a colour not registered in the system.
                    intCorExiste = Int32.Parse(cmbCor.Value.ToString());
                }
                catch
                {
                    MessageBox.Show("A cor não esta cadastrada no sistema, verifique antes de continuar.", this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                    return;
                }

                int intTamanho = 0;
                try
                {
                    // The size follows the same rule: its Value must parse as an int, or the size
                    // is reported as not registered.
                    intTamanho = Int32.Parse(cmbTamanho.Value.ToString());
                }
                catch
                {
                    MessageBox.Show("O tamanho não esta cadastrado no sistema, verifique antes de continuar.", this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                    return;
                }
                if (cmbTamanho.Value == null)
                {
                    MessageBox.Show("Informe o tamanho do produto. ( *UN caso não possoa tamanho. )", "Cadastro de Produto",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Products with registration-number control may hold only one SKU, so any existing
                // row blocks the add, whichever 1018 mode is active.
                if (chkControleNumeroRegistro.Checked == true)
                {
                    if (GridCorTamanhoProduto.Rows.Count != 0)
                    {
                        MessageBox.Show("O Produto possui controle de Nº de registro. Só é possível incluir 1 (um) sku para o produto.",
                                                            "Controle de Nº de Registro.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                // The value read for code 1018 picks the rule set. "1" turns on the EAN and
                // dimension requirements and lets two rows share colour and size when their SKU
                // descriptions differ. Any other value rejects a repeated colour and size
                // outright.
                if (new Global().RetornarValorPorCodigo(1018) == "1")
                {
                    // The duplicate checks run only for a non-empty EAN: first an exact string
                    // match against every grid row, then a database lookup. An empty txtEan skips
                    // both.
                    if (txtEan.Text != "")
                    {
                        foreach (DataGridViewRow dr in GridCorTamanhoProduto.Rows)
                        {
                            if (dr.Cells["Ean"].Value.ToString() == txtEan.Text)
                            {
                                MessageBox.Show("Ean já castrado.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtEan.Focus();
                                return;
                            }
                        }
                        // The product's own code is passed, so its stored EAN is not another product's.
                        int intCodigoProduto = _intCodigo;
                        if (new ProdutoCorTamanho().VerificaSeExixteEanJaExiste(txtEan.Text, intCodigoProduto))
                        {
                            MessageBox.Show("Ean já castrado em outro produto.", "Cadastro de Produto",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtEan.Focus();
                            return;
                        }
                    }
                    // When chkNaoUtilizoEAN is unchecked, an EAN and a width are also required. Only
                    // "" and the literal "0" are refused, so "0,0" passes.
                    if (!chkNaoUtilizoEAN.Checked)
                    {
                        if (txtEan.Text == "")
                        {
                            MessageBox.Show("Informe o Ean do Sku do produto.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtEan.Focus();
                            return;
                        }
                        if (txtLargura.Text == "" || txtLargura.Text == "0")
                        {
                            MessageBox.Show("Informe a Largura.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtLargura.Focus();
                            return;
                        }
                    }
                    // Height, length and weight are required in this mode even when
                    // chkNaoUtilizoEAN is checked, unlike EAN and width.
                    if (txtAltura.Text == "" || txtAltura.Text == "0")
                    {
                        MessageBox.Show("Informe a Altura.", "Cadastro de Produto",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtAltura.Focus();
                        return;
                    }
                    if (txtComprimento.Text == "" || txtComprimento.Text == "0")
                    {
                        MessageBox.Show("Informe o comprimento.", "Cadastro de Produto",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtComprimento.Focus();
                        return;
                    }
                    if (txtPesoCorTamanho.Text == "" || txtPesoCorTamanho.Text == "0")
                    {
                        MessageBox.Show("Informe o peso.", "Cadastro de Produto",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtPesoCorTamanho.Focus();
                        return;
                    }
                    // A row matches only when colour code, size code and SKU description all equal
                    // the new entry. "Azul"/"M" with description "Azul M" blocks another identical
                    // entry, but the same colour and size with description "Azul M Kit" passes
                    // this loop.
                    foreach (DataGridViewRow drEncontraCor in GridCorTamanhoProduto.Rows)
                    {
                        if (int.Parse(drEncontraCor.Cells["CodigoCor"].Value.ToString()) == int.Parse(cmbCor.Value.ToString()) && int.Parse(drEncontraCor.Cells["CodigoTamanho"].Value.ToString()) == int.Parse(cmbTamanho.Value.ToString()) &&
                            txtDescricaoSku.Text == drEncontraCor.Cells["Descrição do Sku"].Value.ToString())
                        {
                            MessageBox.Show("Sku já cadastrado.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    // Arguments go size first, then colour, then the product code _intCodigo. A
                    // hit means the combination is already stored for this product, and the
                    // message points the user to inactive SKUs.
                    if (new ProdutoCorTamanho().VerificaSeExixteCorTamanho(int.Parse(cmbTamanho.Value.ToString()), int.Parse(cmbCor.Value.ToString()), _intCodigo))
                    {
                        MessageBox.Show("Cor e Tamanho já cadastrado, verifique se encontra-se inativa.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // Without the 1018 value "1", colour and size codes alone decide a duplicate,
                    // and no EAN or dimension is required.
                    foreach (DataGridViewRow drEncontraCor in GridCorTamanhoProduto.Rows)
                    {
                        if (int.Parse(drEncontraCor.Cells["CodigoCor"].Value.ToString()) == int.Parse(cmbCor.Value.ToString()) && int.Parse(drEncontraCor.Cells["CodigoTamanho"].Value.ToString()) == int.Parse(cmbTamanho.Value.ToString()))
                        {
                            MessageBox.Show("Cor e Tamanho já cadastrado.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    if (new ProdutoCorTamanho().VerificaSeExixteCorTamanho(int.Parse(cmbTamanho.Value.ToString()), int.Parse(cmbCor.Value.ToString()), _intCodigo))
                    {
                        MessageBox.Show("Cor e Tamanho já cadastrado, verifique se encontra-se inativa.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                // Values are positional and must match CriarGrid's column order. Cost and sale
                // drop every "$" and "R", so "R$ 12,50" is stored as " 12,50", and an empty field
                // becomes "0". "R$ De" starts at "R$ 0,00" and stock at "0". Codigo is the colour
                // text, a "-" and the size Value, so "Azul" with size Value 5 gives "Azul-5".
                // CodigoProduto is "0", STATUS is "NOVO", the _Old codes are 0 and both kit
                // checkboxes are false.
                GridCorTamanhoProduto.Rows.Add(new object[] { true,
                                                                  true,
                                                                  cmbCor.Text,
                                                                  cmbTamanho.Text,
                                                                  txtValorCustoCorTamanho.Text.Replace("$","").Replace("R","") == "" ? "0" : txtValorCustoCorTamanho.Text.Replace("$","").Replace("R",""),
                                                                  "R$ 0,00",
                                                                  txtValorVendaCorTamanho.Text.Replace("$","").Replace("R","") == "" ? "0" : txtValorVendaCorTamanho.Text.Replace("$","").Replace("R",""),
                                                                  "0",
                                                                  txtAltura.Text == "" ? "0" : txtAltura.Text,
                                                                  txtLargura.Text == "" ? "0" : txtLargura.Text,
                                                                  txtComprimento.Text == "" ? "0" : txtComprimento.Text,
                                                                  txtPesoCorTamanho.Text == "" ? "0" : txtPesoCorTamanho.Text,
                                                                  txtEan.Text.Trim().TrimEnd().TrimStart(),
                                                                  txtEstoqueMinimoProdutoCorTamanho.Text == "" ? "0" : txtEstoqueMinimoProdutoCorTamanho.Text,
                                                                  cmbCor.Text.ToString() + "-" + cmbTamanho.Value.ToString(),
                                                                  cmbCor.Value,
                                                                  cmbTamanho.Value,
                                                                  "0",
                                                                  "NOVO",
                                                                  "0",
                                                                  txtReferenciaSKU.Text,
                                                                  0,
                                                                  0,
                                                                  txtDescricaoSku.Text,
                                                                  false,
                                                                  false,
                                                                  0,
                                                                  0,
                                                                  0,
                                                                  0,
                                                                  0});
                // Reached only after the row is added; an early return leaves the count label as
                // it was.
                AtualizaQtdSKU();
            }
            catch (Exception ex)
            {
                // Any exception in the checks or the add is shown with its message, for example a
                // grid cell whose code does not parse. If it is thrown before Rows.Add, no row is
                // added.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Cirius ERP", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Filters keystrokes to digits, one decimal comma, Enter and Backspace. Any other key is
        /// replaced by '\0' so nothing is typed. '.' or ',' becomes ',' only while the text has no
        /// comma yet, so typing 1, 2, '.', 5 gives "12,5" and a second separator is dropped. Enter
        /// then runs CalcularMarkupInicial.
        /// </summary>
        private void txtValorCustoCorTamanho_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != Convert.ToChar(Keys.Enter) &&
                    e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    // The test looks at the whole current text, including any selected part about
                    // to be replaced. With "1,5" fully selected, a typed separator is still
                    // dropped.
                    if (!txtValorCustoCorTamanho.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
                CalcularMarkupInicial();
            }
        }

        /// <summary>
        /// Same key filter as txtValorCustoCorTamanho_KeyPress, for the SKU sale price box, without
        /// the markup calculation on Enter.
        /// </summary>
        private void txtValorVendaCorTamanho_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != Convert.ToChar(Keys.Enter) &&
                    e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtValorVendaCorTamanho.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
            }
        }

        /// <summary>
        /// Same key filter, for the bulk sale price box whose text
        /// btAtualizarPrecoVendaCorTamanho_Click copies into every row.
        /// </summary>
        private void txtPrecoVendaCorTamanho_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ',' && e.KeyChar != '.' && e.KeyChar != Convert.ToChar(Keys.Enter) &&
                    e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.KeyChar = '\0';
            }
            else
            {
                if (e.KeyChar == '.' || e.KeyChar == ',')
                {
                    if (!txtPrecoVendaCorTamanho.Text.Contains(','))
                    {
                        e.KeyChar = ',';
                    }
                    else
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            if (e.KeyChar == Convert.ToChar(Keys.Enter))
            {
            }
        }

        /// <summary>
        /// Only the first grid row is inspected, because the loop breaks after one pass. The
        /// description is set to the product description when that row's Cor and Tamanho are both
        /// exactly "*UN" (case-sensitive) and the grid holds just that one row. An empty grid does
        /// nothing.
        /// </summary>
        private void AjustaDescricaoSKU()
        {
            foreach (DataGridViewRow dr in GridCorTamanhoProduto.Rows)
            {
                if (dr.Cells["Cor"].Value.ToString() == "*UN" && dr.Cells["Tamanho"].Value.ToString() == "*UN")
                {
                    if (GridCorTamanhoProduto.Rows.Count == 1)
                    {
                        dr.Cells["Descrição do Sku"].Value = txtDescricao.Text;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Runs on every cell change. For the Ean column in the 1018 = "1" mode, it rejects a
        /// non-empty EAN already used by another grid row or stored for another product, clears the
        /// cell and returns. Otherwise it sets column 0 of the current row to true. Any exception,
        /// such as one from a missing current row, is swallowed after the cursor is reset.
        /// </summary>
        private void GridCorTamanhoProduto_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The column is compared through CurrentRow, and every later step reads and writes
                // CurrentRow rather than the row at e.RowIndex.
                if (e.ColumnIndex == GridCorTamanhoProduto.CurrentRow.Cells["Ean"].ColumnIndex)
                {
                    if (new Global().RetornarValorPorCodigo(1018) == "1")
                    {
                        if (GridCorTamanhoProduto.CurrentRow.Cells["Ean"].Value.ToString() != "")
                        {
                            foreach (DataGridViewRow dr in GridCorTamanhoProduto.Rows)
                            {
                                // The current row is excluded by its Codigo text. With rows
                                // "Azul-5" and "Verde-5", giving Verde-5 the EAN of Azul-5 matches
                                // on EAN with a different Codigo and is refused. Re-entering
                                // Verde-5's own EAN matches only itself.
                                if (dr.Cells["Ean"].Value.ToString() == GridCorTamanhoProduto.CurrentRow.Cells["Ean"].Value.ToString() && dr.Cells["Codigo"].Value.ToString() != GridCorTamanhoProduto.CurrentRow.Cells["Codigo"].Value.ToString())
                                {
                                    MessageBox.Show("O Ean já castrado.", "Cadastro de Produto",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // Clearing the cell raises CellValueChanged again. The empty
                                    // value then skips the duplicate checks and sets column 0 of
                                    // the row to true.
                                    GridCorTamanhoProduto.CurrentRow.Cells["Ean"].Value = "";
                                    return;
                                }
                            }
                            int intCodigoProduto = _intCodigo;
                            // Passing _intCodigo means an EAN already stored for this same product
                            // is not counted. Here the cell is cleared before the message is
                            // shown, the reverse of the grid case above.
                            if (new ProdutoCorTamanho().VerificaSeExixteEanJaExiste(GridCorTamanhoProduto.CurrentRow.Cells["Ean"].Value.ToString(), intCodigoProduto))
                            {
                                GridCorTamanhoProduto.CurrentRow.Cells["Ean"].Value = "";
                                MessageBox.Show("Ean já castrado em outro produto.", "Cadastro de Produto",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                return;
                            }
                        }
                    }
                }
                // Reached for changes in any column, including column 0 itself and cells set by
                // code. It sets the same column 0 flag that new rows and
                // btAtualizarPrecoVendaCorTamanho_Click set.
                GridCorTamanhoProduto.CurrentRow.Cells[0].Value = true;
            }
            catch
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btGerarCodBarras_Click(object sender, EventArgs e)
        {
     
        }

        /// <summary>
        /// Copies txtPrecoVendaCorTamanho's text unchanged into "R$ Venda" of every row and sets
        /// column 0 of each row. Unlike the add path, it strips no "R$" and does not turn empty
        /// into "0", so an empty box empties every sale price. An empty grid changes nothing, and
        /// exceptions are swallowed after the cursor is reset.
        /// </summary>
        private void btAtualizarPrecoVendaCorTamanho_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow dr in GridCorTamanhoProduto.Rows)
                {
                    dr.Cells[0].Value = true;
                    dr.Cells["R$ Venda"].Value = txtPrecoVendaCorTamanho.Text;
                }
            }
            catch
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
