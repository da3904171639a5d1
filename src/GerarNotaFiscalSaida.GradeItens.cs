/*
 * Sets up the item grid of an outgoing invoice form and keeps the chosen delivery address in step
 * with its combo box. CriarGridItens loads four coloured square bitmaps into form fields, then
 * builds a fixed set of text columns that the rest of the method, and any code reading cells,
 * reaches by name. The three cmbEnderecoDeEntrega handlers share one parsing step that turns the
 * combo's Value into an integer stored in _intEnderecoCliente. The AfterDropDown and RowSelected
 * handlers then load that address's data; Click only stores the number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class GerarNotaFiscalSaida : Form
    {
        private void CriarGridItens()
        {
            // Clearing first means a second call starts from an empty column set instead of
            // appending another full set after the existing columns.
            GridItens.Columns.Clear();

            // Each resource is copied into a new Bitmap held in a form field. If any load throws
            // ArgumentException, the user sees an error and the method returns before any column
            // is added. Since Clear already ran, the grid is then left with no columns at all, and
            // later name lookups on it find nothing.
            try
            {
                quadradoverde = new Bitmap(BrasaTec.Properties.Resources.quadradoverde);
                quadradoamarela = new Bitmap(BrasaTec.Properties.Resources.quadradoamarelo);
                quadradovermelha = new Bitmap(BrasaTec.Properties.Resources.quadradovermelho);
                quadradoazul = new Bitmap(BrasaTec.Properties.Resources.quadradoazul);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Rows come only from code, so the grid's blank new-row line is turned off.
            GridItens.AllowUserToAddRows = false;

            // The names below are assigned by position, indexes 0 through 54, so this array must
            // hold at least 55 entries. Indexing past the end of the collection throws
            // ArgumentOutOfRangeException. A new column needs both an entry here and a name at the
            // next free index.
            GridItens.Columns.AddRange(new DataGridViewColumn[] {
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
                    new DataGridViewTextBoxColumn()
            });

            // From here on every column is looked up by these Name strings, so they act as keys
            // and must be matched character for character, including spellings such as "R$
            // Tritutos" and "CodigoTamannho". A lookup by a name that is not present returns null,
            // and setting a property on it throws NullReferenceException.
            GridItens.Columns[0].Name = "Item";
            GridItens.Columns[1].Name = "Produto";
            GridItens.Columns[2].Name = "Ref.";
            GridItens.Columns[3].Name = "Nome do Produto";
            GridItens.Columns[4].Name = "Cor";
            GridItens.Columns[5].Name = "Tam.";
            GridItens.Columns[6].Name = "UN";
            GridItens.Columns[7].Name = "Qtd.";
            GridItens.Columns[8].Name = "R$ Preço";
            GridItens.Columns[9].Name = "R$ Total";
            GridItens.Columns[10].Name = "NCM";
            GridItens.Columns[11].Name = "CEST";
            GridItens.Columns[12].Name = "CFOP";
            GridItens.Columns[13].Name = "CSOSN";
            GridItens.Columns[14].Name = "CST ICMS";
            GridItens.Columns[15].Name = "CST ICMS ST";
            GridItens.Columns[16].Name = "CST IPI";
            GridItens.Columns[17].Name = "CST PIS";
            GridItens.Columns[18].Name = "CST COFINS";
            GridItens.Columns[19].Name = "% ICMS";
            GridItens.Columns[20].Name = "% ICMS ST";
            GridItens.Columns[21].Name = "% IPI";
            GridItens.Columns[22].Name = "% PIS";
            GridItens.Columns[23].Name = "% COFINS";
            GridItens.Columns[24].Name = "R$ BC ICMS";
            GridItens.Columns[25].Name = "R$ BC ICMS ST";
            GridItens.Columns[26].Name = "R$ ICMS";
            GridItens.Columns[27].Name = "R$ ICMS ST";
            GridItens.Columns[28].Name = "R$ IPI";
            GridItens.Columns[29].Name = "R$ PIS";
            GridItens.Columns[30].Name = "R$ COFINS";
            GridItens.Columns[31].Name = "MVA";
            GridItens.Columns[32].Name = "Origem";
            GridItens.Columns[33].Name = "R$ Outras Desp.";
            GridItens.Columns[34].Name = "R$ Seguro";
            GridItens.Columns[35].Name = "R$ Frete";
            GridItens.Columns[36].Name = "R$ Desconto";
            GridItens.Columns[37].Name = "R$ Tritutos";
            // These three columns hold internal codes for the product, colour and size next to the
            // visible descriptive columns, and they are hidden just below.
            GridItens.Columns[38].Name = "CodigoProduto";
            GridItens.Columns[39].Name = "CodigoCor";
            GridItens.Columns[40].Name = "CodigoTamannho";
            GridItens.Columns[41].Name = "R$ SISComex";
            GridItens.Columns[42].Name = "Peso";
            GridItens.Columns[43].Name = "% II";
            GridItens.Columns[44].Name = "R$ II";
            GridItens.Columns[45].Name = "R$ BC II";
            GridItens.Columns[46].Name = "R$ BC IPI";
            GridItens.Columns[47].Name = "R$ BC PIS";
            GridItens.Columns[48].Name = "R$ BC COFINS";
            GridItens.Columns[49].Name = "Valor ICMS INT.EST";
            GridItens.Columns[50].Name = "Valor ICMS INTRA";
            GridItens.Columns[51].Name = "ICMS INTRA";
            GridItens.Columns[52].Name = "ICMS INT.EST";
            GridItens.Columns[53].Name = "MVA_ORIGINAL";
            GridItens.Columns[54].Name = "FCP";

            // Hidden columns still keep their cell values, so code can read the codes from a row
            // even though the user never sees them.
            GridItens.Columns["CodigoProduto"].Visible = false;
            GridItens.Columns["CodigoCor"].Visible = false;
            GridItens.Columns["CodigoTamannho"].Visible = false;

            // Monetary columns are right-aligned so that their digits line up.
            GridItens.Columns["R$ Outras Desp."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["R$ Seguro"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["R$ Frete"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["R$ Desconto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["R$ Tritutos"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            GridItens.Columns["R$ BC ICMS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["R$ BC ICMS ST"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Rates, tax situation codes and quantity are centred rather than right-aligned.
            GridItens.Columns["% ICMS ST"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["% ICMS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["% IPI"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["% PIS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["% COFINS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CST ICMS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CST ICMS ST"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CST IPI"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CST PIS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CST COFINS"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridItens.Columns["Qtd."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridItens.Columns["R$ Preço"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["R$ Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridItens.Columns["NCM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CFOP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridItens.Columns["CSOSN"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The rate, tax-code, quantity, price, NCM, CEST, CFOP and CSOSN columns are shaded
            // Azure as a group. Only the colour is set here; ReadOnly and the other editing
            // settings are left unchanged.
            GridItens.Columns["% ICMS"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["% IPI"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["% PIS"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["% COFINS"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["% ICMS ST"].DefaultCellStyle.BackColor = Color.Azure;

            GridItens.Columns["CST ICMS"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CST ICMS ST"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CST IPI"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CST PIS"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CST COFINS"].DefaultCellStyle.BackColor = Color.Azure;

            GridItens.Columns["Qtd."].DefaultCellStyle.BackColor = Color.Azure;

            GridItens.Columns["R$ Preço"].DefaultCellStyle.BackColor = Color.Azure;

            GridItens.Columns["NCM"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CEST"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CFOP"].DefaultCellStyle.BackColor = Color.Azure;
            GridItens.Columns["CSOSN"].DefaultCellStyle.BackColor = Color.Azure;

            // Widths are in pixels. Columns not listed, such as "MVA", "Origem" of the import
            // fields after index 48 and "FCP", keep the grid's default column width.
            GridItens.Columns["Item"].Width = 25;
            GridItens.Columns["Produto"].Width = 100;
            GridItens.Columns["Ref."].Width = 110;
            GridItens.Columns["Nome do Produto"].Width = 230;
            GridItens.Columns["Cor"].Width = 80;
            GridItens.Columns["Tam."].Width = 80;
            GridItens.Columns["UN"].Width = 60;
            GridItens.Columns["Qtd."].Width = 80;
            GridItens.Columns["R$ Preço"].Width = 80;
            GridItens.Columns["R$ Total"].Width = 80;
            GridItens.Columns["NCM"].Width = 80;
            GridItens.Columns["CEST"].Width = 80;
            GridItens.Columns["CFOP"].Width = 80;
            GridItens.Columns["CSOSN"].Width = 80;
            GridItens.Columns["CST ICMS"].Width = 90;
            GridItens.Columns["CST ICMS ST"].Width = 110;
            GridItens.Columns["CST IPI"].Width = 80;
            GridItens.Columns["CST PIS"].Width = 80;
            GridItens.Columns["CST COFINS"].Width = 120;
            GridItens.Columns["% ICMS ST"].Width = 80;
            GridItens.Columns["% ICMS"].Width = 80;
            GridItens.Columns["% IPI"].Width = 80;
            GridItens.Columns["% PIS"].Width = 80;
            GridItens.Columns["% COFINS"].Width = 80;
            GridItens.Columns["R$ BC ICMS"].Width = 100;
            GridItens.Columns["R$ BC ICMS ST"].Width = 160;
            GridItens.Columns["R$ ICMS"].Width = 80;
            GridItens.Columns["R$ ICMS ST"].Width = 110;
            GridItens.Columns["R$ IPI"].Width = 80;
            GridItens.Columns["R$ PIS"].Width = 80;
            GridItens.Columns["R$ COFINS"].Width = 120;
            GridItens.Columns["Origem"].Width = 100;
            GridItens.Columns["R$ Outras Desp."].Width = 120;
            GridItens.Columns["R$ Seguro"].Width = 100;
            GridItens.Columns["R$ Frete"].Width = 100;
            GridItens.Columns["R$ Desconto"].Width = 110;
            GridItens.Columns["R$ Tritutos"].Width = 110;
            GridItens.Columns["R$ SISComex"].Width = 110;
            GridItens.Columns["Peso"].Width = 100;
            GridItens.Columns["% II"].Width = 100;
            GridItens.Columns["R$ II"].Width = 100;
            GridItens.Columns["R$ BC II"].Width = 120;
            GridItens.Columns["R$ BC IPI"].Width = 120;
            GridItens.Columns["R$ BC PIS"].Width = 120;
            GridItens.Columns["R$ BC COFINS"].Width = 120;

            GridItens.Columns["CodigoProduto"].Visible = false;
            GridItens.Columns["CodigoCor"].Visible = false;
            GridItens.Columns["CodigoTamannho"].Visible = false;

            GridItens.AllowUserToAddRows = false;
            GridItens.AllowUserToDeleteRows = false;
            // A click on any cell selects the whole item row, so a selection always means a
            // complete item.
            GridItens.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        /// <summary>
        /// Converts the combo's current Value to a string, passes it through RetornaSomenteNumeros,
        /// parses the result with int.Parse into _intEnderecoCliente, and loads that address. If
        /// the parsed text is empty, non-numeric or too large for an int, int.Parse throws. The
        /// empty catch swallows the exception and leaves _intEnderecoCliente at its previous value.
        /// An exception inside CarregarDadosDoEnderecoDoCliente is also swallowed, but by then the
        /// field has already been updated.
        /// </summary>
        private void cmbEnderecoDeEntrega_AfterDropDown(object sender, System.EventArgs e)
        {
            try
            {

                // With no value selected nothing runs, so both the stored address number and any
                // loaded address data stay as they were.
                if (cmbEnderecoDeEntrega.Value != null)
                {
                    _intEnderecoCliente = int.Parse(RetornaSomenteNumeros(cmbEnderecoDeEntrega.Value.ToString()));
                    CarregarDadosDoEnderecoDoCliente(_intEnderecoCliente);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Uses the same parsing as the other two handlers but only records the number. Address
        /// data is loaded by AfterDropDown or RowSelected, not by a click.
        /// </summary>
        private void cmbEnderecoDeEntrega_Click(object sender, System.EventArgs e)
        {
            try
            {

                if (cmbEnderecoDeEntrega.Value != null)
                {
                    // A failed parse lands in the catch below and leaves the earlier number in
                    // place. Any change to how the number is extracted has to be made in all three
                    // handlers to keep them consistent.
                    _intEnderecoCliente = int.Parse(RetornaSomenteNumeros(cmbEnderecoDeEntrega.Value.ToString()));

                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Runs when a row is selected in the combo's UltraWinGrid drop-down list and does the same
        /// work as the AfterDropDown handler. Selecting a row therefore both updates
        /// _intEnderecoCliente and reloads the address details.
        /// </summary>
        private void cmbEnderecoDeEntrega_RowSelected(object sender, Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
        {
            try
            {
                if (cmbEnderecoDeEntrega.Value != null)
                {
                    // With a Value of, say, 12, the text "12" is parsed to 12 and passed straight
                    // to CarregarDadosDoEnderecoDoCliente as the address to load.
                    _intEnderecoCliente = int.Parse(RetornaSomenteNumeros(cmbEnderecoDeEntrega.Value.ToString()));
                    CarregarDadosDoEnderecoDoCliente(_intEnderecoCliente);

                }
            }
            catch
            {
            }


        }
    }
}
