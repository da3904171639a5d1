/*
 * Lists returns and exchanges in a grid and sends each button either to a GerarDevolucao dialog or
 * to a printed receipt. Atualizar rebuilds the grid from Devolucao_Troca, and Selecionado reads
 * the code back from the grid's "CODIGO" column, so the two must keep that column name in step.
 * Abrir reloads the list after each dialog closes. ImprimirDevolucao loads the header and the
 * items separately and turns them into receipt lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Utils;
using BrasaTec.PDF;

namespace BrasaTec.Forms
{
    /// <summary>
    /// The returns and exchanges: the list, GerarDevolucao to record, view or delete one, and the
    /// printed return (ImprimirDevolucao). In namespace BrasaTec.Forms, where GerarDevolucao names it.
    /// </summary>
    public class Browser_Devolucao : Form
    {
        /// <summary>
        /// Filled by Atualizar; Selecionado reads the current row's "CODIGO" cell from it.
        /// </summary>
        DataGridView Grid;

        public Browser_Devolucao()
        {
            Text = "Devolução ou Troca";
            MontarTela.Janela(this, 900, 450);
            int ordem = 0;
            MontarTela.Botao(this, "Novo", ordem++, (s, e) => Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Novo));
            MontarTela.Botao(this, "Excluir", ordem++, (s, e) => Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Excluir));
            MontarTela.Botao(this, "Visualizar", ordem++, (s, e) => Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Visualizar));
            // Selecionado has already warned and returned 0 when no row is current, so nothing is
            // printed.
            MontarTela.Botao(this, "Imprimir", ordem++, (s, e) => { int c = Selecionado(); if (c > 0) ImprimirDevolucao(c); });
            MontarTela.Botao(this, "Atualizar", ordem++, (s, e) => Atualizar());
            MontarTela.Botao(this, "Sair", ordem, (s, e) => Close());
            Grid = MontarTela.Grade(this, 45);
            Grid.DoubleClick += (s, e) => Abrir(Util_Ambiente.Enu_AcaoForm.Acao_Visualizar);
            // The first fill runs on Load. After that, Atualizar runs on its button and after
            // every dialog that Abrir opens.
            Load += (s, e) => Atualizar();
        }

        private void Atualizar()
        {
            DataTable dt = null;
            new Devolucao_Troca().RetornarDevolucoes(ref dt);
            // The columns are added without a type, so they hold strings, and VALOR is currency
            // text formatted with the current culture.
            DataTable lista = new DataTable();
            foreach (string c in new[] { "CODIGO", "DATA", "CLIENTE / FORNECEDOR", "PEDIDO", "VENDA BALCÃO", "NF ENTRADA", "QTD.", "VALOR", "FORMA", "USUÁRIO" })
                lista.Columns.Add(c);
            foreach (DataRow r in dt.Rows)
                lista.Rows.Add(r["dev_codigo_IN"], r["dev_data_DT"], r["nome"], r["dev_pedido_IN"], r["dev_vendabalcao_IN"], r["dev_notaentrada_IN"], r["dev_qtddevolucao_DB"],
                    Convert.ToDouble(r["dev_totaldevolucao_DB"]).ToString("C"), r["forma"], r["dev_usuario_VC"]);
            Grid.DataSource = lista;
        }

        private int Selecionado()
        {
            if (Grid.CurrentRow == null)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            // Depends on the "CODIGO" header given in Atualizar; renaming that column breaks this
            // lookup.
            return int.Parse(Grid.CurrentRow.Cells["CODIGO"].Value.ToString());
        }

        private void Abrir(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            // Novo passes code 0 to the dialog. The other actions need a selected row, and a 0
            // from Selecionado means it has already warned.
            int codigo = pAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo ? 0 : Selecionado();
            if (pAcao != Util_Ambiente.Enu_AcaoForm.Acao_Novo && codigo == 0) return;
            // ShowDialog blocks until the dialog closes, so the Atualizar call after it shows any
            // change the dialog saved.
            new GerarDevolucao { Acao = pAcao, Codigo = codigo }.ShowDialog();
            Atualizar();
        }

        /// <summary>The return's receipt: header, the returned items and the value, handed to the file viewer.</summary>
        public void ImprimirDevolucao(int pCodigo)
        {
            DataRow dev = null;
            DataTable itens = null;
            new Devolucao_Troca().RetornarDevolucaoPorCodigo(pCodigo, ref dev);
            new Devolucao_Troca().RetornarItens(pCodigo, ref itens);
            DataTable linhas = new DataTable();
            foreach (string c in new[] { "ref", "produto", "cor", "qtd", "total" })
                linhas.Columns.Add(c);
            // Only "total" is typed as double, so the currency column gets numbers while the other
            // columns stay text.
            linhas.Columns["total"].DataType = typeof(double);
            // Items whose returned quantity is 0 or less are left off the receipt. Colour and size
            // are joined with a space into one cell.
            foreach (DataRow r in itens.Rows)
                if (Convert.ToDouble(r["idv_qtddevolvida_DB"]) > 0)
                    linhas.Rows.Add(r["pro_referencia_CH"].ToString().Trim(), r["pro_descricao_VC"], r["cor"] + " " + r["tamanho"], r["idv_qtddevolvida_DB"], r["idv_totaldevolvido_DB"]);
            // The widths are 10+24+10+6+12, which is 62 in all.
            List<ColunaGridRelatorio> colunas = new List<ColunaGridRelatorio> {
                new ColunaGridRelatorio("ref", "Ref.", 10, Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new ColunaGridRelatorio("produto", "Produto", 24, Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new ColunaGridRelatorio("cor", "Cor/Tam.", 10, Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new ColunaGridRelatorio("qtd", "Qtd.", 6, Relatorio_Tipo_Coluna.TipoColuna_Texto),
                new ColunaGridRelatorio("total", "Total", 12, Relatorio_Tipo_Coluna.TipoColuna_Moeda) };
            // When both flags are true, money returned wins over credit. When neither is set,
            // forma is an empty string.
            string forma = Convert.ToBoolean(dev["dev_devolverdinheiro_BT"]) ? "Dinheiro devolvido" : Convert.ToBoolean(dev["dev_gerarcredito_BT"]) ? "Crédito gerado" : "";
            // The title carries the return number and the subtitle the date and client name. The
            // formatted total and then forma follow the lines.
            new Principal.VisualizaRelatorio(new RelatorioGridSemLinhas("Devolução Nº " + pCodigo, dev["dev_data_DT"] + " - Cliente: " + dev["cli_nome_VC"],
                Relatorio_Pagina.Rel_Pagina_Nao_Fiscal, colunas, ref linhas, "Total: " + Convert.ToDouble(dev["dev_totaldevolucao_DB"]).ToString("C"), forma, 8, false, false)).Show();
        }
    }
}
