/*
 * Builds the column layouts of two grids on the financial browser form: GridFluxoCaixa for
 * cash-flow entries and GridReceita for receivable titles. Each method first clears its grid's
 * columns and loads the shared status icons into form fields, but only those still null. It then
 * adds a fixed sequence of columns and sets their names, widths, formats, visibility and
 * editability, addressing columns by position or by name. Because GridReceita names columns 9 and
 * 10 from cmbTipo.Text, that combo should hold its final value before CriarGrid_Receitas runs.
 * Both methods detach their CellFormatting handler and attach it again, so calling them repeatedly
 * does not stack handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    public partial class frmBrowser_Financeiro : System.Windows.Forms.Form
    {
        /// <summary>
        /// The whole body sits in one try block, so any exception during setup is reported in a
        /// message box and the grid is left with whatever columns and settings were applied up to
        /// that point; the caller never sees the exception.
        /// </summary>
        private void CriarGrid_FluxoCaixa()
        {
                try
                {
                    // Clearing first lets the method run again without duplicating columns, and it
                    // makes the fixed indexes 0 to 10 used below point at the columns added by the
                    // AddRange call.
                    GridFluxoCaixa.Columns.Clear();
                    #region Carrega as Imagens 
                    //Imagens
                    try
                    {
                        // The icons go into form fields rather than locals, and CriarGrid_Receitas
                        // loads the same fields, each only while it is still unset. If loading fails
                        // with ArgumentException, only a message is shown and the grid is still
                        // built, with the fields left as they were.
                        bolaVermelha = bolaVermelha ?? new Bitmap(Properties.Resources.bolavermelha);
                        bolaazul = bolaazul ?? new Bitmap(Properties.Resources.bolaazul);
                        aberto = aberto ?? new Bitmap(Properties.Resources.tituloaberto);
                        baixado = baixado ?? new Bitmap(Properties.Resources.titulobaixado);
                        vencido = vencido ?? new Bitmap(Properties.Resources.triangulovermelho);
                        noprazo = noprazo ?? new Bitmap(Properties.Resources.trianguloverde);
                    }
                    catch (ArgumentException)
                    {
                        MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    #endregion

                    // With the new-row placeholder off, the grid shows no blank editable row at
                    // the bottom; only rows that code adds appear.
                    GridFluxoCaixa.AllowUserToAddRows = false;

                    // The order of this array fixes every index used below: index 0 is the only
                    // image column and indexes 1 to 10 are text columns, eleven in all.
                    GridFluxoCaixa.Columns.AddRange(new DataGridViewColumn[]{new DataGridViewImageColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn()});
                    
                    // Widths are set only for columns 0 to 7; columns 8 to 10 keep the default
                    // width, and they are hidden further down anyway.
                    GridFluxoCaixa.Columns[0].Width = 30;
                    GridFluxoCaixa.Columns[1].Width = 120;
                    GridFluxoCaixa.Columns[2].Width = 200;
                    GridFluxoCaixa.Columns[3].Width = 100;
                    GridFluxoCaixa.Columns[4].Width = 100;
                    GridFluxoCaixa.Columns[5].Width = 100;
                    GridFluxoCaixa.Columns[6].Width = 100;
                    GridFluxoCaixa.Columns[7].Width = 100;
                    // The image column gets an empty name, so code reaches it by index 0 rather
                    // than by a name lookup.
                    GridFluxoCaixa.Columns[0].Name = "";
                    GridFluxoCaixa.Columns[1].Name = "Data Hora";
                    GridFluxoCaixa.Columns[2].Name = "Documento";
                    GridFluxoCaixa.Columns[3].Name = "Histórico";
                    GridFluxoCaixa.Columns[4].Name = "R$ Entrada";
                    GridFluxoCaixa.Columns[5].Name = "R$ Saída";
                    GridFluxoCaixa.Columns[6].Name = "R$ Saldo";
                    GridFluxoCaixa.Columns[7].Name = "Usuário";
                    GridFluxoCaixa.Columns[8].Name = "Código";
                    GridFluxoCaixa.Columns[9].Name = "Banco";
                    GridFluxoCaixa.Columns[10].Name = "Empresa";

                    // Hidden columns still exist and keep their index and name, so cell positions
                    // in each row still count them: a row needs 11 cells in the order above, with
                    // Histórico at 3 and Empresa at 10.
                    GridFluxoCaixa.Columns[3].Visible = false;
                    GridFluxoCaixa.Columns[8].Visible = false;
                    GridFluxoCaixa.Columns[9].Visible = false;
                    GridFluxoCaixa.Columns[10].Visible = false;
                    
                    // The "c" format applies to numeric cell values and uses the current culture,
                    // so a decimal 1234.5 under pt-BR shows as "R$ 1.234,50"; a value stored as a
                    // string is displayed unchanged.
                    GridFluxoCaixa.Columns["R$ Entrada"].DefaultCellStyle.Format = "c";
                    GridFluxoCaixa.Columns["R$ Saída"].DefaultCellStyle.Format = "c";
                    GridFluxoCaixa.Columns["R$ Saldo"].DefaultCellStyle.Format = "c";
                    
                    GridFluxoCaixa.Columns["R$ Entrada"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    GridFluxoCaixa.Columns["R$ Saída"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    GridFluxoCaixa.Columns["R$ Saldo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                  
                    GridFluxoCaixa.AllowUserToAddRows = false;
                    GridFluxoCaixa.AllowUserToDeleteRows = false;
                    GridFluxoCaixa.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // Removing a handler that was never attached does nothing, so detaching before
                    // attaching leaves exactly one subscription whether this is the first call or
                    // a later one.
                    GridFluxoCaixa.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridFluxoCaixa_CellFormatting);
                    GridFluxoCaixa.CellFormatting += new DataGridViewCellFormattingEventHandler(GridFluxoCaixa_CellFormatting);
                }
                catch (Exception e)
                {
                    // Only the exception message is shown; the method then returns normally with
                    // the grid possibly only partly configured.
                    MessageBox.Show(e.Message);
                }
        }

        /// <summary>
        /// Unlike CriarGrid_FluxoCaixa there is no outer try here, so an exception after the icon
        /// block, such as a failed name lookup, propagates to the caller. The grid ends up with 39
        /// columns: image columns 0 to 2, a checkbox column at 3, and text columns 4 to 38.
        /// </summary>
        private void CriarGrid_Receitas()
        {
            
            // Clearing first keeps repeated calls from appending a second set of 39 columns and
            // keeps the indexes below aligned with the AddRange order.
            GridReceita.Columns.Clear();
        #region Carrega as Imagens 
        //Imagens
        try
        {
            bolaVermelha = bolaVermelha ?? new Bitmap(Properties.Resources.bolavermelha);
            bolaazul = bolaazul ?? new Bitmap(Properties.Resources.bolaazul);
            // bolaCinza is loaded only in this method; the cash-flow grid setup never touches it.
            bolaCinza = bolaCinza ?? new Bitmap(Properties.Resources.bolacinza);
            aberto = aberto ?? new Bitmap(Properties.Resources.tituloaberto);
            baixado = baixado ?? new Bitmap(Properties.Resources.titulobaixado);
            vencido = vencido ?? new Bitmap(Properties.Resources.triangulovermelho);
            noprazo = noprazo ?? new Bitmap(Properties.Resources.trianguloverde);
        }
        catch (ArgumentException)
        {
            MessageBox.Show("Não foi possível carregar as imagens.", Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion

        GridReceita.AllowUserToAddRows = false;
        // The inline index comments mark each column's position, and every later index and name
        // assignment depends on this exact order.
        GridReceita.Columns.AddRange(new DataGridViewColumn[]{new DataGridViewImageColumn()/*0*/,
                                                                    new DataGridViewImageColumn()/*1*/,
                                                                    new DataGridViewImageColumn()/*2*/,
                                                                    new DataGridViewCheckBoxColumn()/*3*/,
                                                                    new DataGridViewTextBoxColumn()/*4*/,
                                                                    new DataGridViewTextBoxColumn()/*5*/,
                                                                    new DataGridViewTextBoxColumn()/*6*/,
                                                                    new DataGridViewTextBoxColumn()/*7*/,
                                                                    new DataGridViewTextBoxColumn()/*8*/,  
                                                                    new DataGridViewTextBoxColumn()/*9*/,  
                                                                    new DataGridViewTextBoxColumn()/*10*/,  
                                                                    new DataGridViewTextBoxColumn()/*11*/,  
                                                                    new DataGridViewTextBoxColumn()/*12*/,  
                                                                    new DataGridViewTextBoxColumn()/*13*/,  
                                                                    new DataGridViewTextBoxColumn()/*14*/,  
                                                                    new DataGridViewTextBoxColumn()/*15*/,  
                                                                    new DataGridViewTextBoxColumn()/*16*/,   
                                                                    new DataGridViewTextBoxColumn()/*17*/,  
                                                                    new DataGridViewTextBoxColumn()/*18*/,   
                                                                    new DataGridViewTextBoxColumn()/*19*/,   
                                                                    new DataGridViewTextBoxColumn()/*20*/,   
                                                                    new DataGridViewTextBoxColumn()/*21*/,   
                                                                    new DataGridViewTextBoxColumn()/*22*/,   
                                                                    new DataGridViewTextBoxColumn()/*23*/,  
                                                                    new DataGridViewTextBoxColumn()/*24*/,   
                                                                    new DataGridViewTextBoxColumn()/*25*/,   
                                                                    new DataGridViewTextBoxColumn()/*26*/,     
                                                                    new DataGridViewTextBoxColumn()/*27*/,   
                                                                    new DataGridViewTextBoxColumn()/*28*/,   
                                                                    new DataGridViewTextBoxColumn()/*29*/,   
                                                                    new DataGridViewTextBoxColumn() /*30*/,
                                                                    new DataGridViewTextBoxColumn() /*31*/,  
                                                                    new DataGridViewTextBoxColumn()/*32*/, 
                                                                    new DataGridViewTextBoxColumn()/*33*/ ,
                                                                    new DataGridViewTextBoxColumn()/*34*/ ,
                                                                    new DataGridViewTextBoxColumn()/*35*/ ,
                                                                    new DataGridViewTextBoxColumn()/*36*/ ,
                                                                    new DataGridViewTextBoxColumn()/*37*/ ,
            new DataGridViewTextBoxColumn()/*38*/ 
        });

        // Columns 0 to 3, the three image columns and the checkbox column, get empty names, so
        // they are addressed only by index.
        GridReceita.Columns[0].Name = "";
        GridReceita.Columns[1].Name = "";
        GridReceita.Columns[2].Name = "";
        GridReceita.Columns[3].Name = "";
        GridReceita.Columns[4].Name = "Caixa";
        // Column 5 is named "Código", and when cmbTipo is empty column 9 gets the same name. A
        // name lookup returns the first matching column, so Columns["Código"] below resolves to
        // column 5, which is why column 9 is sized by index.
        GridReceita.Columns[5].Name = "Código";
        GridReceita.Columns[6].Name = "Emitiu Boleto?";
        GridReceita.Columns[7].Name = "Título";
        GridReceita.Columns[8].Name = "Parcela";
        // The comparisons are exact and case-sensitive. If cmbTipo.Text matches none of the five
        // values, for example "cliente" in lower case, columns 9 and 10 keep the empty names they
        // were created with and the setup continues.
        if (cmbTipo.Text == "Cliente")
        {
            GridReceita.Columns[9].Name = "Cliente";
            GridReceita.Columns[10].Name = "Nome / Razão Social Cliente";
        }
        else if (cmbTipo.Text == "Vendedor")
        {
            GridReceita.Columns[9].Name = "Vendedor";
            GridReceita.Columns[10].Name = "Nome Vendedor";
        }
        else if (cmbTipo.Text == "Fornecedor")
        {
            GridReceita.Columns[9].Name = "Fornecedor";
            GridReceita.Columns[10].Name = "Razão Social";
        }
        else if (cmbTipo.Text == "Facção")
        {
            GridReceita.Columns[9].Name = "Facção";
            GridReceita.Columns[10].Name = "Nome";
        }
        else if (cmbTipo.Text == "")
        {
            GridReceita.Columns[9].Name = "Código";
            GridReceita.Columns[10].Name = "Nome";
        }    
        // Columns 11 to 38 get fixed names regardless of cmbTipo, and the lookups by name below
        // depend on these exact spellings, accents included.
        GridReceita.Columns[11].Name = "Valor Bruto";
        GridReceita.Columns[12].Name = "Acréscimo";
        GridReceita.Columns[13].Name = "Desconto";
        GridReceita.Columns[14].Name = "Valor Líquido";
        GridReceita.Columns[15].Name = "Valor Baixa";
        GridReceita.Columns[16].Name = "Data Emissão";
        GridReceita.Columns[17].Name = "Data Vencimento";
        GridReceita.Columns[18].Name = "Data Baixa";
        GridReceita.Columns[19].Name = "Dias Atraso";
        GridReceita.Columns[20].Name = "NFe";
        GridReceita.Columns[21].Name = "Data NFe";
        GridReceita.Columns[22].Name = "Cod. Forma de Pagamento";
        GridReceita.Columns[23].Name = "Forma de Pagamento";
        GridReceita.Columns[24].Name = "Cod. Condição de Pagamento";
        GridReceita.Columns[25].Name = "Condição de Pagamento";
        GridReceita.Columns[26].Name = "Valor";
        GridReceita.Columns[27].Name = "Codigo Título";
        GridReceita.Columns[28].Name = "Usuário Inclusão";
        GridReceita.Columns[29].Name = "Usuário Baixa";
        GridReceita.Columns[30].Name = "Usuário Exclusão";
        GridReceita.Columns[31].Name = "BaixaLote";
        GridReceita.Columns[32].Name = "codigoparcela";
        GridReceita.Columns[33].Name = "QtdRegistrosAgrupados";
        GridReceita.Columns[34].Name = "ativo";
        GridReceita.Columns[35].Name = "trocado";
        GridReceita.Columns[36].Name = "factoring";
        GridReceita.Columns[37].Name = "SeqParcela";
        GridReceita.Columns[38].Name = "TipoPessoa";


        // The four leading icon and checkbox columns are kept narrow at 20 pixels each.
        GridReceita.Columns[0].Width = 20;
        GridReceita.Columns[1].Width = 20;
        GridReceita.Columns[2].Width = 20;
        GridReceita.Columns[3].Width = 20;
        GridReceita.Columns["Caixa"].Width = 80;
        GridReceita.Columns["Código"].Width = 80;
        GridReceita.Columns["Emitiu Boleto?"].Width = 120;
        GridReceita.Columns["Título"].Width = 160;
        GridReceita.Columns["Parcela"].Width = 50;
        // Columns 9 and 10 are sized by index because their names depend on cmbTipo.Text and may
        // be empty or duplicated.
        GridReceita.Columns[9].Width = 80;
        GridReceita.Columns[10].Width = 250;
        GridReceita.Columns["Valor Bruto"].Width = 100;
        GridReceita.Columns["Acréscimo"].Width = 100;
        GridReceita.Columns["Desconto"].Width = 100;
        GridReceita.Columns["Valor Líquido"].Width = 100;
        GridReceita.Columns["Valor Baixa"].Width = 100;
        GridReceita.Columns["Data Emissão"].Width = 80;
        GridReceita.Columns["Data Vencimento"].Width = 80;
        GridReceita.Columns["Data Baixa"].Width = 80;
        GridReceita.Columns["Dias Atraso"].Width = 100;
        GridReceita.Columns["NFe"].Width = 80;
        GridReceita.Columns["Data NFe"].Width = 100;
        GridReceita.Columns["Forma de Pagamento"].Width = 150;
        GridReceita.Columns["Codigo Título"].Width = 200;
        GridReceita.Columns["Usuário Inclusão"].Width = 170;
        GridReceita.Columns["Usuário Baixa"].Width = 170;
        GridReceita.Columns["Usuário Exclusão"].Width = 170;
        GridReceita.Columns["TipoPessoa"].Visible = false;
        GridReceita.Columns["SeqParcela"].Visible = false;

        // The Aqua background is the default style for every cell in these value and date columns.
        GridReceita.Columns["Valor Bruto"].DefaultCellStyle.BackColor = Color.Aqua;
        GridReceita.Columns["Valor Líquido"].DefaultCellStyle.BackColor = Color.Aqua;
        GridReceita.Columns["Valor Baixa"].DefaultCellStyle.BackColor = Color.Aqua;
        GridReceita.Columns["Data Vencimento"].DefaultCellStyle.BackColor = Color.Aqua;
// Any exception from this single assignment is discarded, and the rest of the setup continues.
try
            {
            GridReceita.Columns["Data Baixa"].DefaultCellStyle.BackColor = Color.Aqua;        
            }
            catch { }
        GridReceita.Columns["Data Emissão"].DefaultCellStyle.BackColor = Color.Aqua;

        // Currency formatting covers only the money columns. The date columns get no format
        // string, so they display values using the default conversion for their type.
        GridReceita.Columns["Valor Bruto"].DefaultCellStyle.Format = "c";
        GridReceita.Columns["Valor Líquido"].DefaultCellStyle.Format = "c";
        GridReceita.Columns["Valor Baixa"].DefaultCellStyle.Format = "c";
        GridReceita.Columns["Desconto"].DefaultCellStyle.Format = "c";
        GridReceita.Columns["Valor Baixa"].DefaultCellStyle.Format = "c";
        GridReceita.Columns["Acréscimo"].DefaultCellStyle.Format = "c";
        
        // Parcela and Dias Atraso are centred, and the money columns are right-aligned so that
        // digits line up across rows.
        GridReceita.Columns["Parcela"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        GridReceita.Columns["Dias Atraso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        GridReceita.Columns["Valor Baixa"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        GridReceita.Columns["Acréscimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        GridReceita.Columns["Valor Bruto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        GridReceita.Columns["Valor Líquido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        GridReceita.Columns["Acréscimo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        GridReceita.Columns["Desconto"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            
        // Columns 0 to 28 are marked read-only except the checkbox column 3, the only one set
        // editable here. Columns 29 to 38 are not set, so they follow the grid-level ReadOnly
        // setting.
        GridReceita.Columns[0].ReadOnly = true;
        GridReceita.Columns[1].ReadOnly = true;
        GridReceita.Columns[2].ReadOnly = true;
        GridReceita.Columns[3].ReadOnly = false;
        GridReceita.Columns[4].ReadOnly = true;
        GridReceita.Columns[5].ReadOnly = true;
        GridReceita.Columns[6].ReadOnly = true;
        GridReceita.Columns[7].ReadOnly = true;
        GridReceita.Columns[8].ReadOnly = true;
        GridReceita.Columns[9].ReadOnly = true;
        GridReceita.Columns[10].ReadOnly = true;
        GridReceita.Columns[11].ReadOnly = true;
        GridReceita.Columns[12].ReadOnly = true;
        GridReceita.Columns[13].ReadOnly = true;
        GridReceita.Columns[14].ReadOnly = true;
        GridReceita.Columns[15].ReadOnly = true;
        GridReceita.Columns[16].ReadOnly = true;
        GridReceita.Columns[17].ReadOnly = true;
        GridReceita.Columns[18].ReadOnly = true;
        GridReceita.Columns[19].ReadOnly = true;
        GridReceita.Columns[20].ReadOnly = true;
        GridReceita.Columns[21].ReadOnly = true;
        GridReceita.Columns[22].ReadOnly = true;
        GridReceita.Columns[23].ReadOnly = true;
        GridReceita.Columns[24].ReadOnly = true;
        GridReceita.Columns[25].ReadOnly = true;
        GridReceita.Columns[26].ReadOnly = true;
        GridReceita.Columns[27].ReadOnly = true;
        GridReceita.Columns[28].ReadOnly = true;

        // The new-row placeholder is turned off, row deletion from the keyboard is blocked, and a
        // click selects the whole row.
        GridReceita.AllowUserToAddRows = false;
        GridReceita.AllowUserToDeleteRows = false;
        GridReceita.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        // Detaching before attaching keeps exactly one GridReceita_CellFormatting subscription
        // however many times this method runs.
        GridReceita.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridReceita_CellFormatting);
        GridReceita.CellFormatting += new DataGridViewCellFormattingEventHandler(GridReceita_CellFormatting);
        
        //oculta as colunas que contem dados de manipulação a pesquisa
        GridReceita.Columns["Valor"].Visible = false;
        // These hidden columns still occupy their positions, so rows must still supply cells for
        // them in the AddRange order, and code can read them by name even though the user never
        // sees them.
        GridReceita.Columns["Cod. Forma de Pagamento"].Visible = false;
        GridReceita.Columns["factoring"].Visible = false;
        GridReceita.Columns["trocado"].Visible = false;
        GridReceita.Columns["SeqParcela"].Visible = false;
        GridReceita.Columns["TipoPessoa"].Visible = false;
        GridReceita.Columns["QtdRegistrosAgrupados"].Visible = false;
        GridReceita.Columns["codigoparcela"].Visible = false;
    }
    }
}
