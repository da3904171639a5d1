using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using System.Dynamic;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec.Forms.Principal
{
    public partial class Browser_ManutencaoProduto : Form
    {
        /// <summary>
        /// Methodo para carregar a Imagem Do Produto
        /// </summary> 
        public void CarregaImagem()
        {
            try
            {
                if (!this.chkExibirDetalhes.Checked) { return; }

                string vImagem = "";
                string vUrlImagem = "";

                if (tabInfoSkus.SelectedTab == tabImagem)
                {
                    if (Grid.CurrentRow.Cells["Imagem"].Value.ToString() == "")
                        Grid.CurrentRow.Cells["Imagem"].Value = new AcessoADados.Estoque().RetornarImagemPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString()));
                    vUrlImagem = new AcessoADados.Estoque().RetornarurlImagemPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString())).Replace("|", "\\");
                    if (vUrlImagem != "")
                    {
                        Application.DoEvents();
                        CarregaURLSKU(vUrlImagem);
                        Application.DoEvents();
                        return;
                    }
                    else if (Grid.CurrentRow.Cells["Imagem"].Value.ToString() == "")
                    {
                        SemImagem();
                        Application.DoEvents();
                        return;
                    }
                    else
                    {
                        if (System.IO.File.Exists(Grid.CurrentRow.Cells["Imagem"].Value.ToString().Replace("|", "\\")))
                            vImagem = Grid.CurrentRow.Cells["Imagem"].Value.ToString();
                        else
                        {
                            Application.DoEvents();
                            vImagem = new AcessoADados.Estoque().RetornarurlImagemPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString())).Replace("|", "\\");
                        }

                    }
                }

                string vImagem2 = vImagem;
                vImagem = vImagem.Replace("|", "\\");


                if (System.IO.File.Exists(vImagem))
                {
                    if (vImagem != "")
                    {
                        Application.DoEvents();
                        using (System.IO.FileStream fs = new System.IO.FileStream(vImagem, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                        using (Image vImagemArquivo = Image.FromStream(fs))
                        {
                            pctImagem.Height = 165;
                            pctImagem.Width = 229;
                            pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                            pctImagem.Image = new Bitmap(vImagemArquivo);
                            fs.Close();
                        }
                        Application.DoEvents();
                    }
                }
                else
                {
                    Application.DoEvents();
                    CarregaURLSKU(vImagem);
                    Application.DoEvents();
                }

            }
            catch (Exception ex)
            {
                SemImagem();
            }
        }
        private void OcultarCarregandoImagem(object sender, AsyncCompletedEventArgs e)
        {
            this.lblcarregandoimagem.Visible = false;
        }
        private bool CarregaURLSKU(string pURL)
        {
            try
            {


                if (pURL != "")
                {
                    this.lblcarregandoimagem.Visible = true;
                    Application.DoEvents();
                    pctImagem.Height = 165;
                    pctImagem.Width = 229;
                    pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                    pctImagem.LoadCompleted -= OcultarCarregandoImagem;
                    pctImagem.LoadCompleted += OcultarCarregandoImagem;
                    pctImagem.LoadAsync(pURL);
                    return true;
                }
                else
                {
                    SemImagem();
                    return true;
                }

            }
            catch (Exception e)
            {
                SemImagem();
                return false;
            }
        }
        private void SemImagem()
        {
            try
            {
                System.IO.FileStream fs = new System.IO.FileStream(@"C:\Torvelia\Relatorios\semimagemvendabalcao.jpg", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                pctImagem.Height = 167;
                pctImagem.Width = 229;
                pctImagem.SizeMode = PictureBoxSizeMode.StretchImage;
                pctImagem.Image = Image.FromStream(fs);
                fs.Close();

            }
            catch
            {
            }
        }

        private void chkExibirImagem_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkExibirImagem_Click(object sender, EventArgs e)
        {
            if (this.chkExibirDetalhes.Checked)
            {
                DialogResult dr = MessageBox.Show("Deseja que essa opção permaneça marcada?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes) { new AcessoADados.Global().AlterarParametro(1710, "1", 1); }
                else { new AcessoADados.Global().AlterarParametro(1710, "2", 1); }
                CarregaTabInfomacaoProduto();
            }
            else
            {
                DialogResult dr = MessageBox.Show("Deseja que essa opção permaneça desmarcada?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes) { new AcessoADados.Global().AlterarParametro(1710, "2", 1); }
                CarregaTabInfomacaoProduto();
            }

        }

        private void Grid_Click(object sender, EventArgs e)
        {

        }

        private void Grid_ColumnHeaderCellChanged(object sender, DataGridViewColumnEventArgs e)
        {

        }

        private void chkFiltrarNomeProduto_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkFiltrarNomeProduto.Checked)
            {
                cmbProduto.Enabled = true;
                Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                new Forms.Utils.UtilForms().PreencherComboProduto(ref cmbProduto, false);
                this.Cursor = Cursors.Default;
            }
            else
            {
                _CodigoProduto = 0;
                cmbProduto.Text = "";
                cmbProduto.Enabled = false;
            }
        }

        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void bkgCarregaDetalhes_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CarregaTabInfomacaoProduto();
        }

        private void pctImagem_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string vImagem = "";
                vImagem = new BrasaTec.AcessoADados.Estoque().RetornarurlImagemPorProduto(int.Parse(Grid.CurrentRow.Cells["Código"].Value.ToString())).Replace("|", "\\");
                if (vImagem == "") vImagem = Grid.CurrentRow.Cells["Imagem"].Value.ToString().Replace("|", "//");
                if (vImagem != "") System.Diagnostics.Process.Start("xdg-open", "\"" + vImagem + "\"");
            }
            catch
            {
            }
        }
        private void btMontarKit_Click(object sender, EventArgs e)
        {
            try
            {
                if (Grid.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                int vIDProdutoEcommerce = new BrasaTec.AcessoADados.Produto().RetornaIDEcommercePorProCodigo(Convert.ToInt32(Grid.CurrentRow.Cells["Código"].Value.ToString()));
                Forms.Produto.MontaKitProduto Form_MontaKitProduto = new Forms.Produto.MontaKitProduto();
                Form_MontaKitProduto.CodProduto = vIDProdutoEcommerce;
                //Verificar se é Kit
                if (new BrasaTec.AcessoADados.Produto().RetornaCodigoSkuKit(vIDProdutoEcommerce) == 0)
                {
                    MessageBox.Show("O Produto Selecionado Não é Um Kit.",this.Text, 
                        System.Windows.Forms.MessageBoxButtons.OK, 
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
                Form_MontaKitProduto.CodSku = new BrasaTec.AcessoADados.Produto().RetornaCodigoSkuKit(vIDProdutoEcommerce);
                Form_MontaKitProduto.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void Browser_ManutencaoProduto_Activated(object sender, EventArgs e)
        {
            if (!_EntrouActivated)
            {
                //cria o grid para mostrar as informações do sku ou produtos
                CriarGrid();

                new AcessoADados.Armazem().RetornarTodosArmazens(ref _DTArmazem);
                _PossuiVariosArmazens = new AcessoADados.Armazem().PossuiVariosEstoques();
                CriarGridEstoque();
                if (new AcessoADados.Global().RetornarValorPorCodigo(8) == "1") { _TrabalhaComTabelaDePreco = true; }
                else { _TrabalhaComTabelaDePreco = false; }

                if (new AcessoADados.Global().RetornarValorPorCodigo(1710) == "1") { this.chkExibirDetalhes.Checked = true; }
                else { this.chkExibirDetalhes.Checked = false; }

                _EntrouActivated = true;

            }
        }

        private void txtLimiteRegistros_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && e.KeyChar != (char)44 && e.KeyChar != (char)46 && (e.KeyChar != (char)13 && e.KeyChar != (char)8))
            {
                e.KeyChar = (char)0;
            }

            else
            {
                if (e.KeyChar == (char)46 || e.KeyChar == (char)44)
                {
                    if (!txtLimiteRegistros.Text.Contains(','))
                    {
                        e.KeyChar = (char)44;
                    }
                    else
                    {
                        e.KeyChar = (char)0;
                    }
                }
            }
        }

        private void txtRegistrosListados_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0;
        }

        private void txtLimiteRegistros_Validated(object sender, EventArgs e)
        {
            if (txtLimiteRegistros.Text == "") txtLimiteRegistros.Text = "500";
        }

        private void cmbBucarPor_AfterDropDown(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
