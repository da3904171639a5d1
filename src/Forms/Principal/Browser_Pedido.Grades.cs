/*
 * Builds the three order-browser grids (orders, order lines against stock, and products to
 * produce), sets their columns and styles, fills them, and draws status codes as small icons. The
 * eleven bitmap fields are shared by all three grids. Each builder method disposes and reloads the
 * bitmaps it needs, creates the columns, and only then calls its load method. The load methods add
 * rows as arrays in column order, so they depend on the columns already existing. Each
 * CellFormatting handler then swaps the numeric code in an image column for one of the shared
 * bitmaps as the cell is drawn.
 */
namespace BrasaTec.Forms.Principal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BrasaTec.AcessoADados;
    using System.Data;

    /// <summary>
    /// Classe <c>Browser_Pedido</c>, Classe Browser_Pedido
    /// </summary>
    public partial class Browser_Pedido : Form
    {
        /// <summary>
        /// Rebuilds the orders grid from nothing on each call. It reloads all eleven icons, creates
        /// 33 columns and styles them, hides cost and profit for users without the permission,
        /// loads the orders, and attaches the icon handler. If any icon resource fails to load, it
        /// shows an error and returns before any column is created, leaving the grid empty.
        /// </summary>
        private void CriarGrid()
        {
            // Clearing first lets the method run again without adding a second set of 33 columns;
            // the rows tied to the old columns are dropped with them.
            GridPedidos.Columns.Clear();
            try
            {
                // Disposes the previous bitmaps before new ones replace them. On the first call
                // the fields can still be null, which LiberarImagens skips.
                LiberarImagens(bolaamarela, bolaazul, bolavermelha, bolaverde, bolacinza, quadradoazul, quadradoamarela,
                    quadradovermelha, triangulooazul, triangulovermelha, trianguloamarelo);
                // Each resource is copied into a new Bitmap that this form owns, so the copy can
                // be disposed on the next rebuild.
                bolaamarela = new Bitmap(Properties.Resources.bolaamarela);
                bolaazul = new Bitmap(Properties.Resources.bolaazul);
                bolavermelha = new Bitmap(Properties.Resources.bolavermelha);
                bolaverde = new Bitmap(Properties.Resources.bolaverde);
                bolacinza = new Bitmap(Properties.Resources.bolacinza);
                quadradoazul = new Bitmap(Properties.Resources.quadradoazul);
                quadradoamarela = new Bitmap(Properties.Resources.quadradoamarelo);
                quadradovermelha = new Bitmap(Properties.Resources.quadradovermelho);
                triangulooazul = new Bitmap(Properties.Resources.trianguloazul);
                triangulovermelha = new Bitmap(Properties.Resources.triangulovermelho);
                trianguloamarelo = new Bitmap(Properties.Resources.trianguloamarelo);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught here; any other exception from loading the
                // images passes up to the caller.
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Set before the columns exist, so no blank new-row line appears while the columns are
            // set up and the rows are loaded.
            GridPedidos.AllowUserToAddRows = false;
            // Gives 33 columns, indices 0 to 32: a check box at 0, three image columns at 1 to 3,
            // and 29 text columns. The names, widths and the positional row arrays below all rely
            // on this order.
            GridPedidos.Columns.AddRange(
            new DataGridViewColumn[] { new DataGridViewCheckBoxColumn(), new DataGridViewImageColumn(), new DataGridViewImageColumn(), new DataGridViewImageColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn() });

            // The first four columns get empty names, so they can only be reached by index. All
            // other columns are looked up by the names given here.
            GridPedidos.Columns[0].Name = "";
            GridPedidos.Columns[1].Name = "";
            GridPedidos.Columns[2].Name = "";
            GridPedidos.Columns[3].Name = "";
            GridPedidos.Columns[4].Name = "Faturar?";
            GridPedidos.Columns[5].Name = "Código";
            GridPedidos.Columns[6].Name = "Danfe";
            GridPedidos.Columns[7].Name = "Data Inclusão";
            GridPedidos.Columns[8].Name = "Data Produção";
            GridPedidos.Columns[9].Name = "Data Previsão";
            GridPedidos.Columns[10].Name = "Data Finalização";
            GridPedidos.Columns[11].Name = "Cliente";
            GridPedidos.Columns[12].Name = "Nome Cliente";
            GridPedidos.Columns[13].Name = "Vendedor";
            GridPedidos.Columns[14].Name = "Valor Total";
            GridPedidos.Columns[15].Name = "Valor Atendido";
            GridPedidos.Columns[16].Name = "Valor Crédito";
            GridPedidos.Columns[17].Name = "Custo";
            GridPedidos.Columns[18].Name = "Valor Lucro";
            GridPedidos.Columns[19].Name = "Itens";
            GridPedidos.Columns[20].Name = "Data Cancelado";
            GridPedidos.Columns[21].Name = "Observação";
            GridPedidos.Columns[22].Name = "DDD";
            GridPedidos.Columns[23].Name = "Telefone";
            GridPedidos.Columns[24].Name = "CPF-CNPJ";
            GridPedidos.Columns[25].Name = "Tel.Vendedor";
            GridPedidos.Columns[26].Name = "CEP";
            GridPedidos.Columns[27].Name = "UF";
            GridPedidos.Columns[28].Name = "CIDADE";
            GridPedidos.Columns[29].Name = "Usuário";
            GridPedidos.Columns[30].Name = "Tipo de Envio";
            GridPedidos.Columns[31].Name = "Tipo de Frete";
            GridPedidos.Columns[32].Name = "Transportadora";

            // Hidden columns still hold their values; they are just not shown.
            GridPedidos.Columns["UF"].Visible = false;
            GridPedidos.Columns["CIDADE"].Visible = false;
            GridPedidos.Columns["Data Produção"].Visible = false;

            // The currency format uses the current culture. It applies only when the loaded cell
            // value is a number; text values are shown as they are.
            GridPedidos.Columns["Valor Lucro"].DefaultCellStyle.Format = "c";
            GridPedidos.Columns["Valor Total"].DefaultCellStyle.Format = "c";
            GridPedidos.Columns["Valor Crédito"].DefaultCellStyle.Format = "c";
            GridPedidos.Columns["Custo"].DefaultCellStyle.Format = "c";
            GridPedidos.Columns["Valor Atendido"].DefaultCellStyle.Format = "c";

            // Codes, flags, counts and dates are centred, and the money columns (below) are
            // right-aligned so the amounts line up.
            GridPedidos.Columns["Código"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Faturar?"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Cliente"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Danfe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Itens"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Valor Lucro"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Valor Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Valor Atendido"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Valor Crédito"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Custo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridPedidos.Columns["Data Inclusão"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Data Finalização"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Data Produção"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Data Previsão"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidos.Columns["Data Cancelado"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The background colours only mark column groups. Data Produção is hidden, so its
            // yellow only shows if that column is made visible.
            GridPedidos.Columns["Data Finalização"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidos.Columns["Data Produção"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedidos.Columns["Data Previsão"].DefaultCellStyle.BackColor = Color.Yellow;
            GridPedidos.Columns["Data Inclusão"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidos.Columns["Valor Lucro"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidos.Columns["Valor Total"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidos.Columns["Valor Crédito"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidos.Columns["Custo"].DefaultCellStyle.BackColor = Color.Aqua;

            // Columns 22 to 28 get no width here and keep the grid's default.
            GridPedidos.Columns[0].Width = 20;
            GridPedidos.Columns[1].Width = 20;
            GridPedidos.Columns[2].Width = 20;
            GridPedidos.Columns[3].Width = 20;
            GridPedidos.Columns[4].Width = 60;
            GridPedidos.Columns[5].Width = 100;
            GridPedidos.Columns[6].Width = 50;
            GridPedidos.Columns[7].Width = 120;
            GridPedidos.Columns[8].Width = 120;
            GridPedidos.Columns[9].Width = 120;
            GridPedidos.Columns[10].Width = 120;
            GridPedidos.Columns[11].Width = 50;
            GridPedidos.Columns[12].Width = 120;
            GridPedidos.Columns[13].Width = 100;
            GridPedidos.Columns[14].Width = 100;
            GridPedidos.Columns[15].Width = 120;
            GridPedidos.Columns[16].Width = 120;
            GridPedidos.Columns[17].Width = 100;
            GridPedidos.Columns[18].Width = 100;
            GridPedidos.Columns[19].Width = 75;
            GridPedidos.Columns[20].Width = 120;
            GridPedidos.Columns[21].Width = 200;
            GridPedidos.Columns[29].Width = 200;
            GridPedidos.Columns[30].Width = 130;
            GridPedidos.Columns[31].Width = 130;
            GridPedidos.Columns[32].Width = 200;

            // Only the check box column is made editable. Columns 22 to 32 are set in the loop below.
            for (int i = 22; i <= 32; i++) GridPedidos.Columns[i].ReadOnly = true;
            // Only column 0 is left editable. Unlike the other two grids, this grid is not made
            // read-only as a whole, because the check box must stay editable.
            GridPedidos.Columns[0].ReadOnly = false;
            GridPedidos.Columns[1].ReadOnly = true;
            GridPedidos.Columns[2].ReadOnly = true;
            GridPedidos.Columns[3].ReadOnly = true;
            GridPedidos.Columns[4].ReadOnly = true;
            GridPedidos.Columns[5].ReadOnly = true;
            GridPedidos.Columns[6].ReadOnly = true;
            GridPedidos.Columns[7].ReadOnly = true;
            GridPedidos.Columns[8].ReadOnly = true;
            GridPedidos.Columns[9].ReadOnly = true;
            GridPedidos.Columns[10].ReadOnly = true;
            GridPedidos.Columns[11].ReadOnly = true;
            GridPedidos.Columns[12].ReadOnly = true;
            GridPedidos.Columns[13].ReadOnly = true;
            GridPedidos.Columns[14].ReadOnly = true;
            GridPedidos.Columns[15].ReadOnly = true;
            GridPedidos.Columns[16].ReadOnly = true;
            GridPedidos.Columns[17].ReadOnly = true;
            GridPedidos.Columns[18].ReadOnly = true;
            GridPedidos.Columns[19].ReadOnly = true;
            GridPedidos.Columns[20].ReadOnly = true;
            GridPedidos.Columns[21].ReadOnly = true;


            // VERIFICAR PERMISSÃO DE CUSTO E LUCRO
            if (new Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXIBIRLUCRO", false))
            { GridPedidos.Columns["Custo"].Visible = true; GridPedidos.Columns["Valor Lucro"].Visible = true; }
            else
            { GridPedidos.Columns["Custo"].Visible = false; GridPedidos.Columns["Valor Lucro"].Visible = false; }


            // Rows are loaded only after every column exists and is styled, because rows are added
            // by position.
            CarregarPedidos(false);
            GridPedidos.AllowUserToAddRows = false;
            GridPedidos.AllowUserToDeleteRows = false;
            // Full-row selection makes a click select the whole order instead of one cell.
            GridPedidos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Removing the handler before adding it keeps exactly one subscription when the grid
            // is rebuilt. Without this, each rebuild would add another handler call for every
            // cell. Attaching it after loading still works, because CellFormatting is raised when
            // the cells are drawn.
            GridPedidos.CellFormatting -= new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
            GridPedidos.CellFormatting += new DataGridViewCellFormattingEventHandler(Grid_CellFormatting);
        }

        /// <summary>
        /// Builds the grid of order lines against stock. pExportaGrid is used only to pass on to
        /// CarregarPedidosXProduto. The icon handler for this grid uses the square bitmaps, which
        /// this method does not reload.
        /// </summary>
        private void CriarGridPedidoXProdutos(bool pExportaGrid)
        {
            // As in CriarGrid, clearing lets repeated calls start again with one set of columns.
            GridPedidoXEstoque.Columns.Clear();
            try
            {
                // Only the five round bitmaps are disposed and reloaded. The six square and
                // triangle bitmaps used by the orders grid are left untouched.
                LiberarImagens(bolaamarela, bolaazul, bolavermelha, bolaverde, bolacinza);
                bolaamarela = new Bitmap(Properties.Resources.bolaamarela);
                bolaazul = new Bitmap(Properties.Resources.bolaazul);
                bolavermelha = new Bitmap(Properties.Resources.bolavermelha);
                bolaverde = new Bitmap(Properties.Resources.bolaverde);
                bolacinza = new Bitmap(Properties.Resources.bolacinza);
            }
            catch (ArgumentException)
            {
                MessageBox.Show("Não foi possível carregar as imagens.", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            GridPedidoXEstoque.AllowUserToAddRows = false;
            // Gives 16 columns: one image column at index 0 followed by 15 text columns. The names
            // and widths below address them by these indices.
            GridPedidoXEstoque.Columns.AddRange(
            new DataGridViewColumn[] { new DataGridViewImageColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn()});

            // The image column has no name, so it is reached only by index, both here and in
            // GridPedidoXProduto_CellFormatting.
            GridPedidoXEstoque.Columns[0].Name = "";
            GridPedidoXEstoque.Columns[1].Name = "Data Inclusão";
            GridPedidoXEstoque.Columns[2].Name = "Data Previsão";
            GridPedidoXEstoque.Columns[3].Name = "Data Finalização";
            GridPedidoXEstoque.Columns[4].Name = "Cliente";
            GridPedidoXEstoque.Columns[5].Name = "Pedido";
            GridPedidoXEstoque.Columns[6].Name = "Referência";
            GridPedidoXEstoque.Columns[7].Name = "Nome do Produto";
            GridPedidoXEstoque.Columns[8].Name = "Cor";
            GridPedidoXEstoque.Columns[9].Name = "Tamanho";
            GridPedidoXEstoque.Columns[10].Name = "Quantidade";
            GridPedidoXEstoque.Columns[11].Name = "Separado";
            GridPedidoXEstoque.Columns[12].Name = "Falta";
            GridPedidoXEstoque.Columns[13].Name = "Na Rua";
            GridPedidoXEstoque.Columns[14].Name = "Aguardando Conf.";
            GridPedidoXEstoque.Columns[15].Name = "Fornecedor";

            GridPedidoXEstoque.Columns[0].Width = 40;
            GridPedidoXEstoque.Columns[1].Width = 120;
            GridPedidoXEstoque.Columns[2].Width = 120;
            GridPedidoXEstoque.Columns[3].Width = 120;
            GridPedidoXEstoque.Columns[4].Width = 130;
            GridPedidoXEstoque.Columns[5].Width = 60;
            GridPedidoXEstoque.Columns[6].Width = 80;
            GridPedidoXEstoque.Columns[7].Width = 250;
            GridPedidoXEstoque.Columns[8].Width = 120;
            GridPedidoXEstoque.Columns[9].Width = 80;
            GridPedidoXEstoque.Columns[10].Width = 100;
            GridPedidoXEstoque.Columns[11].Width = 100;
            GridPedidoXEstoque.Columns[12].Width = 100;
            GridPedidoXEstoque.Columns[13].Width = 100;
            GridPedidoXEstoque.Columns[14].Width = 150;
            GridPedidoXEstoque.Columns[15].Width = 200;



            // The short-date format applies only when the loaded value is a DateTime; if text is
            // loaded, it is shown unchanged.
            GridPedidoXEstoque.Columns["Data Inclusão"].DefaultCellStyle.Format = "d";
            GridPedidoXEstoque.Columns["Data Previsão"].DefaultCellStyle.Format = "d";
            GridPedidoXEstoque.Columns["Data Finalização"].DefaultCellStyle.Format = "d";

            // The four quantity columns (Quantidade, Separado, Falta, Na Rua) and Aguardando Conf.
            // share the same centred, highlighted style.
            GridPedidoXEstoque.Columns["Separado"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidoXEstoque.Columns["Separado"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidoXEstoque.Columns["Falta"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidoXEstoque.Columns["Falta"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidoXEstoque.Columns["Quantidade"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidoXEstoque.Columns["Quantidade"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidoXEstoque.Columns["Na Rua"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidoXEstoque.Columns["Na Rua"].DefaultCellStyle.BackColor = Color.Aqua;
            GridPedidoXEstoque.Columns["Aguardando Conf."].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridPedidoXEstoque.Columns["Aguardando Conf."].DefaultCellStyle.BackColor = Color.Aqua;


            // When the product-listing option is checked, the client and order columns are hidden;
            // otherwise both are shown. The rows still carry these values either way.
            if (optListagemDeProdutos.Checked)
            {
                GridPedidoXEstoque.Columns["Cliente"].Visible = false;
                GridPedidoXEstoque.Columns["Pedido"].Visible = false;
            }
            else
            {
                GridPedidoXEstoque.Columns["Cliente"].Visible = true;
                GridPedidoXEstoque.Columns["Pedido"].Visible = true;
            }

            // Cor and Tamanho are hidden only when the setting read for code 1102 is exactly "1".
            // Any other value leaves them as created, which means visible.
            if (new Global().RetornarValorPorCodigo(1102) == "1")
            {
                GridPedidoXEstoque.Columns["Cor"].Visible = false;
                GridPedidoXEstoque.Columns["Tamanho"].Visible = false;
            }


            // Loaded after the columns are set up, so each added row lines up with the column
            // order above.
            CarregarPedidosXProduto(pExportaGrid);
            // The whole grid is made read-only, since it has no editable column.
            GridPedidoXEstoque.ReadOnly = true;
            GridPedidoXEstoque.AllowUserToAddRows = false;
            GridPedidoXEstoque.AllowUserToDeleteRows = false;
            GridPedidoXEstoque.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The same remove-then-add pattern as in CriarGrid keeps one handler attached across
            // rebuilds.
            GridPedidoXEstoque.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridPedidoXProduto_CellFormatting);
            GridPedidoXEstoque.CellFormatting += new DataGridViewCellFormattingEventHandler(GridPedidoXProduto_CellFormatting);
        }

        /// <summary>
        /// Draws the status icon for the unnamed first column of the order-lines grid. It also puts
        /// the raw code into that cell's tooltip, so hovering shows the number behind the icon.
        /// </summary>
        private void GridPedidoXProduto_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only column 0 holds a status code; all other cells keep their formatted value.
            if (e.ColumnIndex == 0)
            {
                var v = e.Value.ToString();
                if (v == null) return;

                DataGridViewCell cell = GridPedidoXEstoque[e.ColumnIndex, e.RowIndex];
                // The tooltip is set before the code is swapped for an image, so it keeps the text
                // of the code.
                cell.ToolTipText = v;

                // Codes "1", "2" and "3" become the blue, yellow and red squares. Any other code
                // leaves e.Value as the string.
                switch (v)
                {
                    case "1":
                        e.Value = quadradoazul;
                        break;
                    case "2":
                        e.Value = quadradoamarela;
                        break;
                    case "3":
                        e.Value = quadradovermelha;
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes each bitmap passed in and skips null entries. This lets the builders call it
        /// before the fields have ever been assigned.
        /// </summary>
        private static void LiberarImagens(params IDisposable[] imagens)
        {
            // The fields still point at the disposed objects until the caller assigns new bitmaps.
            foreach (IDisposable imagem in imagens)
                if (imagem != null) imagem.Dispose();
        }

        #region Grid A Produzir
        /// <summary>
        /// Builds the grid of products to produce. The outer try turns any exception from setting
        /// up or loading the grid, such as a client code that is not a number, into a message box.
        /// </summary>
        private void CriarGridAProduzir()
        {
            // Clearing first makes repeated calls rebuild the columns instead of adding more.
            GridProdutoXEstoque.Columns.Clear();
            try
            {
                // The inner catch handles only a failed image load. It returns before any column
                // is added, so the outer catch is not reached in that case.
                try
                {
                    LiberarImagens(bolaamarela, bolaazul, bolavermelha, bolaverde, bolacinza);
                    bolaamarela = new Bitmap(Properties.Resources.bolaamarela);
                    bolaazul = new Bitmap(Properties.Resources.bolaazul);
                    bolavermelha = new Bitmap(Properties.Resources.bolavermelha);
                    bolaverde = new Bitmap(Properties.Resources.bolaverde);
                    bolacinza = new Bitmap(Properties.Resources.bolacinza);
                }
                catch (ArgumentException)
                {
                    MessageBox.Show("Não foi possível carregar as imagens.", this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Gives 13 columns: an image column at index 0 and twelve text columns. These
                // match, in order, the 13 values each row array holds in CarregarProdutoXEstoque.
                GridProdutoXEstoque.AllowUserToAddRows = false;
                GridProdutoXEstoque.Columns.AddRange(
                new DataGridViewColumn[] { new DataGridViewImageColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),
                    new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), 
                    new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(),new DataGridViewTextBoxColumn(), 
                    new DataGridViewTextBoxColumn()});

                // Column names are used only as headers here; nothing in this grid looks a column
                // up by name.
                GridProdutoXEstoque.Columns[0].Name = "";
                GridProdutoXEstoque.Columns[1].Name = "Refência";
                GridProdutoXEstoque.Columns[2].Name = "Descrição";
                GridProdutoXEstoque.Columns[3].Name = "Cor";
                GridProdutoXEstoque.Columns[4].Name = "Tamanho";
                GridProdutoXEstoque.Columns[5].Name = "Unid. Venda";
                GridProdutoXEstoque.Columns[6].Name = "Quantidade";
                GridProdutoXEstoque.Columns[7].Name = "Separado";
                GridProdutoXEstoque.Columns[8].Name = "Disponível";
                GridProdutoXEstoque.Columns[9].Name = "Saldo";
                GridProdutoXEstoque.Columns[10].Name = "EstoqueMinimo";
                GridProdutoXEstoque.Columns[11].Name = "Em Facção";
                GridProdutoXEstoque.Columns[12].Name = "Produzir";

                GridProdutoXEstoque.Columns[0].Width = 040;
                GridProdutoXEstoque.Columns[1].Width = 100;
                GridProdutoXEstoque.Columns[2].Width = 250;
                GridProdutoXEstoque.Columns[3].Width = 080;
                GridProdutoXEstoque.Columns[4].Width = 080;
                GridProdutoXEstoque.Columns[5].Width = 100;
                GridProdutoXEstoque.Columns[6].Width = 120;
                GridProdutoXEstoque.Columns[7].Width = 120;
                GridProdutoXEstoque.Columns[8].Width = 120;
                GridProdutoXEstoque.Columns[9].Width = 120;
                GridProdutoXEstoque.Columns[10].Width = 120;
                GridProdutoXEstoque.Columns[11].Width = 120;
                GridProdutoXEstoque.Columns[12].Width = 120;

                // Loading runs inside the outer try, so a parsing failure in the filters shows its
                // message instead of ending the rebuild with an unhandled exception.
                CarregarProdutoXEstoque();
                GridProdutoXEstoque.ReadOnly = true;
                GridProdutoXEstoque.AllowUserToAddRows = false;
                GridProdutoXEstoque.AllowUserToDeleteRows = false;
                GridProdutoXEstoque.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                GridProdutoXEstoque.CellFormatting -= new DataGridViewCellFormattingEventHandler(GridProdutoXEstoque_CellFormatting);
                GridProdutoXEstoque.CellFormatting += new DataGridViewCellFormattingEventHandler(GridProdutoXEstoque_CellFormatting);
            }
            catch (Exception ex)
            {
                // Shows only the exception message, without a caption or icon, unlike the
                // image-load error above.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same mapping as for the order-lines grid: column 0 codes "1", "2" and "3" become square
        /// icons, and the raw code becomes the tooltip.
        /// </summary>
        private void GridProdutoXEstoque_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // The code is read as text, so a numeric status loaded into the row matches the
                // string cases below.
                var v = e.Value.ToString();
                if (v == null) return;

                DataGridViewCell cell = GridProdutoXEstoque[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = v;

                switch (v)
                {
                    case "1":
                        e.Value = quadradoazul;
                        break;
                    case "2":
                        e.Value = quadradoamarela;
                        break;
                    case "3":
                        e.Value = quadradovermelha;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the three image columns of the orders grid. Each has its own code set and shape:
        /// round icons in column 1, squares in column 2, and triangles in column 3. In each case
        /// the raw code goes into the cell's tooltip.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 1 maps codes "1" to "6" to round icons. Codes "5" and "6" both show the grey
            // icon, so only the tooltip tells them apart.
            if (e.ColumnIndex == 1)
            {
                var v = e.Value.ToString();
                if (v == null) return;

                DataGridViewCell cell = GridPedidos[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = v;

                switch (v)
                {
                    case "1":
                        e.Value = bolaverde;
                        break;
                    case "2":
                        e.Value = bolaamarela;
                        break;
                    case "3":
                        e.Value = bolaazul;
                        break;
                    case "4":
                        e.Value = bolavermelha;
                        break;
                    case "5":
                        e.Value = bolacinza;
                        break;
                    case "6":
                        e.Value = bolacinza;
                        break;
                }
            }
            // Column 2 uses the same three-colour square mapping as the other two grids.
            if (e.ColumnIndex == 2)
            {
                var v = e.Value.ToString();
                if (v == null) return;

                DataGridViewCell cell = GridPedidos[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = v;

                switch (v)
                {
                    case "1":
                        e.Value = quadradoazul;
                        break;
                    case "2":
                        e.Value = quadradoamarela;
                        break;
                    case "3":
                        e.Value = quadradovermelha;
                        break;
                }
            }
            // Column 3 is the only column where "0" is a code: "0" shows the red triangle, "1" the
            // blue one, and "2" the yellow one.
            if (e.ColumnIndex == 3)
            {
                var v = e.Value.ToString();
                if (v == null) return;

                DataGridViewCell cell = GridPedidos[e.ColumnIndex, e.RowIndex];
                cell.ToolTipText = v;

                switch (v)
                {
                    case "1":
                        e.Value = triangulooazul;
                        break;
                    case "0":
                        e.Value = triangulovermelha;
                        break;
                    case "2":
                        e.Value = trianguloamarelo;
                        break;
                }
            }
        }

        /// <summary>
        /// Método <c>CarregarProdutoXEstoque</c>, sem parâmetro.
        /// Método carrega os produtos a produzir com seu estoque
        /// </summary>
        private void CarregarProdutoXEstoque()
        {
            // The data-access call fills this table through its ref parameter, and its rows are
            // then copied into the grid one by one.
            DataTable tabela = new DataTable();
            ItemPedido itemPedido = new ItemPedido();

            // Zero is passed when the client box is empty. int.Parse throws on non-numeric text,
            // and CriarGridAProduzir's catch reports it.
            int lCliente = 0;

            if (txtCliente.Text != "")
            {
                lCliente = int.Parse(txtCliente.Text);
            }

            // Turns the status box text into a comma-separated list of codes. For example,
            // "Aberto;Cancelado" gives "1,4," and then "1,4" once the trailing comma is cut. Names
            // that are not recognised are skipped.
            string strStatus = "";
            string[] vetStatus;
            vetStatus = cmbStatus.Text.Split(';');
             foreach (string sStatus in vetStatus)
             {
                 if (sStatus == "Aberto")
                     strStatus += "1,";
                 else if (sStatus == "Separado")
                     strStatus += "2,";
                 else if (sStatus == "Finalizado")
                     strStatus += "3,";
                 else if (sStatus == "Cancelado")
                     strStatus += "4,";
             }

             // The trailing comma is cut only when at least one status matched, so an empty or
             // unrecognised selection passes "".
             if (strStatus != "")
                 strStatus = strStatus.Substring(0, strStatus.Length - 1);

            // Both dates are always parsed from the pickers' text with the current culture, even
            // when chkDataEmissao is unchecked; that flag is passed along separately. Text that
            // cannot be parsed throws a FormatException.
            itemPedido.RetornarProdutosAProduzir(lCliente, strStatus, chkDataEmissao.Checked, DateTime.Parse(DtDaEmissao.Text), DateTime.Parse(dtAteEmissao.Text), txtCodPedido.Text, chkExibirSomenteAProduzir.Checked,chkSomenteEmFaccao.Checked, ref tabela);

            // One grid row is added for each returned table row. An empty result leaves the grid
            // with columns but no rows.
            foreach (DataRow row in tabela.Rows)
            {
                // The values follow the 13 columns in order. The raw status goes into the image
                // column, where GridProdutoXEstoque_CellFormatting turns it into an icon; the
                // numeric fields are added as strings.
                GridProdutoXEstoque.Rows.Add(new object[] { row["status"], row["pro_referencia_CH"], row["pro_descricao_VC"], row["cor_abreviatura_VC"], row["tam_abreviatura_VC"], row["UnidadeVenda"].ToString(), row["Quantidade"].ToString(), row["separado"].ToString(), row["disponivel"].ToString(), row["saldo"].ToString(), row["EstoqueMinimo"].ToString(), row["EmFaccao"].ToString(), row["Produzir"].ToString() });
            }
        }
    
    /// <summary>
    /// Método <c>FormataData</c>, com 1 parâmetro de input.
    /// Método converte uma data do padrão Sistema para o padrão exibição
    /// </summary>
    /// <param name="pData">Data no padrão Sistema</param>
    /// <returns>Data no padrão exibição</returns>
    private string FormataData(DateTime pData)
        {
            // Joins day, month and year with slashes. Month and Year are added as plain integers,
            // which have no leading zero. For example, day 5 of month 3 gives "5/3/" followed by
            // the year.
            return (pData.Day.ToString().Replace("01", "1").Replace("02", "2").Replace("03", "3").Replace("04", "4")
                .Replace("05", "5").Replace("06", "6").Replace("07", "7").Replace("08", "8").Replace("09", "9") + "/" + pData.Month + "/" + pData.Year);
        }
    }
}
