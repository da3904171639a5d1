using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Data.SqlClient;
using BrasaTec.AcessoADados;
using BrasaTec.Util;
using BrasaTec.Forms.Utils;
using BrasaTec.Forms.CaputarImagem;

namespace BrasaTec
{
    public partial class CadastroCliente : Form
    {

        /// <summary>
        /// Copies the current grid row into the edit fields by column index. Indexes 1 to 9 must
        /// follow the object array built in AdicionarEnderecoGrid: 1 to 8 are the text fields and 9
        /// is the address code, which must parse as an int.
        /// </summary>
        private void CarregarEnderecoParaTXT()
        {
            
            // An empty grid returns here, because every line below reads CurrentRow.
            if (GridEndereco.Rows.Count == 0)
                return;

            txtLogradouro.Text = GridEndereco.CurrentRow.Cells[1].Value.ToString();
            txtNumero.Text = GridEndereco.CurrentRow.Cells[2].Value.ToString();
            txtComplemento.Text = GridEndereco.CurrentRow.Cells[3].Value.ToString();
            txtBairro.Text = GridEndereco.CurrentRow.Cells[4].Value.ToString();
            cmbUF.Text = GridEndereco.CurrentRow.Cells[5].Value.ToString();
            cmbCidade.Text = GridEndereco.CurrentRow.Cells[6].Value.ToString();
            txtCEP.Text = GridEndereco.CurrentRow.Cells[7].Value.ToString();
            cmbPais.Text = GridEndereco.CurrentRow.Cells[8].Value.ToString();
            _intCodigoEndereco = int.Parse(GridEndereco.CurrentRow.Cells[9].Value.ToString());
        }

        private void cmbUF_SelectedValueChanged(object sender, EventArgs e)
        {
            
            if (cmbUF.Text == "") return;

            // Runs only for a positive UF key. The city text is cleared before the city list is
            // refilled for that UF, so a city from the previous UF cannot stay selected.
            if (int.Parse(cmbUF.SelectedValue.ToString()) > 0)
            {
                cmbCidade.Text = "";
                new UtilForms().PreencherComboCidade(ref cmbCidade, int.Parse(cmbUF.SelectedValue.ToString()));

            }
            
        }

        private void btAdicionar_Click(object sender, EventArgs e)
        {

            AdicionarEnderecoGrid();
         
        }

        private void AdicionarEnderecoGrid()
        {
            try
            {

                // Número and Complemento are optional. Every other address field must be filled
                // before anything else is checked.
                if (cmbCidade.Text == "" || txtLogradouro.Text == "" || txtBairro.Text == "" ||
                    cmbUF.Text == "" || txtCEP.Text == "" || cmbPais.Text == "")
                {

                    MessageBox.Show("É necessário informar os campos do endereço corretamente.", "Cadastro de Endereço",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A city combo whose Value equals its Text is taken as a city typed in rather than
                // picked from the list. The CEP lookup gets one try to resolve it before the
                // address is refused.
                if (cmbCidade.Value.ToString() == cmbCidade.Text)
                {

                    ValidarCEP();

                    if (cmbCidade.Value.ToString() == cmbCidade.Text)
                    {
                        MessageBox.Show("É necessário informar os campos do endereço corretamente. A Cidade não esta cadastrada.", "Cadastro de Endereço",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // A city value that is not numeric becomes 0, which leads to the "register city"
                // prompt below.
                try
                {

                    _CodigoCidade = int.Parse(cmbCidade.Value.ToString());

                }
                catch
                {

                    _CodigoCidade = 0;
                }

                if (_CodigoCidade == 0)
                {
                    DialogResult s = MessageBox.Show("Cidade não cadastrada. Deseja realizar o cadastro ?", this.Text, MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Question);

                    if (s == DialogResult.Yes)
                    {
                        AdicionarCidade();
                    }

                    // Returns whether or not the user registers the city. The address is not added
                    // in either case, so the user has to press add again.
                    return;
                }

                // Row layout is: 0 first, then the eight text fields, the address code (0 for an
                // address not yet stored), the city code, the UF key and "0".
                // CarregarEnderecoParaTXT and the "CodigoEndereco" lookups depend on this order.
                GridEndereco.Rows.Add(new object[] {0,txtLogradouro.Text,
                                                    txtNumero.Text,
                                                    txtComplemento.Text,
                                                    txtBairro.Text,
                                                    cmbUF.Text,
                                                    cmbCidade.Text,
                                                    txtCEP.Text,
                                                    cmbPais.Text,
                                                    _intCodigoEndereco==0?0:_intCodigoEndereco,
                                                    _CodigoCidade,cmbUF.SelectedValue.ToString(),
                                                    "0"});

                txtLogradouro.Text = "";
                txtNumero.Text = "";
                txtComplemento.Text = "";
                txtBairro.Text = "";
                txtCEP.Text = "";
                _CodigoCidade = 0;
                cmbCidade.Text = "";
                cmbPais.Text = "Brasil";
                // Resetting the address code to 0 makes the next added address count as a new one.
                // Edit mode sets it again before it re-adds a row.
                _intCodigoEndereco = 0;
                cmbUF.Text = "";
                cmbCidade.Text = "";

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
     
        private void btAlterarEndereco_Click(object sender, EventArgs e)
        {
            try
            {
                if (GridEndereco.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The button caption also serves as the mode flag. The leading spaces must match
                // the captions set on confirm and on entering edit mode exactly, or the form never
                // leaves edit mode.
                if (btAlterarEndereco.Text == "    Alterar")
                {

                    // The combos are refilled before the row is copied in, so the row's UF, city
                    // and country texts can match entries in the lists.
                    new UtilForms().PreencherComboCidade(ref cmbCidade, 0);
                    new UtilForms().PreencherComboNativoPais(ref cmbPais, false);
                    new UtilForms().PreencherComboUF(ref cmbUF, false);

                    CarregarEnderecoParaTXT();
                    _intCodigoEndereco = int.Parse(GridEndereco.CurrentRow.Cells["CodigoEndereco"].Value.ToString());
                    // The grid and the other address and save buttons stay locked during the edit,
                    // so CurrentRow still points to the row being edited when it is confirmed.
                    GridEndereco.Enabled = false;
                    btAdicionarEndereco.Enabled = false;
                    btAlterarEndereco.Text = "    Confirmar ";
                    btExcluirEndereco.Enabled = false;
                    btSalvar.Enabled = false;
                }
                else
                {

                    if (txtCEP.Text == "")
                    {
                        MessageBox.Show("Informe o CEP.", "Cadastro de Endereço",
                         MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }


                    if (txtLogradouro.Text == "" || txtBairro.Text == "" ||
                        cmbUF.Text == "" || txtCEP.Text == "" || cmbPais.Text == "")
                    {

                        MessageBox.Show("É necessário informar os campos do endereço corretamente.", "Cadastro de Endereço",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The result of ValidarCEP is not used. Whether the city resolved is judged
                    // only by the Value/Text comparison that follows.
                    ValidarCEP();

                    if (cmbCidade.Value.ToString() == cmbCidade.Text)
                    {

                        MessageBox.Show("É necessário informar os campos do endereço corretamente. A Cidade não esta cadastrada.", "Cadastro de Endereço",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // The code is read from the row before the row is re-added. The re-add below
                    // carries it into the new row, so the edited address keeps its stored
                    // identity. The old row goes only once the re-add took place; otherwise the
                    // edit stays open with the old row in the grid.
                    _intCodigoEndereco = int.Parse(GridEndereco.CurrentRow.Cells["CodigoEndereco"].Value.ToString());

                    DataGridViewRow linhaAlterada = GridEndereco.CurrentRow;
                    int intLinhas = GridEndereco.Rows.Count;
                    btAdicionar_Click(sender, e);
                    if (GridEndereco.Rows.Count == intLinhas) return;
                    GridEndereco.Rows.Remove(linhaAlterada);
                    GridEndereco.Enabled = true;
                    btAdicionarEndereco.Enabled = true;
                    btAlterarEndereco.Text = "    Alterar";
                    btExcluirEndereco.Enabled = true;
                    btSalvar.Enabled = true;

                    new UtilForms().PreencherComboNativoPais(ref cmbPais, false);
                    new UtilForms().PreencherComboUF(ref cmbUF, false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btExcluirEndereco_Click(object sender, EventArgs e)
        {
            if (GridEndereco.CurrentRow == null)
            {
                MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult dialog = MessageBox.Show("Tem certeza que deseja excluir o endereço?", this.Text, MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Information); ;

            if (dialog == DialogResult.Yes)
            {

                // Code 0 marks a row not yet stored, so the order and NFe checks are skipped for
                // it. For stored rows the database delete runs at once, not when the client is
                // saved.
                if (int.Parse(GridEndereco.CurrentRow.Cells["CodigoEndereco"].Value.ToString()) != 0)
                {

                    if (new Cliente().VerificaSeEnderecoPossuiPedidoVinculado(int.Parse(GridEndereco.CurrentRow.Cells["CodigoEndereco"].Value.ToString())))
                    {

                        MessageBox.Show("Esse endereço possui pedido(s) vinculado(s) e não poderá ser excluído.", this.Text,
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                    if (new Cliente().VerificaSeEnderecoPossuiNFeVinculado(int.Parse(GridEndereco.CurrentRow.Cells["CodigoEndereco"].Value.ToString())))
                    {

                        MessageBox.Show("Esse endereço possui NFe(s) vinculada(s) e não poderá ser excluído.", this.Text,
                                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }

                }

                new Cliente().ExcluirEnderecoClientePorCodigo(int.Parse(GridEndereco.CurrentRow.Cells["CodigoEndereco"].Value.ToString()));
                GridEndereco.Rows.Remove(GridEndereco.CurrentRow);
            }
        }

      
        private void cmbCidade_AfterDropDown(object sender, EventArgs e)
        {


            try
            {
                if (cmbCidade.Value != null)
                {
                    // Non-digits are stripped before parsing. Any failure is ignored, and
                    // _CodigoCidade then keeps its previous value. The Click and RowSelected
                    // handlers below follow the same rule.
                    _CodigoCidade = int.Parse(RetornaSomenteNumeros(cmbCidade.Value.ToString()));
                }

            }
            catch (Exception)
            {


            }
           
        }

        private void cmbCidade_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbCidade.Value != null)
                {
                    _CodigoCidade = int.Parse(RetornaSomenteNumeros(cmbCidade.Value.ToString()));
                }

            }
            catch
            {


            }
          
        }

        private void cmbCidade_RowSelected(object sender, RowSelectedEventArgs e)
        {
            try
            {
                if (cmbCidade.Value != null)
                {
                    _CodigoCidade = int.Parse(RetornaSomenteNumeros(cmbCidade.Value.ToString()));
                }

            }
            catch
            {


            }
          
        }

       

        private void txtTotalEmAberto_TextChanged(object sender, EventArgs e)
        {

        }

        private void chkEhContribuinteICMS_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Connectivity probe: any exception from a synchronous request to a public site counts as
        /// offline. The call blocks the UI thread until the request completes or fails.
        /// </summary>
        public bool IsConnected()
        {

            Uri Url = new Uri(UtilGeral.Configuracao("UrlTesteConexao"));
            System.Net.WebRequest WebRequest;
            WebRequest = System.Net.WebRequest.Create(Url);
            System.Net.WebResponse Response;
            try
            {
                // The response is closed so the connection is released.
                Response = WebRequest.GetResponse();
                Response.Close();
                WebRequest = null;
                return true;
            }
            catch 
            {
                WebRequest = null;
                return false;
            }
        }

       
        /// <summary>
        /// Returns true at once when CEP validation is switched off. It returns false when offline,
        /// when the CEP does not have 8 digits, or on any exception. The callers in this file
        /// either ignore the result or judge success by the city combo state.
        /// </summary>
        private bool ValidarCEP()
        {
            try
            {
              
                if (chkValidarCEP.Checked == false)
                    return true;
                
               if(IsConnected() == false)
                    return false;

                Cursor = Cursors.WaitCursor;
                string strIBGE = "";
                int intCodigoCidade = 0;
                int intCodigoUF = 0;

                // Dashes and spaces are ignored when counting, so "12345-678" counts as 8 digits.
                if (txtCEP.Text.Replace("-", "").Replace(" ", "").Length != 8)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("O CEP deve conter 8 dígitos.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                UtilGeral.EnderecoCompleto End = new UtilGeral.EnderecoCompleto();

                if (txtCEP.Text != "")
                {
                    lblLabelConsulaCorreios.Visible = true;
                    // DoEvents lets the "consulting" label paint before the blocking lookup
                    // starts.
                    Application.DoEvents();

                    UtilGeral.EnderecoPorCEP(txtCEP.Text, ref End);

                    if (End.Localidade != null && End.Uf != null)
                    {
                        intCodigoUF = new UF().RetornaCodigoUFPorReferencia(End.Uf);

                        // Makes sure the city exists under its IBGE code, inserting it if missing.
                        // It is then updated by name either way.
                        if (new Cidade().VerificaSeIBGEExiste(End.Ibge, ref intCodigoCidade) == false)
                        {
                            new Cidade().Incluir(End.Localidade.Replace("'", ""), End.Ibge, intCodigoUF, 1, End.Localidade, ref intCodigoCidade);
                        }
                        new Cidade().AlterarPorNomeCidade(End.Localidade.Replace("'", ""), End.Ibge, intCodigoUF, 1);                      
                    }

                    if (End.Cep != null) txtCEP.Text = End.Cep;
                    if (End.Logradouro != null) { if (End.Logradouro != "") txtLogradouro.Text = End.Logradouro.Replace("'", ""); }
                    // The complement is filled only when the user left it empty, so typed text is
                    // kept. Single quotes are stripped from every text taken from the lookup.
                    if (End.Complemento != null) { if (txtComplemento.Text == "") { if (End.Complemento != "") txtComplemento.Text = End.Complemento.Replace("'", ""); } }
                    if (End.Bairro != null) { if (End.Bairro != "") txtBairro.Text = End.Bairro.Replace("'", ""); }
                    if (End.Uf != null) { if (End.Uf != "") cmbUF.Text = End.Uf; }
                    if (End.Localidade != null) { if (End.Localidade != "") cmbCidade.Text = End.Localidade.Replace("'", ""); }
                    

                    if (End.Ibge != null) { if (End.Ibge != "") strIBGE = End.Ibge; }
                    if (End.Uf != null) { if (End.Uf != "") intCodigoUF = new AcessoADados.UF().RetornaCodigoUFPorReferencia(cmbUF.Text); }
                    

                    if (End.Localidade != null) { if (End.Localidade != "") 
                    {

                        intCodigoCidade = new AcessoADados.Cidade().RetornaCodigoCidadePorNomeEIBGE(End.Localidade.Replace("'", ""), intCodigoUF, strIBGE);
                        
                        // The city list is refilled and Value set only when IBGE, UF and city
                        // codes all resolved. Otherwise only the Text is set, so Value stays equal
                        // to Text and the callers treat the city as not registered.
                        if(strIBGE != "" && intCodigoUF != 0 && intCodigoCidade != 0)
                        {

                            new UtilForms().PreencherComboCidade(ref cmbCidade, intCodigoUF);
                            cmbCidade.Value = intCodigoCidade;
                            cmbCidade.Text = End.Localidade.Replace("'", "");
                        }
                        cmbPais.Text = "Brasil";
                    
                    } }

                }

                lblLabelConsulaCorreios.Visible = false; 
                Application.DoEvents();
      
                this.Cursor = Cursors.Default;
                return true;

            }
            catch (Exception)
            {
                lblLabelConsulaCorreios.Visible = false;
                Application.DoEvents();
                this.Cursor = Cursors.Default;
                return false;

            }
        }

        private void txtCEP_Validating(object sender, CancelEventArgs e)
        {
            // Leaving the field, pressing Enter and the lookup button each run a full lookup, so
            // pressing Enter and then leaving the field queries twice.
            ValidarCEP();
        }

        private void txtCEP_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                ValidarCEP();
            }
        }

        private void btConsultaCEP_Click(object sender, EventArgs e)
        {
            ValidarCEP();
        }

        private void txtDataUltimaVenda_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDataUltimaVenda_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Replaces every typed character with '\0', so the field cannot be edited from the
            // keyboard.
            e.KeyChar = new char();
        }

        private void chkAniversario_CheckedChanged(object sender, EventArgs e)
        {
            DtAniversario.Enabled = chkAniversario.Checked;
        }

        private void tbCadProduto_Click(object sender, EventArgs e)
        {
            
            // The product list and the purchase history load only when their tab is selected.
            if (tbCadCliente.SelectedTab == tabProdutosComprados)
            {
                new UtilForms().PreencherComboProduto(ref cmbProduto, true);
                CarregarProdutosComprados();
            }
            
        }

        /// <summary>
        /// Resolves a product by code first when _CodigoProduto is set, which puts its reference
        /// into the search box, and then by that reference. Search mode is forced to "Referência".
        /// Exceptions are swallowed.
        /// </summary>
        private void CarregaProduto_PorReferencia()
        {
            try
            {

                cmbBucarPor.Value = "Referência";
                lblBuscarPor.Text = "Referência";

                DataRow rw_Prod = null;
                if (_CodigoProduto > 0)
                {

                    new Produto().RetornaroProdutoPorCodigo_Basico(_CodigoProduto, ref rw_Prod);
                    if (rw_Prod == null)
                    {
                        MessageBox.Show("Produto não encontrado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        txtBuscarPor.Focus();
                        return;
                    }



                    cmbBucarPor.Text = "Referência";
                    txtBuscarPor.Text = rw_Prod["pro_referencia_CH"].ToString();
                    txtBuscarPor.Tag = rw_Prod["pro_codigo_IN"].ToString();
                    cmbProduto.Text = rw_Prod["pro_descricao_VC"].ToString();


                }

                if (txtBuscarPor.Text != "")
                {

                    new Produto().RetornaroProdutoPorReferencia(txtBuscarPor.Text, ref rw_Prod, "", "", false, 0);
                    if (rw_Prod == null)
                    {

                        MessageBox.Show("Produto não encontrado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                        txtBuscarPor.Focus();
                        return;
                    }



                    if (cmbBucarPor.Text == "Referência") txtBuscarPor.Text = rw_Prod["pro_referencia_CH"].ToString();
                    txtBuscarPor.Tag = rw_Prod["pro_codigo_IN"].ToString();
                    cmbProduto.Text = rw_Prod["pro_descricao_VC"].ToString();
                }
                else
                {
                    MessageBox.Show("Produto não encontrado.", "Movimentação de Estoque",
                                     MessageBoxButtons.OK, MessageBoxIcon.Question);
                }


            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// These search modes do not resolve a product. They only reload the purchase list.
        /// </summary>
        private void CarregaProduto_CodigoSku()
        {
            CarregarProdutosComprados();
        }

        private void CarregaProduto_PorCodigoProduto()
        {
            CarregarProdutosComprados();
        }

        private void CarregaProduto_PorReferenciaSku()
        {
            CarregarProdutosComprados();
        }

        private void CarregaProduto_PorEan()
        {
            CarregarProdutosComprados();
        }

        private void txtBuscarPor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (txtBuscarPor.Text == "")
                {
                    // An empty search clears the product filter and rebuilds the grid before the
                    // reload below.
                    _CodigoProduto = 0;
                    cmbProduto.Text = "";
                    CriarGrid();

                }
                else
                {
                    _CodigoProduto = 0;
                    cmbProduto.Text = "";
                    if (cmbBucarPor.Text == "Referência") CarregaProduto_PorReferencia();
                    else if (cmbBucarPor.Text == "Ean") CarregaProduto_PorEan();
                    else if (cmbBucarPor.Text == "Ref. Sku") CarregaProduto_PorReferenciaSku();
                    else if (cmbBucarPor.Text == "Código Produto") CarregaProduto_PorCodigoProduto();
                    else if (cmbBucarPor.Text == "Código SKU") CarregaProduto_CodigoSku();



                }

                // Runs after every search mode, so the modes that already reload the list load it
                // twice.
                CarregarProdutosComprados();
            }
        }

        private void cmbProduto_AfterDropDown(object sender, EventArgs e)
        {
            try
            {
                if (cmbProduto.Value != null)
                {
                    _CodigoProduto = int.Parse(RetornaSomenteNumeros(cmbProduto.Value.ToString()));
                }

            }
            catch (Exception)
            {


            }
          
        }

        private void cmbProduto_RowSelected(object sender, RowSelectedEventArgs e)
        {
            try
            {
                if (cmbProduto.Value != null)
                {
                    _CodigoProduto = int.Parse(RetornaSomenteNumeros(cmbProduto.Value.ToString()));
                }

            }
            catch
            {

               
            }
          
        }

        private void cmbProduto_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == (char)13)
            {

                if (cmbProduto.Text == "")
                {
                    txtBuscarPor.Text = "";
                    _CodigoProduto = 0;

                    CarregarProdutosComprados();

                }
                else
                {
                    CarregaProduto_PorReferencia();
                    CarregarProdutosComprados();


                }
            }
        }


        private void btConsultarCNPJ_Click(object sender, EventArgs e)
        {
            CarregaTelaConsulta();
        }

        private void CarregaTelaConsulta()
        {
            try
            {
                try
                {
                    // Only a 14-digit number is queried after removing ".", "/", "\" and "-". For
                    // example, "12.345.678/0001-90" gives 14 digits, while an 11-digit CPF gets
                    // the "Jurídica only" message.
                    if (txtCNPJ_CPF.Text.Trim() == "")
                    {
                        MessageBox.Show("Informe o CNPJ Para Consulta.", "Consulta Receita", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (txtCNPJ_CPF.Text.Replace(".", "").Replace("/", "").Replace("\\", "").Replace("-", "").Trim().Length == 14)
                    {

                        ConsultarCNPJ.CNPJ tstConsulta = new ConsultarCNPJ.CNPJ();
                        ConsultarCNPJ.CNPJ.Cls_Cliente_CNPJ retorno = new ConsultarCNPJ.CNPJ.Cls_Cliente_CNPJ();
                        retorno = tstConsulta.RetornarConsultaCNPJObject(long.Parse(txtCNPJ_CPF.Text.Replace(".", "").Replace("/", "").Replace("\\", "").Replace("-", "").Trim()));

                        if (retorno != null)
                        {

                            // An empty trade name falls back to the legal name, and an empty legal
                            // name falls back to the trade name.
                            txtNomeDoCliente.Text = retorno.fantasia.Replace("'", "") == "" ? retorno.nome.Replace("'", "") : retorno.fantasia.Replace("'", ""); ;
                            txtRazaoSocialCliente.Text = retorno.nome.Replace("'", "") == "" ? retorno.fantasia.Replace("'", "") : retorno.nome.Replace("'", ""); ;
                            txtEmail.Text = retorno.email;
                            txtTelefone.Text = retorno.telefone;
                            txtLogradouro.Text = retorno.logradouro.Replace("'", "");
                            txtBairro.Text = retorno.bairro.Replace("'", "");
                            cmbUF.Text = retorno.uf;
                            txtCEP.Text = retorno.cep.Replace(".", "").Replace("-", "");
                            txtNumero.Text = retorno.numero;
                            cmbTipoPessoa.Text = "Jurídica";

                            ValidarCEP();

                            // The looked-up address is added to the grid automatically only for a
                            // new client. When editing, the fields are only filled in.
                            if(_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo) AdicionarEnderecoGrid();
                            
                        }

                    }
                    else
                    {
                        MessageBox.Show("Consulta Válida Somente Para Pessoa Jurídica.", "Consulta Receita", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }



                }

                catch (Exception)
                {
                    MessageBox.Show("Aguarde um momento para realizar uma nova consulta.", "Consultar CNPJ", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }

            }
            catch (System.Net.WebException)
            {
                MessageBox.Show("Aguarde um momento para realizar uma nova consulta.", "Consultar CNPJ", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          

        }

        private void btVisualizar_Click(object sender, EventArgs e)
        {

            try
            { 
                // TIPO picks the order screen: 1 opens Venda_Rapida, 2 opens VTex_GerarPedido, and
                // anything else opens GerarPedido. The "Pedido" cell holds a "PDV:", "PED:" or
                // "ECO:" prefix, which is stripped to get the numeric code. Any failure, including
                // having no current row, is silently ignored.
                if(GridProdutosComprados.CurrentRow.Cells["TIPO"].Value.ToString() == "1" ){
                    BrasaTec.Forms.VendaRapida.Venda_Rapida frm_pedido = new BrasaTec.Forms.VendaRapida.Venda_Rapida();
                    frm_pedido.CodigoVenda = int.Parse(GridProdutosComprados.CurrentRow.Cells["Pedido"].Value.ToString().Replace("PDV:", "").Replace("PED:", "").Replace("ECO:", "").Trim());
                    frm_pedido.Show();
                }
                else if (GridProdutosComprados.CurrentRow.Cells["TIPO"].Value.ToString() == "2")
                {
                    
                    VTex_GerarPedido frm_pedido = new VTex_GerarPedido();
                    frm_pedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                   
                    frm_pedido.Codigo = int.Parse(GridProdutosComprados.CurrentRow.Cells["Pedido"].Value.ToString().Replace("PDV:", "").Replace("PED:", "").Trim().Replace("ECO:", "").Trim());

                    frm_pedido.Show();
                }
                else
                {
                    GerarPedido frm_pedido = new GerarPedido();
                    frm_pedido.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;

                    frm_pedido.Codigo = int.Parse(GridProdutosComprados.CurrentRow.Cells["Pedido"].Value.ToString().Replace("PDV:", "").Replace("PED:", "").Trim().Replace("ECO:", "").Trim());

                    frm_pedido.Show();
                }

            }
            catch 
            {

            }
        }

        private void pctImagemCliente_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                if (txtCNPJ_CPF.Text == "")
                {
                    MessageBox.Show("Informe o CPF ou CNPJ do cliente",this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                PegaImagem frm = new PegaImagem();
                // The identifier is the CPF/CNPJ with ".", "-", "/" and "\" removed.
                // CarregarFotoCliente strips the same characters, so both resolve to the same
                // file.
                frm.Identificado = txtCNPJ_CPF.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace(@"\", "");
                frm.ShowDialog();

                if (frm.Confirmou)
                {
                    CarregarFotoCliente();
                }
            }
            catch 
            {
                
            }
        }

        private void CarregarFotoCliente()
        {
            try
            {
                // The photo path is a fixed folder plus the stripped CPF/CNPJ plus ".png". A
                // missing file throws, the exception is swallowed, and the current picture stays
                // as it is.
                string strImagem = @"C:\Torvelia\Banco de Imagens\" + "Clientes" + @"\" + txtCNPJ_CPF.Text.Replace(".", "").Replace("-", "").Replace("/", "").Replace(@"\", "") + ".png";

                FileStream fs;
                fs = new FileStream(strImagem, FileMode.Open, FileAccess.Read);

                if (strImagem != "")
                {

                    // The box gets a fixed 174x144 size and the image is stretched to fit it.
                    pctImagemCliente.Height = 144;
                    pctImagemCliente.Width = 174;

                    pctImagemCliente.SizeMode = PictureBoxSizeMode.StretchImage;
                    pctImagemCliente.Image = Image.FromStream(fs);                   
                    fs.Close();
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void pctImagemCliente_Click(object sender, EventArgs e)
        {

        }

        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                UtilForms UForms = new UtilForms();
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                UForms.DataGridViewerParaExcel(GridProdutosComprados, false);
                this.Cursor = Cursors.Default;
            }
            catch 
            {
                
            }
        }

        private void chkVenda_CheckedChanged(object sender, EventArgs e)
        {
            dtAteVenda.Enabled = chkVenda.Checked;
            dtDaVenda.Enabled = chkVenda.Checked;
        }

        private void btAtualizarComprasCliente_Click(object sender, EventArgs e)
        {
            CarregarProdutosComprados();
        }

        private void btBuscarNatureza_Click(object sender, EventArgs e)
        {
            BrasaTec.Forms.Principal.Browser_Natureza frm = new BrasaTec.Forms.Principal.Browser_Natureza();
            frm.BuscaDespesa = false;
            frm.BuscarNatureza = true;
            frm.ShowDialog();

            if (frm.Confirmou)
            {
                MontaCategoriasProdutoEmTXT(frm.Nivel, frm.Nivel1, frm.Nivel2, frm.Nivel3);
            }
        }

        /// <summary>
        /// Builds the category path from the nature and up to three sub-levels, each ending in "/".
        /// Levels of 0 or less are skipped. _CodigNatureza ends as the deepest level that was found
        /// with a non-empty name. For example, nature 5 "Vendas" with level 12 "Balcão" gives the
        /// text "Vendas/Balcão/" and the tag "5|12|0|0".
        /// </summary>
        private void MontaCategoriasProdutoEmTXT(int pNatureza, int pNivel1, int pNivel2, int pNivel3)
        {
            string strNatureza = "";
            DataRow rw_Dados = null;
            BrasaTec.AcessoADados.Natureza nat = new BrasaTec.AcessoADados.Natureza();


            // The text and tag are cleared first, so a failed lookup never leaves the previous
            // category on screen.
            txtDescricaoCategoria.Text = "";
            txtDescricaoCategoria.Tag = "";
            

            nat.RetornarNaturezaPorCodigo(pNatureza, ref rw_Dados);
            if (rw_Dados != null)
            {
                if (rw_Dados["nat_nome_VC"].ToString() != "")
                {
                    strNatureza = rw_Dados["nat_nome_VC"].ToString() + "/";
                    _CodigNatureza = int.Parse(rw_Dados["nat_codigo_IN"].ToString());
                }
            }

            if (pNivel1 > 0)
            {
                nat.RetornarNaturezaPorCodigo(pNivel1, ref rw_Dados);
                if (rw_Dados != null)
                {
                    if (rw_Dados["nat_nome_VC"].ToString() != "")
                    {
                        strNatureza = strNatureza + rw_Dados["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = int.Parse(rw_Dados["nat_codigo_IN"].ToString());
                    }
                }
            }

            if (pNivel2 > 0)
            {
                nat.RetornarNaturezaPorCodigo(pNivel2, ref rw_Dados);
                if (rw_Dados != null)
                {
                    if (rw_Dados["nat_nome_VC"].ToString() != "")
                    {
                        strNatureza = strNatureza + rw_Dados["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = int.Parse(rw_Dados["nat_codigo_IN"].ToString());
                    }
                }
            }

            if (pNivel3 > 0)
            {
                nat.RetornarNaturezaPorCodigo(pNivel3, ref rw_Dados);
                if (rw_Dados != null)
                {
                    if (rw_Dados["nat_nome_VC"].ToString() != "")
                    {
                        strNatureza = strNatureza + rw_Dados["nat_nome_VC"].ToString() + "/";
                        _CodigNatureza = int.Parse(rw_Dados["nat_codigo_IN"].ToString());
                    }
                }
            }

            // The tag keeps all four codes as given, including levels that did not resolve.
            txtDescricaoCategoria.Tag = pNatureza + "|" + pNivel1 + "|" + pNivel2 + "|" + pNivel3;
            txtDescricaoCategoria.Text = strNatureza;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
