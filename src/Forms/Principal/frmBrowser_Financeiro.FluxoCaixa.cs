/*
 * Handles actions on the finance browser's three tabs: receivables, payables and cash flow.
 * Switching tabs sets the "receive only" and "pay only" filter boxes and then calls
 * btAtualizar_Click, or, for the cash-flow tab, CarregarFluxoDeCaixa. CarregarFluxoDeCaixa asks
 * FluxoCaixaParcelas for rows in the emission date range for the chosen bank, refills
 * GridFluxoCaixa and totals entries and exits into three boxes that reject typing. The edit button
 * opens the customer, vendor or supplier form for the selected title, after a permission check.
 * Deleting a transfer runs begin, delete and confirm on FluxoCaixaParcelas, cancels on any
 * exception, then reloads the cash flow.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ConexaoDB;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Net.Mail;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Principal
{
    public partial class frmBrowser_Financeiro : Form
    {
                 
        //     #############################             BOTÃO CONSULTAR               ##################################

        

        private void btConsultarCliente_Click(object sender, EventArgs e)
        {
              // Any exception in this handler, such as no current row or a non-numeric code, ends
              // it with an error message.
              try
              {
                  // The grid used depends on the active tab: receivables use GridReceita and
                  // payables use GridDespesas. On any other tab nothing happens.
                  if (tabPrincipal.SelectedTab == tabReceitas)
                  {
                      // With no selected cells the handler warns and stops before reading
                      // CurrentRow.
                      if (GridReceita.SelectedCells.Count == 0)
                      {
                          MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          return;
                      }                                            
                      // The TipoPessoa text picks the form to open. A value other than "Cliente",
                      // "Vendedor" or "Fornecedor" opens nothing. A null CurrentRow or cell value
                      // throws and is reported by the catch below.
                      if (GridReceita.CurrentRow.Cells["TipoPessoa"].Value.ToString() == "Cliente")
                      {
                          // A false result from VerificaPermissao for CLIENTE/ALTERAR ends the
                          // handler without creating or showing the form.
                          if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("CLIENTE", "ALTERAR", true) == false)
                          {
                              return;
                          }
                          CadastroCliente ao = new CadastroCliente();

                          if (GridReceita.SelectedCells.Count == 0)
                          {
                              MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }
                          // The record code is read from column position 9, not by column name, so
                          // reordering grid columns changes what is opened. A non-numeric value
                          // throws in Int32.Parse. The form opens in edit mode and modeless, so
                          // the handler returns at once.
                          ao.Codigo = Int32.Parse(GridReceita.CurrentRow.Cells[9].Value.ToString());
                          ao.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                          ao.Show();
                      }
                      else if (GridReceita.CurrentRow.Cells["TipoPessoa"].Value.ToString() == "Vendedor")
                      {
                          // Here the vendor form is created before the permission check. A denied
                          // check simply leaves it unshown.
                          CadastroVendedor ao = new CadastroVendedor();
                          if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("VENDEDOR", "ALTERAR", true) == false)
                          {
                              return;
                          }
                          if (GridReceita.SelectedCells.Count == 0)
                          {
                              MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }

                          ao.Codigo = Int32.Parse(GridReceita.CurrentRow.Cells[9].Value.ToString());
                          ao.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                          // ShowDialog makes the vendor form modal, so this handler waits until it
                          // closes. The customer and supplier forms use Show and are modeless.
                          ao.ShowDialog();
                      }
                      else if (GridReceita.CurrentRow.Cells["TipoPessoa"].Value.ToString() == "Fornecedor")
                      {

                          // Same pattern for suppliers: FORNECEDOR/ALTERAR permission, code from
                          // column 9, edit mode, modeless.
                          CadastroFornecedor ap = new CadastroFornecedor();
                          if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FORNECEDOR", "ALTERAR", true) == false)
                          {
                              return;
                          }
                          if (GridReceita.SelectedCells.Count == 0)
                          {
                              MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }

                          ap.Codigo = Int32.Parse(GridReceita.CurrentRow.Cells[9].Value.ToString());
                          ap.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                          ap.Show();
                      }
                  }
                  else if (tabPrincipal.SelectedTab == tabDespesas)
                  {
                      // The payables branch mirrors the receivables branch on GridDespesas, with
                      // the same permission names, column 9 code and modal/modeless choices.
                      if (GridDespesas.SelectedCells.Count == 0)
                      {
                          MessageBox.Show("Nenhum registro selecionado.", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                          return;
                      }
                      if (GridDespesas.CurrentRow.Cells["TipoPessoa"].Value.ToString() == "Cliente")
                      {
                          if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("CLIENTE", "ALTERAR", true) == false)
                          {
                              return;
                          }
                          CadastroCliente ao = new CadastroCliente();

                          if (GridDespesas.SelectedCells.Count == 0)
                          {
                              MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }
                          ao.Codigo = Int32.Parse(GridDespesas.CurrentRow.Cells[9].Value.ToString());
                          ao.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                          ao.Show();
                      }
                      else if (GridDespesas.CurrentRow.Cells["TipoPessoa"].Value.ToString() == "Vendedor")
                      {
                          CadastroVendedor ao = new CadastroVendedor();
                          if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("VENDEDOR", "ALTERAR", true) == false)
                          {
                              return;
                          }
                          if (GridDespesas.SelectedCells.Count == 0)
                          {
                              MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }

                          ao.Codigo = Int32.Parse(GridDespesas.CurrentRow.Cells[9].Value.ToString());
                          ao.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                          ao.ShowDialog();
                      }
                      else if (GridDespesas.CurrentRow.Cells["TipoPessoa"].Value.ToString() == "Fornecedor")
                      {

                          CadastroFornecedor ap = new CadastroFornecedor();
                          if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("FORNECEDOR", "ALTERAR", true) == false)
                          {
                              return;
                          }
                          if (GridDespesas.SelectedCells.Count == 0)
                          {
                              MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              return;
                          }

                          ap.Codigo = Int32.Parse(GridDespesas.CurrentRow.Cells[9].Value.ToString());
                          ap.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                          ap.Show();
                      }
                  }
              }
              catch (Exception ex)
              {
                  MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
        }
        
              
        private void txtTotalBaixadoPagar_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only clicks in column 3, the selection checkbox column, matter. EndEdit commits the
        /// checkbox's pending value first, so SomarTitulosSelecionados sums the new checked state
        /// rather than the one before the click.
        /// </summary>
        private void GridDespesas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (tabPrincipal.SelectedTab == tabDespesas)
            {
                if (e.ColumnIndex == GridDespesas.Columns[3].Index)
                {
                    GridDespesas.EndEdit();
                    this.SomarTitulosSelecionados();
                }
            }
        }

        /// <summary>
        /// Every row's column 3 is set to the master checkbox state. Totals are recomputed once
        /// after the loop, not per row.
        /// </summary>
        private void chkMarcarTodosDespesas_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow l_linha in GridDespesas.Rows)
            {
                l_linha.Cells[3].Value = chkMarcarTodosDespesas.Checked;                                
            }
            this.SomarTitulosSelecionados();                
        }

        
        /// <summary>
        /// The two filter boxes are set as opposites before btAtualizar_Click runs, so the refresh
        /// loads either receivables or payables for the tab just opened. The cash-flow tab loads
        /// through its own method instead.
        /// </summary>
        private void tabPrincipal_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabPrincipal.SelectedTab == tabReceitas)
            {
                chkSomenteReceber.Checked = true;
                chkSomentePagar.Checked = false;
                btAtualizar_Click(sender, e);
            }
            else if (tabPrincipal.SelectedTab == tabDespesas)
            {
                chkSomenteReceber.Checked = false;
                chkSomentePagar.Checked = true;
                btAtualizar_Click(sender, e);
            }
            else if (tabPrincipal.SelectedTab == tabFluxoCaixa)
            {
                this.CarregarFluxoDeCaixa();
            }
        }

        /// <summary>
        /// Fills GridFluxoCaixa from the data layer and writes entry, exit and balance totals. Any
        /// exception ends the load with an error message, and rows added before it stay in the
        /// grid.
        /// </summary>
        private void CarregarFluxoDeCaixa()
        {
            try
            {
                // The saldo variable is never read. The shown balance is computed from entradas
                // and saidas.
                double entradas = 0;
                double saidas = 0;
                double saldo = 0;

                // With no bank chosen the method returns before touching the grid, so earlier rows
                // and totals stay visible.
                if (cmbFiltrarBancoFluxo.Text == "") return;
                BrasaTec.AcessoADados.FluxoCaixaParcelas l_fluxo = new BrasaTec.AcessoADados.FluxoCaixaParcelas();
                DataTable l_tabela = null;
                // The bank combo's Value is parsed as the bank code, and the dates come from the
                // emission range pickers. l_tabela is filled through the ref parameter.
                l_fluxo.RetornarFluxoDeCaixaComFiltros(ref l_tabela, this.DtDaEmissao.Value, dtAteEmissao.Value, Int32.Parse(cmbFiltrarBancoFluxo.Value.ToString()));
                // Clearing first keeps repeated loads from stacking duplicate rows.
                GridFluxoCaixa.Rows.Clear();
                foreach (DataRow l_linha in l_tabela.Rows)
                {
                    // The first cell is "1" when the row's entry is above zero, else "0". The
                    // description fills two columns. The per-row balance comes from flp_saldo_DB
                    // as stored, not from a running sum here.
                    GridFluxoCaixa.Rows.Add(new object[]{Double.Parse(l_linha["flp_entrada_DB"].ToString()) > 0 ? "1" : "0",
                            l_linha["flp_data_DT"].ToString(),
                            l_linha["flp_descricao_VC"].ToString(),
                            l_linha["flp_descricao_VC"].ToString(),
                            Double.Parse(l_linha["flp_entrada_DB"].ToString()),
                            Double.Parse(l_linha["flp_saida_DB"].ToString()),
                            Double.Parse(l_linha["flp_saldo_DB"].ToString()),
                            l_linha["flp_usuario_VC"].ToString(),
                            l_linha["flp_codigo_IN"].ToString(),
                            l_linha["flp_banco_IN"].ToString(),
                            l_linha["flp_empresa_IN"].ToString()
                        });

                     // Each row's entry and exit are added to the totals. For example, rows with
                     // entry 100/exit 0 and entry 0/exit 40 give entradas 100 and saidas 40, so
                     // the balance box shows 60.
                     entradas += Double.Parse(l_linha["flp_entrada_DB"].ToString());
                     saidas += Double.Parse(l_linha["flp_saida_DB"].ToString());
                }
                    // Format "C" uses the current culture's currency symbol and decimals.
                    txtSaldo.Text = (entradas - saidas).ToString("C");
                    txtSaidas.Text = (saidas).ToString("C");
                    txtEntradas.Text = (entradas).ToString("C");
             }catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Erro ao carregar fluxo de caixa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replacing the typed character with (char)0 discards the keystroke, so these total boxes
        /// cannot be typed into.
        /// </summary>
        private void txtSaidas_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char) 0;
        }

        private void txtEntradas_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        private void txtEntradas_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtSaldo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }
               
    

        /// <summary>
        /// Opens the transfer form modeless. The cash-flow grid is not reloaded here.
        /// </summary>
        private void btTransferencia_Click(object sender, EventArgs e)
        {
            Forms.Financeiro.TransferenciaCaixa l_t = new Forms.Financeiro.TransferenciaCaixa();
            l_t.Show();
        }

        private void cmbBuscarTituloPor_AfterCloseUp(object sender, EventArgs e)
        {
            // The search label mirrors the field chosen in the dropdown.
            lblBuscarPor.Text = cmbBuscarTituloPor.Text;
        }

        private void txtBuscarPor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the search box runs the same refresh as the update button.
            if (e.KeyChar == (char)Keys.Enter)
            {
                btAtualizar_Click(sender, e);
            }
        }

        private void cmbFiltrarBancoFluxo_AfterCloseUp(object sender, EventArgs e)
        {
            try
            {
                // Closing the bank list on a bank refreshes through btAtualizar_Click. Any exception
                // from it is ignored.
                btAtualizar_Click(sender, e);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only cash-flow rows whose Histórico reads "Transferência" can be deleted, and only after
        /// a Yes answer.
        /// </summary>
        private void btExcluirTransferencia_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridFluxoCaixa.CurrentRow.Cells["Histórico"].Value.ToString() == "Transferência")
                {
                    DialogResult l_r = MessageBox.Show(" Tem certeza que deseja excluir a movimentação de Transferência?", "Excluir Fluxo de Caixa", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (l_r == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Begin, delete and confirm run in this order, each on a newly created
                        // FluxoCaixaParcelas instance.
                        new BrasaTec.AcessoADados.FluxoCaixaParcelas().IniciarTransacao();
                        // The entry is identified by its parsed Data Hora timestamp plus the
                        // Código, Banco and Empresa values of the current row. A parse failure
                        // throws before any deletion.
                        new BrasaTec.AcessoADados.FluxoCaixaParcelas().Excluir(DateTime.Parse(GridFluxoCaixa.CurrentRow.Cells["Data Hora"].Value.ToString()), Int32.Parse(GridFluxoCaixa.CurrentRow.Cells["Código"].Value.ToString()), Int32.Parse(GridFluxoCaixa.CurrentRow.Cells["Banco"].Value.ToString()), Int32.Parse(GridFluxoCaixa.CurrentRow.Cells["Empresa"].Value.ToString()));
                        new BrasaTec.AcessoADados.FluxoCaixaParcelas().ConfirmarTransacao();
                    }
                }
                else
                {
                    MessageBox.Show("Só é possível excluir transferências.", "Excluir", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including ones raised before IniciarTransacao ran, calls
                // CancelarTransacao before the error message is shown.
                new BrasaTec.AcessoADados.FluxoCaixaParcelas().CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro ao excluir fluxo de caixa", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The reload runs after every outcome: deletion, a No answer, a non-transfer row or an
            // error.
            this.CarregarFluxoDeCaixa();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, and the base form is
            // disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
    }
}
