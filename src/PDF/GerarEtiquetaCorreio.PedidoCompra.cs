/*
 * Builds a purchase-order report as a PDF file, stamps page numbers onto it in a second pass, and
 * then hands the finished file to the desktop opener. The method reads the company record and the
 * supplier record through data-access classes. It lays out the header, order data, item list,
 * totals and installments as nested iTextSharp tables, and adds them to the document in a fixed
 * order. Item rows come from one of two queries chosen by a flag, and product rows get their
 * serial registration lines added under the description. The total page count is only known once
 * the document is closed, so the page footer is added by reopening the saved bytes.
 */
using System;
using System.IO;

namespace BrasaTec.PDF
{
    public partial class GerarEtiquetaCorreio
    {
        /// <summary>
        /// pCodigo is both the printed purchase number and the key for the item, registration and
        /// installment queries, while pFornecedor selects the supplier record. pDtEmissao and
        /// pDataEntrega must have at least ten characters, because only their first ten are
        /// printed. When pCompraProduto is true, product items are read together with their serial
        /// registrations; when it is false, raw-material items are read instead.
        /// </summary>
        public void RelatorioPedidoDeCompra(int pCodigo, int pFornecedor, string pRazaoSocial, string pPedido, string pDataEntrega, string pDtEmissao, string pObs, string pSituacao, string pObservacao, bool pCompraProduto)
        {
            try
            {
                iTextSharp.text.Image Logo;
                // This folder holds the logo image that is read into the header, and it is also
                // where the generated report is written.
                string PastaOriginal = @"C:\Torvelia\Relatorios\";
                string PastaTemp = Path.GetFullPath(Path.Combine(Environment.CurrentDirectory, @"..\.."));
                // Next(9999) yields a number from 0 to 9998, so a draw of 42 gives "PC_42.PDF"
                // inside the report folder. The file is later opened with FileMode.Create, which
                // truncates any existing file that has the same name.
                string PastaTemplate = PastaOriginal + "PC_" + new Random().Next(9999).ToString() + ".PDF";

                // Sizes are in points. The 7-point font is used for item rows and spacer
                // paragraphs, the 8-point font for labels and data fields, the 9-point font for
                // installment rows, the 10-point font for the installment title and the 12-point
                // font for the purchase number box.
                iTextSharp.text.Font fonteTexto = iTextSharp.text.FontFactory.GetFont("Arial", 7);
                iTextSharp.text.Font fonteTextoReduzido = iTextSharp.text.FontFactory.GetFont("Arial", 8);
                iTextSharp.text.Font fonteTexto9 = iTextSharp.text.FontFactory.GetFont("Arial", 9);
                iTextSharp.text.Font fonteTexto10 = iTextSharp.text.FontFactory.GetFont("Arial", 10);
                iTextSharp.text.Font fonteTextoTotal = iTextSharp.text.FontFactory.GetFont("Arial", 11);
                iTextSharp.text.Font fonteCabecalhoEmpresa = iTextSharp.text.FontFactory.GetFont("Arial", 12);
                iTextSharp.text.Font fonteTextoParcelas = iTextSharp.text.FontFactory.GetFont("Arial", 14);
                iTextSharp.text.Font fonteTabela = iTextSharp.text.FontFactory.GetFont("Helvetica-Bold", 9);

                // These start empty, so if the company lookup returns no row, the header still
                // prints each label, with nothing after it.
                string pEmpresa = "";
                string pEmpresa_CNPJ = "";
                string pEmpresa_Fone = "";
                string pEmpresa_Email = "";
                string pEmpresa_Endereco = "";
                string pEmpresa_InscEst = "";

                BrasaTec.AcessoADados.Empresa pAcessoEmpresa = new AcessoADados.Empresa();
                System.Data.DataRow pDataRowEmpresa = null;
                // The company code comes from the shared environment instance. The row is returned
                // through the ref argument, and a null row leaves the empty defaults in place.
                pAcessoEmpresa.RetornaEmpresaPorCodigo(dllConexao.Ambiente.ObterInstancia().Empresa, ref pDataRowEmpresa);
                if (pDataRowEmpresa != null)
                {
                    pEmpresa = pDataRowEmpresa["emp_nomefantasia_VC"].ToString();
                    pEmpresa_CNPJ = pDataRowEmpresa["emp_cnpj_VC"].ToString();
                    pEmpresa_Fone = pDataRowEmpresa["emp_telefone_VC"].ToString();
                    pEmpresa_Email = pDataRowEmpresa["emp_email_VC"].ToString();
                    // Five address parts are joined with ", ", giving street, number, district,
                    // city and state abbreviation on a single line of the header.
                    pEmpresa_Endereco = pDataRowEmpresa["emp_logradouro_VC"].ToString() + ", " + pDataRowEmpresa["emp_numero_VC"].ToString() + ", " + pDataRowEmpresa["emp_bairro_VC"].ToString() + ", " + pDataRowEmpresa["emp_nomemunicipio_VC"].ToString() + ", " + pDataRowEmpresa["uf_abreviatura_CH"].ToString();
                    pEmpresa_InscEst = pDataRowEmpresa["emp_IE_VC"].ToString();
                }
                // The user name and the generation date fill the right-hand column of the header.
                // The date is formatted as two-digit day, two-digit month and four-digit year.
                string pUsuario = dllConexao.Ambiente.ObterInstancia().NomeUsuario.ToString();
                string pGeradoEm = DateTime.Now.ToString("dd/MM/yyyy");

                string pPedido_Numero = pCodigo.ToString();
                string pPedido_Situacao = pSituacao;
                string pPedido_Dt_Emissao = pDtEmissao;
                string pPedido_Dt_Entrega = pDataEntrega;

                // These supplier fields also start empty, so a missing supplier row prints blank
                // values after each label.
                string pPedido_Cliente = "";
                string pPedido_Cliente_Rua = "";
                string pPedido_Cliente_Numero = "";
                string pPedido_Cliente_Bairro = "";
                string pPedido_Cliente_Complemento = "";
                string pPedido_Cliente_Cidade = "";
                string pPedido_Cliente_Cep = "";
                string pPedido_Cliente_UF = "";
                string pPedido_Cliente_Telefone = "";
                string pPedido_Observacoes = pObs;

                System.Data.DataRow pDataRowPedidoCliente = null;
                // The supplier is looked up by pFornecedor, not by the order code. As with the
                // company, the row comes back through ref and may be null.
                new BrasaTec.AcessoADados.Fornecedor().RetornaroFornecedorPorCodigo(pFornecedor, ref pDataRowPedidoCliente);
                if (pDataRowPedidoCliente != null)
                {
                    pPedido_Cliente = pDataRowPedidoCliente["for_nomefantasia_VC"].ToString();
                    pPedido_Cliente_Rua = pDataRowPedidoCliente["for_endlogradouro_VC"].ToString();
                    pPedido_Cliente_Numero = pDataRowPedidoCliente["for_endnumero_VC"].ToString();
                    pPedido_Cliente_Bairro = pDataRowPedidoCliente["for_endbairro_VC"].ToString();
                    pPedido_Cliente_Complemento = pDataRowPedidoCliente["for_endcomplemento_VC"].ToString();
                    pPedido_Cliente_Cidade = pDataRowPedidoCliente["for_endnomemunicipio_VC"].ToString();
                    pPedido_Cliente_Cep = pDataRowPedidoCliente["for_endcep_VC"].ToString();
                    pPedido_Cliente_UF = pDataRowPedidoCliente["uf_abreviatura_CH"].ToString();
                    pPedido_Cliente_Telefone = pDataRowPedidoCliente["for_telefone_VC"].ToString();
                }

                // FileShare.None keeps other processes from opening the file while it is written.
                // The stream is closed when this using block ends, and only after that does the
                // numbering pass read the file back.
                using (FileStream ms = new FileStream(PastaTemplate, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    // The page is 595 by 841 points, close to A4 portrait, and the document's
                    // default margins apply.
                    iTextSharp.text.Rectangle tamanhoDoRelatorio = new iTextSharp.text.Rectangle(595, 841);
                    using (iTextSharp.text.Document pdfDocOriginal = new iTextSharp.text.Document(tamanhoDoRelatorio))
                    {
                        // GetInstance binds the document to the file stream. Open must run before
                        // any Add call, and Close further down is what writes the finished PDF
                        // into the stream.
                        using (iTextSharp.text.pdf.PdfWriter pwOriginal = iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDocOriginal, ms))
                        {
                            pdfDocOriginal.Open();
                            #region dados pedido
                            //
                            // Imagem da Logo do PDF
                            //
                            Logo = iTextSharp.text.Image.GetInstance(PastaOriginal + "Logo.png");

                            // ScaleAbsolute sets the width to 150 points and the height to 400
                            // points independently, so the logo's own aspect ratio is not kept.
                            Logo.ScaleAbsolute(150, 400);

                            iTextSharp.text.pdf.PdfPTable tErr = new iTextSharp.text.pdf.PdfPTable(1);
                            tErr.WidthPercentage = 100;
                            iTextSharp.text.pdf.PdfPCell celula = new iTextSharp.text.pdf.PdfPCell();
                            celula.AddElement(Logo);
                            celula.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            celula.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_TOP;
                            tErr.AddCell(celula);

                            //
                            ///Retorna os dados da Empresa
                            //
                            iTextSharp.text.pdf.PdfPTable tErr2 = new iTextSharp.text.pdf.PdfPTable(1);
                            tErr2.WidthPercentage = 100;
                            iTextSharp.text.pdf.PdfPCell celula2 = new iTextSharp.text.pdf.PdfPCell();
                            // The six company fields go into a single borderless paragraph,
                            // separated by Environment.NewLine, so they stack as six lines inside
                            // one cell.
                            celula2.AddElement(new iTextSharp.text.Paragraph("Nome: " + pEmpresa + Environment.NewLine + "CNPJ: " + pEmpresa_CNPJ + Environment.NewLine + "Insc.Est: " + pEmpresa_InscEst + Environment.NewLine + "Logradouro: " + pEmpresa_Endereco + Environment.NewLine + "Telefone: " + pEmpresa_Fone + Environment.NewLine + "Email: " + pEmpresa_Email, fonteTextoReduzido));
                            celula2.BorderWidth = 0;
                            tErr2.AddCell(celula2);

                            //
                            //Retorna os dados do usuario e data de geração do relatorio
                            //
                            iTextSharp.text.pdf.PdfPTable t3Err2 = new iTextSharp.text.pdf.PdfPTable(1);
                            t3Err2.WidthPercentage = 100;
                            iTextSharp.text.pdf.PdfPCell cellula3 = new iTextSharp.text.pdf.PdfPCell();
                            cellula3.AddElement(new iTextSharp.text.Paragraph("Usuário: " + pUsuario + Environment.NewLine + "Data: " + pGeradoEm, fonteTextoReduzido));
                            cellula3.BorderWidth = 0;
                            t3Err2.AddCell(cellula3);

                            //
                            // Cabeçalho do Relatório 
                            //
                            iTextSharp.text.pdf.PdfPTable tabelCabecalho = new iTextSharp.text.pdf.PdfPTable(3);
                            tabelCabecalho.WidthPercentage = 100;
                            // SetWidths takes relative values, so 30/50/20 on a full-width table
                            // gives the logo 30 percent, the company block 50 percent and the
                            // user/date block 20 percent. Tables passed to AddCell are nested as
                            // whole cells.
                            float[] fCabecalho = new float[3] { 30f, 50f, 20f };
                            tabelCabecalho.SetWidths(fCabecalho);

                            tabelCabecalho.AddCell(celula);
                            tabelCabecalho.AddCell(tErr2);
                            tabelCabecalho.AddCell(t3Err2);

                            //
                            // Pedido de comrpa
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaPedido = new iTextSharp.text.pdf.PdfPTable(1);
                            tabelaPedido.WidthPercentage = 100;
                            // No font is passed here, so the title uses the library's default
                            // font, not Arial.
                            iTextSharp.text.Paragraph pageHeader = new iTextSharp.text.Paragraph("RELATÓRIO DE PEDIDO DE COMPRA");
                            iTextSharp.text.pdf.PdfPCell celNumeroPedido = new iTextSharp.text.pdf.PdfPCell(pageHeader);
                            celNumeroPedido.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            tabelaPedido.AddCell(celNumeroPedido);

                            //
                            // Observações
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaObservacoes = new iTextSharp.text.pdf.PdfPTable(1);
                            tabelaObservacoes.WidthPercentage = 100;
                            // This cell shows the "Nº Compra" label, a blank line and pCodigo,
                            // centered in 12 points. It becomes the left column of
                            // tabelaDadosObservacoes.
                            iTextSharp.text.pdf.PdfPCell celObservacoes = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Nº Compra" + Environment.NewLine + Environment.NewLine + pPedido_Numero, fonteCabecalhoEmpresa));
                            celObservacoes.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            tabelaObservacoes.AddCell(celObservacoes);


                            //
                            // Dados do Pedido
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaPedidoCliente = new iTextSharp.text.pdf.PdfPTable(3);
                            tabelaPedidoCliente.WidthPercentage = 100;
                            // The status gets half the width, and the two dates get a quarter
                            // each.
                            float[] fPedidoClienteTemplate = new float[3] { 50f, 25f, 25f };
                            tabelaPedidoCliente.SetWidths(fPedidoClienteTemplate);

                            iTextSharp.text.pdf.PdfPCell celPedidoSituacao = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Situação: " + pPedido_Situacao, fonteTextoReduzido));
                            celPedidoSituacao.BorderWidth = 0;
                            // Substring keeps the first ten characters and drops anything after
                            // them, such as a time part. A string shorter than ten characters
                            // makes Substring throw ArgumentOutOfRangeException, which neither
                            // catch below handles, so it reaches the caller.
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteDtPedido = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Data Pedido: " + pPedido_Dt_Emissao.Substring(0, 10), fonteTextoReduzido));
                            celPedidoClienteDtPedido.BorderWidth = 0;
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteDtEntrega = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Data Entrega: " + pPedido_Dt_Entrega.Substring(0, 10), fonteTextoReduzido));
                            celPedidoClienteDtEntrega.BorderWidth = 0;
                            tabelaPedidoCliente.AddCell(celPedidoSituacao);
                            tabelaPedidoCliente.AddCell(celPedidoClienteDtPedido);
                            tabelaPedidoCliente.AddCell(celPedidoClienteDtEntrega);

                            //
                            // Cliente
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaPedidoClienteCliente = new iTextSharp.text.pdf.PdfPTable(1);
                            tabelaPedidoClienteCliente.WidthPercentage = 100;

                            iTextSharp.text.pdf.PdfPCell celPedidoClienteCliente = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Fornecedor: " + pPedido_Cliente, fonteTextoReduzido));
                            celPedidoClienteCliente.BorderWidth = 0;
                            tabelaPedidoClienteCliente.AddCell(celPedidoClienteCliente);

                            //
                            // Endereco
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaPedidoClienteEndereco = new iTextSharp.text.pdf.PdfPTable(3);
                            tabelaPedidoClienteEndereco.WidthPercentage = 100;
                            float[] fPedidoClienteEnderecoTemplate = new float[3] { 50f, 25f, 25f };
                            // The same 50/25/25 array is reused for the city row, so the address
                            // and city columns line up vertically.
                            tabelaPedidoClienteEndereco.SetWidths(fPedidoClienteEnderecoTemplate);

                            iTextSharp.text.pdf.PdfPCell celPedidoClienteEnderecoRua = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Rua: " + pPedido_Cliente_Rua + " Nº:" + pPedido_Cliente_Numero, fonteTextoReduzido));
                            celPedidoClienteEnderecoRua.BorderWidth = 0;
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteEnderecoBairro = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Bairro: " + pPedido_Cliente_Bairro, fonteTextoReduzido));
                            celPedidoClienteEnderecoBairro.BorderWidth = 0;
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteEnderecoComplemento = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Complemento: " + pPedido_Cliente_Complemento, fonteTextoReduzido));
                            celPedidoClienteEnderecoComplemento.BorderWidth = 0;
                            tabelaPedidoClienteEndereco.AddCell(celPedidoClienteEnderecoRua);
                            tabelaPedidoClienteEndereco.AddCell(celPedidoClienteEnderecoBairro);
                            tabelaPedidoClienteEndereco.AddCell(celPedidoClienteEnderecoComplemento);

                            //
                            // cidade
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaPedidoClienteCidade = new iTextSharp.text.pdf.PdfPTable(3);
                            tabelaPedidoClienteCidade.WidthPercentage = 100;
                            tabelaPedidoClienteCidade.SetWidths(fPedidoClienteEnderecoTemplate);

                            iTextSharp.text.pdf.PdfPCell celPedidoClienteCidadeNome = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Cidade: " + pPedido_Cliente_Cidade + " UF: " + pPedido_Cliente_UF, fonteTextoReduzido));
                            celPedidoClienteCidadeNome.BorderWidth = 0;
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteCidadeCep = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("CEP: " + pPedido_Cliente_Cep, fonteTextoReduzido));
                            celPedidoClienteCidadeCep.BorderWidth = 0;
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteCidadeTelefone = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Telefone: " + pPedido_Cliente_Telefone, fonteTextoReduzido));
                            celPedidoClienteCidadeTelefone.BorderWidth = 0;
                            tabelaPedidoClienteCidade.AddCell(celPedidoClienteCidadeNome);
                            tabelaPedidoClienteCidade.AddCell(celPedidoClienteCidadeCep);
                            tabelaPedidoClienteCidade.AddCell(celPedidoClienteCidadeTelefone);

                            //
                            // tabela dados do fornecedor
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaDadosCliente = new iTextSharp.text.pdf.PdfPTable(1);
                            // The four sub-tables become four stacked rows of one column: status
                            // and dates, supplier name, address, and city with CEP and phone.
                            tabelaDadosCliente.WidthPercentage = 100;
                            tabelaDadosCliente.AddCell(tabelaPedidoCliente);
                            tabelaDadosCliente.AddCell(tabelaPedidoClienteCliente);
                            tabelaDadosCliente.AddCell(tabelaPedidoClienteEndereco);
                            tabelaDadosCliente.AddCell(tabelaPedidoClienteCidade);

                            //
                            // tabela observacoes e dados do cliente
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaDadosObservacoes = new iTextSharp.text.pdf.PdfPTable(2);
                            tabelaDadosObservacoes.WidthPercentage = 100;
                            // The purchase number box takes 20 percent of the width, and the
                            // supplier block takes the remaining 80 percent beside it.
                            float[] fDadosClienteObs = new float[2] { 20, 80 };
                            tabelaDadosObservacoes.SetWidths(fDadosClienteObs);
                            tabelaDadosObservacoes.AddCell(tabelaObservacoes);
                            tabelaDadosObservacoes.AddCell(tabelaDadosCliente);

                            iTextSharp.text.pdf.PdfPTable tabelaDadosObs = new iTextSharp.text.pdf.PdfPTable(1);
                            tabelaDadosObs.WidthPercentage = 100;
                            // The observations text is printed as a full-width bordered box below
                            // the supplier block.
                            iTextSharp.text.pdf.PdfPCell celPedidoClienteTelefone = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Observações: " + pPedido_Observacoes, fonteTextoReduzido));
                            tabelaDadosObs.AddCell(celPedidoClienteTelefone);
                            #endregion

                            //
                            //Montar a tabela de produtos
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaItens = new iTextSharp.text.pdf.PdfPTable(8);
                            tabelaItens.WidthPercentage = 100;
                            // The relative widths sum to 90, so the description gets 33/90, about
                            // 36.7 percent of the table. The totals table below uses the same sum
                            // so that its columns line up with these.
                            float[] fTabelaItensTemplate = new float[8] { 10, 33, 10, 5, 5, 7, 10, 10 };
                            tabelaItens.SetWidths(fTabelaItensTemplate);
                            iTextSharp.text.pdf.PdfPCell celProdutoCodigo = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Ref.", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoDescricao = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Nome do Produto", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoCor = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Cor", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoTamanho = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Tam", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoQuantidade = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Qtd.", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoQuantidadeEntregue = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Qtd.Entr.", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoPreco = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Preço", fonteTextoReduzido));
                            iTextSharp.text.pdf.PdfPCell celProdutoTotal = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Total", fonteTextoReduzido));

                            // PdfPTable fills cells left to right and starts a new row after every
                            // eight. The header order therefore has to match the order in which
                            // each item row adds its eight cells.
                            tabelaItens.AddCell(celProdutoCodigo);
                            tabelaItens.AddCell(celProdutoDescricao);
                            tabelaItens.AddCell(celProdutoCor);
                            tabelaItens.AddCell(celProdutoTamanho);
                            tabelaItens.AddCell(celProdutoQuantidade);
                            tabelaItens.AddCell(celProdutoQuantidadeEntregue);
                            tabelaItens.AddCell(celProdutoPreco);
                            tabelaItens.AddCell(celProdutoTotal);

                            // These accumulators are filled from the item rows and printed in the
                            // totals table. precoSemIpi sums the line totals as they are printed,
                            // not price times quantity.
                            Double quantidadeTotal = 0;
                            Double quantidadeTotalEntregue = 0;
                            Double precoSemIpi = 0;

                            System.Data.DataTable pTabela = null;

                            // The flag chooses both the query and, further down, the column names
                            // read for reference and description: pro_ columns for products and
                            // mat_ columns for raw materials.
                            if (pCompraProduto)
                                new BrasaTec.AcessoADados.ItemPedidoCompra().CarregarItensRelatorio(pCodigo, ref pTabela);
                            else
                                new BrasaTec.AcessoADados.ItemPedidoCompra().CarregarItensMateriaPrima(pCodigo, ref pTabela);

                            // Each branch adds exactly two cells and the shared code adds six
                            // more. Every row therefore contributes eight cells and keeps the grid
                            // aligned with the header.
                            foreach (System.Data.DataRow pLinha in pTabela.Rows)
                            {
                                #region itens pedidos
                                if (pCompraProduto)
                                {
                                    String iSeriesRegistro = "";

                                    System.Data.DataTable pTabelaImeis = null;
                                    // A second query runs for each product row, keyed by the order
                                    // code and the row's product code. Int32.Parse throws
                                    // FormatException if that code is not an integer string.
                                    new AcessoADados.produto_imei().Retornar_Registro_Compra_Produto(pCodigo, Int32.Parse(pLinha["pro_codigo_IN"].ToString()), ref pTabelaImeis);

                                    foreach(System.Data.DataRow pLinhaIMEI in pTabelaImeis.Rows)
                                    {
                                        // Each registration adds its own line, so two
                                        // registrations A and B produce "Nº Série: A" and "Nº
                                        // Série: B", each ending with a newline.
                                        iSeriesRegistro = iSeriesRegistro + "Nº Série: " + pLinhaIMEI["nrc_numeroregistro_VC"].ToString() + Environment.NewLine;
                                    }
                                    
                                    // A leading newline is added only when at least one
                                    // registration exists. This pushes the list below the
                                    // description, while a product without registrations keeps its
                                    // description on one line.
                                    if(iSeriesRegistro != "")
                                        iSeriesRegistro = Environment.NewLine + iSeriesRegistro;

                                    
                                    tabelaItens.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["pro_referencia_CH"].ToString(), fonteTexto)));
                                    // The description and its registration lines share a single
                                    // cell, so the row grows taller to fit them.
                                    tabelaItens.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["pro_descricao_VC_38"].ToString() + " " + iSeriesRegistro, fonteTexto)));
                                }
                                else
                                {
                                    // Raw-material rows have no registration lookup and print only
                                    // the reference and description.
                                    tabelaItens.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["mat_referencia_CH"].ToString(), fonteTexto)));
                                    tabelaItens.AddCell(new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["mat_descricao_VC"].ToString(), fonteTexto)));
                                }

                                // Color, size, both quantities, price and total are read with the
                                // same column names for products and raw materials, so both
                                // queries must return these columns.
                                iTextSharp.text.pdf.PdfPCell celProdetoCor = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["cor_abreviatura_VC"].ToString(), fonteTexto));
                                celProdetoCor.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaItens.AddCell(celProdetoCor);
                                iTextSharp.text.pdf.PdfPCell celProdetoTamanho = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["tam_abreviatura_VC"].ToString(), fonteTexto));
                                celProdetoTamanho.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaItens.AddCell(celProdetoTamanho);
                                iTextSharp.text.pdf.PdfPCell celProdetoQuantidade = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["quantidade_DB"].ToString(), fonteTexto));
                                celProdetoQuantidade.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaItens.AddCell(celProdetoQuantidade);
                                iTextSharp.text.pdf.PdfPCell celProdetoQuantidadeEntrega = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["qtdentregue"].ToString(), fonteTexto));
                                celProdetoQuantidadeEntrega.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaItens.AddCell(celProdetoQuantidadeEntrega);
                                // Double.Parse and the "C" format both follow the current culture,
                                // so the decimal separator the database value is parsed with and
                                // the currency symbol shown depend on the machine's regional
                                // settings.
                                iTextSharp.text.pdf.PdfPCell celProdetoPreco = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(Double.Parse(pLinha["ipc_custo_DB"].ToString()).ToString("C"), fonteTexto));
                                celProdetoPreco.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                                tabelaItens.AddCell(celProdetoPreco);
                                iTextSharp.text.pdf.PdfPCell celProdetoTotal = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(Double.Parse(pLinha["totalcompra_DB"].ToString()).ToString("C"), fonteTexto));
                                celProdetoTotal.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                                tabelaItens.AddCell(celProdetoTotal);

                                // The quantity columns are parsed as doubles, so fractional
                                // quantities such as "2.5" are summed as they are. The totals are
                                // summed from the same rows that are printed, so they always agree
                                // with the table.
                                quantidadeTotal += Double.Parse(pLinha["quantidade_DB"].ToString());
                                quantidadeTotalEntregue += Double.Parse(pLinha["qtdentregue"].ToString());
                                // The same Double.Parse is used here, so a value that fails to
                                // parse stops the report at the first bad row.
                                precoSemIpi += Double.Parse(pLinha["totalcompra_DB"].ToString());
                                #endregion
                            }

                            //
                            // Tabela Totais
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaTotal = new iTextSharp.text.pdf.PdfPTable(4);
                            tabelaTotal.WidthPercentage = 100;
                            // 58/5/7/20 matches the item columns: 10+33+10+5 = 58 covers reference
                            // through size, 5 sits under the quantity, 7 under the delivered
                            // quantity, and 10+10 = 20 under price and total.
                            float[] fTabelaTotal = new float[4] { 58f, 5f, 7f, 20f };
                            tabelaTotal.SetWidths(fTabelaTotal);
                            iTextSharp.text.pdf.PdfPCell celTextoTotais = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Totais: ", fonteTextoReduzido));
                            celTextoTotais.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                            // The quantities use the default double ToString, so 3 prints as "3"
                            // and 2.5 prints with the culture's decimal separator. The subtotal
                            // uses currency format like the item rows.
                            iTextSharp.text.pdf.PdfPCell celTotalQuantidade = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(quantidadeTotal.ToString(), fonteTextoReduzido));
                            celTotalQuantidade.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            iTextSharp.text.pdf.PdfPCell celTotalQuantidadeEntregue = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(quantidadeTotalEntregue.ToString(), fonteTextoReduzido));
                            celTotalQuantidadeEntregue.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            iTextSharp.text.pdf.PdfPCell celSubTotal = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(precoSemIpi.ToString("C"), fonteTextoReduzido));
                            celSubTotal.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_RIGHT;
                            tabelaTotal.AddCell(celTextoTotais);
                            tabelaTotal.AddCell(celTotalQuantidade);
                            tabelaTotal.AddCell(celTotalQuantidadeEntregue);
                            tabelaTotal.AddCell(celSubTotal);

                            //
                            // Parcelas
                            //
                            iTextSharp.text.pdf.PdfPTable tabelaCabecalhoPacerlas = new iTextSharp.text.pdf.PdfPTable(1);
                            tabelaCabecalhoPacerlas.WidthPercentage = 100;
                            // The title sits in its own one-column table, which is added only
                            // together with the installment rows.
                            iTextSharp.text.pdf.PdfPCell celCabecalhoPacerlas = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("PARCELAS", fonteTexto10));
                            tabelaCabecalhoPacerlas.AddCell(celCabecalhoPacerlas);

                            iTextSharp.text.pdf.PdfPTable tabelaParcelas = new iTextSharp.text.pdf.PdfPTable(3);
                            tabelaParcelas.WidthPercentage = 100;
                            // The installment number gets 20 percent of the width, and the due
                            // date and value get 40 percent each.
                            float[] larguraTabelaParcelas = new float[3] { 20, 40, 40 };
                            tabelaParcelas.SetWidths(larguraTabelaParcelas);
                            iTextSharp.text.pdf.PdfPCell celParcelaDocumento = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Parcela", fonteTexto9));
                            celParcelaDocumento.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            iTextSharp.text.pdf.PdfPCell celParcelaVenciemtno = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Vencimento", fonteTexto9));
                            celParcelaVenciemtno.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            iTextSharp.text.pdf.PdfPCell celPacerlaValor = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph("Valor", fonteTexto9));
                            celPacerlaValor.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                            tabelaParcelas.AddCell(celParcelaDocumento);
                            tabelaParcelas.AddCell(celParcelaVenciemtno);
                            tabelaParcelas.AddCell(celPacerlaValor);

                            // Installments are numbered 1, 2, 3 and so on, in the order the query
                            // returns them, not from a column in the data.
                            Int32 pController = 1;
                            System.Data.DataTable pParcelas = null;

                            new AcessoADados.pedidocompra().RetornaDadosPagamento(pCodigo, ref pParcelas);
                            foreach (System.Data.DataRow pLinha in pParcelas.Rows)
                            {
                                iTextSharp.text.pdf.PdfPCell celNumeroParcela = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pController.ToString(), fonteTexto9));
                                celNumeroParcela.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaParcelas.AddCell(celNumeroParcela);
                                // The due date is the first ten characters of the column's string
                                // form, with the same ten-character requirement as the order
                                // dates.
                                iTextSharp.text.pdf.PdfPCell celVencimento = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(pLinha["par_vencimento_DT"].ToString().Substring(0, 10), fonteTexto9));
                                celVencimento.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaParcelas.AddCell(celVencimento);
                                // The value is parsed and shown as currency, centered rather than
                                // right-aligned as in the item table.
                                iTextSharp.text.pdf.PdfPCell celValor = new iTextSharp.text.pdf.PdfPCell(new iTextSharp.text.Paragraph(Double.Parse(pLinha["par_valor_DB"].ToString()).ToString("C"), fonteTexto9));
                                celValor.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
                                tabelaParcelas.AddCell(celValor);
                                pController++;
                            }

                            //
                            // Construçao do Template
                            //
                            pdfDocOriginal.Add(tabelCabecalho);
                            pdfDocOriginal.Add(new iTextSharp.text.Paragraph(" ", fonteTexto));
                            pdfDocOriginal.Add(tabelaPedido);
                            pdfDocOriginal.Add(tabelaDadosObservacoes);
                            pdfDocOriginal.Add(tabelaDadosObs);
                            pdfDocOriginal.Add(new iTextSharp.text.Paragraph(" ", fonteTexto));
                            pdfDocOriginal.Add(tabelaItens);
                            pdfDocOriginal.Add(tabelaTotal);
                            pdfDocOriginal.Add(new iTextSharp.text.Paragraph(" ", fonteTexto));
                            // Without installment rows, neither the title nor the header row of
                            // the installment table is printed.
                            if (pParcelas.Rows.Count > 0)
                            {
                                pdfDocOriginal.Add(tabelaCabecalhoPacerlas);
                                pdfDocOriginal.Add(tabelaParcelas);
                            }
                            // Close writes the PDF structure into the file stream. The file is
                            // complete once the enclosing FileStream is disposed at the end of its
                            // using block.
                            pdfDocOriginal.Close();
                        }
                    }
                }

                try
                {
                    // The whole file is read into memory and the reader works from this array, so
                    // the file itself is not held open and WriteAllBytes can overwrite the same
                    // path afterwards.
                    Byte[] bytes = File.ReadAllBytes(PastaTemplate);

                    // The page footer uses 12-point black Arial, larger than the body text.
                    iTextSharp.text.Font blackFont = iTextSharp.text.FontFactory.GetFont("Arial", 12, iTextSharp.text.Font.NORMAL,
                                                                 iTextSharp.text.BaseColor.Black);

                    using (MemoryStream stream = new MemoryStream())
                    {
                        iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(bytes);
                        // The stamper copies every page from the reader into the memory stream,
                        // adding whatever is drawn on the pages.
                        using (iTextSharp.text.pdf.PdfStamper stamper = new iTextSharp.text.pdf.PdfStamper(reader, stream))
                        {
                            Int32 pagecount = reader.NumberOfPages;
                            for (int i = 1; i <= pagecount; i++)
                            {
                                // The under-content layer is drawn beneath the existing page
                                // content. Coordinates start at the bottom-left corner, so the
                                // right-aligned text ends at x = 568, 27 points from the right
                                // edge of the 595-point page, and 15 points above the bottom. Page
                                // 2 of 3 prints "2/3".
                                iTextSharp.text.pdf.ColumnText.ShowTextAligned(stamper.GetUnderContent(i), iTextSharp.text.Element.ALIGN_RIGHT, new iTextSharp.text.Phrase(i.ToString() + "/" + pagecount.ToString(), blackFont), 568f, 15f, 0);
                            }
                        }
                        // ToArray runs after the stamper's using block has ended, because
                        // disposing the stamper is what finishes writing the output into the
                        // stream.
                        bytes = stream.ToArray();
                    }
                    // The numbered version replaces the first-pass file at the same path.
                    File.WriteAllBytes(PastaTemplate, bytes);
                }
                catch (Exception ex)
                {
                    // Any exception in the numbering pass is passed on to the caller, and the
                    // first-pass file stays on disk without page numbers.
                    throw ex;
                }

                // xdg-open opens the report with the desktop's default handler. The path is
                // wrapped in double quotes so that a path containing spaces is passed as a single
                // argument.
                System.Diagnostics.Process.Start("xdg-open", "\"" + PastaTemplate + "\"");
            }
            catch (iTextSharp.text.DocumentException de)
            {
                // Document exceptions from the layout pass are rethrown to the caller, and no
                // report is opened.
                throw de;
            }
            catch (IOException ioe)
            {
                // I/O failures, such as not being able to create the report file or read it back,
                // are rethrown as well. Exceptions of other types propagate without passing
                // through these handlers.
                throw ioe;
            }
        }
    }
}
