/*
 * Builds a sales-order report as a PDF file and opens it in the desktop viewer. The method first
 * gathers its data through the data-access classes: the current company's details, the order's
 * rows and the client's delivery address. While laying out the items it also loads each item's
 * components and serial numbers, then the order's installments and a configured text block. It
 * builds nested iTextSharp tables, adds them to a single document in a fixed order and closes it.
 * It then reads the file back, stamps "page/total" on every page, writes the stamped bytes over
 * the same file and starts xdg-open on it. Apart from disk, the only outside state read is the
 * instance returned by dllConexao.Ambiente.ObterInstancia(), which supplies the user name and the
 * company code.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using BrasaTec.AcessoADados;
namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {
        /// <summary>
        /// Takes the order code, the client code used for the delivery address, the inclusion and
        /// finalization dates as text, and a status code from 1 to 4. pDtInclusao must have at
        /// least ten characters, because it is cut with Substring(0, 10). pDtFinalizado must be
        /// either empty or at least ten characters long. An empty pDtFinalizado also makes each
        /// item show its ordered quantity instead of its checked quantity.
        /// </summary>
        public void RelatorioPedidoDeVenda(int pCodigo, int pCodigoCliente, string pDtInclusao, string pDtFinalizado, int pStatus)
        {
            // Fixed folder for both the output file and the logo images; it must already exist,
            // because FileStream does not create missing directories.
            string strPath = @"C:\Torvelia\Relatorios\";
            // Random().Next(9999) yields 0 to 9998, giving names such as PV_4821.PDF;
            // FileMode.Create below replaces any existing file with the same name.
            string arquivo = strPath + @"PV_" + new Random().Next(9999)+".PDF";
            // The point size is the second GetFont argument: fonte65 is 7, fonte7 is 8, fonte8 is
            // 9, fonte9 is 10 and fonte12 is 12.
            iTextSharp.text.Font fonte65 = FontFactory.GetFont("Arial", 7);
            iTextSharp.text.Font fonte7 = FontFactory.GetFont("Arial", 8);
            iTextSharp.text.Font fonte8 = FontFactory.GetFont("Arial", 9);
            iTextSharp.text.Font fonte9 = FontFactory.GetFont("Arial", 10);
            iTextSharp.text.Font fonte12 = FontFactory.GetFont("Arial", 12);
            // The company fields start empty and stay empty when the company lookup returns no
            // row, so the header block still renders, just with blank values.
            string _xEmpresaNomeFantasia = "";
            string _xEmpresaCNPJ = "";
            string _xEmpresaFone = "";
            string _xEmpresaEmail = "";
            string _xEmpresaEndereco = "";
            string _xEmpresaIE = "";
            // The user name and today's date (day/month/year) fill the right-hand block of the top
            // header.
            string _xUsuario = dllConexao.Ambiente.ObterInstancia().NomeUsuario.ToString();
            string _xDataGeracao = DateTime.Now.ToString("dd/MM/yyyy");
            string _xObservacao = "";
            string _xEnderecoEntrega = "";
            string _xEmpresaCodigo = "";
            // Several of these locals are filled from columns other than their names suggest:
            // _xDSLucroVenda takes ped_volume_IN, _xEnderecoEntrega takes TipoFrete,
            // _xEmpresaCodigo takes QtdItens and _xNomeProduto takes cli_nome_VC. The labels
            // printed later follow the column each one was filled from.
            string _xDSLucroVenda = "";
            double _xDSValorOutrasDespesas = 0;
            double _xDSValorDesconto = 0;
            double _xDSCreditoUsado = 0;
            double _xDSValorST = 0;
            double _xDSValorIpi = 0;
            string _xPercentualDesconto = "";
            // TotalItemFrete receives the order's freight value. TotalPedidoFrete starts as the
            // products total and is later turned into the grand total.
            double TotalItemFrete = 0;
            double TotalPedidoFrete = 0;
            double _xPesoBruto = 0;
            double _xPesoLiquido = 0;
            string _xNomeProduto = "";
            string _xCNPJCPF = "";
            string _xTelCliente = "";
            string _xTeleVendedor = "";
            string _xVendedorNome = "";
            string _xNumeroNota = "";
            // Running totals filled by the item loop and printed in the Totais row under the item
            // table.
            int _xTotalQuantidade = 0;
            double _xTotalValor = 0;
            Empresa objEmpresa = new Empresa();
            DataRow dtRowEmpresa = null;
            DataTable dtResultado = null; 
            // Looks up the company selected in the current environment; the row comes back through
            // the ref parameter and is checked for null below.
            objEmpresa.RetornaEmpresaPorCodigo(dllConexao.Ambiente.ObterInstancia().Empresa, ref dtRowEmpresa);
            if (dtRowEmpresa != null)
            {
                _xEmpresaNomeFantasia = dtRowEmpresa["emp_nomefantasia_VC"].ToString();
                _xEmpresaCNPJ = dtRowEmpresa["emp_cnpj_VC"].ToString();
                _xEmpresaFone = dtRowEmpresa["emp_telefone_VC"].ToString();
                _xEmpresaEmail = dtRowEmpresa["emp_email_VC"].ToString();
                // Joins street, number, district, city and state with ", ", e.g. street, 10,
                // district, city, SP.
                _xEmpresaEndereco = dtRowEmpresa["emp_logradouro_VC"].ToString() + ", " + dtRowEmpresa["emp_numero_VC"].ToString() + ", " + dtRowEmpresa["emp_bairro_VC"].ToString() + ", " + dtRowEmpresa["emp_nomemunicipio_VC"].ToString() + ", " + dtRowEmpresa["uf_abreviatura_CH"].ToString();
                _xEmpresaIE = dtRowEmpresa["emp_IE_VC"].ToString();
            }
            string _xSituacao = "";
            // Maps status 1 to 4 to its label; any other value leaves the Situação line with an
            // empty label.
            if (pStatus == 1)
                _xSituacao = "Aberto";
            else if (pStatus == 2)
                _xSituacao = "Separado";
            else if (pStatus == 3)
                _xSituacao = "Finalizado";
            else if (pStatus == 4)
                _xSituacao = "Cancelado";
            Pedido objPedido = new Pedido();
            bool flag;
            // flag is false only for status 1 and true for every other value, including codes
            // outside 1 to 4. It is passed as the third argument of the order lookup.
            flag = pStatus == 1 ? false : true;
            // Fills dtResultado through the ref parameter; each of its rows is printed later as
            // one line of the item table.
            objPedido.RetornaPedidoEItensPorCodigo(pCodigo, ref dtResultado, flag);
            // The order-level columns are read from every row and overwritten each time, so the
            // printed values come from the last row. With no rows, all of them keep their initial
            // values.
            foreach (DataRow dr in dtResultado.Rows)
            {
                // Invoice number, vendor name and phone, client name, document number and phone
                // for the header rows.
                _xNumeroNota = dr["numeronotafiscal_IN"].ToString();
                _xVendedorNome = dr["ven_nome_VC"].ToString();
                _xTeleVendedor = dr["ven_telefone_VC"].ToString();
                _xNomeProduto = dr["cli_nome_VC"].ToString();
                _xCNPJCPF = dr["CNPJCPF"].ToString(); ;
                _xTelCliente = dr["cli_telefone_VC"].ToString();
                // Weights are read as text and every dot becomes a comma before parsing. For
                // example, 1.5 becomes 1,5, which parses as one and a half under a culture that
                // uses a comma decimal separator. The money columns below are parsed without this
                // step.
                _xPesoBruto = double.Parse(dr["pesobruto_DB"].ToString().Replace(".", ","));
                _xPesoLiquido = double.Parse(dr["pesoliquido_DB"].ToString().Replace(".", ","));
                _xObservacao = dr["ped_observacao_VC"].ToString();
                // Volume, freight type and item count are kept as plain text and printed as they
                // are in the summary grid.
                _xDSLucroVenda = dr["ped_volume_IN"].ToString();
                _xEnderecoEntrega = dr["TipoFrete"].ToString();
                _xEmpresaCodigo = dr["QtdItens"].ToString();
                // Kept as text with a percent sign and a trailing space, so 5 becomes "5% ", which
                // is printed in front of the discount amount.
                _xPercentualDesconto = dr["percentualdesconto"].ToString() + "% ";
                _xDSValorDesconto = double.Parse(dr["valordesconto"].ToString());
                _xDSCreditoUsado = double.Parse(dr["creditousado_DB"].ToString());
                TotalItemFrete = double.Parse(dr["valorfrete_DB"].ToString());
                // Products total before freight, taxes, credit and discount; the grand-total
                // formula adds and subtracts those later.
                TotalPedidoFrete = double.Parse(dr["valortotalprodutos_DB"].ToString());
                _xDSValorOutrasDespesas = double.Parse(dr["valorOutrasDespesas"].ToString());
                _xDSValorST = double.Parse(dr["valorST"].ToString());
                _xDSValorIpi = double.Parse(dr["valorIPI"].ToString());

            }
            string _xClienteRua = "";
            string _xNumeroEndereco = "";
            string _xBairro = "";
            string _xComplemento = "";
            string _xCidade = "";
            string _xCEP = "";
            string _xEnderecoUF = "";

            // Delivery address for this client and this specific order; the row comes back through
            // the ref parameter.
            DataRow dtRowClienteEndereco;
            Cliente objCliente = new Cliente();
            dtRowClienteEndereco = null;
           objCliente.RetornarEnderecoEntregaPorClienteEPedido(pCodigoCliente, pCodigo, ref dtRowClienteEndereco);

            // With no address row, every address field prints empty instead of failing.
            if (dtRowClienteEndereco != null)
            {
                _xClienteRua = dtRowClienteEndereco["end_logradouro_VC"].ToString();
                _xNumeroEndereco = dtRowClienteEndereco["end_numero_VC"].ToString();
                _xBairro = dtRowClienteEndereco["end_bairro_VC"].ToString();
                _xComplemento = dtRowClienteEndereco["end_complemento_VC"].ToString();
                _xCidade = dtRowClienteEndereco["cid_nome_VC"].ToString();
                _xCEP = dtRowClienteEndereco["end_cep_VC"].ToString();
                _xEnderecoUF = dtRowClienteEndereco["uf_abreviatura_CH"].ToString();
            }

            try
            {
             // Page of 595 by 841 points; the page-number stamp below is positioned by coordinates
             // inside this size.
             Rectangle rect = new Rectangle(595, 841);
             // The stream, document and writer are nested so that closing the document flushes the
             // writer into the stream. All three are disposed before the file is read back for
             // page numbering.
             using (FileStream fs = new FileStream(arquivo, FileMode.Create, FileAccess.Write, FileShare.None))
             {
                 using (Document pdfDoc = new Document(rect))
                 {
                     using (PdfWriter writer = PdfWriter.GetInstance(pdfDoc, fs))
                     {
                         // Open must come before any Add; the tables are built first and added
                         // together at the end of the loop body.
                         pdfDoc.Open();
                         // Runs exactly once, so the body builds a single copy of the report.
                         for (int i = 0; i < 1; i++)
                         {
                             string xLogo = "";
                             // Company 1 always uses Logo.png. Any other company uses
                             // Logo_<code>.png when that file exists, e.g. Logo_3.png for company
                             // 3, and otherwise falls back to Logo.png.
                             if (dllConexao.Ambiente.ObterInstancia().Empresa == 1)
                             {
                                 xLogo = @"C:\Torvelia\Relatorios\Logo.png";
                             }
                             else
                             {
                                 if (File.Exists(@"C:\Torvelia\Relatorios\Logo_" + dllConexao.Ambiente.ObterInstancia().Empresa + ".png"))
                                     xLogo = @"C:\Torvelia\Relatorios\Logo_" + dllConexao.Ambiente.ObterInstancia().Empresa + ".png";
                                 else
                                     xLogo = @"C:\Torvelia\Relatorios\Logo.png";
                             }
                             // Image.GetInstance needs the chosen file to exist. ScaleAbsolute
                             // then forces the image to 150 points wide by 400 high, whatever its
                             // own proportions.
                             Image imagem = Image.GetInstance(xLogo);
                             imagem.ScaleAbsolute(150F, 400F);


                             // The logo cell keeps its border and centers the image; the company
                             // and user blocks beside it use borderless inner cells.
                             PdfPCell cellLogo = new PdfPCell();
                             cellLogo.AddElement(imagem);
                             cellLogo.HorizontalAlignment = Element.ALIGN_CENTER;
                             cellLogo.VerticalAlignment = Element.ALIGN_MIDDLE;

                             PdfPTable tableEmpresa = new PdfPTable(1);
                             tableEmpresa.WidthPercentage = 100;
                             PdfPCell cellEmpresa = new PdfPCell();
                             // Name, CNPJ, state registration, address, phone and email go into
                             // one paragraph separated by line breaks.
                             cellEmpresa.AddElement(new Paragraph("Nome: "+_xEmpresaNomeFantasia + Environment.NewLine + "CNPJ: " + _xEmpresaCNPJ + Environment.NewLine + "Insc.Est: " + _xEmpresaIE + Environment.NewLine + "Logradouro: " + _xEmpresaEndereco + Environment.NewLine + "Telefone: " + _xEmpresaFone + Environment.NewLine + "Email: " + _xEmpresaEmail, fonte8));
                             cellEmpresa.BorderWidth = 0; tableEmpresa.AddCell(cellEmpresa);

                             PdfPTable tableUsuario = new PdfPTable(1);
                             tableUsuario.WidthPercentage = 100;
                             PdfPCell cellUsuario = new PdfPCell();
                             cellUsuario.AddElement(new Paragraph("Usuário: " + _xUsuario + Environment.NewLine + "Data: " + _xDataGeracao, fonte8));
                             cellUsuario.BorderWidth = 0; tableUsuario.AddCell(cellUsuario);


                             // Top header row: logo, company block and user block side by side,
                             // with relative widths 30, 50 and 20.
                             PdfPTable tableCabecalho = new PdfPTable(3);
                             tableCabecalho.WidthPercentage = 100;
                             float[] widthsCabecalho = new float[] { 30f, 50f, 20f };
                             tableCabecalho.SetWidths(widthsCabecalho);

                             tableCabecalho.AddCell(cellLogo);
                             tableCabecalho.AddCell(tableEmpresa);
                             tableCabecalho.AddCell(tableUsuario);


                             PdfPTable tableTituloRelatorio = new PdfPTable(1);
                             tableTituloRelatorio.WidthPercentage = 100;

                             // Title cell in the default font, centered across the full width.
                             Paragraph pTolucaoConferencia = new Paragraph("RELATÓRIO DE PEDIDO DE VENDA");
                             PdfPCell cellTituloConferencia = new PdfPCell(pTolucaoConferencia);
                             cellTituloConferencia.HorizontalAlignment = Element.ALIGN_CENTER;
                             tableTituloRelatorio.AddCell(cellTituloConferencia);

                             PdfPTable tableCodigoRelatorio = new PdfPTable(1);
                             tableCodigoRelatorio.WidthPercentage = 100;
                             // Order number under its label with a blank line between them, in the
                             // 12-point font.
                             PdfPCell cellCodigoRelatorio = new PdfPCell(new Paragraph("Nº Pedido"+Environment.NewLine + Environment.NewLine+pCodigo, fonte12));
                             cellCodigoRelatorio.HorizontalAlignment = Element.ALIGN_CENTER;
                             tableCodigoRelatorio.AddCell(cellCodigoRelatorio);

                             // One row of four borderless cells, relative widths 30, 20, 25 and
                             // 25: status, invoice number, order date and delivery date.
                             PdfPTable tableCabecalhoPedido = new PdfPTable(4);
                             tableCabecalhoPedido.WidthPercentage = 100;
                             float[] widthsCabecalhoPedido = new float[] { 30f, 20f, 25F, 25F };
                             tableCabecalhoPedido.SetWidths(widthsCabecalhoPedido);

                             PdfPCell cellDadosPedidoSituacao = new PdfPCell(new Paragraph("Situação: " + _xSituacao, fonte7));
                             cellDadosPedidoSituacao.BorderWidth = 0;
                             PdfPCell cellDadosPedidoNota = new PdfPCell(new Paragraph("Nfe: " + _xNumeroNota, fonte7));
                             cellDadosPedidoNota.BorderWidth = 0;
                             PdfPCell cellDadosPedidoData = new PdfPCell(new Paragraph("Data Pedido: " + pDtInclusao.Substring(0, 10), fonte7));
                             cellDadosPedidoData.BorderWidth = 0;
                             // An empty finalization date prints an empty Data Entrega instead of
                             // calling Substring on it.
                             PdfPCell cellDadosPedidoFinalizado = new PdfPCell(new Paragraph("Data Entrega: " + ((pDtFinalizado != "") ? pDtFinalizado.Substring(0, 10) : ""), fonte7));
                             cellDadosPedidoFinalizado.BorderWidth = 0;

                             tableCabecalhoPedido.AddCell(cellDadosPedidoSituacao);
                             tableCabecalhoPedido.AddCell(cellDadosPedidoNota);
                             tableCabecalhoPedido.AddCell(cellDadosPedidoData);
                             tableCabecalhoPedido.AddCell(cellDadosPedidoFinalizado);

                             // The vendor row and the client row both split 66 to 33: the name on
                             // the left, and the phone or CNPJ on the right.
                             PdfPTable tableCabecalhoVendedor = new PdfPTable(2);
                             tableCabecalhoVendedor.WidthPercentage = 100;
                             float[] widthsCabecalhoVendedor = new float[] { 66f, 33f };
                             tableCabecalhoVendedor.SetWidths(widthsCabecalhoVendedor);
                             PdfPCell cellVendedor = new PdfPCell(new Paragraph("Vendedor: " + _xVendedorNome, fonte7));
                             cellVendedor.BorderWidth = 0;
                             PdfPCell cellTeleVendedor = new PdfPCell(new Paragraph("Telefone: " + _xTeleVendedor, fonte7));
                             cellTeleVendedor.BorderWidth = 0;
                             tableCabecalhoVendedor.AddCell(cellVendedor);
                             tableCabecalhoVendedor.AddCell(cellTeleVendedor);

                             PdfPTable tableCabecalhoCliente = new PdfPTable(2);
                             tableCabecalhoCliente.WidthPercentage = 100;
                             float[] widthsCabecalhoCliente = new float[] { 66F, 33F };
                             tableCabecalhoCliente.SetWidths(widthsCabecalhoCliente);

                             PdfPCell cellCliente = new PdfPCell(new Paragraph("Cliente: " + _xNomeProduto, fonte7));
                             cellCliente.BorderWidth = 0;
                             PdfPCell cellCNPJ = new PdfPCell(new Paragraph("CNPJ: " + _xCNPJCPF, fonte7));
                             cellCNPJ.BorderWidth = 0;
                             tableCabecalhoCliente.AddCell(cellCliente);
                             tableCabecalhoCliente.AddCell(cellCNPJ);

                             // The delivery address fills two three-column rows sharing widths
                             // 50/25/25. The first holds street and number, district and
                             // complement; the second holds city and state, postal code and client
                             // phone.
                             PdfPTable tableCabecalhoEnderecoEntrega = new PdfPTable(3);
                             tableCabecalhoEnderecoEntrega.WidthPercentage = 100;
                             float[] widthsCabecalhoEnderecoEntrega = new float[] { 50f, 25F, 25F };

                             tableCabecalhoEnderecoEntrega.SetWidths(widthsCabecalhoEnderecoEntrega);
                             tableCabecalhoEnderecoEntrega.DefaultCell.BorderWidth = 0;
                             PdfPCell cellEnderecoEntrega1 = new PdfPCell(new Paragraph("Rua: " + _xClienteRua + " Nº: " + _xNumeroEndereco, fonte7));

                             PdfPCell cellEnderecoEntrega2 = new PdfPCell(new Paragraph("Bairro: " + _xBairro, fonte7));
                             PdfPCell cellEnderecoEntrega4 = new PdfPCell(new Paragraph("Complemento: " + _xComplemento, fonte7));
                             tableCabecalhoEnderecoEntrega.AddCell(cellEnderecoEntrega1);
                             tableCabecalhoEnderecoEntrega.AddCell(cellEnderecoEntrega2);
                             tableCabecalhoEnderecoEntrega.AddCell(cellEnderecoEntrega4);

                             PdfPTable tableCabecalhoEnderecoEntrega2 = new PdfPTable(3);
                             tableCabecalhoEnderecoEntrega2.WidthPercentage = 100;
                             tableCabecalhoEnderecoEntrega2.SetWidths(widthsCabecalhoEnderecoEntrega);

                             PdfPCell cellEnderecoEntrega3 = new PdfPCell(new Paragraph("Cidade: " + _xCidade + " UF: " + _xEnderecoUF, fonte7));
                             PdfPCell cellEnderecoEntrega5 = new PdfPCell(new Paragraph("CEP: " + _xCEP, fonte7));
                             PdfPCell cellCliente2Fone = new PdfPCell(new Paragraph("Telefone: " + _xTelCliente, fonte7));

                             tableCabecalhoEnderecoEntrega2.AddCell(cellEnderecoEntrega3);
                             tableCabecalhoEnderecoEntrega2.AddCell(cellEnderecoEntrega5);
                             tableCabecalhoEnderecoEntrega2.AddCell(cellCliente2Fone);


                             // Stacks the order, vendor and client rows into one column, which
                             // sits to the right of the order-number box in tableCabecalhoLogo (20
                             // to 80).
                             PdfPTable tableClienteEmpresa = new PdfPTable(1);
                             tableClienteEmpresa.WidthPercentage = 100;
                             tableClienteEmpresa.AddCell(tableCabecalhoPedido);
                             tableClienteEmpresa.AddCell(tableCabecalhoVendedor);
                             tableClienteEmpresa.AddCell(tableCabecalhoCliente);

                             PdfPTable tableCabecalhoLogo = new PdfPTable(2);
                             tableCabecalhoLogo.WidthPercentage = 100;
                             float[] widthsCabecalhoLogo = new float[] { 20f, 80f };
                             tableCabecalhoLogo.SetWidths(widthsCabecalhoLogo);
                             tableCabecalhoLogo.AddCell(tableCodigoRelatorio);
                             tableCabecalhoLogo.AddCell(tableClienteEmpresa);

                             PdfPTable tableObservacao = new PdfPTable(1);
                             tableObservacao.WidthPercentage = 100;
                             // Observation text from ped_observacao_VC, in one full-width cell.
                             PdfPCell cellObersavacao = new PdfPCell(new Paragraph("Observações: " + _xObservacao, fonte7));
                             tableObservacao.AddCell(cellObersavacao);




                             //-----Itens:
                             PdfPTable tableItenNormal = new PdfPTable(5);
                             // Item table with relative widths 12, 58, 10, 10 and 10 for
                             // reference, product name, quantity, unit price and line total.
                             tableItenNormal.WidthPercentage = 100;
                             float[] widthsItens = new float[] { 12f, 58f, 10f, 10f, 10f };
                             tableItenNormal.SetWidths(widthsItens);
                             // Header cells come first, so the first row of the table is the
                             // column titles.
                             PdfPCell cell11 = new PdfPCell(new Paragraph("Ref.", fonte7));

                             PdfPCell cell12 = new PdfPCell(new Paragraph("Nome do Produto", fonte7));

                             PdfPCell cell13 = new PdfPCell(new Paragraph("Qtd.", fonte7));

                             PdfPCell cell14 = new PdfPCell(new Paragraph("Valor", fonte7));

                             PdfPCell cell15 = new PdfPCell(new Paragraph("Total", fonte7));

                             tableItenNormal.AddCell(cell11);
                             tableItenNormal.AddCell(cell12);
                             tableItenNormal.AddCell(cell13);
                             tableItenNormal.AddCell(cell14);
                             tableItenNormal.AddCell(cell15);
                             // One table line per row of dtResultado, in the order the lookup
                             // returned them.
                             foreach (DataRow dr in dtResultado.Rows)
                             {
                                 string _xiten="";
                                 DataTable dtItens = null;
                                 ItemPedido objItem = new ItemPedido();
                                 // Loads this item's components by order code and the numeric SKU
                                 // column. long.Parse requires that column to hold digits only.
                                 objItem.VTEX_RetornarComponentesDeProdutosPorSku_e_Pedido(pCodigo, long.Parse(dr["ite_VTEX_SKU_IN"].ToString()), ref dtItens);
                                 foreach (DataRow drItem in dtItens.Rows)
                                 {
                                     // Each component adds a line such as "Qtd.: 2 Produto:
                                     // <reference> - <name>" followed by a line break.
                                     _xiten += "Qtd.: " +  double.Parse(drItem["ico_quantidade_DB"].ToString()) + " Produto: "+ drItem["ReferenciaFilho"] + " - "+ drItem["NomeSku"].ToString() + Environment.NewLine;
                                 }
                                 string _xiten2 = "";
                                 DataTable dtItens2 = null;
                                 produto_imei objItem2 = new produto_imei();
                                 // Loads the serial numbers recorded for this product in this
                                 // order; pro_codigo_IN must parse as an int.
                                 objItem2.Retornar_Registro_Venda_Produto(pCodigo, int.Parse(dr["pro_codigo_IN"].ToString()), ref dtItens2);
                                 foreach (DataRow drItem2 in dtItens2.Rows)
                                 {
                                     // Each serial number adds a line "Nº Série: <number>"
                                     // followed by a line break.
                                     _xiten2 += "Nº Série: " + drItem2["nrv_numeroregistro_VC"].ToString() + Environment.NewLine;
                                 }
                                 // A non-empty list is prefixed with a line break so it starts
                                 // below the product name. When both lists exist, serial numbers
                                 // come before components in the cell.
                                 if (_xiten2 != "")
                                     _xiten2 = Environment.NewLine + _xiten2;
                                 if (_xiten != "")
                                     _xiten = Environment.NewLine + _xiten;


                                 tableItenNormal.AddCell(new PdfPCell(new Paragraph(dr["pro_referencia_CH"].ToString(), fonte7)));
                                 // The name cell takes Produto_Cor_Tamanho_110 followed by the
                                 // serial and component lines, so one row can grow several lines
                                 // tall.
                                 tableItenNormal.AddCell(new PdfPCell(new Paragraph(dr["Produto_Cor_Tamanho_110"].ToString() + _xiten2 + _xiten, fonte7)));
                                 double quantidade = 0;
                                 // A report with no finalization date shows the ordered quantity,
                                 // and a finalized one shows the checked quantity; the footer
                                 // total sums the quantity shown.
                                 if(pDtFinalizado=="")
                                    quantidade = double.Parse(dr["ite_quantidade_DB"].ToString());
                                 else
                                    quantidade = double.Parse(dr["ite_conferido_DB"].ToString());
                                 // quantidade.ToString() shows 3 for 3.0 and shows decimals only
                                 // when the value has them.
                                 PdfPCell cellQuantidade = new PdfPCell(new Paragraph(quantidade.ToString(), fonte7));
                                 cellQuantidade.HorizontalAlignment = Element.ALIGN_CENTER;
                                 tableItenNormal.AddCell(cellQuantidade);

                                 // Unit price and line total use the "C" currency format of the
                                 // current culture.
                                 PdfPCell cellPreco = new PdfPCell(new Paragraph((double.Parse(dr["ite_preco_DB"].ToString()).ToString("C")), fonte7));
                                 cellPreco.HorizontalAlignment = Element.ALIGN_RIGHT;
                                 tableItenNormal.AddCell(cellPreco);
                                 PdfPCell cellTotal = new PdfPCell(new Paragraph((double.Parse(dr["TotalItem"].ToString()).ToString("C")), fonte7));
                                 cellTotal.HorizontalAlignment = Element.ALIGN_RIGHT;
                                 tableItenNormal.AddCell(cellTotal);
                                 // The shown quantity must be a whole number. For example, 3.0
                                 // becomes the text 3 and adds 3, but 2.5 gives text that
                                 // int.Parse rejects, so the method throws.
                                 _xTotalQuantidade += int.Parse(quantidade.ToString());
                                 // The value total adds TotalItem from every row, whichever
                                 // quantity column was shown.
                                 _xTotalValor += double.Parse(dr["TotalItem"].ToString());
                             }




                             // The totals row lines up with the item table. Its 70 covers
                             // reference and name (12 + 58), its 10 sits under Qtd., and its 20
                             // spans Valor and Total (10 + 10).
                             PdfPTable tableTotaisItem = new PdfPTable(3);
                             tableTotaisItem.WidthPercentage = 100;
                             float[] widthsTotaisItem = new float[] { 70f, 10f, 20F };
                             tableTotaisItem.SetWidths(widthsTotaisItem);
                             PdfPCell cellTexto9 = new PdfPCell(new Paragraph("Totais: ", fonte7));
                             cellTexto9.HorizontalAlignment = Element.ALIGN_RIGHT;
                             PdfPCell cellTotalQuantidade = new PdfPCell(new Paragraph(_xTotalQuantidade.ToString(), fonte7));
                             cellTotalQuantidade.HorizontalAlignment = Element.ALIGN_CENTER;
                             // The summed line totals, formatted as currency under the two money
                             // columns.
                             PdfPCell cellTotalValor = new PdfPCell(new Paragraph(_xTotalValor.ToString("C"), fonte7));
                             cellTotalValor.HorizontalAlignment = Element.ALIGN_RIGHT;
                             tableTotaisItem.AddCell(cellTexto9);
                             tableTotaisItem.AddCell(cellTotalQuantidade);
                             tableTotaisItem.AddCell(cellTotalValor);

                             // Summary grid of label/value pairs, two pairs per row, with relative
                             // widths 15, 65, 10 and 10.
                             PdfPTable tableTotaisPedido = new PdfPTable(4);
                             tableTotaisPedido.WidthPercentage = 100;
                             float[] widthsTotaisPedido = new float[] { 15f, 65f, 10f, 10f };
                             tableTotaisPedido.SetWidths(widthsTotaisPedido);
                             PdfPCell cellTexto1 = new PdfPCell(new Paragraph("Valor Frete: ", fonte7));
                             PdfPCell cellDados1 = new PdfPCell(new Paragraph(TotalItemFrete.ToString("C"), fonte7));
                             cellDados1.HorizontalAlignment = Element.ALIGN_RIGHT;
                             PdfPCell cellTexto2 = new PdfPCell(new Paragraph("Volume:", fonte7));
                             PdfPCell cellDados2 = new PdfPCell(new Paragraph(_xDSLucroVenda, fonte7));
                             PdfPCell cellTexto3 = new PdfPCell(new Paragraph("Valor ST:  ", fonte7));
                             PdfPCell cellDados3 = new PdfPCell(new Paragraph(_xDSValorST.ToString("C"), fonte7));
                             cellDados3.HorizontalAlignment = Element.ALIGN_RIGHT;
                             PdfPCell cellTexto4 = new PdfPCell(new Paragraph("Itens: ", fonte7));
                             PdfPCell cellDados4 = new PdfPCell(new Paragraph(_xEmpresaCodigo, fonte7));
                             PdfPCell cellTexto5 = new PdfPCell(new Paragraph("Valor IPI:", fonte7));
                             PdfPCell cellDados5 = new PdfPCell(new Paragraph(_xDSValorIpi.ToString("C"), fonte7));
                             cellDados5.HorizontalAlignment = Element.ALIGN_RIGHT;
                             PdfPCell cellTexto6 = new PdfPCell(new Paragraph("Frete: ", fonte7));
                             PdfPCell cellDados6 = new PdfPCell(new Paragraph(_xEnderecoEntrega, fonte7));
                             PdfPCell cellTexto7 = new PdfPCell(new Paragraph("Outras Desp: ", fonte7));
                             PdfPCell cellDados7 = new PdfPCell(new Paragraph(_xDSValorOutrasDespesas.ToString("C"), fonte7));
                             cellDados7.HorizontalAlignment = Element.ALIGN_RIGHT;
                             PdfPCell cellTexto6_1 = new PdfPCell(new Paragraph("Peso Bruto: ", fonte7));
                             // Weights use the default double format followed by " Kg".
                             PdfPCell cellDados6_1 = new PdfPCell(new Paragraph(_xPesoBruto.ToString() + " Kg", fonte7));
                             PdfPCell cellTexto7_1 = new PdfPCell(new Paragraph("Crédito: ", fonte7));
                             PdfPCell cellDados7_1 = new PdfPCell(new Paragraph(_xDSCreditoUsado.ToString("C"), fonte7));
                             cellDados7_1.HorizontalAlignment = Element.ALIGN_RIGHT;
                             PdfPCell cellTexto6_2 = new PdfPCell(new Paragraph("Peso Liquido: ", fonte7));
                             PdfPCell cellDados6_2 = new PdfPCell(new Paragraph(_xPesoLiquido.ToString() + " Kg", fonte7));
                             PdfPCell cellTexto7_2 = new PdfPCell(new Paragraph("Desconto: ", fonte7));
                             // Prints the percentage text followed by the amount, e.g. "5% " and
                             // then 6 in currency format.
                             PdfPCell cellDados7_2 = new PdfPCell(new Paragraph((_xPercentualDesconto) + _xDSValorDesconto.ToString("C"), fonte7));
                             cellDados7_2.HorizontalAlignment = Element.ALIGN_RIGHT;
                             // Cells fill the four columns left to right in the order added here.
                             // This pairs Volume with Valor Frete, Itens with Valor ST, Frete with
                             // Valor IPI, Peso Bruto with Outras Desp and Peso Liquido with
                             // Crédito on the same rows.
                             tableTotaisPedido.AddCell(cellTexto2);
                             tableTotaisPedido.AddCell(cellDados2);
                             tableTotaisPedido.AddCell(cellTexto1);
                             tableTotaisPedido.AddCell(cellDados1);
                             tableTotaisPedido.AddCell(cellTexto4);
                             tableTotaisPedido.AddCell(cellDados4);
                             tableTotaisPedido.AddCell(cellTexto3);
                             tableTotaisPedido.AddCell(cellDados3);
                             tableTotaisPedido.AddCell(cellTexto6);
                             tableTotaisPedido.AddCell(cellDados6);
                             tableTotaisPedido.AddCell(cellTexto5);
                             tableTotaisPedido.AddCell(cellDados5);
                             tableTotaisPedido.AddCell(cellTexto6_1);
                             tableTotaisPedido.AddCell(cellDados6_1);
                             tableTotaisPedido.AddCell(cellTexto7);
                             tableTotaisPedido.AddCell(cellDados7);
                             tableTotaisPedido.AddCell(cellTexto6_2);
                             tableTotaisPedido.AddCell(cellDados6_2);
                             tableTotaisPedido.AddCell(cellTexto7_1);
                             tableTotaisPedido.AddCell(cellDados7_1);
                             tableTotaisPedido.AddCell(cellTexto7_2);
                             tableTotaisPedido.AddCell(cellDados7_2);

                             // The grand-total box takes 30% of the page width and is aligned to
                             // the right edge.
                             PdfPTable tableCabecalhoTotaisPedido = new PdfPTable(2);
                             tableCabecalhoTotaisPedido.WidthPercentage = 30;
                             tableCabecalhoTotaisPedido.HorizontalAlignment = Element.ALIGN_RIGHT;

                             // Products plus freight, other expenses, ST and IPI, minus credit
                             // used and discount. For example, 100 + 10 + 5 + 2 + 3 - (4 + 6) =
                             // 110. This overwrites TotalPedidoFrete, which held only the products
                             // total until here.
                             TotalPedidoFrete = TotalPedidoFrete + TotalItemFrete + _xDSValorOutrasDespesas + _xDSValorST + _xDSValorIpi - (_xDSCreditoUsado + _xDSValorDesconto);

                             PdfPCell cellTextoTotalPedido = new PdfPCell(new Paragraph("Total Pedido: ", fonte7));
                             PdfPCell cellTotalPedido = new PdfPCell(new Paragraph(TotalPedidoFrete.ToString("C"), fonte7));
                             cellTotalPedido.HorizontalAlignment = Element.ALIGN_RIGHT;
                             tableCabecalhoTotaisPedido.AddCell(cellTextoTotalPedido);
                             tableCabecalhoTotaisPedido.AddCell(cellTotalPedido);



                             PdfPTable tableVencimento = new PdfPTable(1);
                             tableVencimento.WidthPercentage = 100;
                             // Centered section title above the installments table.
                             PdfPCell PCellCabecalhoVencimento = new PdfPCell(new Paragraph("VENCIMENTOS", fonte9));
                             PCellCabecalhoVencimento.HorizontalAlignment = Element.ALIGN_CENTER;
                             tableVencimento.AddCell(PCellCabecalhoVencimento);


                             // No SetWidths call here, so the four installment columns get equal
                             // widths.
                             PdfPTable tableItemVencimento = new PdfPTable(4);
                             tableItemVencimento.WidthPercentage = 100;

                             PdfPCell cellItemParcela = new PdfPCell(new Paragraph("Parcela", fonte8));
                             PdfPCell cellItemVencimento = new PdfPCell(new Paragraph("Vencimento", fonte8));
                             PdfPCell cellItemPagamento = new PdfPCell(new Paragraph("Forma de Pagamento", fonte8));
                             PdfPCell cellItemTotal = new PdfPCell(new Paragraph("Valor", fonte8));
                             tableItemVencimento.AddCell(cellItemParcela);
                             tableItemVencimento.AddCell(cellItemVencimento);
                             tableItemVencimento.AddCell(cellItemPagamento);
                             tableItemVencimento.AddCell(cellItemTotal);

                             DataTable dtVencimento = null;
                             Pedido objPagamento = new Pedido();
                             // Loads the order's installments through the ref parameter. With no
                             // rows, only the column titles print.
                             objPagamento.RetornaPagamentoPorCodigo(pCodigo, ref dtVencimento);
                             if (dtVencimento.Rows.Count > 0)
                             {
                                 foreach (DataRow dr in dtVencimento.Rows)
                                 {
                                     PdfPCell cellItemParcela2 = new PdfPCell(new Paragraph(dr["par_parcela_IN"].ToString(), fonte7));
                                     cellItemParcela2.HorizontalAlignment = Element.ALIGN_CENTER;
                                     tableItemVencimento.AddCell(cellItemParcela2);
                                     // The due date is cut to its first ten characters, so its
                                     // text must be at least that long.
                                     tableItemVencimento.AddCell(new PdfPCell(new Paragraph(dr["par_vencimento_DT"].ToString().Substring(0,10), fonte7)));
                                     tableItemVencimento.AddCell(new PdfPCell(new Paragraph(dr["fop_descricao_VC"].ToString(), fonte7)));
                                     // par_valor_DB is parsed and shown as right-aligned currency.
                                     PdfPCell cellItemTotal2 = new PdfPCell(new Paragraph(double.Parse(dr["par_valor_DB"].ToString()).ToString("C"), fonte7));
                                     cellItemTotal2.HorizontalAlignment = Element.ALIGN_RIGHT;
                                     tableItemVencimento.AddCell(cellItemTotal2);
                                 }
                             }

                             PdfPTable tableAss = new PdfPTable(1);
                             tableAss.WidthPercentage = 100;
                             Global objAss = new Global();
                             // Text stored under code 1008 is printed centered above the signature
                             // line.
                             string _xConteudo = objAss.RetornarValorPorCodigo(1008);
                             PdfPCell cellAss = new PdfPCell(new Paragraph(_xConteudo + Environment.NewLine + Environment.NewLine + "Ass: ______________________________________" + Environment.NewLine + " ", fonte7));
                             cellAss.HorizontalAlignment = Element.ALIGN_CENTER;
                             tableAss.AddCell(cellAss);


                             // Sections are added top to bottom in this order. Single-space
                             // paragraphs in the 7-point font leave small gaps between groups.
                             pdfDoc.Add(tableCabecalho);
                             pdfDoc.Add(new Paragraph(" ", fonte65));
                             pdfDoc.Add(tableTituloRelatorio);
                             pdfDoc.Add(tableCabecalhoLogo);
                             pdfDoc.Add(tableCabecalhoEnderecoEntrega);
                             pdfDoc.Add(tableCabecalhoEnderecoEntrega2);
                             pdfDoc.Add(tableObservacao);
                             pdfDoc.Add(new Paragraph(" ", fonte65));
                             pdfDoc.Add(tableItenNormal);
                             pdfDoc.Add(tableTotaisItem);
                             pdfDoc.Add(new Paragraph(" ", fonte65));
                             pdfDoc.Add(tableTotaisPedido);
                             pdfDoc.Add(tableCabecalhoTotaisPedido);
                             pdfDoc.Add(new Paragraph(" ", fonte65));
                             pdfDoc.Add(tableVencimento);
                             pdfDoc.Add(tableItemVencimento);
                             pdfDoc.Add(new Paragraph(" ", fonte65));
                             pdfDoc.Add(tableAss);
                         }

                         // Close finishes the PDF; it must run before the file is read back below.
                         pdfDoc.Close();
                     }
                 }
             }

            try
            {
                // Reads the finished file fully into memory, and builds the stamped copy in a
                // MemoryStream before anything is written back.
                byte[] bytes = File.ReadAllBytes(arquivo);
                iTextSharp.text.Font frRodape = FontFactory.GetFont("Arial", 12, iTextSharp.text.Font.NORMAL, BaseColor.Black);

                using (MemoryStream ms = new MemoryStream())
                {

                    // Page numbering needs the total page count, which is known only after the
                    // document is complete; hence this second pass.
                    PdfReader reader = new PdfReader(bytes);
                    using (PdfStamper stamper = new PdfStamper(reader, ms))
                    {
                        int pages = reader.NumberOfPages;
                        for (int i = 1; i <= pages; i++)
                        {
                            // Writes e.g. "2/3" right-aligned at x 568, y 15 points, near the
                            // bottom-right corner of the 595-wide page. The text goes on the layer
                            // under the existing content.
                            ColumnText.ShowTextAligned(
                                stamper.GetUnderContent(i),
                                Element.ALIGN_RIGHT, new Phrase(i.ToString() + "/" + pages.ToString(), frRodape),
                                568f,
                                15f,
                                0);
                        }
                    }

                    //Grava os bytes no mesmo arquivo.
                    bytes = ms.ToArray();
                }

                // Overwrites the file with the stamped bytes. The stamper's using block has ended,
                // so ms held the complete PDF when it was copied.
                File.WriteAllBytes(arquivo, bytes);
            }
            catch (Exception x)
            {
                // Any failure while numbering pages reaches the caller, and the viewer is not
                // started.
                throw x;
            }

            // Asks xdg-open to show the file in the default viewer; quoting the path keeps it one
            // argument if it ever contains a space.
            Process.Start("xdg-open", "\"" + arquivo + "\"");
            }
            catch (DocumentException de)
            {
                // DocumentException and IOException pass on to the caller from here; exceptions of
                // other types are not caught and propagate as well.
                throw de;
            }
            catch (IOException ioe)
            {
                throw ioe;
            }


        }
            
        
    }
}
