/*
 * Drives the NF-e screens and classes end to end against a freshly rebuilt test database, a local
 * service at port 8095 and a temporary SEFAZ folder. Each test seeds outgoing invoices with Nota
 * and opens the manager form through Gerenciador. Marcar ticks grid rows and Botao clicks a button
 * while Tela.Mensagens answers dialogs and runs any windows that open. Results are then read back
 * from the database, from files written under the SEFAZ folder, or from generated PDFs decoded by
 * TextoPDF. Forms opened during a test are closed in Dispose.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrasaTec;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.NFe_EmissorGratuito;
using Xunit;

namespace Erp.Tests
{
    public class NFeTestes : IDisposable
    {
        /// <summary>
        /// Exported as ERP_SEFAZ; the assertions expect one subfolder per issuer CNPJ holding a
        /// .tx2 file per authorized key and a .cce file per correction letter.
        /// </summary>
        private static readonly string Sefaz = Path.Combine(Path.GetTempPath(), "erp-sefaz-testes");

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from a recreated
        /// database, the same service address and an empty SEFAZ folder.
        /// </summary>
        public NFeTestes()
        {
            BancoDeTeste.Recriar();
            Environment.SetEnvironmentVariable("ERP_SERVICOS", "http://127.0.0.1:8095");
            Environment.SetEnvironmentVariable("ERP_SEFAZ", Sefaz);
            if (Directory.Exists(Sefaz)) Directory.Delete(Sefaz, true);
        }

        public void Dispose()
        {
            // Closes every form still registered as open, including windows a button opened by
            // itself, so they do not carry over into the next test.
            foreach (Form f in Tela.Abertas()) f.Close();
        }

        /// <summary>An outgoing invoice of the client waiting for authorization: 2 x 44,90 of product 101 and one instalment.</summary>
        private static int Nota(int pNumero, int pCliente = 1, int pPedido = 0)
        {
            // Inserts a model 55, series 1 invoice for company 1 with status 1 and the client's
            // lowest delivery address. Its totals of 89.8 match the single item below (2 × 44.9 =
            // 89.8) and the one instalment due in 30 days.
            BancoDeTeste.Executar("INSERT INTO notafiscalsaida (nfs_empresa_IN, nfs_numero_IN, nfs_serie_CH, nfs_modelo_CH, nfs_pedido_IN, nfs_cliente_IN, nfs_endereco_IN, " +
                "nfs_operacao_IN, nfs_valorprodutos_DB, nfs_valornota_DB, nfs_volume_IN, nfs_pesobruto_DB, nfs_pesoliquido_DB, nfs_status_IN, nfs_status_VC, " +
                "nfs_dataemissao_DT, nfs_usuarioemissao_VC, nfs_informacaocomplementar_VC) VALUES (1, " + pNumero + ", '1', '55', " + pPedido + ", " + pCliente + ", " +
                "(SELECT MIN(end_codigo_IN) FROM enderecoentrega WHERE end_cliente_IN = " + pCliente + "), 1, 89.8, 89.8, 1, 0.5, 0.4, 1, 'Aguardando Autorização', NOW(), 'adm', 'TEXTO COMPLEMENTAR')");
            // Takes the highest code as the row just inserted, so it relies on new rows getting
            // the largest code.
            int codigo = Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(nfs_codigo_IN) FROM notafiscalsaida"));
            BancoDeTeste.Executar("INSERT INTO itemnotafiscalsaida (ins_notafiscalsaida_IN, ins_item_IN, ins_produto_IN, ins_cor_IN, ins_tamanho_IN, ins_quantidade_DB, " +
                "ins_preco_DB, ins_total_DB, ins_cfop_IN, ins_ncm_VC, ins_csosn_VC) VALUES (" + codigo + ", 1, 101, 1, 1, 2, 44.9, 89.8, 5102, '61091000', '102')");
            BancoDeTeste.Executar("INSERT INTO parcelanotafiscalsaida (pns_notafiscalsaida_IN, pns_parcela_IN, pns_vencimento_DT, pns_valor_DB) VALUES (" + codigo + ", 1, NOW() + INTERVAL 30 DAY, 89.8)");
            return codigo;
        }

        private static GerarArquivoNFe Gerenciador()
        {
            // The form is shown, and its Activated handler is then invoked by name so it loads its
            // data as it would on activation.
            GerarArquivoNFe frm = new GerarArquivoNFe();
            frm.Show();
            Tela.Invocar(frm, "GerarArquivoNFe_Activated", null, EventArgs.Empty);
            return frm;
        }

        /// <summary>Checks the grid's rows of these invoice codes and makes the first current.</summary>
        private static void Marcar(GerarArquivoNFe pFrm, params int[] pCodigos)
        {
            DataGridView grid = Tela.Campo<DataGridView>(pFrm, "GridPedido");
            // Reloads the grid first so rows reflect any status changed directly in the database,
            // as in the rejection test. Column 1 is the check box. Because every match sets the
            // current cell, the last matching row in grid order ends up current.
            Tela.Invocar(pFrm, "CarregarNotasFiscais");
            foreach (DataGridViewRow r in grid.Rows)
                if (pCodigos.Contains(Convert.ToInt32(r.Cells["Cod."].Value)))
                {
                    r.Cells[1].Value = true;
                    grid.CurrentCell = r.Cells[2];
                }
        }

        /// <summary>Runs a manager button; the NF-e sending window runs its operation, "print now?" is answered No.</summary>
        private static System.Collections.Generic.List<string> Botao(GerarArquivoNFe pFrm, string pBotao, Action<Form> pAoAbrir = null)
        {
            // Any EnviarNFe window that opens runs its sending through its Activated handler;
            // other windows go to pAoAbrir. A message starting with "Deseja" is answered No unless
            // it contains "continuar", and every other message is answered Yes. The returned list
            // holds the message texts the tests assert on.
            return Tela.Mensagens(() => Tela.Clicar(pFrm, pBotao), f =>
            {
                if (f is EnviarNFe) Tela.Invocar(f, "EnviarNFe_Activated", null, EventArgs.Empty);
                else pAoAbrir?.Invoke(f);
            }, t => t.StartsWith("Deseja") && !t.Contains("continuar") ? DialogResult.No : DialogResult.Yes);
        }

        private static string Situacao(int pCodigo)
        {
            // Yields e.g. "2 AUTORIZADA": the numeric status, a space and the status text.
            return BancoDeTeste.Valor("SELECT CONCAT(nfs_status_IN, ' ', nfs_status_VC) FROM notafiscalsaida WHERE nfs_codigo_IN = " + pCodigo).ToString();
        }

        private static string Chave(int pCodigo)
        {
            // IFNULL turns a missing key into "", so an unauthorized invoice compares equal to an
            // empty string.
            return BancoDeTeste.Valor("SELECT IFNULL(nfs_chaveeletronica_VC, '') FROM notafiscalsaida WHERE nfs_codigo_IN = " + pCodigo).ToString();
        }

        private static string TextoPDF(string pArquivo)
        {
            iTextSharp.text.pdf.PdfReader leitor = new iTextSharp.text.pdf.PdfReader(pArquivo);
            // Decodes each page's raw content stream as Windows-1252. Text drawn in a PDF appears
            // there inside parentheses, which is why assertions look for strings such as "(UF:
            // SP)" or "(3)".
            return string.Concat(Enumerable.Range(1, leitor.NumberOfPages).Select(p => Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(p))));
        }

        [Fact]
        public void AutorizarNotasMarcadasGuardaChaveESituacaoDeCada()
        {
            // a and b get invoice numbers 1 and 2, both for client 1.
            int a = Nota(1), b = Nota(2);
            GerarArquivoNFe frm = Gerenciador();
            Marcar(frm, a, b);

            Botao(frm, "btFinalizar_Click");

            foreach (int nota in new[] { a, b })
            {
                string chave = Chave(nota);
                Assert.Equal("2 AUTORIZADA", Situacao(nota));
                Assert.Equal(44, chave.Length);
                // NF-e access key layout: state code, emission year and month, issuer CNPJ, model
                // 55 and series 001, followed by the invoice number.
                Assert.StartsWith("35" + DateTime.Now.ToString("yyMM") + "11222333000181" + "55001", chave);
                Assert.True(File.Exists(Path.Combine(Sefaz, "11222333000181", chave + ".tx2")));
            }
            // Characters 25 to 33 of the key are the nine-digit invoice number, so invoice 2 reads
            // "000000002".
            Assert.Equal("000000002", Chave(b).Substring(25, 9));
            DataGridView grid = Tela.Campo<DataGridView>(frm, "GridPedido");
            Assert.Equal(2, grid.Rows.Count);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("AUTORIZADA", r.Cells["Situação"].Value.ToString()));
        }

        [Fact]
        public void ClienteSemDocumentoEhRecusadoSemLevarAChaveDaNotaAnterior()
        {
            // Blanking both documents of client 2 makes its invoice fail validation while client
            // 1's invoice in the same batch still goes through.
            BancoDeTeste.Executar("UPDATE cliente SET cli_cpf_VC = '', cli_cnpj_VC = '' WHERE cli_codigo_IN = 2");
            int boa = Nota(1), semDocumento = Nota(2, 2);
            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo", typeof(int));
            dt.Rows.Add(boa);
            dt.Rows.Add(semDocumento);
            Tela.Mensagens(() => new EnviarNFe { DTNotasFiscais = dt, CodigoEmpresa = 1 }.EnviarPedidoNFe());

            Assert.Equal("2 AUTORIZADA", Situacao(boa));
            Assert.Equal("3 REJEITADA", Situacao(semDocumento));
            // The rejected invoice must keep an empty key rather than the key of the invoice sent
            // just before it, and only the good one leaves a .tx2 file.
            Assert.Equal("", Chave(semDocumento));
            Assert.Contains("Informe o CNPJ ou CPF", BancoDeTeste.Valor("SELECT nfs_retornosefaz_VC FROM notafiscalsaida WHERE nfs_codigo_IN = " + semDocumento).ToString());
            Assert.Single(Directory.GetFiles(Path.Combine(Sefaz, "11222333000181"), "*.tx2"));
        }

        [Fact]
        public void ReenvioDeNotaJaAutorizadaResolveAChaveExistente()
        {
            int nota = Nota(1);
            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo", typeof(int));
            dt.Rows.Add(nota);
            Tela.Mensagens(() => new EnviarNFe { DTNotasFiscais = dt, CodigoEmpresa = 1 }.EnviarPedidoNFe());
            string chave = Chave(nota);
            // Resetting status and key makes an already authorized invoice look unsent; the second
            // send is expected to recover the same key instead of creating a new one.
            BancoDeTeste.Executar("UPDATE notafiscalsaida SET nfs_status_IN = 1, nfs_status_VC = '', nfs_chaveeletronica_VC = '' WHERE nfs_codigo_IN = " + nota);

            Tela.Mensagens(() => new EnviarNFe { DTNotasFiscais = dt, CodigoEmpresa = 1 }.EnviarPedidoNFe());

            Assert.Equal("2 AUTORIZADA", Situacao(nota));
            Assert.Equal(chave, Chave(nota));
        }

        [Fact]
        public void ResolverRejeicaoConsultaAChaveNoServico()
        {
            int nota = Nota(1);
            GerarArquivoNFe frm = Gerenciador();
            Marcar(frm, nota);
            Botao(frm, "btFinalizar_Click");
            // Forces a rejected status directly in the database; resolving the rejection is
            // expected to query the service for the key and restore the authorized status.
            BancoDeTeste.Executar("UPDATE notafiscalsaida SET nfs_status_IN = 3, nfs_status_VC = 'REJEITADA' WHERE nfs_codigo_IN = " + nota);
            Marcar(frm, nota);

            Botao(frm, "btResolverRejeicao_Click");

            Assert.Equal("2 AUTORIZADA", Situacao(nota));
        }

        [Fact]
        public void CartaDeCorrecaoSoComQuinzeCaracteresESoParaNotaAutorizada()
        {
            int autorizada = Nota(1), aguardando = Nota(2);
            GerarArquivoNFe frm = Gerenciador();
            Marcar(frm, autorizada);
            Botao(frm, "btFinalizar_Click");
            // Rejected correction attempts must store nothing, so the table count is checked
            // before the two valid letters are sent.
            TextBox correcao = Tela.Campo<TextBox>(frm, "txtCorrecao");

            Marcar(frm, aguardando);
            correcao.Text = "ONDE SE LE RUA A LEIA-SE RUA B";
            Assert.Contains("Só é possível realizar CCe para NFe autorizada.", Botao(frm, "btCartaDeCorrecao_Click"));
            Marcar(frm, autorizada);
            // "CORRECAO CURTA" has 14 characters, one short of the 15-character minimum.
            correcao.Text = "CORRECAO CURTA";
            Assert.Contains("Informe a correção com no mínimo 15 caracteres.", Botao(frm, "btCartaDeCorrecao_Click"));
            Assert.Equal(0L, BancoDeTeste.Valor("SELECT COUNT(*) FROM carta_correcao"));

            correcao.Text = "ONDE SE LE RUA A LEIA-SE RUA B";
            Botao(frm, "btCartaDeCorrecao_Click");
            correcao.Text = "ONDE SE LE CASA 1 LEIA-SE CASA 2";
            Botao(frm, "btCartaDeCorrecao_Click");

            // Two letters on the same key are expected to get sequences 1 and 2 in that order, and
            // the .cce file holds the text of the latest letter.
            Assert.Equal("1,2", BancoDeTeste.Valor("SELECT GROUP_CONCAT(cce_sequencia_IN ORDER BY cce_sequencia_IN) FROM carta_correcao WHERE cce_chave_VC = '" + Chave(autorizada) + "'").ToString());
            Assert.Contains("ONDE SE LE CASA 1", File.ReadAllText(Path.Combine(Sefaz, "11222333000181", Chave(autorizada) + ".cce")));
        }

        [Fact]
        public void PreVisualizarGeraODanfeSemEnviar()
        {
            int nota = Nota(7);
            GerarArquivoNFe frm = Gerenciador();
            Marcar(frm, nota);
            // One second is subtracted so a file written within the same second still counts as
            // new.
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            var mensagens = Botao(frm, "btPrevisualizar_Click");

            // The "*7_*" pattern ties the file to invoice number 7, and the "Prever" path part
            // marks a preview. If no file is found, the collected messages become the failure
            // text.
            string pdf = Directory.GetFiles(Directory.GetCurrentDirectory(), "*7_*.pdf", SearchOption.AllDirectories)
                .SingleOrDefault(f => f.Contains("Prever") && File.GetLastWriteTime(f) >= inicio);
            Assert.True(pdf != null, string.Join(" | ", mensagens));
            string texto = TextoPDF(pdf);
            Assert.Contains("SEM VALOR FISCAL", texto);
            Assert.Contains("TEXTO COMPLEMENTAR", texto);
            // The preview must leave the invoice in status 1, i.e. nothing was sent.
            Assert.Equal("1 Aguardando Autorização", Situacao(nota));
        }

        [Fact]
        public void ListagemPorUFAgrupaAsNotasDoFiltro()
        {
            Nota(1);
            Nota(2, 2);
            GerarArquivoNFe frm = Gerenciador();
            Tela.Invocar(frm, "CarregarNotasFiscais");
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            // The report-type window that opens gets the per-UF listing option ticked and is
            // confirmed.
            Botao(frm, "btImprimir_Click", f =>
            {
                Tela.Campo<RadioButton>(f, "optListagemUF").Checked = true;
                Tela.Clicar(f, "btConfirmar_Click");
            });

            string pasta = Path.Combine(Path.GetTempPath(), "erp-relatorios");
            // Takes the newest PDF in the report folder written since the click.
            string texto = TextoPDF(Directory.GetFiles(pasta, "*.pdf").Where(f => File.GetLastWriteTime(f) >= inicio).OrderBy(File.GetLastWriteTime).Last());
            Assert.Contains("(UF: SP)", texto);
            Assert.Contains("(Notas: 2)", texto);
            Assert.Contains("MARIA DA SILVA", texto);
        }

        [Fact]
        public void DownloadDaFaixaTrazXmlEPdfDasAutorizadas()
        {
            int a = Nota(1), b = Nota(2), c = Nota(3);
            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo", typeof(int));
            dt.Rows.Add(a); dt.Rows.Add(b); dt.Rows.Add(c);
            Tela.Mensagens(() => new EnviarNFe { DTNotasFiscais = dt, CodigoEmpresa = 1 }.EnviarPedidoNFe());
            string pasta = Path.Combine(Path.GetTempPath(), "erp-nfe-download");
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
            Directory.CreateDirectory(pasta);

            // Only a and b are expected to produce an XML and a PDF; c, also sent, must produce
            // neither.
            string resultado = new NFe_4_0().DownloadXML_NFE_NFCe_CFe("nfe", new DateTime(2000, 1, 1), new DateTime(2100, 1, 1), true, pasta, "2", "1");

            Assert.Equal("Ok", resultado);
            Assert.Equal(new[] { Chave(a) + "-nfe.xml", Chave(a) + ".pdf", Chave(b) + "-nfe.xml", Chave(b) + ".pdf" }.OrderBy(x => x),
                Directory.GetFiles(pasta).Select(Path.GetFileName).OrderBy(x => x));
            Assert.Contains("<chNFe>" + Chave(b) + "</chNFe>", File.ReadAllText(Path.Combine(pasta, Chave(b) + "-nfe.xml")));
        }

        [Fact]
        public void LerXmlPoeAChaveSoNoPedidoDoEmailEValorDeCadaArquivo()
        {
            // Adds a third client and two more orders, all with the same value of 89.8 as the
            // existing order 1.
            BancoDeTeste.Executar("INSERT INTO cliente (cli_codigo_IN, cli_nome_VC, cli_email_VC) VALUES (3, 'JOÃO', 'joao@exemplo.com.br');" +
                "INSERT INTO pedido (ped_codigo_IN, ped_cliente_IN, ped_valor_DB) VALUES (2, 2, 89.8), (3, 3, 89.8);" +
                "INSERT INTO itempedido (ite_pedido_IN, ite_produto_IN, ite_quantidade_DB, ite_preco_DB) VALUES (2, 101, 2, 44.9), (3, 101, 2, 44.9)");
            string pasta = Path.Combine(Path.GetTempPath(), "erp-xml-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            // {0} is placed in the invoice-number tag and twice in the key, so file b's key ends
            // in "000000008" followed by "10000008". File a has only a CNPJ as recipient, while b
            // and c carry recipient e-mails.
            string xml = "<nfeProc><NFe><infNFe><ide><nNF>{0}</nNF><dhEmi>2026-12-01T10:00:00-03:00</dhEmi></ide><dest>{1}</dest><total><ICMSTot><vProd>89.80</vProd></ICMSTot></total>" +
                "</infNFe></NFe><protNFe><infProt><chNFe>3526121122233300018155001000000{0}1000000{0}</chNFe></infProt></protNFe></nfeProc>";
            File.WriteAllText(Path.Combine(pasta, "a.XML"), string.Format(xml, 7, "<CNPJ>44555666000131</CNPJ>"));
            File.WriteAllText(Path.Combine(pasta, "b.XML"), string.Format(xml, 8, "<email>maria@exemplo.com.br</email>"));
            File.WriteAllText(Path.Combine(pasta, "c.XML"), string.Format(xml, 9, "<email>joao@exemplo.com.br</email>"));
            GerarArquivoNFe frm = Gerenciador();
            Tela.Campo<FolderBrowserDialog>(frm, "fdDialogo").SelectedPath = pasta;

            Tela.Mensagens(() => Tela.Clicar(frm, "btLerXML_Click"));

            // The folder is removed before asserting so it is gone even when an assertion fails.
            Directory.Delete(pasta, true);
            Assert.Equal("3526121122233300018155001000000810000008", BancoDeTeste.Valor("SELECT ped_chaveeletronica_VC FROM pedido WHERE ped_codigo_IN = 1"));
            Assert.Equal("3526121122233300018155001000000910000009", BancoDeTeste.Valor("SELECT ped_chaveeletronica_VC FROM pedido WHERE ped_codigo_IN = 3"));
            // Order 2 matches no file's recipient and must keep no key. The file with only a CNPJ
            // must not be assigned anywhere.
            Assert.Equal("", BancoDeTeste.Valor("SELECT IFNULL(ped_chaveeletronica_VC, '') FROM pedido WHERE ped_codigo_IN = 2"));
        }

        [Fact]
        public void EmailLevaODanfeDaChave()
        {
            int nota = Nota(1);
            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo", typeof(int));
            dt.Rows.Add(nota);
            Tela.Mensagens(() => new EnviarNFe { DTNotasFiscais = dt, CodigoEmpresa = 1 }.EnviarPedidoNFe());
            string pasta = Path.Combine(Directory.GetCurrentDirectory(), "emails");
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
            EmailNFe frm = new EmailNFe { Chave = Chave(nota), Email = "maria@exemplo.com.br", StrCNPJ = "11222333000181" };
            frm.Show();

            Assert.Contains("E-mail enviado.", Tela.Mensagens(() => Tela.Clicar(frm, "btEnviar_Click")));

            // The message is read back as a single .eml file in the "emails" folder under the
            // working directory, which is cleared beforehand.
            string mensagem = File.ReadAllText(Directory.GetFiles(pasta, "*.eml").Single());
            Assert.Contains("To: maria@exemplo.com.br", mensagem);
            Assert.Contains(Chave(nota) + ".pdf", mensagem);
        }

        [Fact]
        public void NotaDeSaidaDoPedidoComParcelasEhGravada()
        {
            GerarNotaFiscalSaida frm = new GerarNotaFiscalSaida { CodigoPedidoVenda = 1, Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo };
            frm.Show();
            Tela.Invocar(frm, "FinalizarNotaFiscalEntrada_Activated", null, EventArgs.Empty);
            Tela.Campo<TextBox>(frm, "txtVolume").Text = "1";
            Tela.Campo<TextBox>(frm, "txtPesoBruto").Text = "0,5";
            Tela.Campo<TextBox>(frm, "txtPesoLiquido").Text = "0,4";
            Tela.Campo<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            Tela.Campo<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            // The "30;60" condition is expected to split the order's 89.8 into two instalments
            // whose sum is still 89.8.
            Tela.Campo<ComboBox>(frm, "cmbCondicaoPagamento").SelectedValue =
                Convert.ToInt32(BancoDeTeste.Valor("SELECT con_codigo_IN FROM condicaopagamento WHERE con_dias_VC = '30;60'"));
            Tela.Clicar(frm, "btAdicionarParcela_Click");

            Assert.Contains("Operação realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click")));

            DataRow nf = null;
            int codigo = Convert.ToInt32(BancoDeTeste.Valor("SELECT MAX(nfs_codigo_IN) FROM notafiscalsaida"));
            new NotaFiscalSaida().RetornarNotaFiscalPorCodigo(codigo, ref nf);
            Assert.Equal(1, Convert.ToInt32(nf["nfs_pedido_IN"]));
            Assert.Equal(89.8, Convert.ToDouble(nf["nfs_valornota_DB"]), 2);
            Assert.Equal("5102", BancoDeTeste.Valor("SELECT GROUP_CONCAT(ins_cfop_IN) FROM itemnotafiscalsaida WHERE ins_notafiscalsaida_IN = " + codigo).ToString());
            Assert.Equal(89.8, Convert.ToDouble(BancoDeTeste.Valor("SELECT SUM(pns_valor_DB) FROM parcelanotafiscalsaida WHERE pns_notafiscalsaida_IN = " + codigo)), 2);
            Assert.Equal(2L, BancoDeTeste.Valor("SELECT COUNT(*) FROM parcelanotafiscalsaida WHERE pns_notafiscalsaida_IN = " + codigo));
            // Global row 13 holds the number the next generated invoice takes. The reversal tests
            // set it to 2 and 5 and then find those numbers on the new documents.
            Assert.Equal("2", BancoDeTeste.Valor("SELECT glo_valor_VC FROM global WHERE glo_codigo_IN = 13").ToString());
        }

        [Fact]
        public void EstornoApos24HorasGeraNotaDeEntradaECancelaAOriginal()
        {
            // outra is created so the grid has a second row that can be made current while only
            // nota is ticked.
            int outra = Nota(9), nota = Nota(1);
            GerarArquivoNFe lista = Autorizadas(nota);
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '2' WHERE glo_codigo_IN = 13");
            // The checked note is reversed, whichever row is current.
            DataGridView grid = Tela.Campo<DataGridView>(lista, "GridPedido");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["Cod."].Value) == outra).Cells[2];
            // The reversal must open no message, only a GerarNotaFiscalSaida window bound to the
            // ticked invoice.
            Assert.Empty(Tela.Mensagens(() => Tela.Clicar(lista, "btEstornoNFe_Click")));
            GerarNotaFiscalSaida frm = Tela.Abertas().OfType<GerarNotaFiscalSaida>().Single();
            Assert.Equal(nota, frm.CodigoNFe);
            Tela.Invocar(frm, "FinalizarNotaFiscalEntrada_Activated", null, EventArgs.Empty);

            // Every confirmation is answered Yes.
            Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.Yes);

            Assert.Equal("4 CANCELADA", Situacao(nota));
            Assert.Equal(Chave(nota), BancoDeTeste.Valor("SELECT nfs_chavedevolucao_VC FROM notafiscalsaida WHERE nfs_numero_IN = 2").ToString());
            // The new document, number 2 from global row 13, must use an operation whose type is
            // "E" and point back to the original's key.
            Assert.Equal("E", BancoDeTeste.Valor("SELECT oes_tipo_CH FROM notafiscalsaida INNER JOIN configuracaoes ON oes_codigo_IN = nfs_operacao_IN WHERE nfs_numero_IN = 2").ToString());
            Assert.Equal(2, Convert.ToInt32(BancoDeTeste.Valor("SELECT nfs_estornadapor_IN FROM notafiscalsaida WHERE nfs_codigo_IN = " + nota)));
        }

        [Fact]
        public void TextosComplementaresSaoGuardadosEscolhidosEExcluidos()
        {
            InformacoesComplementares frm = new InformacoesComplementares();
            frm.Show();
            Tela.Campo<TextBox>(frm, "txtComplementar").Text = "ENTREGA AGENDADA";
            Tela.Clicar(frm, "btComplementar_Click");
            DataGridView grid = Tela.Campo<DataGridView>(frm, "GridComplementar");
            // Column 0 is the check box and column 1 the text. Confirming must report the ticked
            // text through Complementar.
            DataGridViewRow linha = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "ENTREGA AGENDADA");
            linha.Cells[0].Value = true;
            Tela.Clicar(frm, "btConfirmar_Click");
            Assert.True(frm.Confirmou);
            Assert.Equal("ENTREGA AGENDADA", frm.Complementar);

            // A new instance reloads the saved texts, which shows the first one was stored;
            // deleting it must remove it from the table.
            frm = new InformacoesComplementares();
            frm.Show();
            grid = Tela.Campo<DataGridView>(frm, "GridComplementar");
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[1].Value.ToString() == "ENTREGA AGENDADA").Cells[1];
            Tela.Clicar(frm, "btExcluirComplementar_Click");
            Assert.Equal(0L, BancoDeTeste.Valor("SELECT COUNT(*) FROM informacoesnota WHERE inf_descricao_VC = 'ENTREGA AGENDADA'"));
        }

        [Fact]
        public void EstornoDoPedidoUsaAsNotasDadasEOUsuarioDaSessao()
        {
            BancoDeTeste.Executar("UPDATE global SET glo_valor_VC = '5' WHERE glo_codigo_IN = 13");
            DataTable dt = new DataTable();
            dt.Columns.Add("Codigo", typeof(int));
            dt.Columns.Add("chaveeletronica_VC", typeof(string));
            dt.Rows.Add(1, "35261211222333000181550010000000011000000204");
            // Runs the reversal directly with one invoice row and its key, after invoking the Load
            // handler. Global row 13 is set to 5 first.
            EnviarNFe frm = new EnviarNFe { DTNotasFiscais = dt, CodigoEmpresa = 1, Serie = "1", EstornoApos24H = true };
            Tela.Invocar(frm, "EnviarNFe_Load", null, EventArgs.Empty);

            Tela.Mensagens(() => frm.EstornarPedidoNFe());

            // The order is expected to be cancelled by the session user "adm", and its new key
            // carries invoice number 5.
            Assert.Equal("1 adm", BancoDeTeste.Valor("SELECT CONCAT(ped_cancelado_BT, ' ', ped_usuariocancelamento_VC) FROM pedido WHERE ped_codigo_IN = 1").ToString());
            Assert.Equal("000000005", BancoDeTeste.Valor("SELECT ped_chaveeletronica_VC FROM pedido WHERE ped_codigo_IN = 1").ToString().Substring(25, 9));
        }

        [Fact]
        public void PedidoFinalizadoSomaAQuantidadeConferidaQueMostra()
        {
            // With 7 ordered and 3 checked, the report must print the checked quantity 3 and never
            // 7.
            BancoDeTeste.Executar("UPDATE itempedido SET ite_quantidade_DB = 7, ite_conferido_DB = 3 WHERE ite_pedido_IN = 1");
            // Places the logo at the fixed path the report is given, copied from the repository's
            // db folder.
            BrasaTec.Util.UtilGeral.GravarArquivo(@"C:\Torvelia\Relatorios\Logo.png", File.ReadAllBytes(Path.Combine(BancoDeTeste.Raiz, "db", "Logo.png")));
            DateTime inicio = DateTime.Now.AddSeconds(-1);

            // A Win32Exception thrown by the call is ignored; the test then checks only the PDF
            // that was written.
            try { new BrasaTec.PDF.GerarEtiquetaCorreio().RelatorioPedidoDeVenda(1, 1, DateTime.Today.ToString("dd/MM/yyyy"), DateTime.Today.ToString("dd/MM/yyyy"), 3); }
            catch (System.ComponentModel.Win32Exception) { }

            string texto = TextoPDF(Directory.GetFiles(Directory.GetCurrentDirectory(), "*PV_*.PDF", SearchOption.AllDirectories).Single(f => File.GetLastWriteTime(f) >= inicio));
            Assert.Contains("(3)", texto);
            Assert.DoesNotContain("(7)", texto);
        }

        /// <summary>These invoices authorized and ticked; the folder of single DANFEs (C:\Torvelia\Sefaz\Notas\) without PDFs.</summary>
        private static GerarArquivoNFe Autorizadas(params int[] pNotas)
        {
            GerarArquivoNFe frm = Gerenciador();
            Marcar(frm, pNotas);
            // Authorizes the invoices, then ticks them again because the grid reloads after
            // finishing.
            Botao(frm, "btFinalizar_Click");
            Marcar(frm, pNotas);
            // Clearing old PDFs lets the printing tests tell a newly generated DANFE apart.
            foreach (string pdf in Directory.GetFiles(Directory.CreateDirectory(Path.Combine("C:", "Torvelia", "Sefaz", "Notas")).FullName, "*.pdf")) File.Delete(pdf);
            return frm;
        }

        [Fact]
        public void DanfeDeUmaNotaVaiAoVisualizador()
        {
            GerarArquivoNFe frm = Autorizadas(Nota(1));
            // Clears recorded viewer and printer output so only this test's output is checked.
            Saida.Limpar();
            Assert.Empty(Botao(frm, "btImprimir_Click", f => Tela.Clicar(f, "btConfirmar_Click")));
            // Output may arrive later, so Esperar polls until a file ending in "NFe.pdf" reaches
            // the viewer.
            Assert.True(Tela.Esperar(() => Saida.Visualizados().Any(a => a.EndsWith("NFe.pdf"))));
        }

        [Fact]
        public void DanfesDeDuasNotasVaoJuntosAImpressora()
        {
            GerarArquivoNFe frm = Autorizadas(Nota(1), Nota(2));
            Saida.Limpar();
            // The report-type window is confirmed; any other window that opens is accepted through
            // its default button. The two DANFEs are expected at the "padrao" printer.
            Assert.Empty(Botao(frm, "btImprimir_Click", f => { if (f is BrasaTec.Forms.Nota_Fiscal_Eletronica.TipoDeRelatorio) Tela.Clicar(f, "btConfirmar_Click"); else f.AcceptButton.PerformClick(); }));
            Assert.True(Tela.Esperar(() => Saida.Impressos("padrao").Any(a => a.EndsWith("NFe.pdf"))));
        }
    }
}
