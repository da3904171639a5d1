using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    /// <summary>
    /// Records a stock entry, exit, definition (the balance becomes the quantity typed) or transfer
    /// between warehouses for one SKU of product CodigoProduto, as Acao says.
    /// </summary>
    public class Ajuste_Estoque : Form
    {
        AcessoADados.Estoque _Estoque = new AcessoADados.Estoque();
        ComboBox cmbSku, cmbArmazem, cmbArmazemDestino;
        TextBox txtQuantidade, txtObservacao;
        Label lblSaldo;

        public int Armazem { get; set; } = 1;
        public bool MovimentarProduto { get; set; }
        public int CodigoProduto { get; set; }
        public Util_Ambiente.Enu_AcaoForm Acao { get; set; }

        public Ajuste_Estoque()
        {
            MontarTela.JanelaDeCadastro(this, btSalvar_Click);
            ClientSize = new Size(520, 250);
            cmbSku = Combo("SKU", 7, 45, 500);
            cmbArmazem = Combo("Armazém", 7, 90, 240);
            cmbArmazemDestino = Combo("Armazém Destino", 260, 90, 247);
            txtQuantidade = MontarTela.Campo(this, "Quantidade", 7, 135, 120);
            txtObservacao = MontarTela.Campo(this, "Observação", 140, 135, 367);
            lblSaldo = new Label { Location = new Point(7, 185), AutoSize = true };
            Controls.Add(lblSaldo);
            Load += Ajuste_Estoque_Load;
        }

        private ComboBox Combo(string pRotulo, int pX, int pY, int pLargura)
        {
            Controls.Add(new Label { Text = pRotulo, Location = new Point(pX, pY), AutoSize = true });
            ComboBox cmb = new ComboBox { Location = new Point(pX, pY + 16), Width = pLargura, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(cmb);
            return cmb;
        }

        private void Ajuste_Estoque_Load(object sender, EventArgs e)
        {
            switch (Acao)
            {
                case Util_Ambiente.Enu_AcaoForm.Acao_Saida_Estoque: Text = "Saída de Estoque"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_Definir_Estoque: Text = "Definir Estoque"; break;
                case Util_Ambiente.Enu_AcaoForm.Acao_TransferenciaDeEstoque: Text = "Transferência de Estoque"; break;
                default: Text = "Entrada de Estoque"; break;
            }
            DataTable skus = new DataTable();
            new AcessoADados.ProdutoCorTamanho().RetornarSkusPorProduto(CodigoProduto, ref skus);
            skus.Columns.Add("Texto", typeof(string), "pct_descricaosku_VC + ' (' + cor_descricao_VC + ' ' + tam_descricao_VC + ')'");
            cmbSku.ValueMember = "pct_codigo_IN";
            cmbSku.DisplayMember = "Texto";
            cmbSku.DataSource = skus;
            foreach (ComboBox cmb in new[] { cmbArmazem, cmbArmazemDestino })
            {
                DataTable armazens = new DataTable();
                new AcessoADados.Armazem().RetornarTodosArmazens(ref armazens);
                cmb.ValueMember = "arm_codigo_IN";
                cmb.DisplayMember = "arm_descricao_VC";
                cmb.DataSource = armazens;
            }
            cmbArmazem.SelectedValue = Armazem;
            cmbArmazemDestino.Enabled = Acao == Util_Ambiente.Enu_AcaoForm.Acao_TransferenciaDeEstoque;
            cmbSku.SelectedIndexChanged += (s, a) => MostrarSaldo();
            cmbArmazem.SelectedIndexChanged += (s, a) => MostrarSaldo();
            MostrarSaldo();
        }

        private void MostrarSaldo()
        {
            if (cmbSku.SelectedValue is int && cmbArmazem.SelectedValue is int)
                lblSaldo.Text = "Saldo atual: " + _Estoque.RetornarSaldo((int)cmbSku.SelectedValue, (int)cmbArmazem.SelectedValue);
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            double quantidade;
            if (cmbSku.SelectedValue == null || !double.TryParse(txtQuantidade.Text, out quantidade) || quantidade < 0)
            {
                MessageBox.Show("Informe o SKU e a quantidade.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int sku = Convert.ToInt32(cmbSku.SelectedValue), armazem = Convert.ToInt32(cmbArmazem.SelectedValue);
            string usuario = dllConexao.Ambiente.ObterInstancia().LoginUsuario;
            try
            {
                _Estoque.IniciarTransacao();
                if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_Definir_Estoque)
                {
                    double diferenca = quantidade - _Estoque.RetornarSaldo(sku, armazem);
                    _Estoque.Movimentar(CodigoProduto, sku, armazem, diferenca >= 0 ? "E" : "S", Math.Abs(diferenca), usuario, txtObservacao.Text);
                }
                else if (Acao == Util_Ambiente.Enu_AcaoForm.Acao_TransferenciaDeEstoque)
                {
                    _Estoque.Movimentar(CodigoProduto, sku, armazem, "S", quantidade, usuario, txtObservacao.Text);
                    _Estoque.Movimentar(CodigoProduto, sku, Convert.ToInt32(cmbArmazemDestino.SelectedValue), "E", quantidade, usuario, txtObservacao.Text);
                }
                else
                    _Estoque.Movimentar(CodigoProduto, sku, armazem, Acao == Util_Ambiente.Enu_AcaoForm.Acao_Saida_Estoque ? "S" : "E", quantidade, usuario, txtObservacao.Text);
                _Estoque.ConfirmarTransacao();
                MessageBox.Show("Estoque lançado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                _Estoque.CancelarTransacao();
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
