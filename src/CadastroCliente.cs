/*
 * A Windows Forms screen for registering, editing and deleting customers. Its core is
 * btSalvar_Click, which checks the typed fields and then, inside one transaction on the shared
 * _cliente object, inserts, updates or deletes the customer according to the Acao value, along
 * with the delivery addresses held in GridEndereco. The save path reads the public Codigo and Acao
 * properties, so they must hold the intended customer key and action before Salvar is clicked.
 * After a commit it writes a log entry and closes the form. LimparCampos resets the inputs to
 * their default texts, and HabilitaCampos switches editing on or off for most inputs.
 */
using System;
using System.Windows.Forms;
using BrasaTec.Forms.Utils;
using BrasaTec.Util;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec
{
    public partial class CadastroCliente : Form
    {
        /// <summary>
        /// When true, a save with an empty e-mail box is refused before any database work starts.
        /// </summary>
        private bool _ObrigaEmail;
        /// <summary>
        /// Data-access object that carries the save transaction, so every insert, update and delete
        /// of one save goes through this instance. The duplicate-document checks and the read of
        /// the new key use fresh Cliente instances instead.
        /// </summary>
        private BrasaTec.AcessoADados.Cliente _cliente = new BrasaTec.AcessoADados.Cliente();
        /// <summary>
        /// Passed to both Incluir and Alterar just before the category description. It stays 0
        /// unless other code in the class assigns it.
        /// </summary>
        private int _CodigNatureza = 0;
        private UtilForms _UtilForm = new BrasaTec.Forms.Utils.UtilForms();
        private int _CodigoCidade = 0;
        private int _intCodigoEndereco = 0;
        /// <summary>
        /// Customer key. For an update or delete it identifies the record. For a new customer it is
        /// overwritten right after the insert and then used as the owner of the new addresses and
        /// the log entry.
        /// </summary>
        private int _intCodigo = 0;
        /// <summary>
        /// Picks the save branch (insert, update or delete) and the log text and message shown
        /// after the commit.
        /// </summary>
        private Util_Ambiente.Enu_AcaoForm _EnuAcao;
        private int _CodigoProduto = 0;
        private bool _EntrouNoActivated = false;
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Button btSalvar;
        private Button btAbandonar;
        private ToolStripStatusLabel tooVersao;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooUsuario;
        private TabControl tbCadCliente;
        private TabPage tbCadastro;
        private TextBox txtNomeCliente;
        private Label label3;
        private TextBox txtRazaoSocial;
        private Label label2;
        private TextBox txtCodigo;
        private Label label1;
        private TextBox txtTelefone;
        private Label label9;
        /// <summary>
        /// Its Text sets the person type during save: "Física" gives 1, any other non-empty text
        /// gives 0, and empty text keeps the default of 1.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbTipoPessoa;
        private Label label16;
        private TextBox txtCNPJ_CPF;
        private Label lblCNPJ_CPF;
        private TextBox txtInscricaoEstadual;
        private Label label10;
        private TextBox txtSuframa;
        private Label label12;
        /// <summary>
        /// The save removes "%" and parses the rest as a double, so the text must stay a number
        /// with an optional percent sign or the save throws and rolls back.
        /// </summary>
        private TextBox txtPercentualDesconto;
        private Label label5;
        private TextBox txtRazaoSocialCliente;
        private TextBox txtNomeDoCliente;
        private TextBox txtEmail;
        private Label label4;
        private TextBox txtSite;
        private Label label6;
        /// <summary>
        /// The save removes "R$" and then any stray "R" or "$" before parsing it as a double, so
        /// "R$ 150" and "150$" reach the parser as plain numbers with spaces.
        /// </summary>
        private TextBox txtLimiteCredito;
        private Label label7;
        private Button btAdicionarPraca;
        private Label label26;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbPraca;
        private CheckBox chkVendaBalcao;
        public ComboBox cmbTabPreco;
        private Label lblTabPreco;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbVendedor;
        private Label label27;
        private Button btAdicionarVendedor;
        private CheckBox chkBloqueado;
        private Label lblExcluido;
        private Label label8;
        private CheckBox chkSomentePagamentoAvisa;
        private Label label29;
        private TextBox txtDDD;
        private TextBox txtSenha;
        private Label label30;
        private CheckBox chkRepresentante;
        private TextBox txtValorCredito;
        private Label label31;
        private CheckBox chkEhFactoring;
        private TabPage Enderecos;
        private GroupBox groupBox4;
        /// <summary>
        /// Address rows must have the cells CodigoEndereco, CodigoCidade, CodigoUF, Logradouro, Nº,
        /// Bairro, Complemento, CEP, Cidade and Pais. The save reads every cell with
        /// Value.ToString(). A CodigoEndereco of "0" marks a row that is not yet stored.
        /// </summary>
        private DataGridView GridEndereco;
        private TextBox txtBairro;
        private Label label19;
        private TextBox txtComplemento;
        private Label label18;
        private TextBox txtNumero;
        private Label label17;
        private TextBox txtLogradouro;
        private Label label13;
        public ComboBox cmbPais;
        private Button btAdicionarPais;
        private Button btAdicionarCidade;
        private Label label23;
        private TextBox txtCEP;
        private Label label14;
        public ComboBox cmbUF;
        private Label lblOrigem;
        private Button btAdicionarEndereco;
        private Button btExcluirEndereco;
        private Button btAlterarEndereco;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbCidade;
        private TabPage tabAnaliseFinanceira;
        private Panel panel1;
        private Label label36;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label28;
        private TextBox txtQtdChequesDevolvidos;
        private TextBox txtQtdChequesTransferidos;
        private TextBox txtQtdChequesCompensados;
        private TextBox txtQtdChequesAguardando;
        private TextBox txtQtdCheques;
        private GroupBox groupBox3;
        private TextBox txtTotalRecebido;
        private Label label25;
        private TextBox txtTotalbaixado;
        private Label label22;
        private TextBox txtChequesCompensados;
        private Label label15;
        private GroupBox groupBox2;
        /// <summary>
        /// In delete mode the save strips "R$" from this text and parses it. A value above 0 blocks
        /// the deletion.
        /// </summary>
        private TextBox txtTotalDevedor;
        private Label label24;
        private TextBox txtChequesEmAberto;
        private Label label20;
        private TextBox txtTotalEmAberto;
        private Label label11;
        private RichTextBox txtObservacao;
        private TextBox txtContato;
        private Label label38;
        private TextBox txtReferenciaComercial;
        private Label label37;
        private CheckBox chkEhContribuinteICMS;
        private CheckBox chkEhConsumidorFinal;
        private Label lblLabelConsulaCorreios;
        private Button btConsultaCEP;
        private ToolTip toolTip1;
        private TextBox txtDataUltimaVenda;
        private Label label39;
        private Button btConsultarPedidos;
        private DateTimePicker DtAniversario;
        private CheckBox chkAniversario;
        private TabPage tabProdutosComprados;
        private DataGridView GridProdutosComprados;
        private TextBox txtCelular;
        private Label label40;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbBucarPor;
        private Label label41;
        private TextBox txtBuscarPor;
        private Label lblBuscarPor;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbProduto;
        private Label lblDescricao;
        private Button btConsultarCNPJ;
        private Button btVisualizar;
        private Infragistics.Win.UltraWinGrid.UltraCombo cmbFormaDePagamento;
        private Label label42;
        private Label label43;
        private PictureBox pctImagemCliente;
        private TabPage tablog;
        private DataGridView GridLog;
        private CheckBox chkValidarCEP;
        private CheckBox chkAtivo;
        private TextBox txtRG;
        private Label label21;
        private TextBox txtCRO;
        private Label label44;
        private Button btExportarGrid;
        private GroupBox groupBox5;
        private CheckBox chkVenda;
        private Label label45;
        private Label label46;
        private Button btAtualizarComprasCliente;
        private DateTimePicker dtAteVenda;
        private DateTimePicker dtDaVenda;
        private Button btBuscarNatureza;
        private TextBox txtDescricaoCategoria;
        private Label label47;

        /// <summary>
        /// Customer key read and written by callers. It is the same field the save branches use, so
        /// setting it selects the record to update or delete.
        /// </summary>
        public int Codigo
        {
            get
            {
                return _intCodigo;
            }
            set
            {
                _intCodigo = value;
            }
        }


        /// <summary>
        /// Action the form performs on Salvar. It must be set to one of the three handled values
        /// for the save to write anything.
        /// </summary>
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get
            {
                return _EnuAcao;
            }
            set
            {
                _EnuAcao = value;
            }
        }

        /// <summary>
        /// Switches the mandatory e-mail check in the save.
        /// </summary>
        public bool ObrigaEmail
        {
            get => _ObrigaEmail;
            set => _ObrigaEmail = value;
        }

        /// <summary>
        /// Only builds the designer controls. Key, action and field contents come from the
        /// properties and other members of the class.
        /// </summary>
        public CadastroCliente()
        {
            InitializeComponent();
        }
      
        /// <summary>
        /// Validation runs in a fixed order and stops at the first failure with a message, leaving
        /// the form open. Only after every check passes is the transaction started, so those early
        /// returns need no rollback. Any exception during parsing or the database calls lands in
        /// the catch.
        /// </summary>
        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking the ICMS-contributor box clears the final-consumer box. For type
                // "Física" both flags are overwritten again further down.
                if (chkEhContribuinteICMS.Checked) chkEhConsumidorFinal.Checked = false;
                
                // Stays 1 when the type combo is empty. The document is then treated as a CPF for
                // the duplicate check and for the insert or update arguments.
                int intTipoPessoa = 1;
                if (txtNomeDoCliente.Text == "")
                {
                    MessageBox.Show("Informe o Nome do cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtNomeDoCliente.Focus();
                    return;
                }
                if (txtCNPJ_CPF.Text != "")
                {
                    // First, type-independent length check. Dots, dashes, commas and both slashes
                    // are removed, and fewer than 11 remaining characters is rejected. Example:
                    // "123.456.789" becomes "123456789", 9 characters, and is refused.
                    if ((txtCNPJ_CPF.Text).Replace(".", "").Replace("-", "").Replace(",", "").Replace("/", "").Replace("\\", "").Length < 11)
                    {
                        MessageBox.Show("CPF ou CNPJ Inválido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtCNPJ_CPF.Focus();
                        return;
                    }                    
                }
                
                
                // The required-e-mail check applies only when ObrigaEmail is true. The format
                // check below runs whenever the box has text.
                if (_ObrigaEmail)
                {
                    if (txtEmail.Text == "") 
                    {
                        MessageBox.Show("Informe o e-mail do cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtEmail.Focus();
                        return;
                    }
                }
                

                if (cmbTipoPessoa.Text != "")
                {
                    // Any non-empty text other than "Física" becomes type 0, including values
                    // other than "Jurídica". Such values skip both exact-length checks below and
                    // only face the 11-character minimum above.
                    if (cmbTipoPessoa.Text == "Física") {
                        intTipoPessoa = 1;
                    }
                    else
                    {
                        intTipoPessoa = 0;
                    }
                     
                    // A natural person is always saved as a final consumer and never as an ICMS
                    // contributor. A CPF must be exactly 11 characters once dots and dashes are
                    // removed, so "123.456.789-09" becomes "12345678909" and passes.
                    if (cmbTipoPessoa.Text == "Física")
                    {
                        chkEhConsumidorFinal.Checked = true;
                        chkEhContribuinteICMS.Checked = false;
                        if (txtCNPJ_CPF.Text != "")
                        {
                            if ((txtCNPJ_CPF.Text).Replace(".", "").Replace("-","").Length != 11)
                            {
                                MessageBox.Show("CPF inválido. O CPF deve conter 11 digitos.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }
                    else if (cmbTipoPessoa.Text == "Jurídica")
                    {
                        if (txtCNPJ_CPF.Text != "")
                        {
                            // Compares the length after removing dots, dashes and slashes with 14.
                            // Example: "12.345.678/0001-90" becomes "12345678000190", 14
                            // characters, and passes.
                            if ((int.Parse((txtCNPJ_CPF.Text).Replace(".", "").Replace("-", "").Replace("/","").Length.ToString())) != 14)
                            {
                                MessageBox.Show("CNPJ inválido. O CNPJ deve conter 14 digitos.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                        }
                    }
                }
                if (txtEmail.Text != "")
                {
                    // Format check by UtilGeral.ValidarEMail. It runs only for non-empty text, so
                    // an empty e-mail passes unless ObrigaEmail requires it.
                    if (BrasaTec.Util.UtilGeral.ValidarEMail(txtEmail.Text) == false)
                    { 
                        MessageBox.Show("E-mail inválido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtEmail.Focus();
                        return;
                    }
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // Parsed before the transaction starts. A non-numeric text throws and is
                    // handled by the catch, which then cancels on _cliente with no transaction
                    // begun.
                    double dblTotalAberto = double.Parse(txtTotalDevedor.Text.Replace("R$", ""));
                    if (dblTotalAberto > 0)
                    {
                        MessageBox.Show("O cliente está com financeiro pendênte. (Cheques em aberto ou Títulos a a receber em aberto).", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // Duplicate-document check by type: type 0 looks for the CNPJ and any other type
                // for the CPF. The current key goes along with the document text, and either check
                // finding a match stops the save.
                if (txtCNPJ_CPF.Text != "")
                { 
                    if (intTipoPessoa == 0)
                    {
                        if ((new BrasaTec.AcessoADados.Cliente().VerificaSeExiteCNPJ(txtCNPJ_CPF.Text, _intCodigo)) == true)
                        {
                            MessageBox.Show("CNPJ encontra-se cadastrado no sistema.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        if ((new BrasaTec.AcessoADados.Cliente().VerificaSeExiteCPF(txtCNPJ_CPF.Text, _intCodigo)) == true)
                        {
                            MessageBox.Show("CPF encontra-se cadastrado no sistema.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                }

                // An empty DDD becomes "0". The update branch parses DDD with int.Parse, which
                // would throw on an empty string. The insert branch passes it as text.
                if (txtDDD.Text == "") txtDDD.Text = "0";
 
                // The cancel comes before the begin. Everything from here to ConfirmarTransacao
                // runs inside the transaction, unless a delete branch or the catch cancels it
                // first.
                _cliente.CancelarTransacao();
                _cliente.IniciarTransacao();

                // An empty company name is filled with the customer name in the visible box. Both
                // the insert and the update branch then send it.
                if (txtRazaoSocialCliente.Text == "") txtRazaoSocialCliente.Text = txtNomeDoCliente.Text;

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    // The document text goes to the CNPJ slot when the type is 0 and to the CPF
                    // slot when it is 1, and the other slot gets "". Empty praça, vendedor and
                    // forma de pagamento combos and a null price-table value are sent as 0. Single
                    // quotes are removed from most free-text fields.
                    _cliente.Incluir(txtNomeDoCliente.Text.Trim().Replace("'", ""), txtRazaoSocialCliente.Text.Trim().Replace("'", ""), intTipoPessoa == 1 ? "" : txtCNPJ_CPF.Text, intTipoPessoa == 1 ? txtCNPJ_CPF.Text : "", txtDDD.Text.Replace("'",""), txtTelefone.Text, txtInscricaoEstadual.Text, txtSuframa.Text.Replace("'", ""), "", "", "", "", "", "", 0, "", "", "", intTipoPessoa, double.Parse(txtPercentualDesconto.Text.Replace("%", "")),
                                 chkRepresentante.Checked, txtEmail.Text.Replace("'", ""), txtSite.Text.Replace("'", ""), double.Parse(txtLimiteCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", "")), ((cmbPraca).Text == "") ? 0 : int.Parse(cmbPraca.Value.ToString()), DtAniversario.Value, chkAniversario.Checked,
                                 chkVendaBalcao.Checked, (cmbTabPreco.SelectedValue == null) ? 0 : int.Parse(cmbTabPreco.SelectedValue.ToString()), ((cmbVendedor).Text != "") ? int.Parse(cmbVendedor.Value.ToString()) : 0, 0, 0, 0, chkBloqueado.Checked, txtObservacao.Text.Replace("'", ""),
                                 chkSomentePagamentoAvisa.Checked, txtSenha.Text, chkEhFactoring.Checked, txtReferenciaComercial.Text.Replace("'", ""), txtContato.Text.Replace("'", ""), chkEhContribuinteICMS.Checked,
                                 chkEhConsumidorFinal.Checked,txtCelular.Text.Trim().Replace("'", ""), ((cmbFormaDePagamento).Text == "") ? 0 : int.Parse(cmbFormaDePagamento.Value.ToString()), chkAtivo.Checked,txtRG.Text,txtCRO.Text, _CodigNatureza,txtDescricaoCategoria.Text);

                  
                    // The new key is read through a fresh Cliente instance after the insert. It
                    // replaces _intCodigo so the address inserts and the log below refer to the
                    // new customer.
                    _intCodigo = new BrasaTec.AcessoADados.Cliente().CodigoCliente();

                    // Only rows whose CodigoEndereco is "0" are inserted. The key returned through
                    // the ref argument goes to a local that is dropped after each row, so the grid
                    // cells keep "0".
                    foreach (DataGridViewRow row in GridEndereco.Rows)
                    {
                        if (row.Cells["CodigoEndereco"].Value.ToString() == "0")
                        {
                            int intcodigoEndereco = 0;
                            _cliente.IncluirEnderecoDeEntrega(_intCodigo,
                                                            int.Parse(row.Cells["CodigoCidade"].Value.ToString()),
                                                            int.Parse(row.Cells["CodigoUF"].Value.ToString()),
                                                            row.Cells["Logradouro"].Value.ToString().Replace("'",""),
                                                            row.Cells["Nº"].Value.ToString().Replace("'", ""),
                                                            row.Cells["Bairro"].Value.ToString().Replace("'", ""),
                                                            row.Cells["Complemento"].Value.ToString().Replace("'", ""),
                                                            row.Cells["CEP"].Value.ToString(),
                                                            row.Cells["Cidade"].Value.ToString().Replace("'", ""),
                                                            txtNomeDoCliente.Text.Replace("'", ""),
                                                            row.Cells["Pais"].Value.ToString(),
                                                            ref intcodigoEndereco);
                        }
                    }
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    // DDD is parsed as an int here. A non-numeric DDD throws, and the catch rolls
                    // back the whole update.
                    _cliente.Alterar(_intCodigo, txtNomeDoCliente.Text.Replace("'", ""), txtRazaoSocialCliente.Text.Replace("'", ""),
                     intTipoPessoa == 1 ? "" : txtCNPJ_CPF.Text, intTipoPessoa == 1 ? txtCNPJ_CPF.Text : "", int.Parse(txtDDD.Text), txtTelefone.Text, txtInscricaoEstadual.Text,
                     txtSuframa.Text, "", "", "", "", "", "", 0, "",
                        "", "", intTipoPessoa, double.Parse(txtPercentualDesconto.Text.Replace("%", "")),
                        chkRepresentante.Checked, txtEmail.Text, txtSite.Text, 
                        double.Parse(txtLimiteCredito.Text.Replace("R$", "").Replace("R", "").Replace("$", "")),
                        ((cmbPraca).Text == "") ? 0 : int.Parse(cmbPraca.Value.ToString()), 
                        DtAniversario.Value, chkAniversario.Checked, chkVendaBalcao.Checked,  
                        (cmbTabPreco.SelectedValue == null) ? 0 : int.Parse(cmbTabPreco.SelectedValue.ToString()), 
                        ((cmbVendedor).Text != "") ? int.Parse(cmbVendedor.Value.ToString()) : 0, 0, 0,
                        chkBloqueado.Checked, txtObservacao.Text.Replace("'", ""), chkSomentePagamentoAvisa.Checked, 
                        txtSenha.Text, chkEhFactoring.Checked, txtReferenciaComercial.Text.Replace("'", ""),
                        txtContato.Text.Replace("'", ""), chkEhContribuinteICMS.Checked, 
                        chkEhConsumidorFinal.Checked, txtCelular.Text.Trim(), ((cmbFormaDePagamento).Text == "") ? 0 : int.Parse(cmbFormaDePagamento.Value.ToString()),
                        chkAtivo.Checked,txtRG.Text,txtCRO.Text,_CodigNatureza,txtDescricaoCategoria.Text);


                    // With rows present, "0"-keyed rows are inserted and stored rows are updated.
                    // Stored rows with an empty Logradouro are left untouched.
                    // AtualizarPedidosSemEndereco runs once after the loop and only when the grid
                    // has at least one row.
                    if (GridEndereco.RowCount > 0)
                    {
                        foreach (DataGridViewRow row in GridEndereco.Rows)
                        {
                            if (row.Cells["CodigoEndereco"].Value.ToString() == "0")
                            {
                                int intcodigoEndereco = 0;
                                _cliente.IncluirEnderecoDeEntrega(_intCodigo,
                                                            int.Parse(row.Cells["CodigoCidade"].Value.ToString()),
                                                            int.Parse(row.Cells["CodigoUF"].Value.ToString()),
                                                            row.Cells["Logradouro"].Value.ToString(),
                                                            row.Cells["Nº"].Value.ToString(),
                                                            row.Cells["Bairro"].Value.ToString(),
                                                            row.Cells["Complemento"].Value.ToString(),
                                                            row.Cells["CEP"].Value.ToString(),
                                                            row.Cells["Cidade"].Value.ToString(),
                                                            txtNomeDoCliente.Text,
                                                            row.Cells["Pais"].Value.ToString(),
                                                            ref intcodigoEndereco);
                            }
                            else
                            {
                                if (row.Cells["Logradouro"].Value.ToString() != "")
                                {
                                    _cliente.AlterarEnderecoCliente(int.Parse(row.Cells["CodigoEndereco"].Value.ToString()), _intCodigo,
                                                            int.Parse(row.Cells["CodigoCidade"].Value.ToString()),
                                                            int.Parse(row.Cells["CodigoUF"].Value.ToString()),
                                                            row.Cells["Logradouro"].Value.ToString().Replace("'", ""),
                                                            row.Cells["Nº"].Value.ToString().Replace("'", ""),
                                                            row.Cells["Bairro"].Value.ToString().Replace("'", ""),
                                                            row.Cells["Complemento"].Value.ToString().Replace("'", ""),
                                                            row.Cells["CEP"].Value.ToString().Replace("'", ""),
                                                            row.Cells["Cidade"].Value.ToString().Replace("'", ""),
                                                            txtNomeDoCliente.Text.Replace("'", ""),
                                                            row.Cells["Pais"].Value.ToString().Replace("'", ""));
                                }
                            }
                        }
                        _cliente.AtualizarPedidosSemEndereco(_intCodigo);
                    }
                }

                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    #region CASO EXISTA REGISTRO PARA O CLIENTE
                    // PodeExcluirCliente decides whether deletion is allowed. The Yes/No question
                    // is asked while the transaction is open. Answering No, or a refusal from the
                    // check, cancels the transaction and returns without closing the form.
                    if (_cliente.PodeExcluirCliente(_intCodigo))
                    {
                            DialogResult result = MessageBox.Show("Deseja excluir o Cliente?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                _cliente.Excluir(_intCodigo);
                            }
                            else
                            {
                                _cliente.CancelarTransacao();
                                return;
                            }
                    }
                    else
                    {
                        _cliente.CancelarTransacao();
                        MessageBox.Show("Não é possível excluir o cliente, pois o mesmo possui vínculo com o sistema.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    #endregion
                }
                // Commits the customer and address writes together. The log entry below is written
                // after the commit, outside that transaction.
                _cliente.ConfirmarTransacao();
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    _cliente.IncluirLogCliente(_intCodigo, "Cliente Cadastrado");
                    MessageBox.Show("Cadastro Realizado Com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    _cliente.IncluirLogCliente(_intCodigo, "Cliente Alterado");
                    MessageBox.Show("Alteração Realizada Com Sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    _cliente.IncluirLogCliente(_intCodigo, "Cliente Excluído");
                    MessageBox.Show("Excluisão Realizada.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The form closes only after a successful commit and message. Every validation
                // failure, refusal or exception leaves it open with the typed data.
                Close();
            }
            catch (Exception ex)
            {
                // An exception raised during the save rolls back the whole transaction, including
                // the customer and its addresses, and the message is shown to the user.
                _cliente.CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
 

        /// <summary>
        /// Closes without saving. No transaction has been started by this path.
        /// </summary>
        private void btAbandonar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Default texts match what the save parser expects: "R$ 0,00" for money boxes and "0,00 %"
        /// for the discount. Type resets to "Física", country to "Brasil" and Ativo to checked.
        /// DDD, celular, vendedor, forma de pagamento, the birthday picker and checkbox, factoring,
        /// _CodigNatureza and the address grid are left as they were.
        /// </summary>
        private void LimparCampos()
        {
            chkVendaBalcao.Checked = false;
            txtCodigo.Text = "";
            txtNomeDoCliente.Text = "";
            txtRazaoSocialCliente.Text = "";
            cmbTipoPessoa.Text = "Física";
            txtCNPJ_CPF.Text = "";
            txtInscricaoEstadual.Text = "";
            txtSuframa.Text = "";
            txtLogradouro.Text = "";
            txtNumero.Text = "";
            txtComplemento.Text = "";
            txtBairro.Text = "";
            cmbUF.Text = "";
            cmbCidade.Text = "";
            txtCEP.Text = "";
            cmbPais.Text = "Brasil";
            txtEmail.Text = "";
            txtReferenciaComercial.Text = "";
            txtContato.Text = "";
            txtTelefone.Text = "";
            txtPercentualDesconto.Text = "0,00 %";
            txtSite.Text = "";
            txtLimiteCredito.Text = "R$ 0,00";
            txtTotalbaixado.Text = "R$ 0,00";
            txtTotalEmAberto.Text = "R$ 0,00";
            txtChequesCompensados.Text = "R$ 0,00";
            txtChequesEmAberto.Text = "R$ 0,00";
            txtTotalDevedor.Text = "R$ 0,00";
            txtTotalRecebido.Text = "R$ 0,00";
            cmbPraca.Text = "";
            txtRG.Text = "";
            cmbTabPreco.Text = "";
            lblExcluido.Visible = false;
            chkBloqueado.Checked = false;
            txtObservacao.Text = "";
            chkSomentePagamentoAvisa.Checked = false;
            chkRepresentante.Checked = false;
            txtSenha.Text = "";
            txtValorCredito.Text = "R$ 0,00";
            chkEhConsumidorFinal.Checked = false;
            chkEhContribuinteICMS.Checked = false;
            chkAtivo.Checked = true;
            txtCRO.Text = "";
            txtDescricaoCategoria.Text = "";
        }

        /// <summary>
        /// Sets Enabled on the listed inputs to blnHabilita. Salvar and Abandonar are not touched,
        /// nor are boxes such as DDD, celular, Suframa, the address text fields, forma de pagamento
        /// and factoring, so those keep their current state.
        /// </summary>
        private void HabilitaCampos(bool blnHabilita)
        {
            chkVendaBalcao.Enabled = blnHabilita;
            txtRG.Enabled = blnHabilita;
            txtCodigo.Enabled = blnHabilita;
            txtNomeDoCliente.Enabled = blnHabilita;
            txtRazaoSocialCliente.Enabled = blnHabilita;
            cmbTipoPessoa.Enabled = blnHabilita;
            txtCNPJ_CPF.Enabled = blnHabilita;
            txtInscricaoEstadual.Enabled = blnHabilita;
            txtTelefone.Enabled = blnHabilita;
            txtPercentualDesconto.Enabled = blnHabilita;
            txtEmail.Enabled = blnHabilita;
            txtSite.Enabled = blnHabilita;
            txtLimiteCredito.Enabled = blnHabilita;
            cmbPraca.Enabled = blnHabilita;
            cmbTabPreco.Enabled = blnHabilita;
            cmbVendedor.Enabled = blnHabilita;
            btAdicionarVendedor.Enabled = blnHabilita;
            btAdicionarPraca.Enabled = blnHabilita;
            chkBloqueado.Enabled = blnHabilita;
            txtObservacao.Enabled = blnHabilita;
            chkSomentePagamentoAvisa.Enabled = blnHabilita;
            txtSenha.Enabled = blnHabilita;
            chkRepresentante.Enabled = blnHabilita;
            btAlterarEndereco.Enabled = blnHabilita;
            btExcluirEndereco.Enabled = blnHabilita;
            btAdicionarEndereco.Enabled = blnHabilita;
            txtReferenciaComercial.Enabled = blnHabilita;
            txtContato.Enabled = blnHabilita;
            chkEhConsumidorFinal.Enabled = blnHabilita;
            chkEhContribuinteICMS.Enabled = blnHabilita;
            chkAniversario.Enabled = blnHabilita;
            chkAtivo.Enabled = blnHabilita;
            txtCRO.Enabled = blnHabilita;
            btBuscarNatureza.Enabled = blnHabilita;
            txtDescricaoCategoria.Enabled = blnHabilita;
        }
    }
}
