/*
 * Two steps of the quick-sale form that work on its product grid, GridProdutos, and read the
 * warehouse from cmbArmazemNovo. Preencher_DT_Registros groups the rows whose product is tracked
 * by registration number but still has no number, by SKU, into _DTProduto. It then opens the
 * EntradaNumeroRegistro dialog and writes the numbers it returns into the empty "Nº Série" cells.
 * LancaEstoqueDeProdutosSemEstoqueQuantidadeVendida compares each grid line with the warehouse
 * balance for its product, colour and size, less what earlier lines already take, and records a
 * stock entry for any shortfall. Both methods show any exception's message and return false.
 */
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Estoque;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.VendaRapida
{
    public partial class Venda_Rapida : Form
    {
        /// <summary>
        /// Returns true when no row needs a registration number or when the user confirms the
        /// dialog, and false when the dialog closes unconfirmed or any step throws.
        /// </summary>
        private bool Preencher_DT_Registros()
        {
            try
            {
                Cria_DT_Produto();
                // _DTProduto is emptied on each call, so groups from an earlier attempt do not
                // carry over.
                _DTProduto.Rows.Clear();

                bool bControla_Registros = false;
                bool bJaExisteCadastro = false;

                foreach (DataGridViewRow Linha in GridProdutos.Rows)
                {
                    // Every grid row goes into _DTProdutoGrid with its product code, SKU and
                    // current serial number, whether or not it is tracked, and that table is
                    // handed to the dialog below.
                    _DTProdutoGrid.Rows.Add(Convert.ToInt32(Linha.Cells["Codigoproduto"].Value.ToString()), Convert.ToInt32(Linha.Cells["sku"].Value.ToString()), Linha.Cells["Nº Série"].Value.ToString());
                }

                foreach (DataGridViewRow Linha in GridProdutos.Rows)
                {
                    // Only rows flagged "1" in controlanumeroregistro and with an empty "Nº Série"
                    // take part, so rows that already carry a number are left alone.
                    if (Linha.Cells["controlanumeroregistro"].Value.ToString() == "1")
                    {
                        if (Linha.Cells["Nº Série"].Value.ToString() == "")
                        {
                            bControla_Registros = true;
                            bJaExisteCadastro = false;
                            // A linear scan of the groups gathered so far decides whether this SKU
                            // already has one.
                            foreach (DataRow row in _DTProduto.Rows)
                            {
                                if (row["sku"].ToString() == Linha.Cells["sku"].Value.ToString())
                                {
                                    bJaExisteCadastro = true;
                                    break;
                                }
                            }

                            // The first row of a SKU creates its group with that row's "Qtd."; the
                            // values are positional, so they must follow the column order of
                            // _DTProduto.
                            if (bJaExisteCadastro)
                            {
                                // Each later row of the same SKU adds 1 to the group's Qtd, not
                                // its own "Qtd."; three such rows of SKU 10 with quantity 1 each
                                // give Qtd 3.
                                foreach (DataRow row in _DTProduto.Rows)
                                {
                                    if (row["sku"].ToString() == Linha.Cells["sku"].Value.ToString())
                                        row["Qtd"] = Convert.ToInt32(row["Qtd"].ToString()) + 1;
                                }
                            }
                            else
                                _DTProduto.Rows.Add(Convert.ToInt32(Linha.Cells["Codigoproduto"].Value.ToString()), Linha.Cells["Ref."].Value.ToString(), Convert.ToInt32(Linha.Cells["sku"].Value.ToString()), Convert.ToDouble(Linha.Cells["Qtd."].Value.ToString()), Linha.Cells["Descrição Produto"].Value.ToString(), Linha.Cells["Item"].Value.ToString());
                        }
                    }
                }

                if (bControla_Registros)
                {
                    // The dialog gets the warehouse, the flag BuscarNumeroRegistro, the full grid
                    // table and the grouped table of SKUs that need numbers.
                    EntradaNumeroRegistro EntradaTipoRegistro = new EntradaNumeroRegistro();
                    EntradaTipoRegistro.Armazem = Convert.ToInt32(cmbArmazemNovo.Value.ToString());
                    EntradaTipoRegistro.BuscarNumeroRegistro = true;
                    EntradaTipoRegistro.DTProdutosGrid = this._DTProdutoGrid;
                    EntradaTipoRegistro.DTProdutos = this._DTProduto;

                    // ShowDialog blocks until the dialog closes, and Confirmou then decides
                    // whether its DTRegistros is used; both branches dispose the dialog after
                    // reading it.
                    EntradaTipoRegistro.ShowDialog();

                    if (EntradaTipoRegistro.Confirmou)
                    {
                        _DTRegistros = EntradaTipoRegistro.DTRegistros;
                        EntradaTipoRegistro.Dispose();

                        foreach (DataRow Linha in _DTRegistros.Rows)
                        {
                            foreach (DataGridViewRow Linha2 in GridProdutos.Rows)
                            {
                                // Each returned registration goes to the first grid row with the
                                // same SKU whose serial is still empty, and the break stops after
                                // one assignment. Because that cell is now filled, the next
                                // registration of the same SKU lands on the next empty row: two
                                // rows of SKU 10 and registrations A and B end as A and B in grid
                                // order. A registration with no empty row left for its SKU is not
                                // placed anywhere.
                                if (Linha["Sku"].ToString() == Linha2.Cells["Sku"].Value.ToString())
                                {
                                    if (Linha2.Cells["Nº Série"].Value.ToString() == "")
                                    {
                                        Linha2.Cells["Nº Série"].Value = Linha["Nº Registro"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                        return true;
                    }
                    else
                    {
                        EntradaTipoRegistro.Dispose();
                        return false;
                    }
                }
                else
                    return true;
            }
            catch (Exception Erro)
            {
                // Any exception here, such as a null cell value, shows its message and ends in false.
                MessageBox.Show(Erro.Message);
                return false;
            }
        }

        /*
         * Lançar Entrada Em Estoque Com A Quantidade De Peças Vendidas, Para Não Existirem Peças 
           Vendidas Sem Estoque
         */
        private bool LancaEstoqueDeProdutosSemEstoqueQuantidadeVendida()
        {
            try
            {
                // Lines are visited in grid order, and each line's shortfall is worked out and
                // recorded before the next line is read.
                foreach (DataGridViewRow Linha in GridProdutos.Rows)
                {
                    double dDiferenca = 0;
                    double dQuantidadeDisponivel = 0;
                    double dQuantidadeEnviar = Convert.ToDouble(Linha.Cells["Qtd."].Value.ToString());
                    // The balance is queried again for every line, by product, colour, size and
                    // the selected warehouse.
                    dQuantidadeDisponivel = new AcessoADados.Estoque().RetornarSaldoDisponivelEstoquePorProdutoCorTamanho_Novo(Convert.ToInt32(Linha.Cells["codigoproduto"].Value.ToString()),
                                                                                                                  Convert.ToInt32(Linha.Cells["codigocor"].Value.ToString()),
                                                                                                                  Convert.ToInt32(Linha.Cells["codigotamanho"].Value.ToString()),
                                                                                                                  Convert.ToInt32(cmbArmazemNovo.Value.ToString()));

                    // Earlier lines of the same product, colour and size consume part of the balance.
                    foreach (DataGridViewRow LinhaAnterior in GridProdutos.Rows)
                    {
                        // The scan stops at the current line and relies on Rows enumerating in
                        // index order, so only lines above it are subtracted.
                        if (LinhaAnterior.Index >= Linha.Index)
                            break;
                        if (LinhaAnterior.Cells["codigoproduto"].Value.ToString() == Linha.Cells["codigoproduto"].Value.ToString() &&
                            LinhaAnterior.Cells["codigocor"].Value.ToString() == Linha.Cells["codigocor"].Value.ToString() &&
                            LinhaAnterior.Cells["codigotamanho"].Value.ToString() == Linha.Cells["codigotamanho"].Value.ToString())
                            dQuantidadeDisponivel -= Convert.ToDouble(LinhaAnterior.Cells["Qtd."].Value.ToString());
                    }

                    // Example: a balance of 5, an earlier line of 3 and this line of 4 leave 2
                    // available, so an entry of 2 is recorded; with no earlier line nothing is
                    // recorded, since 4 does not exceed 5.
                    if (dQuantidadeEnviar > dQuantidadeDisponivel)
                    {
                        dDiferenca = dQuantidadeEnviar - dQuantidadeDisponivel;
                        
                        if (dDiferenca > 0)
                        {
                            // The observation carries the sale code, so each entry can be traced
                            // back to this sale.
                            string Obs = "Entrada de Produtos Sem Estoque Nº Venda: " + _pCodigoVenda.ToString();

                            // Tracked rows pass their SKU and "Nº Série", which
                            // Preencher_DT_Registros fills for rows that were left empty.
                            if (Linha.Cells["controlanumeroregistro"].Value.ToString() == "1")
                            {
                                new AcessoADados.Estoque().IncluirMovimentacaoEstoque(Convert.ToInt32(Linha.Cells["codigoproduto"].Value.ToString()),
                                                                         0,
                                                                         Convert.ToInt32(Linha.Cells["codigotamanho"].Value.ToString()),
                                                                         Convert.ToInt32(Linha.Cells["codigocor"].Value.ToString()),
                                                                         Convert.ToInt32(cmbArmazemNovo.Value.ToString()),
                                                                         0d,
                                                                         dDiferenca,
                                                                         Obs,
                                                                         0d,
                                                                         false,
                                                                         0,
                                                                         false,
                                                                         Convert.ToInt32(Linha.Cells["Sku"].Value.ToString()),
                                                                         Linha.Cells["Nº Série"].Value.ToString());
                            }
                            else
                            {
                                // Rows without registration control pass 0 and an empty string
                                // where the tracked call passes SKU and serial.
                                new AcessoADados.Estoque().IncluirMovimentacaoEstoque(Convert.ToInt32(Linha.Cells["codigoproduto"].Value.ToString()),
                                                                         0,
                                                                         Convert.ToInt32(Linha.Cells["codigotamanho"].Value.ToString()),
                                                                         Convert.ToInt32(Linha.Cells["codigocor"].Value.ToString()),
                                                                         Convert.ToInt32(cmbArmazemNovo.Value.ToString()),
                                                                         0d,
                                                                         dDiferenca,
                                                                         Obs,
                                                                         0d,
                                                                         false,
                                                                         0,
                                                                         false,
                                                                         0,
                                                                         "");
                            }
                        }
                    }
                }
                // An exception partway through leaves the entries already recorded for earlier
                // lines in place, because nothing in this method undoes them.
                return true;
            }
            catch(Exception Erro)
            {
                MessageBox.Show(Erro.Message);
                return false;
            }
        }
    }
}
