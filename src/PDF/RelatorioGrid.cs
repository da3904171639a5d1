/*
 * Lays out DataTable rows as PDF grid reports. A column list gives each column's field, title,
 * relative width and whether its values print as currency. The abstract base holds the fonts, page
 * kind, subtitle and footer lines. Gerar writes the title, subtitles, issue line, the subclass's
 * Corpo, the footer lines and then Fim, in that order. One subclass prints all rows in one
 * borderless, unwrapped table. The other groups rows by a field, with optional sorting, boxed
 * tables, group and grand totals, a row limit per page and a trailing summary table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BrasaTec.PDF
{
    /// <summary>
    /// Read by Formatar and AdicionarLinha to choose how a cell's value is written and aligned.
    /// </summary>
    public enum Relatorio_Tipo_Coluna
    {
        /// <summary>
        /// The value's ToString text, left-aligned.
        /// </summary>
        TipoColuna_Texto,
        // A number shown as currency ("C" of the current culture), right-aligned.
        TipoColuna_Moeda
    }

    /// <summary>
    /// Read by Gerar for page size, margins and whether the issue line is printed.
    /// </summary>
    public enum Relatorio_Pagina
    {
        Rel_Pagina_A4_Retrato,
        /// <summary>
        /// A4 turned sideways.
        /// </summary>
        Rel_Pagina_A4_Paisagem,
        // A receipt roll: 64 columns of the report's font wide, as long as its lines need.
        Rel_Pagina_Nao_Fiscal
    }

    /// <summary>A column of a grid report: the DataTable column, its title and its relative width.</summary>
    public class ColunaGridRelatorio
    {
        /// <summary>
        /// Name of the DataTable column; when the table has no such column, AdicionarLinha prints
        /// an empty cell.
        /// </summary>
        public string Campo { get; set; }
        public string Titulo { get; set; }
        /// <summary>
        /// Relative width; NovaTabela raises values below 1 to 1.
        /// </summary>
        public int Largura { get; set; }
        public Relatorio_Tipo_Coluna Tipo { get; set; }

        public ColunaGridRelatorio(string pCampo, string pTitulo, int pLargura, Relatorio_Tipo_Coluna pTipo)
        {
            Campo = pCampo;
            Titulo = pTitulo;
            Largura = pLargura;
            Tipo = pTipo;
        }

        /// <summary>
        /// Currency columns print text that parses as a number with "C" of the current culture, so
        /// "1234,5" under pt-BR gives "R$ 1.234,50". Text that does not parse passes unchanged,
        /// including the empty text of DBNull, and so does every value of a text column.
        /// </summary>
        public string Formatar(object pValor)
        {
            string texto = pValor == null ? "" : pValor.ToString();
            double numero;
            if (Tipo == Relatorio_Tipo_Coluna.TipoColuna_Moeda && double.TryParse(texto, out numero))
                return numero.ToString("C");
            return texto;
        }
    }

    /// <summary>
    /// A report of DataTable rows in columns, written as a PDF by Gerar into Arquivo: the title, the
    /// subtitle lines, the rows (each kind lays them out in Corpo) and the footer lines.
    /// </summary>
    public abstract class RelatorioGrid
    {
        public string Titulo { get; protected set; }
        public string Arquivo { get; protected set; }

        protected List<string> _SubTitulos = new List<string>();
        protected List<string> _Rodape = new List<string>();
        protected Relatorio_Pagina _Pagina;
        protected List<ColunaGridRelatorio> _Colunas;
        protected DataTable _DT;
        /// <summary>
        /// When true, Gerar attaches NumeracaoPagina, which prints "Página n" under each page.
        /// </summary>
        protected bool _NumerarPaginas = true;
        // Lines wider than their column are cut instead of wrapped.
        protected bool _SemQuebra = false;
        protected Font _Fonte;
        protected Font _FonteNegrito;

        protected RelatorioGrid(string pTitulo, Relatorio_Pagina pPagina, List<ColunaGridRelatorio> pColunas, DataTable pDT, int pTamanhoFonte, string pFonte)
        {
            Titulo = pTitulo;
            _Pagina = pPagina;
            _Colunas = pColunas;
            // A null table becomes an empty one, so row counts and loops stay valid.
            _DT = pDT ?? new DataTable();
            // A size of zero or less falls back to 8 pt.
            _Fonte = FontFactory.GetFont(pFonte, pTamanhoFonte <= 0 ? 8 : pTamanhoFonte);
            _FonteNegrito = FontFactory.GetFont(pFonte, pTamanhoFonte <= 0 ? 8 : pTamanhoFonte, Font.BOLD);
        }

        protected static void Adicionar(List<string> pLista, params string[] pTextos)
        {
            // Null and empty texts are dropped, so optional subtitle and footer arguments add no
            // blank lines.
            pLista.AddRange(pTextos.Where(t => !string.IsNullOrEmpty(t)));
        }

        /// <summary>Writes the PDF; without a file named by the caller it goes to erp-relatorios/ under the temporary folder.</summary>
        public void Gerar()
        {
            // A name already set, such as the grouped report's directory form, is kept. Otherwise
            // the name is stamped with date and time to the millisecond.
            if (string.IsNullOrEmpty(Arquivo))
            {
                string pasta = Path.Combine(Path.GetTempPath(), "erp-relatorios");
                Directory.CreateDirectory(pasta);
                Arquivo = Path.Combine(pasta, "REL_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".pdf");
            }
            // A receipt is 64 characters of 0.6 em plus 16 pt wide, which is 323.2 pt at 8 pt.
            // Each data, subtitle and footer line, plus three more, gets font size + 4 pt of
            // height over an 80 pt base. At 8 pt, 10 rows and 1 subtitle give 80 + 14 × 12 = 248
            // pt.
            Rectangle tamanho = PageSize.A4;
            if (_Pagina == Relatorio_Pagina.Rel_Pagina_A4_Paisagem)
                tamanho = PageSize.A4.Rotate();
            else if (_Pagina == Relatorio_Pagina.Rel_Pagina_Nao_Fiscal)
                tamanho = new Rectangle(64 * 0.6f * _Fonte.Size + 16f, 80f + (_DT.Rows.Count + _SubTitulos.Count + _Rodape.Count + 3) * (_Fonte.Size + 4f));

            // Receipts get 8 pt side and 10 pt top and bottom margins. Other pages get 25 pt, with
            // 35 pt at the bottom, which leaves room for the page number drawn 20 pt below the
            // text area.
            using (FileStream fs = new FileStream(Arquivo, FileMode.Create, FileAccess.Write))
            using (Document doc = _Pagina == Relatorio_Pagina.Rel_Pagina_Nao_Fiscal ? new Document(tamanho, 8f, 8f, 10f, 10f) : new Document(tamanho, 25f, 25f, 25f, 35f))
            {
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                if (_NumerarPaginas)
                    writer.PageEvent = new NumeracaoPagina(_Fonte);
                doc.Open();
                // The title uses the body font's family, bold and 4 pt larger.
                Paragraph titulo = new Paragraph(Titulo, FontFactory.GetFont(_Fonte.Familyname, _Fonte.Size + 4, Font.BOLD));
                titulo.Alignment = Element.ALIGN_CENTER;
                doc.Add(titulo);
                foreach (string linha in _SubTitulos)
                    doc.Add(new Paragraph(linha, _Fonte));
                // Receipts skip the issue line; other pages show the time and the user name from
                // the shared environment.
                if (_Pagina != Relatorio_Pagina.Rel_Pagina_Nao_Fiscal)
                    doc.Add(new Paragraph("Emitido em " + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " por " + dllConexao.Ambiente.ObterInstancia().NomeUsuario, _Fonte));
                // A blank paragraph separates the header from the body.
                doc.Add(new Paragraph(" ", _Fonte));
                Corpo(doc);
                foreach (string linha in _Rodape)
                    doc.Add(new Paragraph(linha, _FonteNegrito));
                // Fim runs after the footer lines, so a subclass's closing content ends the
                // document.
                Fim(doc);
                doc.Close();
            }
        }

        /// <summary>
        /// Each subclass adds its rows to the open document here.
        /// </summary>
        protected abstract void Corpo(Document pDoc);

        /// <summary>
        /// Adds nothing by default; the grouped report adds its summary table here.
        /// </summary>
        protected virtual void Fim(Document pDoc)
        {
        }

        /// <summary>A table with the report's column widths, and their titles as the header row repeated on every page.</summary>
        protected PdfPTable NovaTabela(bool pComTitulos, int pBorda, string pTituloGrupo = null)
        {
            PdfPTable tabela = new PdfPTable(_Colunas.Count);
            tabela.WidthPercentage = 100;
            // Widths are relative: values of 30, 10 and 10 take 60 %, 20 % and 20 % of the page
            // width.
            tabela.SetWidths(_Colunas.Select(c => (float)Math.Max(c.Largura, 1)).ToArray());
            if (pTituloGrupo != null)
            {
                PdfPCell grupo = new PdfPCell(new Phrase(pTituloGrupo, _FonteNegrito));
                grupo.Colspan = _Colunas.Count;
                grupo.BackgroundColor = new BaseColor(220, 220, 220);
                tabela.AddCell(grupo);
                // The group caption counts as a header row, so it repeats with the column titles
                // at the top of every page the table spans.
                tabela.HeaderRows++;
            }
            if (pComTitulos)
            {
                foreach (ColunaGridRelatorio coluna in _Colunas)
                {
                    PdfPCell celula = new PdfPCell(new Phrase(coluna.Titulo, _FonteNegrito));
                    celula.Border = pBorda;
                    tabela.AddCell(celula);
                }
                tabela.HeaderRows++;
            }
            return tabela;
        }

        protected void AdicionarLinha(PdfPTable pTabela, DataRow pLinha, int pBorda)
        {
            foreach (ColunaGridRelatorio coluna in _Colunas)
            {
                // A Campo missing from the table yields an empty cell instead of an exception.
                object valor = _DT.Columns.Contains(coluna.Campo) ? pLinha[coluna.Campo] : "";
                PdfPCell celula = new PdfPCell(new Phrase(coluna.Formatar(valor), _Fonte));
                celula.Border = pBorda;
                // With _SemQuebra each cell stays one line, and text past its width is cut.
                celula.NoWrap = _SemQuebra;
                if (coluna.Tipo == Relatorio_Tipo_Coluna.TipoColuna_Moeda)
                    celula.HorizontalAlignment = Element.ALIGN_RIGHT;
                pTabela.AddCell(celula);
            }
        }

        /// <summary>The sum of a column over rows, blank or non-numeric values counting 0, formatted as that column.</summary>
        protected string Somar(IEnumerable<DataRow> pLinhas, string pCampo)
        {
            // Each value's text is parsed; empty text of DBNull and non-numeric text add nothing.
            // A pCampo that is not a column of the rows throws.
            double total = 0, valor;
            foreach (DataRow linha in pLinhas)
                if (double.TryParse(linha[pCampo].ToString(), out valor))
                    total += valor;
            ColunaGridRelatorio coluna = _Colunas.FirstOrDefault(c => c.Campo == pCampo);
            // A currency column gives currency text; a field with no report column prints the
            // plain number.
            return coluna == null ? total.ToString() : coluna.Formatar(total);
        }

        private class NumeracaoPagina : PdfPageEventHelper
        {
            private readonly Font _Fonte;

            public NumeracaoPagina(Font pFonte)
            {
                _Fonte = pFonte;
            }

            public override void OnEndPage(PdfWriter pWriter, Document pDoc)
            {
                // Drawn straight onto the page, right-aligned at the text area's right edge, 20 pt
                // below its bottom, inside the bottom margin.
                ColumnText.ShowTextAligned(pWriter.DirectContent, Element.ALIGN_RIGHT, new Phrase("Página " + pWriter.PageNumber, _Fonte),
                    pDoc.Right, pDoc.Bottom - 20f, 0);
            }
        }
    }

    /// <summary>
    /// The rows one under the other with no cell borders, in a fixed-width font and cut at the
    /// page's edge (the receipt's lines come aligned with spaces); pRodape1 and pRodape2 are
    /// closing lines.
    /// </summary>
    public class RelatorioGridSemLinhas : RelatorioGrid
    {
        private readonly bool _OcultarTitulosColunas;

        /// <summary>
        /// Courier is fixed and wrapping is off, so text aligned with spaces keeps its columns. The
        /// subtitle and both footer lines are optional.
        /// </summary>
        public RelatorioGridSemLinhas(string pTitulo, string pSubTitulo, Relatorio_Pagina pPagina, List<ColunaGridRelatorio> pColunas, ref DataTable pDT,
            string pRodape1, string pRodape2, int pTamanhoFonte, bool pOcultarTitulosColunas, bool pNumerarPaginas)
            : base(pTitulo, pPagina, pColunas, pDT, pTamanhoFonte, FontFactory.COURIER)
        {
            Adicionar(_SubTitulos, pSubTitulo);
            Adicionar(_Rodape, pRodape1, pRodape2);
            _OcultarTitulosColunas = pOcultarTitulosColunas;
            _NumerarPaginas = pNumerarPaginas;
            _SemQuebra = true;
        }

        protected override void Corpo(Document pDoc)
        {
            // One table holds every row, and its titles repeat as the header on each page unless
            // they are hidden.
            PdfPTable tabela = NovaTabela(!_OcultarTitulosColunas, Rectangle.NO_BORDER);
            foreach (DataRow linha in _DT.Rows)
                AdicionarLinha(tabela, linha, Rectangle.NO_BORDER);
            // Rows counts header rows too, so only a table with hidden titles and no data is left
            // out.
            if (tabela.Rows.Count > 0)
                pDoc.Add(tabela);
        }
    }

    /// <summary>
    /// The rows grouped by one column, in the order of pCampoOrdenacao (rows of equal value keep
    /// their order): each group under "pTituloGrupo: value" (and the value of pCampoTextoGrupo),
    /// with the sum of pCampoTotal at its end and over all groups at the end of the report.
    /// pRodape1..6 are closing lines; with pExibirResumo the table pDTResumo follows them. With
    /// pDiretorio the file is pDiretorio\pNumeroArquivo.pdf; pLinhasPorPagina (0: no limit) starts a
    /// new page after that many rows.
    /// </summary>
    public class RelatorioGridGrupoUmNivel : RelatorioGrid
    {
        private readonly string _CampoGrupo, _TituloGrupo, _CampoOrdenacao, _CampoTextoGrupo, _CampoTotal;
        private readonly bool _NovaPaginaPorGrupo, _ExibirResumo;
        private readonly DataTable _DTResumo;
        private readonly int _LinhasPorPagina;

        public RelatorioGridGrupoUmNivel(string pTitulo, string pSubTitulo, Relatorio_Pagina pPagina, List<ColunaGridRelatorio> pColunas,
            string pCampoGrupo, string pTituloGrupo, string pCampoOrdenacao, ref DataTable pDT, string pCampoTextoGrupo, bool pNovaPaginaPorGrupo,
            string pCampoTotal, int pTamanhoFonte, string pSubTitulo2, string pSubTitulo3, bool pExibirResumo, DataTable pDTResumo,
            string pRodape1, string pRodape2, string pRodape3, string pRodape4, string pRodape5, string pRodape6,
            string pDiretorio, long pNumeroArquivo, int pLinhasPorPagina)
            : base(pTitulo, pPagina, pColunas, pDT, pTamanhoFonte, FontFactory.HELVETICA)
        {
            Adicionar(_SubTitulos, pSubTitulo, pSubTitulo2, pSubTitulo3);
            Adicionar(_Rodape, pRodape1, pRodape2, pRodape3, pRodape4, pRodape5, pRodape6);
            _CampoGrupo = pCampoGrupo;
            _TituloGrupo = pTituloGrupo;
            _CampoOrdenacao = pCampoOrdenacao;
            _CampoTextoGrupo = pCampoTextoGrupo;
            _NovaPaginaPorGrupo = pNovaPaginaPorGrupo;
            _CampoTotal = pCampoTotal;
            _ExibirResumo = pExibirResumo;
            _DTResumo = pDTResumo;
            _LinhasPorPagina = pLinhasPorPagina;
            // A directory names the file from pNumeroArquivo, joined with a backslash; otherwise
            // Gerar picks a temporary name.
            if (!string.IsNullOrEmpty(pDiretorio))
                Arquivo = pDiretorio + "\\" + pNumeroArquivo + ".pdf";
        }

        /// <summary>
        /// Compares as numbers when both texts parse, otherwise as current-culture text. So "9"
        /// comes before "10", while "9" and "A" compare as text.
        /// </summary>
        private static int Comparar(object pA, object pB)
        {
            double a, b;
            if (double.TryParse(pA.ToString(), out a) && double.TryParse(pB.ToString(), out b))
                return a.CompareTo(b);
            return string.Compare(pA.ToString(), pB.ToString(), StringComparison.CurrentCulture);
        }

        protected override void Corpo(Document pDoc)
        {
            IEnumerable<DataRow> linhas = _DT.Rows.Cast<DataRow>();
            // Sorting is skipped when the field is empty or not a column. OrderBy is stable, so
            // rows with equal keys keep their table order.
            if (!string.IsNullOrEmpty(_CampoOrdenacao) && _DT.Columns.Contains(_CampoOrdenacao))
                linhas = linhas.OrderBy(r => r[_CampoOrdenacao], Comparer<object>.Create(Comparar));
            bool total = !string.IsNullOrEmpty(_CampoTotal) && _DT.Columns.Contains(_CampoTotal);
            int linhasNaPagina = 0;
            bool primeiro = true;
            // GroupBy keeps the order in which each key first appears, so groups follow the sort.
            // Rows with the same key that are not adjacent still join one group. A missing
            // _CampoGrupo column throws.
            foreach (var grupo in linhas.GroupBy(r => r[_CampoGrupo].ToString()))
            {
                // The first group starts on the current page, right after the header.
                if (_NovaPaginaPorGrupo && !primeiro)
                {
                    pDoc.NewPage();
                    linhasNaPagina = 0;
                }
                primeiro = false;
                string tituloGrupo = _TituloGrupo + ": " + grupo.Key;
                if (!string.IsNullOrEmpty(_CampoTextoGrupo) && _DT.Columns.Contains(_CampoTextoGrupo))
                    tituloGrupo += " - " + grupo.First()[_CampoTextoGrupo];
                PdfPTable tabela = NovaTabela(true, Rectangle.BOX, tituloGrupo);
                foreach (DataRow linha in grupo)
                {
                    // The counter carries across groups unless a new page reset it. With a limit
                    // of 30 and a first group of 20 rows, the next group breaks after its 10th
                    // row.
                    if (_LinhasPorPagina > 0 && linhasNaPagina >= _LinhasPorPagina)
                    {
                        // The filled table is written and a new page begins. A fresh table with
                        // the same caption and titles continues the group.
                        pDoc.Add(tabela);
                        pDoc.NewPage();
                        linhasNaPagina = 0;
                        tabela = NovaTabela(true, Rectangle.BOX, tituloGrupo);
                    }
                    AdicionarLinha(tabela, linha, Rectangle.BOX);
                    linhasNaPagina++;
                }
                if (total)
                {
                    // Sums only this group's rows.
                    PdfPCell celula = new PdfPCell(new Phrase("Total " + grupo.Key + ": " + Somar(grupo, _CampoTotal), _FonteNegrito));
                    celula.Colspan = _Colunas.Count;
                    celula.HorizontalAlignment = Element.ALIGN_RIGHT;
                    tabela.AddCell(celula);
                }
                pDoc.Add(tabela);
                pDoc.Add(new Paragraph(" ", _Fonte));
            }
            if (total)
            {
                // Sums every row of the table again, not the group totals' text.
                Paragraph geral = new Paragraph("Total Geral: " + Somar(_DT.Rows.Cast<DataRow>(), _CampoTotal), _FonteNegrito);
                geral.Alignment = Element.ALIGN_RIGHT;
                pDoc.Add(geral);
            }
        }

        /// <summary>The summary table after the closing lines, every column of it, when asked for.</summary>
        protected override void Fim(Document pDoc)
        {
            // Adds nothing unless the summary is asked for and its table has columns.
            if (!_ExibirResumo || _DTResumo == null || _DTResumo.Columns.Count == 0)
                return;
            // Column names form the bold header row, and each row's values follow in column order,
            // in a 60 % wide table placed at the left.
            PdfPTable tabela = new PdfPTable(_DTResumo.Columns.Count);
            tabela.WidthPercentage = 60;
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            foreach (DataColumn coluna in _DTResumo.Columns)
                tabela.AddCell(new PdfPCell(new Phrase(coluna.ColumnName, _FonteNegrito)));
            foreach (DataRow linha in _DTResumo.Rows)
                foreach (object valor in linha.ItemArray)
                    tabela.AddCell(new PdfPCell(new Phrase(valor.ToString(), _Fonte)));
            pDoc.Add(new Paragraph(" ", _Fonte));
            pDoc.Add(tabela);
        }
    }
}
