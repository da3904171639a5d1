/*
 * Tests the e-commerce order screen (VTex_Browser_Pedido) and the Rest_Pedido and Rest_sku classes
 * against a local Python HTTP server. The constructor does its setup in a fixed order: it rebuilds
 * the database and points the company's store URL and the MANDAE carrier's web service URL at port
 * 8116. It then inserts order 2 with one item, copies the server's data folder to a temp folder,
 * starts the server on that copy and waits for it to answer. Tests drive the form through Tela and
 * check database rows and the files the server reads or writes in that copy. Dispose closes the
 * forms the test opened and stops the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using BrasaTec.Forms.Principal;
using BrasaTec.REST;
using Infragistics.Win.UltraWinEditors;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Erp.Tests
{
    /// <summary>
    /// E-commerce orders (VTex_Browser_Pedido), the store's and the carrier's APIs through their
    /// classes, against the service stand-in (stubs/servicos) started on its own port and data copy.
    /// </summary>
    public class EcommerceTestes : IDisposable
    {
        /// <summary>
        /// Base URL shared by the database settings, the readiness probe and ERP_SERVICOS; its port
        /// must match the "8116" argument passed to servidor.py when the server starts.
        /// </summary>
        private const string Servicos = "http://127.0.0.1:8116";
        /// <summary>
        /// Working copy of the server's data; tests write reservation files into it and read what
        /// the server stored, such as mandae/1.json.
        /// </summary>
        private readonly string _Dados = Path.Combine(Path.GetTempPath(), "erp-servicos-ecommerce");
        private readonly Process _Servidor;
        /// <summary>
        /// Forms already open before the test, so Dispose closes only the ones the test opened.
        /// </summary>
        private readonly List<Form> _Antes;

        public EcommerceTestes()
        {
            // Runs first so that the URL updates and inserts below act on the data Recriar leaves.
            BancoDeTeste.Recriar();
            // Sends store calls to Servicos/api and MANDAE carrier calls to Servicos/mandae/,
            // which is why the tracking URL later ends in /mandae/rastreio/TV2.
            BancoDeTeste.Executar("UPDATE empresa SET emp_VTEX_baseurl_VC = '" + Servicos + "/api'; UPDATE transportadora SET tra_urlws_VC = '" + Servicos + "/mandae/' " +
                "WHERE tra_integracao_VC = 'MANDAE'");
            // The store's order v1001-01 (as the store's data folder has it), shipped by the carrier's service "Normal".
            BancoDeTeste.Executar("INSERT INTO pedido (ped_codigo_IN, ped_cliente_IN, ped_endereco_IN, ped_datainclusao_DT, ped_valor_DB, ped_status_IN, ped_pedidosite_BT, " +
                "ped_VTEX_NumeroPedido_VC, ped_VTEX_tipopagamento_VC, ped_VTEX_tipoenvio_VC, ped_transportadora_IN, ped_volume_IN) SELECT 2, 1, 1, NOW(), 129.9, 1, 1, " +
                "'v1001-01', 'Pix', 'Normal', tra_codigo_IN, 1 FROM transportadora WHERE tra_integracao_VC = 'MANDAE'; INSERT INTO itempedido (ite_pedido_IN, ite_produto_IN, " +
                "ite_quantidade_DB, ite_conferido_DB, ite_preco_DB, ite_sku_IN) SELECT 2, 102, 1, 1, 129.9, pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = 102");
            // Removes the previous run's copy, because Copiar uses File.Copy without overwrite,
            // which throws when the target file already exists.
            if (Directory.Exists(_Dados)) Directory.Delete(_Dados, true);
            Copiar(Path.Combine(BancoDeTeste.Raiz, "stubs", "servicos", "dados"), _Dados);
            // Starts python3 directly rather than through a shell, passing the quoted script path,
            // the port and the quoted data folder; the Process handle is kept so Dispose can kill
            // it.
            _Servidor = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(BancoDeTeste.Raiz, "stubs", "servicos", "servidor.py") + "\" 8116 \"" + _Dados + "\"")
                { UseShellExecute = false });
            // Polls at most 30 times, 200 ms apart (about 6 seconds), and stops at the first
            // successful answer; if the server never answers, setup still goes on.
            for (int i = 0; i < 30 && !Responde(); i++) System.Threading.Thread.Sleep(200);
            // Sets ERP_SERVICOS to the same base URL for this process only; Dispose sets it back
            // to null.
            Environment.SetEnvironmentVariable("ERP_SERVICOS", Servicos);
            _Antes = Tela.Abertas();
        }

        /// <summary>
        /// Closing the new forms runs inside Tela.Mensagens so that message boxes raised while
        /// closing are dealt with rather than left blocking the test.
        /// </summary>
        public void Dispose()
        {
            Tela.Mensagens(() => Tela.FecharNovas(_Antes));
            Environment.SetEnvironmentVariable("ERP_SERVICOS", null);
            // WaitForExit after Kill makes sure the process has ended before the next test's
            // constructor starts a server on the same port.
            _Servidor.Kill();
            _Servidor.WaitForExit();
        }

        /// <summary>
        /// Recursive copy: first the files of the folder, then each subfolder through a recursive
        /// call, creating each target folder before copying into it.
        /// </summary>
        private static void Copiar(string pDe, string pPara)
        {
            Directory.CreateDirectory(pPara);
            foreach (string f in Directory.GetFiles(pDe)) File.Copy(f, Path.Combine(pPara, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(pDe)) Copiar(d, Path.Combine(pPara, Path.GetFileName(d)));
        }

        /// <summary>
        /// Returns true once a GET on the root succeeds; any exception, whether a refused
        /// connection or an HTTP error status, counts as not ready.
        /// </summary>
        private static bool Responde()
        {
            try { new WebClient().DownloadString(Servicos + "/"); return true; }
            catch { return false; }
        }

        /// <summary>
        /// Reads the control or component named pNome from the form through Tela.Campo, typed as T.
        /// </summary>
        private static T C<T>(object pForm, string pNome) { return Tela.Campo<T>(pForm, pNome); }

        /// <summary>
        /// Convert.ToString turns a DBNull or null result into an empty string, so the queries use
        /// IFNULL or CONCAT to give a fixed text to compare.
        /// </summary>
        private static string V(string pSQL) { return Convert.ToString(BancoDeTeste.Valor(pSQL)); }

        /// <summary>The file at a fixed Windows path, as one name or (MONO_IOMAP) in folders.</summary>
        private static bool Existe(string pArquivo) { return File.Exists(pArquivo) || File.Exists(pArquivo.Replace('\\', '/')); }

        /// <summary>
        /// Show raises Load, and DoEvents then processes the window messages queued while showing,
        /// so the grid is filled before the caller reads it.
        /// </summary>
        private static VTex_Browser_Pedido Abrir()
        {
            VTex_Browser_Pedido frm = new VTex_Browser_Pedido();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>Ticks only the order's row and makes it the current one.</summary>
        private static DataGridView Marcar(VTex_Browser_Pedido pForm, int pPedido)
        {
            // Every row is visited, so ticks left over from an earlier Marcar call are cleared as
            // well.
            DataGridView grid = C<DataGridView>(pForm, "GridPedidos");
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Compares as text because the cell's value type is not fixed here; only the row
                // of pPedido gets true.
                bool esta = row.Cells["Código"].Value.ToString() == pPedido.ToString();
                // Column 0 is the tick column, which the first test checks holds a bool.
                row.Cells[0].Value = esta;
                if (esta) grid.CurrentCell = row.Cells[2];
            }
            return grid;
        }

        /// <summary>Clicks the button of the modal window that opens during pAcao, after pAntes(window).</summary>
        private static List<string> NaJanela(Action pAcao, string pBotao, Action<Form> pAntes = null)
        {
            // The messages the button raises may be caught by the inner or the outer watcher: both count.
            List<string> dentro = new List<string>();
            // Tela.Mensagens runs pAcao and calls the lambda with each window that opens; message
            // boxes are answered Yes.
            List<string> textos = Tela.Mensagens(pAcao, f =>
            {
                // Lets the caller fill fields such as the freeze reason or the contract choice
                // before the button is pressed.
                pAntes?.Invoke(f);
                // Searches the window's nested controls too; if no Button of that name exists,
                // nothing is clicked and no inner messages are added.
                Button bt = f.Controls.Find(pBotao, true).OfType<Button>().FirstOrDefault();
                // The click is wrapped in its own Tela.Mensagens so the confirmations it raises
                // are answered Yes and their texts are kept.
                if (bt != null) dentro.AddRange(Tela.Mensagens(() => bt.PerformClick(), null, t => DialogResult.Yes));
            }, t => DialogResult.Yes);
            // Outer texts come first and the inner ones follow, so callers should test for
            // content, not position.
            textos.AddRange(dentro);
            return textos;
        }

        /// <summary>
        /// Covers the list filters and freezing: a freeze with a reason sets status 5 and blocks
        /// the label, and freezing again reverts the order to status 1 with no reason.
        /// </summary>
        [Fact]
        public void ListaPorFiltrosCongelaComMotivoEDescongela()
        {
            // A second site order, for client 2 and paid by Boleto, so that each filter below has
            // a row to exclude.
            BancoDeTeste.Executar("INSERT INTO pedido (ped_cliente_IN, ped_endereco_IN, ped_datainclusao_DT, ped_valor_DB, ped_status_IN, ped_pedidosite_BT, " +
                "ped_VTEX_NumeroPedido_VC, ped_VTEX_tipopagamento_VC, ped_VTEX_tipoenvio_VC) VALUES (2, 2, NOW(), 50, 1, 1, 'v1002-01', 'Boleto', 'Normal')");
            VTex_Browser_Pedido frm = Abrir();
            DataGridView grid = C<DataGridView>(frm, "GridPedidos");
            // Two rows are expected: order 2 from the constructor and the order just inserted.
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(typeof(bool), grid.Rows[0].Cells[0].Value.GetType());

            C<TextBox>(frm, "txtCodigoPedidoVTex").Text = "v1002-01";
            Tela.Clicar(frm, "btAtualizar_Click");
            Assert.Equal("LOJA DEVEDORA LTDA", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Cliente"].Value);
            C<TextBox>(frm, "txtCodigoPedidoVTex").Text = "";
            // The store-number box is emptied first; otherwise both filters would apply at once.
            C<UltraComboEditor>(frm, "cmbFormaDePagamento").Text = "Pix";
            Tela.Clicar(frm, "btAtualizar_Click");
            Assert.Equal("v1001-01", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Nº E-Commerce"].Value);

            Marcar(frm, 2);
            // The freeze asks for a reason in a window; txtMotivo is filled before btConfirmar is
            // pressed. Texts containing "congerar" are allowed, and any other message fails the
            // test.
            Assert.Empty(NaJanela(() => Tela.Clicar(frm, "btCongelarPedido_Click"), "btConfirmar", f => f.Controls.Find("txtMotivo", true)[0].Text = "Endereço incompleto")
                .Where(t => !t.Contains("congerar")));
            Assert.Equal("5|Endereço incompleto", V("SELECT CONCAT(ped_status_IN, '|', ped_motivocongelamento_VC) FROM pedido WHERE ped_codigo_IN = 2"));
            // Cell 1 of the single filtered row shows the new status from the database.
            Assert.Equal("5", grid.Rows[0].Cells[1].Value.ToString());
            // A frozen order gets no label.
            Marcar(frm, 2);
            Assert.Contains("Existe pedido congelado. Descongele o pedido para prosseguir.",
                Tela.Mensagens(() => Tela.Clicar(frm, "btGerarEtiquetaCorreio_Click")));

            Marcar(frm, 2);
            // Clicking freeze on a frozen order and answering Yes clears it; IFNULL turns the NULL
            // reason into the empty part after the bar.
            Tela.Mensagens(() => Tela.Clicar(frm, "btCongelarPedido_Click"), null, t => DialogResult.Yes);
            Assert.Equal("1|", V("SELECT CONCAT(ped_status_IN, '|', IFNULL(ped_motivocongelamento_VC, '')) FROM pedido WHERE ped_codigo_IN = 2"));
        }

        /// <summary>
        /// Builds the workbook in code: a header row, a row whose obs cell holds order 2's store
        /// number, and a row with an empty CEP that the import must skip.
        /// </summary>
        [Fact]
        public void ImportaRastreamentoDaPlanilhaPulandoLinhaSemCep()
        {
            // One temp path is reused for both workbooks; the second SaveAs replaces the first
            // file.
            string arquivo = Path.Combine(Path.GetTempPath(), "rastreamento.xlsx");
            using (ClosedXML.Excel.XLWorkbook pasta = new ClosedXML.Excel.XLWorkbook())
            {
                ClosedXML.Excel.IXLWorksheet folha = pasta.AddWorksheet("RASTREAMENTO");
                string[][] linhas = { new[] { "cep", "destinatario", "registro", "obs" }, new[] { "01310-100", "MARIA DA SILVA", "BR123456785BR", "v1001-01" },
                    new[] { "", "LOJA DEVEDORA LTDA", "BR000000000BR", "" } };
                for (int l = 0; l < linhas.Length; l++)
                    for (int c = 0; c < 4; c++) folha.Cell(l + 1, c + 1).Value = linhas[l][c];
                pasta.SaveAs(arquivo);
            }
            VTex_Browser_Pedido frm = Abrir();
            // The import is given the saved workbook through the form's OpenFileDialog component.
            C<OpenFileDialog>(frm, "ofdLocalizarXML").FileName = arquivo;
            Assert.Contains("Atualização de Rastreamento, realizada com sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btImportarPlanilhaRastreamento_Click")));
            // Order 2 gets the code from the row whose obs cell is v1001-01; the empty-CEP row
            // changes nothing that is checked.
            Assert.Equal("BR123456785BR", V("SELECT ped_codigorastreamento_VC FROM pedido WHERE ped_codigo_IN = 2"));

            // A workbook without the RASTREAMENTO sheet is reported, not passed over in silence.
            using (ClosedXML.Excel.XLWorkbook pasta = new ClosedXML.Excel.XLWorkbook())
            {
                pasta.AddWorksheet("PLANILHA").Cell(1, 1).Value = "cep";
                pasta.SaveAs(arquivo);
            }
            // Exactly one message is expected for a workbook that lacks the RASTREAMENTO sheet.
            Assert.Single(Tela.Mensagens(() => Tela.Clicar(frm, "btImportarPlanilhaRastreamento_Click")));
        }

        [Fact]
        public void FormaDePagamentoTodosMarcaCadaForma()
        {
            BancoDeTeste.Executar("UPDATE pedido SET ped_pedidosite_BT = 1, ped_VTEX_tipopagamento_VC = 'Boleto' WHERE ped_codigo_IN = 1");
            VTex_Browser_Pedido frm = Abrir();
            UltraComboEditor cmb = C<UltraComboEditor>(frm, "cmbFormaDePagamento");
            cmb.Text = "TODOS";
            Tela.Invocar(frm, "cmbFormaDePagamento_SelectionChanged", cmb, EventArgs.Empty);
            // Sorted before comparing because the order of the joined names is not fixed.
            Assert.Equal(new[] { "Boleto", "Pix" }, cmb.Text.Split(';').OrderBy(t => t));
        }

        /// <summary>
        /// Two clicks on the label button: the first registers a MANDAE shipment, and the second
        /// sends it to the carrier, prints the label and records the carrier's reply in the log
        /// window.
        /// </summary>
        [Fact]
        public void EtiquetaMandaeRegistraRemessaEnviaColetaImprimeELog()
        {
            VTex_Browser_Pedido frm = Abrir();
            Marcar(frm, 2);
            Assert.Contains("Remessa Incluída com Sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btGerarEtiquetaCorreio_Click")));
            // ctx_status_IN + 0 = 0 yields 1 when the status is 0, so "MANDAE|1" means a new
            // shipment not yet sent.
            Assert.Equal("MANDAE|1", V("SELECT CONCAT(icx_integracao_VC, '|', ctx_status_IN + 0 = 0) FROM itens_coleta_totalexpress INNER JOIN coleta_totalexpress ON ctx_codigo_IN = icx_coleta_IN WHERE icx_pedido_IN = 2"));

            // Second click: the order has its shipment and label date, so the shipment goes to the carrier and the label is printed.
            Tela.Clicar(frm, "btAtualizar_Click");
            Marcar(frm, 2);
            Tela.Mensagens(() => Tela.Clicar(frm, "btGerarEtiquetaCorreio_Click"));
            // The cross join is safe here because each table has a single row: status 1, carrier
            // number C000001 and tracking code TV2.
            Assert.Equal("1|C000001|TV2", V("SELECT CONCAT(ctx_status_IN, '|', ctx_numeroretorno_VC, '|', ped_codigorastreamento_VC) FROM coleta_totalexpress, pedido WHERE ped_codigo_IN = 2"));
            Assert.EndsWith("/mandae/rastreio/TV2", V("SELECT ped_urlrastreamento_VC FROM pedido WHERE ped_codigo_IN = 2"));
            // The server saved the request it received as mandae/1.json in the data copy, which
            // lets the test read the body that was sent.
            JObject coleta = JObject.Parse(File.ReadAllText(Path.Combine(_Dados, "mandae", "1.json")));
            Assert.Equal("TV2", (string)coleta["items"][0]["trackingId"]);
            // The declared value equals the order's 129.9, and the postal code is sent as digits
            // only.
            Assert.Equal("129.9", (string)coleta["items"][0]["valueAddedServices"][0]["value"]);
            Assert.Equal("01310100", (string)coleta["items"][0]["recipient"]["address"]["postalCode"]);
            // Existe accepts the path with backslashes or with slashes.
            Assert.True(Existe("C:\\Torvelia\\Relatorios\\Etiqueta.pdf"));

            List<string> log = new List<string>();
            DataGridView remessas = C<DataGridView>(frm, "GridRemessas");
            // The log shown is the one for the current shipment row, so the first row is selected
            // first.
            remessas.CurrentCell = remessas.Rows[0].Cells[0];
            // The log window's tree node texts are gathered while the window is open.
            Tela.Mensagens(() => Tela.Clicar(frm, "btLogRetorno_Click"),
                f => log.AddRange(C<TreeView>(f, "tvRetornos").Nodes.Cast<TreeNode>().Select(n => n.Text)));
            Assert.Contains("{\"id\": 1}", log);
            Assert.Contains("ID:1Nº:C000001RASTREAMENTO:http://127.0.0.1:8116/mandae/coletas/1", log);
        }

        /// <summary>
        /// The first click registers the shipment. After a refresh, the second click sends it, and
        /// the server refuses because the token is empty.
        /// </summary>
        [Fact]
        public void TransportadoraRecusaRemessaSemToken()
        {
            BancoDeTeste.Executar("UPDATE transportadora SET tra_token_VC = '' WHERE tra_integracao_VC = 'MANDAE'");
            VTex_Browser_Pedido frm = Abrir();
            Marcar(frm, 2);
            Tela.Mensagens(() => Tela.Clicar(frm, "btGerarEtiquetaCorreio_Click"));
            Tela.Clicar(frm, "btAtualizar_Click");
            Marcar(frm, 2);
            Assert.Contains("Remessa não enviada à transportadora: Token inválido", Tela.Mensagens(() => Tela.Clicar(frm, "btGerarEtiquetaCorreio_Click")));
            // After the refusal the shipment stays at status 0 and the order gets no tracking
            // code.
            Assert.Equal("0|", V("SELECT CONCAT(ctx_status_IN, '|', IFNULL(ped_codigorastreamento_VC, '')) FROM coleta_totalexpress, pedido WHERE ped_codigo_IN = 2"));
            // The refusal text is also kept in logenvioremessa.
            Assert.Contains("Token inválido", V("SELECT GROUP_CONCAT(ler_retorno_TX) FROM logenvioremessa"));
        }

        /// <summary>
        /// Order 2 is moved to the CORREIOS carrier, so its tracking code is taken from the
        /// sigepcontrato contract row instead of the carrier's API.
        /// </summary>
        [Fact]
        public void RastreamentoDoContratoEEtiquetasCorreiosDaLoja()
        {
            BancoDeTeste.Executar("UPDATE pedido SET ped_transportadora_IN = (SELECT tra_codigo_IN FROM transportadora WHERE tra_integracao_VC = 'CORREIOS') WHERE ped_codigo_IN = 2");
            VTex_Browser_Pedido frm = Abrir();
            Marcar(frm, 2);
            Assert.Contains("Rastreamento Gerado Com Sucesso.", Tela.Mensagens(() => Tela.Clicar(frm, "btGerarRastreamento_Click")));
            Assert.Equal("SS123456785BR", V("SELECT ped_codigorastreamento_VC FROM pedido WHERE ped_codigo_IN = 2"));
            // Generating a code also updates the contract row's next number.
            Assert.Equal("12345679", V("SELECT sig_proximonumero_IN FROM sigepcontrato"));

            // The store still has the order as ready for handling: the user is asked, answers yes, and the labels are printed.
            List<string> textos = NaJanela(() => Tela.Clicar(frm, "btGerarEtiquetaCorreio_Click"), "btImprimir");
            Assert.Contains(textos, t => t.Contains("DIVERGÊNCIA DE STATUS") && t.Contains("Pronto para o manuseio"));
            Assert.Contains("Etiquetas geradas.", textos);
            Assert.True(Existe("C:\\Torvelia\\Relatorios\\SIGEP\\Etiqueta_2.pdf"));
            // Printing records the label print date on the order.
            Assert.NotEqual("", V("SELECT IFNULL(ped_dataimpressaoetiqueta_DT, '') FROM pedido WHERE ped_codigo_IN = 2"));
        }

        /// <summary>
        /// With a second active contract and neither marked default, a window asks for the
        /// contract; index 1 is chosen.
        /// </summary>
        [Fact]
        public void ComDoisContratosSemPadraoOUsuarioEscolheOContrato()
        {
            BancoDeTeste.Executar("INSERT INTO sigepcontrato (sig_descricao_VC, sig_cartaopostagem_VC, sig_ativo_BT, sig_padrao_BT, sig_prefixo_CH, sig_proximonumero_IN, " +
                "sig_numerofinal_IN) VALUES ('CONTRATO MINI ENVIOS', '0075800001', 1, 0, 'MI', 500, 600)");
            VTex_Browser_Pedido frm = Abrir();
            Marcar(frm, 2);
            NaJanela(() => Tela.Clicar(frm, "btGerarRastreamento_Click"), "btConfirmar", f => ((ComboBox)f.Controls.Find("cmbContrato", true)[0]).SelectedIndex = 1);
            // The code carries the MI prefix of the contract added by this test.
            Assert.Equal("MI000005008BR", V("SELECT ped_codigorastreamento_VC FROM pedido WHERE ped_codigo_IN = 2"));
        }

        /// <summary>
        /// Reads and changes the order's status on the store's server; unknown orders and an empty
        /// company token both give null.
        /// </summary>
        [Fact]
        public void StatusDaLojaEInicioDoManuseio()
        {
            Assert.Equal("Pronto para o manuseio", new Rest_Pedido().RetornaStatusPedido_Vtex("v1001-01"));
            // The status change is also written to order 2's VTEX status columns, as the query
            // below checks.
            Assert.True(new Rest_Pedido().LancarSituacao_PreparandoEntrega("v1001-01"));
            Assert.Equal("Preparando Entrega", new Rest_Pedido().RetornaStatusPedido_Vtex("v1001-01"));
            Assert.Equal("ready-for-handling|Preparando Entrega", V("SELECT CONCAT(ped_VTEX_status_VC, '|', ped_VTEX_statusdescricao_VC) FROM pedido WHERE ped_codigo_IN = 2"));
            Assert.Null(new Rest_Pedido().RetornaStatusPedido_Vtex("v9999-01"));
            BancoDeTeste.Executar("UPDATE empresa SET emp_VTEX_token_VC = ''");
            Assert.Null(new Rest_Pedido().RetornaStatusPedido_Vtex("v1001-01"));
        }

        /// <summary>
        /// The reservation file for warehouse key 1_1 and SKU 7 holds two locks of 2 and 1 units,
        /// giving 3 reserved units and 2 orders; lock codes are appended as " | " plus each LockId.
        /// </summary>
        [Fact]
        public void ReservasDaLojaGuardadasESaldoEnviadoComPontoDecimal()
        {
            Directory.CreateDirectory(Path.Combine(_Dados, "vtex", "reservas", "1_1"));
            string reservas = Path.Combine(_Dados, "vtex", "reservas", "1_1", "7.json");
            File.WriteAllText(reservas, "{\"items\": [{\"LockId\": \"L1\", \"ItemId\": \"7\", \"Quantity\": 2, \"SalesChannel\": \"1\", \"ReservationDateUtc\": \"2026-12-17T10:00:00\", " +
                "\"MaximumConfirmationDateUtc\": \"2026-12-20T10:00:00\", \"Status\": \"0\"}, {\"LockId\": \"L2\", \"ItemId\": \"7\", \"Quantity\": 1, \"SalesChannel\": \"1\", " +
                "\"ReservationDateUtc\": \"2026-12-17T11:00:00\", \"MaximumConfirmationDateUtc\": \"2026-12-20T11:00:00\", \"Status\": \"0\"}]}");
            double reservado = 0; int pedidos = 0; string codigos = "";
            new Rest_sku().RetornaQtdReservadaPorSKU(7, 1, ref reservado, ref pedidos, ref codigos);
            Assert.Equal(3, reservado);
            Assert.Equal(2, pedidos);
            Assert.Equal(" | L1 | L2", codigos);
            // Only pedidos is reset; reading the same file again must still leave 2 rows for SKU
            // 7, not add duplicates.
            pedidos = 0;
            new Rest_sku().RetornaQtdReservadaPorSKU(7, 1, ref reservado, ref pedidos, ref codigos);
            Assert.Equal("2", V("SELECT COUNT(*) FROM itensreservaecommerce WHERE ire_sku_IN = 7"));
            // With the file gone, the next read empties the stored reservations.
            File.Delete(reservas);
            new Rest_sku().RetornaQtdReservadaPorSKU(7, 1, ref reservado, ref pedidos, ref codigos);
            Assert.Equal("0", V("SELECT COUNT(*) FROM itensreservaecommerce"));
            // A warehouse without the store's ID reads nothing.
            new Rest_sku().RetornaQtdReservadaPorSKU(7, 2, ref reservado, ref pedidos, ref codigos);
            Assert.Equal(0, reservado);

            // The balance is written to saldos/1_1/7.json as the JSON number 1.5, with a decimal
            // point whatever the culture.
            Assert.True(new Rest_sku().AtualizaEstoqueProdutoPorSKU(7, 1.5, "1_1"));
            Assert.Equal(1.5, (double)JObject.Parse(File.ReadAllText(Path.Combine(_Dados, "vtex", "saldos", "1_1", "7.json")))["quantity"]);
        }

        /// <summary>
        /// Two units of the product's first SKU are reserved on the store, and a direct sale of 9
        /// units is attempted; the save must be refused and no order row added.
        /// </summary>
        [Fact]
        public void VendaDiretaRecusadaQuandoOSaldoNaoCobreAsReservasDaLoja()
        {
            // MIN picks one SKU of product 101 whose code is not fixed by this class, and the
            // reservation file is named after it.
            int sku = Convert.ToInt32(BancoDeTeste.Valor("SELECT MIN(pct_codigo_IN) FROM produtocortamanho WHERE pct_produto_IN = 101"));
            Directory.CreateDirectory(Path.Combine(_Dados, "vtex", "reservas", "1_1"));
            File.WriteAllText(Path.Combine(_Dados, "vtex", "reservas", "1_1", sku + ".json"), "{\"items\": [{\"LockId\": \"L9\", \"ItemId\": \"" + sku + "\", " +
                "\"Quantity\": 2, \"SalesChannel\": \"1\", \"ReservationDateUtc\": \"2026-12-17T10:00:00\", \"MaximumConfirmationDateUtc\": \"2026-12-20T10:00:00\"}]}");
            BrasaTec.GerarPedido frm = new BrasaTec.GerarPedido { Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm.Acao_Novo };
            frm.Show();
            C<Infragistics.Win.UltraWinGrid.UltraCombo>(frm, "cmbCliente").Value = 1;
            C<Infragistics.Win.UltraWinGrid.UltraCombo>(frm, "cmbOperacaoES").Value = 1;
            C<TextBox>(frm, "txtCodigoProduto").Text = "101";
            Tela.Invocar(frm, "CarregarProduto", 101);
            C<TextBox>(frm, "txtQtd").Text = "9";
            Tela.Clicar(frm, "btAdicionarItem_Click");
            C<ComboBox>(frm, "cmbBanco").SelectedValue = 1;
            C<ComboBox>(frm, "cmbFormaPagamento").SelectedValue = 1;
            C<ComboBox>(frm, "cmbCondicaoPagamento").SelectedValue = 2;
            C<TextBox>(frm, "txtVolume").Text = "1";
            C<CheckBox>(frm, "chkVendaDireta").Checked = true;
            int antes = Convert.ToInt32(BancoDeTeste.Valor("SELECT COUNT(*) FROM pedido"));
            // 10 in stock less the 9 sold leave less than the 2 the store holds.
            Assert.Contains(Tela.Mensagens(() => Tela.Clicar(frm, "btSalvar_Click"), null, t => DialogResult.Yes), t => t.Contains("2 unidade(s) reservada(s). Pedido(s):  | L9"));
            // The count of orders is unchanged after the refusal.
            Assert.Equal(antes, Convert.ToInt32(BancoDeTeste.Valor("SELECT COUNT(*) FROM pedido")));
        }

        /// <summary>
        /// An authorised NFe (status 2) for order 2, plus the files the print reads: Print_NFE.txt
        /// and the PDF named ENVIO_ followed by the key under Sefaz/Notas.
        /// </summary>
        [Fact]
        public void ImprimeOPdfDaNFeAutorizadaDoPedido()
        {
            BancoDeTeste.Executar("INSERT INTO notafiscalsaida (nfs_numero_IN, nfs_pedido_IN, nfs_status_IN, nfs_chaveeletronica_VC) VALUES (77, 2, 2, '35261200000000000000550010000000771000000770')");
            BrasaTec.Util.UtilGeral.GravarArquivo("C:\\Torvelia\\Print_NFE.txt", System.Text.Encoding.ASCII.GetBytes("EXPEDICAO"));
            BrasaTec.Util.UtilGeral.GravarArquivo("C:\\Torvelia\\Sefaz\\Notas\\ENVIO_35261200000000000000550010000000771000000770.pdf", System.Text.Encoding.ASCII.GetBytes("%PDF-1.4"));
            VTex_Browser_Pedido frm = Abrir();
            Marcar(frm, 2);
            Tela.Clicar(frm, "mnuImprimirNFe_Click");
            // + 0 turns the bit column into a number, so a printed note reads "1".
            Assert.Equal("1", V("SELECT nfs_impresso_BT + 0 FROM notafiscalsaida WHERE nfs_numero_IN = 77"));

            // With status 1 the note no longer counts as authorised, and the print is refused with
            // a message.
            BancoDeTeste.Executar("UPDATE notafiscalsaida SET nfs_status_IN = 1");
            Assert.Contains("Pedido não possui NFe Autorizada.", Tela.Mensagens(() => Tela.Clicar(frm, "mnuImprimirNFe_Click")));
        }
    }
}
