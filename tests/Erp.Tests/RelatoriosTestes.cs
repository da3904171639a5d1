/*
 * Checks the financial PDF reports end to end. Each test seeds payable or receivable titles
 * through Financeiro and runs one report generator. It then reads back the single PDF that run
 * added to the temp folder "erp-relatorios" and searches its raw page text. The constructor
 * rebuilds the test database and empties the financial tables, so only the titles a test creates
 * can reach a report. Dispose closes every form left open. Expected strings are wrapped in
 * parentheses because the page content is searched undecoded, and PDF literal text strings are
 * written between parentheses.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.AcessoADados.Relatorios;
using Xunit;

namespace Erp.Tests
{
    public class RelatoriosTestes : IDisposable
    {
        private static readonly string Pasta = Path.Combine(Path.GetTempPath(), "erp-relatorios");
        /// <summary>
        /// Field initializers run before the constructor, so _Antes lists the PDFs already present
        /// when this test instance is created. Texto excludes them to find the one file the test
        /// produced.
        /// </summary>
        private readonly string[] _Antes = Directory.Exists(Pasta) ? Directory.GetFiles(Pasta) : new string[0];

        public RelatoriosTestes()
        {
            BancoDeTeste.Recriar();
            // Instalments are deleted before the titles they belong to. This leaves both tables
            // empty whatever the recreated database seeded, so the row counts and totals asserted
            // below come only from each test's own titles.
            BancoDeTeste.Executar("DELETE FROM parcelamovfinanceira; DELETE FROM movimentacaofinanceira;");
        }

        public void Dispose()
        {
            foreach (Form f in Tela.Abertas()) f.Close();
        }

        /// <summary>A title with one instalment of pValor per due date.</summary>
        private static int Titulo(string pTitulo, bool pReceber, int pCliente, int pFornecedor, double pValor, params DateTime[] pVencimentos)
        {
            Financeiro f = new Financeiro();
            int codigo = 0, parcela = 0;
            // The title's total is pValor times the number of due dates, so 100 with two dates
            // gives 200. Incluir hands the new title's code back through codigo, which the
            // instalments below are attached to.
            f.Incluir(pTitulo, pValor * pVencimentos.Length, 1, 1, 1, pCliente, "", pReceber, pFornecedor, 0, "adm", DateTime.Today, 0, "", "",
                ref codigo, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);
            // Instalments are numbered from 1 in the order of pVencimentos, which produces the
            // "1/3" numbering asserted later.
            for (int i = 0; i < pVencimentos.Length; i++)
                f.IncluirParcela(codigo, pValor, pVencimentos[i], i + 1, 0, 1, ref parcela, false, "", 1, pValor, 0, 0, 0, 0, 0);
            return codigo;
        }

        /// <summary>The text of the report written by the test whose name starts with pPrefixo, page by page.</summary>
        private string Texto(string pPrefixo)
        {
            // Single throws unless exactly one new file matches the prefix, so a run that writes
            // no PDF, or two of them, fails here.
            string arquivo = Directory.GetFiles(Pasta, pPrefixo + "*.pdf").Except(_Antes).Single();
            iTextSharp.text.pdf.PdfReader leitor = new iTextSharp.text.pdf.PdfReader(arquivo);
            // Each page's content stream is decoded as code page 1252 and the pages are joined in
            // order, so IndexOf comparisons across the result follow page order.
            return string.Concat(Enumerable.Range(1, leitor.NumberOfPages).Select(p => Encoding.GetEncoding(1252).GetString(leitor.GetPageContent(p))));
        }

        [Fact]
        public void RelatorioDeReceitasPorClienteListaAsParcelasDoFiltroComTotais()
        {
            // Client 1 gets two instalments of 100: one two days overdue and one due in 28 days.
            // Client 2 gets one instalment of 40. The payable title falls outside the receivable
            // filter, and the receivable due in 90 days falls outside the -10..+30 day window, so
            // neither may appear.
            int rec1 = Titulo("REC-CLI1", true, 1, 0, 100, DateTime.Today.AddDays(-2), DateTime.Today.AddDays(28));
            Titulo("REC-CLI2", true, 2, 0, 40, DateTime.Today.AddDays(5));
            Titulo("PAG-FORN", false, 0, 1, 70, DateTime.Today.AddDays(5));
            Titulo("REC-FORA", true, 2, 0, 55, DateTime.Today.AddDays(90));
            // Settling client 1's second instalment splits the totals: open is 100 + 40 = 140,
            // settled is 100, overall is 240, and client 1 still totals 200.
            BancoDeTeste.Executar("UPDATE parcelamovfinanceira SET par_baixado_BT = 1, par_databaixa_DT = NOW() WHERE par_movimentacaofinanceira_IN = " + rec1 + " AND par_parcela_IN = 2");
            string cliente1 = BancoDeTeste.Valor("SELECT cli_nome_VC FROM cliente WHERE cli_codigo_IN = 1").ToString();
            string cliente2 = BancoDeTeste.Valor("SELECT cli_nome_VC FROM cliente WHERE cli_codigo_IN = 2").ToString();

            DataTable dt = new DataTable();
            DateTime d = DateTime.Today;
            new RelatoriosPDF().RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorCliente(ref dt, true, false, 0, false, d, d, true,
                d.AddDays(-10), d.AddDays(30), false, d, d, "Cliente", false, false, false, "", "", "", "", false, "", false, 0, "Cliente", "Nº Título", "");

            // Three rows remain after filtering: client 1's two instalments and client 2's one.
            Assert.Equal(3, dt.Rows.Count);
            string texto = Texto("REL_");
            Assert.Contains("(Cliente: " + cliente1 + ")", texto);
            Assert.Contains("(Cliente: " + cliente2 + ")", texto);
            Assert.Contains("(REC-CLI1)", texto);
            Assert.Contains("(REC-CLI2)", texto);
            Assert.DoesNotContain("PAG-FORN", texto);
            Assert.DoesNotContain("REC-FORA", texto);
            // The client groups are expected in current-culture order of their names, so the
            // expected order is computed here instead of being assumed.
            bool ordem = string.Compare(cliente1, cliente2, StringComparison.CurrentCulture) < 0;
            Assert.True(texto.IndexOf("(Cliente: " + (ordem ? cliente1 : cliente2)) < texto.IndexOf("(Cliente: " + (ordem ? cliente2 : cliente1)));
            Assert.Contains("(Total " + cliente1 + ": " + 200.0.ToString("C") + ")", texto);
            Assert.Contains("(Total em Aberto: " + 140.0.ToString("C") + ")", texto);
            Assert.Contains("(Total Baixado: " + 100.0.ToString("C") + ")", texto);
            Assert.Contains("(Total Geral: " + 240.0.ToString("C") + ")", texto);
        }

        [Fact]
        public void RelatorioDoTituloMostraSuasParcelasESituacao()
        {
            // The title has three instalments of 35.5. The first was due yesterday (Vencida), the
            // second is due in 29 days (Aberta), and the third is marked settled below. That makes
            // open 2 × 35.5 = 71 and settled 35.5.
            int codigo = Titulo("DUP-77", false, 0, 1, 35.5, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(29), DateTime.Today.AddDays(59));
            Titulo("OUTRO", false, 0, 1, 12, DateTime.Today);
            BancoDeTeste.Executar("UPDATE parcelamovfinanceira SET par_baixado_BT = 1, par_databaixa_DT = NOW(), par_totalbaixa_DB = 35.5 " +
                "WHERE par_movimentacaofinanceira_IN = " + codigo + " AND par_parcela_IN = 3");

            new BrasaTec.PDF.GerarEtiquetaCorreio().GerarRelatorioFinanceiro(codigo);

            // The prefix is FIN_ plus the title code plus an underscore, so only this title's
            // report is picked, never the one for OUTRO.
            string texto = Texto("FIN_" + codigo + "_");
            Assert.Contains("A PAGAR N", texto);
            Assert.Contains("(DUP-77)", texto);
            Assert.DoesNotContain("OUTRO", texto);
            Assert.Contains("(1/3)", texto);
            Assert.Contains("(Vencida)", texto);
            Assert.Contains("(Aberta)", texto);
            Assert.Contains("(Baixada)", texto);
            Assert.Contains("(" + DateTime.Today.AddDays(59).ToString("dd/MM/yyyy") + ")", texto);
            Assert.Contains("Em aberto: " + 71.0.ToString("C"), texto);
            Assert.Contains("Baixado: " + 35.5.ToString("C"), texto);
        }

        [Fact]
        public void RelatorioPorVencimentoAgrupaNaOrdemDasDatas()
        {
            // The two dates straddle a year boundary. As dd/MM/yyyy text, "05/01" would sort
            // before "20/12", so the assertions pass only if the groups follow the real dates.
            DateTime cedo = new DateTime(DateTime.Today.Year, 12, 20), tarde = new DateTime(DateTime.Today.Year + 1, 1, 5);
            // Supplier 2 is inserted because PAG-TARDE is charged to it.
            BancoDeTeste.Executar("INSERT INTO fornecedor (for_codigo_IN, for_razaosocial_VC) VALUES (2, 'AVIAMENTOS SUL LTDA')");
            Titulo("PAG-TARDE", false, 0, 2, 10, tarde);
            Titulo("PAG-CEDO", false, 0, 1, 20, cedo);

            DataTable dt = new DataTable();
            new RelatoriosPDF().RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceira(ref dt, false, true, 0, false, cedo, cedo, false, cedo, cedo,
                false, cedo, cedo, "", false, false, false, "", "", "", "", false, "", false, 0, "Nº Título", "");

            string texto = Texto("REL_");
            int primeiro = texto.IndexOf("(Vencimento: " + cedo.ToString("dd/MM/yyyy") + ")"), segundo = texto.IndexOf("(Vencimento: " + tarde.ToString("dd/MM/yyyy") + ")");
            Assert.True(primeiro >= 0 && primeiro < segundo);
            Assert.True(texto.IndexOf("(PAG-CEDO)") < texto.IndexOf("(PAG-TARDE)"));
        }
    }
}
