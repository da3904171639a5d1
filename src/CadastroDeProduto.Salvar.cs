/*
 * Saves the product form. The click handler checks the inputs tab by tab and stops at the first
 * failure with a message, usually switching to the tab that holds the problem. It then opens one
 * transaction on _Produto and inserts or updates the product. Inside that transaction it rewrites
 * the product's child records (suppliers, specifications, related products, similar categories,
 * SKU grid, store links) and copies image files into the image directory. A confirmed delete
 * (Acao_Excluir) runs the same path and removes the product just before the commit. On commit the
 * form closes; on any exception the transaction is cancelled and a message is shown.
 */
#region Using
using System;
using System.Data;

using System.Windows.Forms;
using System.IO;

using System.Drawing;

using Microsoft.Win32;

using BrasaTec.AcessoADados;
using BrasaTec;

#endregion

namespace BrasaTec
{
    /// <summary>
    /// Cadastro Dos Produtos Utilizados Pela A Loja. Digo loja, pois o sistema é um PDV.
    /// </summary>
    public partial class CadastroDeProduto : Form
    {
        private void btSalvar_Click(object sender, EventArgs e)
        {
            // The principal supplier's code and reference are picked from the supplier grid and
            // later passed to Incluir or Alterar. They stay 0 and "" when the grid is empty.
            // strreferencia collects the image folder and file paths so a failed copy can show
            // them after ex.Message.
            int intcodigopessoa = 0;
            string strreferenciapessoa = "", strreferencia = "";

            // Everything below, including the checks before the transaction begins, runs inside
            // this try. A parse failure on a bad cell or combo value therefore ends in the catch
            // at the bottom rather than crashing the form.
            try
            {

                #region Validações
                // Single quotes are stripped and written back into the boxes before the empty
                // checks. A value made only of quotes therefore counts as empty, and the stripped
                // text is what the existence checks and Incluir/Alterar receive.
                txtDescricao.Text = txtDescricao.Text.Replace("'", "");
                txtReferencia.Text = txtReferencia.Text.Replace("'", "");
                //Começo as verificações verificando o nome.

                //Verifico se inseriu a descrição do produto.
                if (txtDescricao.Text == "")
                {
                    // Each failed check follows the same pattern: a message, the tab that holds
                    // the field, focus on the field, and a return. No data has been written at
                    // this point.
                    MessageBox.Show("Informe o nome do produto. (Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    txtDescricao.Focus();
                    return;
                }
                //Verifico se inseriu a referencia do produto.
                if (txtReferencia.Text == "")
                {
                    MessageBox.Show("Informe a Referência. (Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    txtReferencia.Focus();
                    return;
                }
                //Verifico se inseriu a Unidade de Venda.
                if (int.Parse(cmbUnidadeVenda.SelectedValue.ToString()) == 0)
                {
                    // A SelectedValue of 0 means no unit was chosen. The value is parsed from its
                    // string form, so a null or non-numeric SelectedValue throws and is reported
                    // by the outer catch instead.
                    MessageBox.Show("Informe a Unidade de Venda.(Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    cmbUnidadeVenda.Focus();
                    return;
                }
                //Verifico se inseriu a Unidade de Compra.
                if (int.Parse(cmbUnidadeCompra.SelectedValue.ToString()) == 0)
                {
                    MessageBox.Show("Informe a Unidade de Compra.(Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    cmbUnidadeCompra.Focus();
                    return;
                }

                //Verifico se o tamanho da descrição não ultrapassa o nº de 150 caracteres.
                if (txtDescricao.Text.Length > 150)
                {
                    // The 150-character limit is tested after the quotes were removed. For
                    // example, a 151-character name containing one quote passes as 150 characters.
                    MessageBox.Show("O nome do produto deverá conter até 150 caracteres.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    txtDescricao.Focus();
                    return;
                }

                // _ObrigaInformarGarantia is set outside this handler. When it is true, any
                // non-empty warranty text is accepted; nothing checks its format.
                if (_ObrigaInformarGarantia)
                {
                    if (txtGarantiaLoja.Text == "")
                    {
                        MessageBox.Show("Informe a garantia do produto. (Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        txtGarantiaLoja.Focus();
                        return;
                    }
                }

                // Supplier checks run only when the grid has rows. An empty supplier grid is
                // accepted and leaves intcodigopessoa at 0.
                if (GridFornecedor.Rows.Count > 0)
                {
                    // Counts the rows marked Principal, and exactly one is required. For example,
                    // rows marked true, false, true give a count of 2 and the save is refused.
                    int intFornEncon = 0;
                    foreach (DataGridViewRow row in GridFornecedor.Rows)
                    {
                        // bool.Parse on the cell's text requires "True" or "False" (any case). A
                        // null cell throws on ToString and goes to the outer catch.
                        if (bool.Parse(row.Cells["Principal"].Value.ToString()) == true)
                        {
                            intFornEncon++;


                        }
                    }

                    if (intFornEncon == 0)
                    {
                        MessageBox.Show("Informe o fornecedor principal do produto.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        return;
                    }
                    if (intFornEncon > 1)
                    {
                        MessageBox.Show("O produto só poderá ter 1 (um) fornecedor PRINCIPAL.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        return;
                    }
                    // The second pass reads the code and reference from the marked row. Because
                    // the count above was exactly 1, only one row assigns them.
                    foreach (DataGridViewRow row in GridFornecedor.Rows)
                    {
                        if (bool.Parse(row.Cells["Principal"].Value.ToString()) == true)
                        {
                            intcodigopessoa = int.Parse(row.Cells["Cod."].Value.ToString());
                            strreferenciapessoa = row.Cells["Ref."].Value.ToString();
                        }
                    }
                }

                // The category is checked only through its description text. The box's Tag is
                // later converted with ToString for Incluir/Alterar, so it must hold a value
                // whenever this text is filled.
                if (txtDescricaoCategoria.Text == "")
                {
                    MessageBox.Show("Informe a categoria do produto.(Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    return;
                }

                // The NCM warning applies only to active products whose NCM is not exactly 8
                // characters long. Answering Yes clears the field, so a partial entry such as
                // "1234" is saved as empty rather than as typed.
                if (txtNCM.TextLength != 8 && chkAtivo.Checked == true)
                {
                    DialogResult result = MessageBox.Show("O Campo NCM não foi preenchido. " + Environment.NewLine + "Caso continue, não será possível gerar NF-e - NFC-e - CFe com esse produto." + Environment.NewLine + "Deseja continuar?", "AVISO!!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        tabCadProduto.SelectedTab = tabCadastro;
                        txtNCM.Focus();
                        return;
                    }
                    else
                        txtNCM.Text = "";
                }

                if (chkAtivo.Checked == false)
                {
                    // Inactive products need an explicit confirmation. Answering No stops the save
                    // and leaves the tab and the checkbox as they are.
                    DialogResult result = MessageBox.Show("O Campo Ativo Cirius esta desmarcado. " + Environment.NewLine + "Caso continue, não será possível realizar mais nenhuma operação com esse produto." + Environment.NewLine + "Deseja continuar?", "AVISO!!", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // A warehouse value of 0 means none was chosen. As with the units, a null or
                // non-numeric value throws into the outer catch.
                if (int.Parse(cmbArmazem.SelectedValue.ToString()) == 0)
                {
                    MessageBox.Show("Informe o armazem. (Aba Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    cmbUnidadeCompra.Focus();
                    return;
                }

                // An empty SKU grid is first filled by loading colours, sizes and their photos,
                // and _CarregouGrid is set to true. The save is refused only if the grid is still
                // empty after this load.
                if (GridCorTamanhoProduto.RowCount == 0)
                {
                    this.Cursor = Cursors.WaitCursor;

                    CarregarCoresETamanhos();
                    CarregarFotosCoresTamanho();
                    _CarregouGrid = true;
                    this.Cursor = Cursors.Default;
                }


                if (GridCorTamanhoProduto.RowCount == 0)
                {
                    MessageBox.Show("Informe a Grade do Produto. (Aba SKU-Variações do Produto)", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    tabCadProduto.SelectedTab = tabSKU;
                    return;
                }

                //Caso seja inclusão, faço a verificação se já existe o nome do produto ou  referencia.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // For a new product, 0 is passed as the product to leave out of the search.
                    // Any existing product with the same reference or the same name therefore
                    // blocks the insert.
                    if (_Produto.ExisteReferenciaProduto(0, txtReferencia.Text) == true)
                    {
                        MessageBox.Show("Já existe um produto com essa Referência Cadastrada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        return;
                    }
                    if (_Produto.ExisteNomeProduto(0, txtDescricao.Text) == true)
                    {
                        MessageBox.Show("Já existe um produto com esse nome cadastrado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        return;
                    }

                }
                else if (_Produto.ExisteReferenciaProduto(int.Parse(txtCodigo.Text), txtReferencia.Text) == true)
                {
                    // For any other action, the current code from txtCodigo is passed, so the
                    // product does not clash with its own stored reference. txtCodigo must
                    // therefore hold a number here.
                    MessageBox.Show("Já existe um produto com essa Referência Cadastrada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabCadProduto.SelectedTab = tabCadastro;
                    return;
                }
                else if (new Global().RetornarValorPorCodigo(1018) == "1")
                {
                    // The name check for an existing product belongs to the same else-if chain. It
                    // runs only when the reference check passed and parameter 1018 reads "1";
                    // otherwise a duplicate name is accepted on edit.
                    if (_Produto.ExisteNomeProduto(int.Parse(txtCodigo.Text), txtDescricao.Text) == true)
                    {
                        MessageBox.Show("Já existe um produto com esse nome cadastrado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        return;
                    }
                }
                #endregion
                #region Validações Vtex

                // Set when at least one store row is ticked. It is read only inside the parameter
                // 1018 block below.
                bool blnEncontrou = false;
                // Parameter 1018 equal to "1" adds three rules. A brand is always required. Active
                // products also need the meta tag description. Active products sold online need at
                // least one ticked store row.
                if (new Global().RetornarValorPorCodigo(1018) == "1")
                {
                    if (int.Parse(cmbMarca.SelectedValue.ToString()) == 0)
                    {
                        MessageBox.Show("Informe a marca do produto. (Aba Produto)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabCadastro;
                        return;
                    }
                    if (txtVtex_MegaTag.Text == "" && chkAtivo.Checked == true)
                    {
                        MessageBox.Show("Informe a Descrição (Meta Tag Description).(Aba SEO)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        tabCadProduto.SelectedTab = tabSEO;
                        return;
                    }


                    if (chkVendaOnline.Checked == true && chkAtivo.Checked == true)
                    {
                        foreach (DataGridViewRow row in GridLojas.Rows)
                        {
                            // The store tick box is read by index 1, the same column that later
                            // decides which store links are written.
                            if (bool.Parse(row.Cells[1].Value.ToString()) == true)
                            {
                                blnEncontrou = true;
                                break;
                            }
                        }

                        // The repeated chkAtivo test is always true here, because this block is
                        // reached only for active products.
                        if (blnEncontrou == false && chkAtivo.Checked == true)
                        {
                            MessageBox.Show("Informe a loja do produto.(Aba Produto)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            tabCadProduto.SelectedTab = tabCadastro;
                            return;
                        }
                    }
                }

                // Active products that are not inputs (chkEhInsumo unticked) need a non-zero sale
                // price on every SKU row, ticked or not. Inputs and inactive products skip this
                // rule.
                if (chkAtivo.Checked == true)
                {
                    if (chkEhInsumo.Checked == false)
                    {
                        foreach (DataGridViewRow row in GridCorTamanhoProduto.Rows)
                        {

                            // The null test comes first because the following line calls ToString
                            // on the cell value.
                            if (row.Cells["R$ Venda"].Value == null)
                            {
                                MessageBox.Show("Informe o preço de todas as variações de SKU do produto. (Aba SKU - Variações de Produto)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            // "R$" is removed before parsing. For example, "R$0" becomes "0" and
                            // is refused. Text that still fails to parse, such as "abc", throws
                            // into the outer catch.
                            if (row.Cells["R$ Venda"].Value.ToString() == "" || double.Parse(row.Cells["R$ Venda"].Value.ToString().Replace("R$", "")) == 0)
                            {
                                MessageBox.Show("Informe o preço de todas as variações de SKU do produto. (Aba SKU - Variações de Produto)", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }

                }

                if (chkAtivo.Checked == false)
                {
                    // The stock text must parse as a number, so an empty stock box throws here for
                    // an inactive product. The question is asked only when the stock is above 0.
                    if (double.Parse(txtEstoqueGeral.Text) > 0)
                    {
                        DialogResult result = MessageBox.Show("O Produto Possui : " + txtEstoqueGeral.Text + " Itens Em Estoque. Tem Certeza Que Deseja Inativar o Produto?", "AVISO!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            // Declining checks the box again and stops this save, so the next
                            // save runs the checks an active product needs.
                            chkAtivo.Checked = true;
                            MessageBox.Show("Produto Foi Marcado Como Ativo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }

                    }
                }
                #endregion

                // Blank markup, MVA and IPI boxes are set to "0" so the double.Parse calls in
                // Incluir/Alterar do not throw. A markup of just "%" counts as blank.
                if (txtMarkupIncial.Text.Replace("%", "") == "")
                    txtMarkupIncial.Text = "0";

                if (txtMVA.Text == "")
                    txtMVA.Text = "0";

                if (txtIPI.Text == "")
                    txtIPI.Text = "0";

                // The transaction starts here, and every write below belongs to it. Each path from
                // here must end in ConfirmarTransacao or CancelarTransacao. The early returns (the
                // Incluir error, a delete answered No) roll back first. File copies and deletes below
                // are not part of the transaction.
                _Produto.IniciarTransacao();
                // Each tax combo falls back to a default when its Value is null or not numeric,
                // since either case throws inside the try. The defaults are origin 0, 102 for the
                // natural-person CSOSN and 201 for the legal-entity one.
                int intOrigem = 0, intCSOSN = 0, intCSOSNPJ = 0;
                try
                {
                    intOrigem = int.Parse(cmbOrigem.Value.ToString());
                }
                catch
                {
                    intOrigem = 0;
                }

                try
                {
                    intCSOSN = int.Parse(cmbCSOSNPessoaFisica.Value.ToString());
                }
                catch
                {

                    intCSOSN = 102;
                }

                try
                {
                    intCSOSNPJ = int.Parse(cmbCSOSNPessoaJuridica.Value.ToString());
                }
                catch
                {

                    intCSOSNPJ = 201;
                }
                // Incluir reports failure through a non-empty message rather than an exception. On
                // success it fills _intCodigo by ref with the new product code, and every later
                // write in this handler keys on that code.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    //enum Acao_Novo Inclusão De Um Novo Registro.
                    string strMensagem = _Produto.Incluir(txtDescricao.Text.TrimEnd().TrimStart(), txtReferencia.Text.TrimEnd().TrimStart(),
                        0, 0, 0,
                        txtDetalhes.Text.Replace(@"\xC2\x95", @""),
                        int.Parse(cmbArmazem.SelectedValue.ToString()),
                        int.Parse(cmbUnidadeCompra.SelectedValue.ToString()),
                        int.Parse(cmbUnidadeVenda.SelectedValue.ToString()), _CodigoCategoria, 0,
                        0, "", 0, tooUsuario.Text, ref _intCodigo, "", 0, intcodigopessoa, 0,
                        txtNCM.Text, 0, 0, strreferenciapessoa,
                        chkFabricadoNaEmpresa.Checked, chkVendaOnline.Checked, false, txtEnderecoProduto.Text,
                        (int.Parse(cmbMarca.SelectedValue.ToString()) == 0 ? "0" : cmbMarca.SelectedValue.ToString()), txtMedidasProduto.Text,
                        chkEhInsumo.Checked, txtVtex_MegaTag.Text, txtVtex_TextLink.Text, txtDescricaoCategoria.Text,
                        txtDescricaoCategoria.Tag.ToString(), intOrigem, intCSOSN, chkPossuiValidade.Checked,
                        txtCEST.Text, chkPossuiST.Checked, chkCalculaComissao.Checked, double.Parse(txtMarkupIncial.Text.Replace("%", "")),
                        chkControleNumeroRegistro.Checked, txtGarantiaLoja.Text,
                        double.Parse(txtMVA.Text),
                        double.Parse(txtIPI.Text),
                        intCSOSNPJ, txtDescricaoResumida.Text
                        );
                    //Se ocorreu erro ao incluir o produto, mostro a mensagem de erro.
                    if (strMensagem != "")
                    {
                        // The transaction is cancelled before the message, so nothing written so
                        // far remains. The form stays open for another try.
                        _Produto.CancelarTransacao();
                        MessageBox.Show(strMensagem, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The new code is shown in txtCodigo because later steps parse it from there:
                    // the photo name, the cost and price updates, and SKU sync. _ID_Vtex takes the
                    // same value because the specification writes below key on it.
                    txtCodigo.Text = _intCodigo.ToString();
                    _ID_Vtex = _intCodigo;

                    // When parameter 1034 is not empty and the reference still equals
                    // mstrReferencia, the parameter is updated with this reference. mstrReferencia
                    // is then cleared so a later save cannot match it again.
                    if (new Global().RetornarValorPorCodigo(1034) != "")
                    {
                        if (txtReferencia.Text == mstrReferencia)
                        {

                            new Global().AlterarParametro(1034, txtReferencia.Text, 1);
                        }
                    }
                    mstrReferencia = "";
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    // Unlike Incluir, the result of Alterar is not checked, so an update failure
                    // shows up only as an exception. Here the details text loses single quotes,
                    // while Incluir removes the literal sequence in its Replace call.
                    _Produto.Alterar(txtDescricao.Text.TrimEnd().TrimStart(), txtReferencia.Text.TrimEnd().TrimStart(),
                        0, 0, 0,
                        txtDetalhes.Text.Replace("'", ""),
                        int.Parse(cmbArmazem.SelectedValue.ToString()),
                        int.Parse(cmbUnidadeCompra.SelectedValue.ToString()),
                        int.Parse(cmbUnidadeVenda.SelectedValue.ToString()), _CodigoCategoria, 0,
                        _intCodigo, 0, "", 0, tooUsuario.Text,
                        "", 0, intcodigopessoa, 0, txtNCM.Text, 0,
                        strreferenciapessoa, chkFabricadoNaEmpresa.Checked, chkAtivo.Checked,
                        chkVendaOnline.Checked, txtEnderecoProduto.Text,
                        (int.Parse(cmbMarca.SelectedValue.ToString()) == 0 ? "0" : cmbMarca.SelectedValue.ToString()), txtMedidasProduto.Text,
                        chkEhInsumo.Checked, txtVtex_MegaTag.Text, txtVtex_TextLink.Text, tooUsuario.Text,
                        txtDescricaoCategoria.Text, txtDescricaoCategoria.Tag.ToString(), intOrigem, intCSOSN,
                        chkPossuiValidade.Checked, txtCEST.Text, chkPossuiST.Checked, chkCalculaComissao.Checked, double.Parse(txtMarkupIncial.Text.Replace("%", "")), chkControleNumeroRegistro.Checked, txtGarantiaLoja.Text,
                        double.Parse(txtMVA.Text), double.Parse(txtIPI.Text), intCSOSNPJ, txtDescricaoResumida.Text);
                }

                // IMEI/registration rows are rewritten only when the grid has rows: all stored
                // entries for the product are deleted and each grid row is inserted again. An
                // empty grid leaves the stored entries as they were.
                if (GridIMEI_Registros.Rows.Count > 0)
                {
                    new produto_imei().Excluir(_intCodigo);
                    foreach (DataGridViewRow row in GridIMEI_Registros.Rows)
                        new produto_imei().Incluir(row.Cells["IMEI | Nº Registro"].Value.ToString(), _intCodigo);
                }
                #region ProdutoFornecedor
                // Supplier links are always deleted and reinserted, so an empty grid removes every
                // supplier of the product. Principal is stored as 1 or 0, and the company comes
                // from the shared Ambiente instance.
                _Produto.ExcluirProdutoFornecedor(_intCodigo);
                foreach (DataGridViewRow row in GridFornecedor.Rows)
                    _Produto.IncluirProdutoFornecedor((bool.Parse(row.Cells["Principal"].Value.ToString()) == true ? 1 : 0), int.Parse(row.Cells["Cod."].Value.ToString()), _intCodigo, 0, dllConexao.Ambiente.ObterInstancia().Empresa, row.Cells["Ref."].Value.ToString(), double.Parse(row.Cells["Fator Conversão"].Value.ToString()),0,int.Parse(row.Cells["CodUnidade"].Value.ToString()));

                #endregion
                #region Vtex
                // Under parameter 1018 the page title and substitute words are updated with single
                // quotes turned into spaces rather than removed.
                if (new Global().RetornarValorPorCodigo(1018) == "1")
                {
                    _Produto.AtualizarProdutoVTEX_2(int.Parse(txtCodigo.Text), txtVtex_TituloPagina.Text.TrimEnd().TrimStart().Replace("'", " "),
                        txtVtex_PalavrasSubstitutas.Text.TrimEnd().TrimStart().Replace("'", " "), "", "", dtVtex_DataPublicacao.Value,
                        chkVtex_ExibirNoSite.Checked, chkVtex_ProdutoAtivo.Checked, "", chkExibirSemEstoque.Checked);


                    #region Especificacoes
                    // Stored specification values for _ID_Vtex are cleared when either grid has
                    // rows. With both grids filled the clear runs twice, but both runs come before
                    // any insert, so the inserts from both grids remain. With both grids empty,
                    // the stored values are kept.
                    if (GridEspecificacoes.Rows.Count > 0)
                    {
                        _Produto.ExcluirValorCampoProduto(_ID_Vtex);
                    }
                    #endregion

                    #region EspecificaoesComValores
                    if (GridEspecificacoesComValores.Rows.Count > 0)
                    {
                        _Produto.ExcluirValorCampoProduto(_ID_Vtex);
                    }
                    #endregion

                    #region Especificacoes
                    if (GridEspecificacoes.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow row in GridEspecificacoes.Rows)
                        {
                            // An empty content cell is saved as "" and quotes are removed. The
                            // field code is read directly from the row's CodigoCampo cell.
                            _Produto.IncluirEspeficicacoesProduto(0, (row.Cells["Conteúdo"].Value == null ? "" : row.Cells["Conteúdo"].Value.ToString()).Replace("'", ""),
                                int.Parse(row.Cells["CodigoCampo"].Value.ToString()), _ID_Vtex, row.Cells["Campo"].Value.ToString());
                        }
                    }
                    #endregion

                    #region EspecificacoesComValores
                    if (GridEspecificacoesComValores.Rows.Count > 0)
                    {
                        string strConteudo = "", strValueField = "";
                        foreach (DataGridViewRow row in GridEspecificacoesComValores.Rows)
                        {
                            strValueField = row.Cells["Campo"].Value.ToString();
                            strConteudo = row.Cells["Conteúdo"].Value.ToString();
                            // For this grid the field code is looked up by the field name instead
                            // of being read from the row. The content cell is converted with
                            // ToString without a null test, so it must hold a value.
                            int intCodigoCampoCategoria = _Produto.RetornaCodigoCampoPorCampoCategoria(strValueField, 0);
                            _Produto.IncluirEspeficicacoesProduto(0, strConteudo, intCodigoCampoCategoria, _ID_Vtex, strValueField);
                        }
                    }
                    #endregion
                }
                #endregion
                #region ProdutosRelacionados
                // All related-product links are deleted, then each of the four grids is inserted
                // with exactly one flag set. Going by the calls, the flags are in the order
                // similar, suggestion, show together, accessory. A product listed in two grids
                // gets one link per grid.
                produtos_relacionados prodrel = new produtos_relacionados();
                prodrel.ExcluirProdutosRelacionados(_intCodigo);
                //SUGESTÃO
                foreach (DataGridViewRow row in GridSugestao.Rows)
                {
                    prodrel.Incluir(_intCodigo, int.Parse(row.Cells["Código"].Value.ToString()), false, true, false, false);
                }
                //SIMILAR
                foreach (DataGridViewRow row in GridSimilar.Rows)
                {
                    prodrel.Incluir(_intCodigo, int.Parse(row.Cells["Código"].Value.ToString()), true, false, false, false);
                }
                //MOSTRAR JUNTO
                foreach (DataGridViewRow row in GridMostrarJunto.Rows)
                {
                    prodrel.Incluir(_intCodigo, int.Parse(row.Cells["Código"].Value.ToString()), false, false, true, false);
                }
                //ACESSORIOS
                foreach (DataGridViewRow row in GridAcessorios.Rows)
                {
                    prodrel.Incluir(_intCodigo, int.Parse(row.Cells["Código"].Value.ToString()), false, false, false, true);
                }
                #endregion

                #region CategoriasSimilares
                // Similar categories follow the same rule: delete every link for the product, then
                // insert one per grid row, so an empty grid clears them all.
                _Produto.ExcluirCategoriaSimilar(_intCodigo);
                foreach (DataGridViewRow row in GridCategoriaSimilar.Rows)
                {
                    _Produto.IncluirCategoriaSimilar(_intCodigo, int.Parse(row.Cells["Código"].Value.ToString()));
                }
                #endregion

                #region Alterar imagens
                _Produto.AtualizaEANCoresTamanhosVazios();




                //FOTO


                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    // The main photo is handled only when a file is chosen that is not already the
                    // stored copy. The stored copy's path is the directory followed by "_", the
                    // code and ".jpg"; for example, code 57 gives "_57.jpg" inside
                    // _strDireitorioImagem.
                    if (txtArquivo.Text != "")
                    {
                        if (txtArquivo.Text != _strDireitorioImagem + "_" + txtCodigo.Text + ".jpg")
                        {
                            // The picture box is cleared before the stored file is deleted and
                            // overwritten.
                            pctImagem.Image = null;

                            if (File.Exists(_strDireitorioImagem + "_" + txtCodigo.Text + ".jpg"))
                            {
                                File.Delete(_strDireitorioImagem + "_" + txtCodigo.Text + ".jpg");
                                // The stored path is blanked after the old file is deleted and
                                // then set again after the copy, so the table points at the new
                                // file when the transaction commits. The file operations
                                // themselves are not rolled back on failure.
                                _Produto.Inserir_AlterarFotoProduto(int.Parse(txtCodigo.Text), "");
                            }
                            File.Copy(txtArquivo.Text, _strDireitorioImagem + "_" + txtCodigo.Text + ".jpg", true);
                            txtArquivo.Text = _strDireitorioImagem + "_" + txtCodigo.Text + ".jpg";
                            _Produto.Inserir_AlterarFotoProduto(int.Parse(txtCodigo.Text), txtArquivo.Text);
                        }
                    }
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // The delete confirmation comes only after all the child-record writes above.
                    // Answering No cancels the transaction, so those writes are discarded.
                    DialogResult result = MessageBox.Show("Deseja excluir o produto?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (result == DialogResult.No)
                    {
                        _Produto.CancelarTransacao();
                        return;
                    }
                }

                #endregion

                #region Grade do Produto
                // intCodigSku receives the code of an inserted SKU by ref. The image loop below
                // overwrites it for each image row.
                int intCodigSku = 0;

                ProdutoCorTamanho produtoCorTamanho = new ProdutoCorTamanho();

                foreach (DataGridViewRow row in GridCorTamanhoProduto.Rows)
                {
                    // Only rows whose first cell is ticked are saved; unticked rows are neither
                    // inserted nor updated. A CodigoProduto of "0" marks a row not yet stored,
                    // which is inserted; the rest are updated.
                    if (bool.Parse(row.Cells[0].Value.ToString()) == true)
                    {
                        if (row.Cells["CodigoProduto"].Value.ToString() == "0")
                        {
                            // Minimum stock and cost fall back to 0 when blank or invalid. The
                            // "De" and sale prices have no fallback on insert and must parse. For
                            // example, "R$ 12,50" has "R$" and any stray "R" or "$" removed before
                            // the parse.
                            int EstoqueMinimo = 0;
                            try
                            {
                                EstoqueMinimo = int.Parse(row.Cells["Estoque Mínimo"].Value.ToString());
                            }
                            catch
                            {
                                EstoqueMinimo = 0;
                            }

                            double Custo = 0;
                            try
                            {
                                Custo = double.Parse(row.Cells["R$ Custo"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                            }
                            catch
                            {
                                Custo = 0;
                            }

                            #region Inserir
                            produtoCorTamanho.IncluirProdutoCorTamanho(_intCodigo, bool.Parse(row.Cells["Ativo"].Value.ToString()), int.Parse(row.Cells["CodigoTamanho"].Value.ToString())
                                , int.Parse(row.Cells["CodigoCor"].Value.ToString()), EstoqueMinimo,
                                Custo,
                                double.Parse(row.Cells["R$ De"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")),
                                   double.Parse(row.Cells["R$ Venda"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""))
                                , row.Cells["Ean"].Value.ToString(), chkAgruparPorTamanhos.Checked, double.Parse(row.Cells["Altura"].Value.ToString()), double.Parse(row.Cells["Largura"].Value.ToString()), double.Parse(row.Cells["Comprimento"].Value.ToString()), double.Parse(row.Cells["Peso (Gr.)"].Value.ToString()),
                                    row.Cells["Ref. Sku"].Value.ToString(), tooUsuario.Text, row.Cells["Descrição do Sku"].Value.ToString().TrimStart().TrimEnd().Replace("'", ""), bool.Parse(row.Cells["Kit?"].Value.ToString()), bool.Parse(row.Cells["Venda Kit Sep."].Value.ToString()), double.Parse(row.Cells["Altura real"].Value.ToString()), double.Parse(row.Cells["Largura real"].Value.ToString()), double.Parse(row.Cells["Comprimento real"].Value.ToString()), double.Parse(row.Cells["Peso(Gr.) real"].Value.ToString()), ref intCodigSku);
                            ///FIM INCLUISÃO
                            #endregion
                        }
                        else
                        {
                            #region Atualizar
                            // A row marked ALTERADO had its colour or size changed. The old and
                            // new code pairs are sent first so the stored keys move before the
                            // full update writes the rest of the row.
                            if (row.Cells["STATUS"].Value.ToString() == "ALTERADO")
                            {
                                produtoCorTamanho.AtualizarCodigosCorTamanho(int.Parse(row.Cells["Codigo"].Value.ToString()),
                                    int.Parse(row.Cells["CodigoProduto"].Value.ToString())
                                   , int.Parse(row.Cells["CodigoCor"].Value.ToString()), int.Parse(row.Cells["CodigoTamanho"].Value.ToString())
                                   , int.Parse(row.Cells["CodigoCor_OLD"].Value.ToString()), int.Parse(row.Cells["CodigoTamanho_OLD"].Value.ToString()));
                            }

                            #region Inteiros
                            // For updates, the "De" price, SKU reference and EAN also get
                            // fallbacks (0 or ""). The sale price, dimensions, weights and kit
                            // flags must still parse.
                            int EstoqueMinimo = 0;
                            try
                            {
                                EstoqueMinimo = int.Parse(row.Cells["Estoque Mínimo"].Value.ToString());
                            }
                            catch
                            {
                                EstoqueMinimo = 0;
                            }

                            double Custo = 0;
                            try
                            {
                                Custo = double.Parse(row.Cells["R$ Custo"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                            }
                            catch
                            {
                                Custo = 0;
                            }

                            double ValorDe = 0;
                            try
                            {
                                ValorDe = double.Parse(row.Cells["R$ De"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", ""));
                            }
                            catch
                            {
                                ValorDe = 0;
                            }

                            string strRefSku = "";
                            try
                            {
                                strRefSku = row.Cells["Ref. Sku"].Value.ToString();
                            }
                            catch
                            {
                                strRefSku = "";
                            }

                            string strEan = "";
                            try
                            {
                                strEan = row.Cells["Ean"].Value.ToString();
                            }
                            catch
                            {
                                strEan = "";
                            }

                            #endregion


                            // The update passes true in a fixed slot. The SKU description is
                            // trimmed here but, unlike on insert, keeps its single quotes.
                            produtoCorTamanho.AtualizarProdutosCorTamanho(int.Parse(row.Cells["Codigo"].Value.ToString()),
                                bool.Parse(row.Cells["Ativo"].Value.ToString()), int.Parse(row.Cells["CodigoProduto"].Value.ToString())
                                , int.Parse(row.Cells["CodigoTamanho"].Value.ToString()), int.Parse(row.Cells["CodigoCor"].Value.ToString()), EstoqueMinimo,
                                  Custo,
                                  ValorDe,
                                  double.Parse(row.Cells["R$ Venda"].Value.ToString().Replace("R$", "").Replace("R", "").Replace("$", "")), strEan, chkAgruparPorTamanhos.Checked, double.Parse(row.Cells["Altura"].Value.ToString()), double.Parse(row.Cells["Largura"].Value.ToString()), double.Parse(row.Cells["Comprimento"].Value.ToString()), double.Parse(row.Cells["Peso (Gr.)"].Value.ToString()),
                                      strRefSku,
                                      tooUsuario.Text, row.Cells["Descrição do Sku"].Value.ToString().TrimStart().TrimEnd(),
                                      true, bool.Parse(row.Cells["Kit?"].Value.ToString()), bool.Parse(row.Cells["Venda Kit Sep."].Value.ToString()), double.Parse(row.Cells["Altura real"].Value.ToString()), double.Parse(row.Cells["Largura real"].Value.ToString()), double.Parse(row.Cells["Comprimento real"].Value.ToString()), double.Parse(row.Cells["Peso(Gr.) real"].Value.ToString()));
                            #endregion
                        }
                    }
                }
                if (_EnuAcao != Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // When parameter 3050 reads "1", the payment-method prices for the product are
                    // recalculated after the SKU prices are written. This step is skipped for a
                    // delete.
                    if (new Global().RetornarValorPorCodigo(3050) == "1")
                        new FormaDePagamento().Incluir_Atualizar_Preco_FormadePagamento_Por_Produto(_intCodigo);
                }
                #endregion

                #region Inclusão das imagens dos produtos por cor e tamanho

                foreach (DataRow row in _DTProdutoCorTamanhoImagem.Rows)
                {
                    intCodigSku = produtoCorTamanho.RetornaCodigoProdutoCorTamanho(_intCodigo, int.Parse(row["CodigoTamanho"].ToString()), int.Parse(row["CodigoCor"].ToString()));
                    if (row["STATUS"].ToString() == "NOVO")
                    {
                        string dirDestino = _strDireitorioImagem + @"PRO_" + _intCodigo + @"\";
                        strreferencia = "PastaDestino: " + dirDestino;
                        // Backslashes are turned into the platform separator only for
                        // CreateDirectory; the existence test and file names use the path as
                        // built.
                        if (!Directory.Exists(dirDestino)) Directory.CreateDirectory(dirDestino.Replace(@"\", Path.DirectorySeparatorChar.ToString()));
                        string stringArquivoDestino = dirDestino + intCodigSku + @"_" + row["Nome Arquivo"].ToString();
                        strreferencia += "Arquivo Destino: " + stringArquivoDestino;
                        // A NOVO image whose target file already exists is neither copied nor
                        // recorded, so the existing file and record stay as they are.
                        if (!File.Exists(stringArquivoDestino))
                        {
                            File.Copy(row["Imagem"].ToString(), stringArquivoDestino, true);
                            produtoCorTamanho.InserirImagensProdutoCorTamanho(0, intCodigSku, _intCodigo, int.Parse(row["CodigoCor"].ToString()), int.Parse(row["CodigoTamanho"].ToString()), stringArquivoDestino, row["Texto Imagem"].ToString(), row["Label Imagem"].ToString(), row["Nome Arquivo"].ToString());
                        }
                    }
                    if (row["STATUS"].ToString() == "ALTERADO")
                    {
                        string dirDestino = _strDireitorioImagem + @"PRO_" + _intCodigo + @"\";
                        strreferencia = "PastaDestino: " + dirDestino;
                        if (!Directory.Exists(dirDestino)) Directory.CreateDirectory(dirDestino.Replace(@"\", Path.DirectorySeparatorChar.ToString()));
                        string stringArquivoDestino = dirDestino + intCodigSku + @"_" + row["Nome Arquivo"].ToString();
                        strreferencia += "Arquivo Destino: " + stringArquivoDestino;
                        // For ALTERADO rows the previous file is deleted and the new one copied
                        // over the target. The record is then updated through its Codigo instead
                        // of being inserted.
                        File.Delete(row["ImagemOld"].ToString());
                        File.Copy(row["Imagem"].ToString(), stringArquivoDestino, true);
                        produtoCorTamanho.InserirImagensProdutoCorTamanho(int.Parse(row["Codigo"].ToString()), intCodigSku, _intCodigo, int.Parse(row["CodigoCor"].ToString()), int.Parse(row["CodigoTamanho"].ToString()), stringArquivoDestino, row["Texto Imagem"].ToString(), row["Label Imagem"].ToString(), row["Nome Arquivo"].ToString());
                    }
                    // The label update runs for every row, whatever its status, so each row's
                    // Codigo must parse as an integer.
                    produtoCorTamanho.AtualizarInforImagegem(int.Parse(row["Codigo"].ToString()), row["Label Imagem"].ToString());
                }
                #endregion

                // Without a size and colour grid (_UtilizaGrade false), the product cost is reset
                // through AtualizaCusto with zeros. The price fields are then filled for every
                // product.
                if (!_UtilizaGrade)
                {
                    _Produto.AtualizaCusto(int.Parse(txtCodigo.Text), 0, 0);
                }
                _Produto.preenchecampospreco(int.Parse(txtCodigo.Text));


                // Store links are deleted and rewritten for ticked rows only, so unticking every
                // store removes them all.
                _Produto.DeletaLojasProduto(_intCodigo);

                foreach (DataGridViewRow row in GridLojas.Rows)
                {
                    if (bool.Parse(row.Cells[1].Value.ToString()) == true)
                    {
                        // Blank or null percentage and amount cells are set to "0" in the grid
                        // itself before parsing. The discount cell is defaulted only when null, so
                        // an empty discount text must still parse.
                        if (Convert.ToString(row.Cells["% Acréscimo"].Value) == "")
                            row.Cells["% Acréscimo"].Value = "0";

                        if (row.Cells["% Acréscimo"].Value == null)
                            row.Cells["% Acréscimo"].Value = "0";

                        if (Convert.ToString(row.Cells["R$ Acréscimo"].Value) == "")
                            row.Cells["R$ Acréscimo"].Value = "0";

                        if (row.Cells["R$ Acréscimo"].Value == null)
                            row.Cells["R$ Acréscimo"].Value = "0";

                        if (row.Cells["R$ Desconto"].Value == null)
                            row.Cells["R$ Desconto"].Value = "0";

                        _Produto.IncluirLojasProduto(int.Parse(row.Cells["Codigo"].Value.ToString()), double.Parse(row.Cells["% Acréscimo"].Value.ToString().Replace("%", "")), double.Parse(row.Cells["R$ Acréscimo"].Value.ToString().Replace("R$", "")), double.Parse(row.Cells["R$ Desconto"].Value.ToString().Replace("R$", "")), _intCodigo);
                    }
                }



                // Errors from this step are swallowed so the save goes on to SKU sync and the
                // commit.
                try
                {
                    _Produto.AtualizaSkusSemCodigoDeBarras();
                }
                catch
                {

                }
                produtoCorTamanho.SincronizarSkusPorProduto(int.Parse(txtCodigo.Text));
                // A confirmed delete runs last, so it also removes the rows written above for the code.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                    _Produto.Excluir(_intCodigo);
                _Produto.ConfirmarTransacao();
                // The image table is dropped once the save is committed. The form closes on
                // success, so these rows are not written again; a failed save keeps them for the
                // next try.
                _DTProdutoCorTamanhoImagem = null;
                // When ProdutoDeNFe is true the success messages and the stock prompt are skipped
                // and the form just closes.
                if (!ProdutoDeNFe)
                {
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    {
                        MessageBox.Show("Cadastro Realizado Com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        DialogResult result = MessageBox.Show("Deseja lançar o estoque do produto? ", "Lançar Estoque", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.Yes)
                        {



                            // The stock entry form opens only with the entry permission. Its
                            // warehouse falls back to 1 when the combo value cannot be parsed. It
                            // is shown modeless, so this form closes right after.
                            if (new Usuario().VerificaPermissao("ENTRADAESTOQUE", "ENTRADA", true))
                            {
                                Ajuste_Estoque frm = new Ajuste_Estoque();
                                try
                                {
                                    frm.Armazem = int.Parse(cmbArmazem.SelectedValue.ToString());
                                }
                                catch
                                {
                                    frm.Armazem = 1;
                                }
                                frm.MovimentarProduto = true;
                                frm.CodigoProduto = _intCodigo;
                                frm.Acao = BrasaTec.Util_Ambiente.Enu_AcaoForm.Acao_Entrada_Estoque;
                                frm.Show();
                            }
                        }
                    }
                    else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                        MessageBox.Show("Alteração Realizado Com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                        MessageBox.Show("Excluisão Realizada.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                _PerguntaSeQuerSair = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including parse errors in the checks before the transaction began,
                // cancels the transaction. For a delete, every exception is reported as the
                // product being in use; otherwise ex.Message is shown with the image paths
                // collected in strreferencia.
                _PerguntaSeQuerSair = false;
                _Produto.CancelarTransacao();
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    MessageBox.Show("Não é possível excluir o produto, pois o mesmo esta sendo utilizado em outro módulo do sistema.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                MessageBox.Show(ex.Message + strreferencia, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
