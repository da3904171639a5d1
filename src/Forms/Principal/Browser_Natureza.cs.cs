#region

using System;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.CadastroNatureza;

#endregion

namespace BrasaTec.Forms.Principal {
    /// <summary>
    /// Formulário browser que exibe a lista de planos de despesas ou receitas.
    /// Permite selecionar um plano para vincular a uma operação financeira.
    /// </summary>
    public class Browser_Natureza : Form {
        #region 1. ATRIBUTOS E PROPRIEDADES

        /// <summary>
        /// Controla se o form já foi ativado para evitar carregamento duplicado.
        /// </summary>
        private bool _EntrouActivated;

        /// <summary>
        /// Indica se a busca é para despesas (true) ou receitas (false).
        /// </summary>
        private bool _BuscaDespesa;

        /// <summary>
        /// Texto do nó selecionado ao confirmar.
        /// </summary>
        private string _Descricao;

        /// <summary>
        /// Código da natureza de primeiro nível do nó selecionado.
        /// </summary>
        private int _Nivel;

        /// <summary>
        /// Código da natureza de segundo nível do nó selecionado.
        /// </summary>
        private int _Nivel1;

        /// <summary>
        /// Código da natureza de terceiro nível do nó selecionado.
        /// </summary>
        private int _Nivel2;

        /// <summary>
        /// Código da natureza de quarto nível do nó selecionado.
        /// </summary>
        private int _Nivel3;

        /// <summary>
        /// Indica que o usuário confirmou a seleção.
        /// </summary>
        private bool _blnConfirmou;

        /// <summary>
        /// Permite escolher entre despesas e receitas no modo de seleção.
        /// </summary>
        private bool _ReceitaDespesa;

        /// <summary>
        /// Ativa o modo de seleção: exibe botão Confirmar.
        /// </summary>
        private bool _blnBuscarNatureza;

        /// <summary>
        /// Código único da natureza selecionada (nat_codigo_IN).
        /// </summary>
        private int _intCodigo;

        /// <summary>
        /// Acesso a dados de naturezas.
        /// </summary>
        private Natureza _natureza = new Natureza();

        /// <summary>
        /// Modo de operação: true = exibe botão Confirmar para seleção.
        /// </summary>
        public bool BuscarNatureza {
            get { return _blnBuscarNatureza; }
            set { _blnBuscarNatureza = value; }
        }

        /// <summary>
        /// Código único da natureza selecionada ao confirmar (nat_codigo_IN).
        /// </summary>
        public int Codigo {
            get { return _intCodigo; }
            set { _intCodigo = value; }
        }

        /// <summary>
        /// Indica se o usuário confirmou a seleção.
        /// </summary>
        public bool Confirmou {
            get { return _blnConfirmou; }
            set { _blnConfirmou = value; }
        }

        /// <summary>
        /// Código da natureza de primeiro nível do nó selecionado ao confirmar.
        /// </summary>
        public int Nivel {
            get { return _Nivel; }
            set { _Nivel = value; }
        }

        /// <summary>
        /// Código da natureza de segundo nível do nó selecionado ao confirmar.
        /// </summary>
        public int Nivel1 {
            get { return _Nivel1; }
            set { _Nivel1 = value; }
        }

        /// <summary>
        /// Código da natureza de terceiro nível do nó selecionado ao confirmar.
        /// </summary>
        public int Nivel2 {
            get { return _Nivel2; }
            set { _Nivel2 = value; }
        }

        /// <summary>
        /// Código da natureza de quarto nível do nó selecionado ao confirmar.
        /// </summary>
        public int Nivel3 {
            get { return _Nivel3; }
            set { _Nivel3 = value; }
        }

        /// <summary>
        /// Define se a busca é para despesa: true = despesas, false = receitas.
        /// </summary>
        public bool BuscaDespesa {
            get { return _BuscaDespesa; }
            set { _BuscaDespesa = value; }
        }

        /// <summary>
        /// Permite escolher entre despesas e receitas no modo de seleção.
        /// </summary>
        public bool ReceitaDespesa {
            get { return _ReceitaDespesa; }
            set { _ReceitaDespesa = value; }
        }

        #endregion

        public Browser_Natureza() {
            InitializeComponent();
        }

        #region 2. CONTROLE DE TELA

        /// <summary>
        /// Fecha o formulário sem selecionar.
        /// </summary>
        private void btSair_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Atualiza a lista recarregando do banco.
        /// </summary>
        private void btAtualizar_Click(object sender, EventArgs e) {
            MontarListViewNovo();
        }

        /// <summary>
        /// Carrega o TreeView com a hierarquia de naturezas filtradas por tipo (despesa ou receita),
        /// com até 4 níveis de profundidade.
        /// </summary>
        private void MontarListViewNovo() {
            // Any failure shows the message and leaves the tree as far as it was built.
            try {
                System.Data.DataTable resultado1 = new System.Data.DataTable();
                System.Data.DataTable resultado2 = new System.Data.DataTable();
                System.Data.DataTable resultado3 = new System.Data.DataTable();
                System.Data.DataTable resultado4 = new System.Data.DataTable();

                int nivel0 = 0;
                int nivel1 = 0;
                int nivel2 = 0;
                string chave = "";
                string descricao = "";

                // The checked radio button alone decides whether expenses or income are loaded.
                _natureza.RetornarTodasNaturezasNivel_1(ref resultado1, optDespesa.Checked);
                // The same query fills one table per depth. Each level is then filtered in memory
                // by nat_pai_IN, so one call's rows can serve all three depths.
                _natureza.RetornarTodasNaturezasNivel_PossuiPai(ref resultado2, optDespesa.Checked);
                _natureza.RetornarTodasNaturezasNivel_PossuiPai(ref resultado3, optDespesa.Checked);
                _natureza.RetornarTodasNaturezasNivel_PossuiPai(ref resultado4, optDespesa.Checked);

                // The clear must come first, so that positions in Nodes start at 0 and match the
                // counters.
                treeViewNatureza.Nodes.Clear();

                foreach (System.Data.DataRow item in resultado1.Rows) {
                    // Codes are padded to at least three digits before the name: 7 -> "007-Name",
                    // 1234 -> "1234-Name". The edit, view, delete and confirm handlers parse the
                    // code back from the text before the first '-'.
                    descricao = string.Format("{0:000}", int.Parse(item["nat_codigo_IN"].ToString())) +
                                "-" + item["nat_nome_VC"].ToString();
                    // The node key carries the codes of the whole path, e.g. "12|" here, "12|34|"
                    // at level 2 and "12|34|56|78|" at level 4. btConfirmar_Click splits it to
                    // fill Nivel..Nivel3.
                    chave = item["nat_codigo_IN"].ToString() + "|";
                    treeViewNatureza.Nodes.Add(chave, descricao);

                    // Resets for each top-level node because it indexes that node's children.
                    // nivel2 is reset the same way one level down.
                    nivel1 = 0;
                    // Children are sorted by code ascending. The order of top-level nodes is the
                    // order the query returns.
                    System.Data.DataRow[] registros1 = resultado2.Select(
                        "nat_pai_IN = " + int.Parse(item["nat_codigo_IN"].ToString()),
                        "nat_codigo_IN asc",
                        System.Data.DataViewRowState.CurrentRows);

                    foreach (System.Data.DataRow itemRegistro1 in registros1) {
                        descricao = string.Format("{0:000}", int.Parse(itemRegistro1["nat_codigo_IN"].ToString())) +
                                    "-" + itemRegistro1["nat_nome_VC"].ToString();
                        chave = item["nat_codigo_IN"].ToString() + "|" +
                                itemRegistro1["nat_codigo_IN"].ToString() + "|";
                        // Nodes[nivel0] is the node just added only because nivel0 counts every
                        // top-level row and grows at the end of each pass. The same holds for
                        // nivel1 and nivel2 one and two levels down, so every counter must rise
                        // exactly once per row, after that row's children.
                        treeViewNatureza.Nodes[nivel0].Nodes.Add(chave, descricao);

                        System.Data.DataRow[] registros2 = resultado3.Select(
                            "nat_pai_IN = " + int.Parse(itemRegistro1["nat_codigo_IN"].ToString()),
                            "nat_codigo_IN asc",
                            System.Data.DataViewRowState.CurrentRows);

                        nivel2 = 0;
                        foreach (System.Data.DataRow itemRegistro2 in registros2) {
                            descricao = string.Format("{0:000}", int.Parse(itemRegistro2["nat_codigo_IN"].ToString())) +
                                        "-" + itemRegistro2["nat_nome_VC"].ToString();
                            // Unlike the other levels, this key has no trailing bar.
                            // btConfirmar_Click relies on Split to cope with both shapes.
                            chave = item["nat_codigo_IN"].ToString() + "|" +
                                    itemRegistro1["nat_codigo_IN"].ToString() + "|" +
                                    itemRegistro2["nat_codigo_IN"].ToString();
                            treeViewNatureza.Nodes[nivel0].Nodes[nivel1].Nodes.Add(chave, descricao);

                            System.Data.DataRow[] registros3 = resultado4.Select(
                                "nat_pai_IN = " + int.Parse(itemRegistro2["nat_codigo_IN"].ToString()),
                                "nat_codigo_IN asc",
                                System.Data.DataViewRowState.CurrentRows);

                            foreach (System.Data.DataRow itemRegistro3 in registros3) {
                                descricao = string.Format("{0:000}", int.Parse(itemRegistro3["nat_codigo_IN"].ToString())) +
                                            "-" + itemRegistro3["nat_nome_VC"].ToString();
                                chave = item["nat_codigo_IN"].ToString() + "|" +
                                        itemRegistro1["nat_codigo_IN"].ToString() + "|" +
                                        itemRegistro2["nat_codigo_IN"].ToString() + "|" +
                                        itemRegistro3["nat_codigo_IN"].ToString() + "|";
                                treeViewNatureza.Nodes[nivel0].Nodes[nivel1].Nodes[nivel2].Nodes.Add(chave, descricao);
                            }
                            nivel2++;
                        }
                        nivel1++;
                    }
                    nivel0++;
                }
            } catch (Exception erro) {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Inicializa os dados do ambiente ao carregar o formulário.
        /// </summary>
        private void Browser_Banco_Load(object sender, EventArgs e) {
            try {
                tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
                tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

                // BuscarNatureza and the flags below must be set before the form is shown, because
                // they are read only here. btConfirmar is hidden by the designer until this point.
                if (_blnBuscarNatureza) {
                    btConfirmar.Visible = true;
                    btConfirmar.Enabled = true;

                    // Without ReceitaDespesa the type is locked to BuscaDespesa. With it the user
                    // may switch, and BuscaDespesa is ignored.
                    if (!_ReceitaDespesa) {
                        optDespesa.Enabled = false;
                        optReceita.Enabled = false;
                        if (BuscaDespesa)
                            optDespesa.Checked = true;
                        else
                            optReceita.Checked = true;
                    } else {
                        // optDespesa is already checked by the designer, so this raises no
                        // CheckedChanged. The first load then comes from Activated.
                        optDespesa.Checked = true;
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Abre o form de cadastro para criar nova natureza, respeitando a permissão do usuário.
        /// </summary>
        private void btNovo_Click(object sender, EventArgs e) {
            if (new Usuario().VerificaPermissao("NATUREZA", "INCLUIR", true)) {
                CadastroNatureza.CadastroNatureza manter = new CadastroNatureza.CadastroNatureza();
                manter.Despesa = optDespesa.Checked;
                // Code 0 goes with Acao_Novo because no existing record is targeted. The type
                // follows the current radio selection.
                manter.Codigo = 0;
                manter.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                manter.Show();
            }
        }

        /// <summary>
        /// Abre o form de cadastro para alterar a natureza selecionada no TreeView.
        /// Ignora nós cuja descrição começa com asterisco.
        /// </summary>
        private void btAlterar_Click(object sender, EventArgs e) {
            try {
                if (new Usuario().VerificaPermissao("NATUREZA", "ALTERAR", true)) {
                    CadastroNatureza.CadastroNatureza manter = new CadastroNatureza.CadastroNatureza();

                    // A null SelectedNode throws and the catch makes the click do nothing. A name
                    // containing '-' splits further, but only the first two parts are read. An
                    // empty name makes Substring throw and is swallowed the same way.
                    string[] partesDescricao = treeViewNatureza.SelectedNode.Text.Split('-');

                    // Nós cuja descrição começa com asterisco não são editáveis
                    if (partesDescricao[1].Substring(0, 1) == "*") {
                        return;
                    }

                    // The permission check above runs before the asterisk test. A user without
                    // permission never reaches the node.
                    int _nat_codigo = int.Parse(partesDescricao[0]);

                    manter.Despesa = optDespesa.Checked;
                    manter.Codigo = _nat_codigo;
                    manter.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                    // Show is non-modal and the tree is not reloaded afterwards. Changes appear
                    // only after Atualizar or a type switch.
                    manter.Show();
                }
            } catch {
            }
        }

        /// <summary>
        /// Abre o form de cadastro em modo de exclusão para a natureza selecionada.
        /// </summary>
        private void btExcluir_Click(object sender, EventArgs e) {
            try {
                if (new Usuario().VerificaPermissao("NATUREZA", "EXCLUIR", true)) {
                    CadastroNatureza.CadastroNatureza manter = new CadastroNatureza.CadastroNatureza();

                    // Same parsing as in btAlterar_Click. A null node or a non-numeric prefix is
                    // swallowed silently.
                    string[] partesDescricao = treeViewNatureza.SelectedNode.Text.Split('-');
                    int _nat_codigo = int.Parse(partesDescricao[0]);

                    manter.Despesa = optDespesa.Checked;
                    manter.Codigo = _nat_codigo;
                    manter.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Excluir;
                    manter.Show();
                }
            } catch {
            }
        }

        /// <summary>
        /// Abre o form de cadastro em modo de visualização (somente leitura) para a natureza selecionada.
        /// </summary>
        private void btVisualizar_Click(object sender, EventArgs e) {
            try {
                CadastroNatureza.CadastroNatureza manter = new CadastroNatureza.CadastroNatureza();

                string[] partesDescricao = treeViewNatureza.SelectedNode.Text.Split('-');
                int _nat_codigo = int.Parse(partesDescricao[0]);

                manter.Despesa = optDespesa.Checked;
                manter.Codigo = _nat_codigo;
                manter.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
                manter.Show();
            } catch {
            }
        }

        /// <summary>
        /// Duplo clique abre a alteração da natureza selecionada.
        /// </summary>
        private void Grid_DoubleClick(object sender, EventArgs e) {
            btAlterar_Click(sender, e);
        }

        /// <summary>
        /// Clique em célula de grade; sem ação.
        /// </summary>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e) {
        }

        /// <summary>
        /// Confirma a seleção da natureza, decompõe a chave do nó selecionado e encerra o form.
        /// </summary>
        private void btConfirmar_Click(object sender, EventArgs e) {
            try {
                // Level 3 keys have no trailing bar, so a key splits as "12|34|" -> ["12","34",""]
                // and "12|34|56" -> ["12","34","56"]. Any level whose part is empty or absent
                // fails to parse below and keeps its prior value.
                try {
                    string[] partesChave = treeViewNatureza.SelectedNode.Name.Split('|');
                    _Descricao = treeViewNatureza.SelectedNode.Text;

                    string[] partesDescricao = treeViewNatureza.SelectedNode.Text.Split('-');
                    // If the node is null or the text has no numeric prefix, the outer catch
                    // swallows the error. Confirmou stays false and the form stays open.
                    int _nat_codigo = int.Parse(partesDescricao[0]);
                    // Codigo comes from the display text, not the key. For "007-Name" it is 7, the
                    // code of the node itself at whatever depth.
                    _intCodigo = _nat_codigo;

                    // Each level is parsed in its own try, so a missing level does not stop the
                    // ones before it or the confirmation.
                    try {
                        Nivel = int.Parse(partesChave[0]);
                    } catch {
                    }

                    try {
                        Nivel1 = int.Parse(partesChave[1]);
                    } catch {
                    }

                    try {
                        Nivel2 = int.Parse(partesChave[2]);
                    } catch {
                    }

                    try {
                        Nivel3 = int.Parse(partesChave[3]);
                    } catch {
                    }

                    // Set before Close so a caller reading Confirmou after the form closes sees
                    // the choice.
                    _blnConfirmou = true;
                    Close();
                } catch (Exception) {
                }
            } catch {
            }
        }

        /// <summary>
        /// Recarrega o TreeView com despesas quando o RadioButton de despesa é selecionado.
        /// </summary>
        private void optDespesa_CheckedChanged(object sender, EventArgs e) {
            // Switching type raises CheckedChanged on both radio buttons, so the tree is rebuilt
            // twice. Checking optReceita in Load also lands here.
            MontarListViewNovo();
        }

        /// <summary>
        /// Recarrega o TreeView com receitas quando o RadioButton de receita é selecionado.
        /// </summary>
        private void optReceita_CheckedChanged(object sender, EventArgs e) {
            MontarListViewNovo();
        }

        /// <summary>
        /// Carrega os dados na primeira vez que o form ganha foco.
        /// </summary>
        private void Browser_Natureza_Activated(object sender, EventArgs e) {
            // Activated fires each time the form regains focus. The flag limits the automatic load
            // to the first time, so later loads come from Atualizar or a type switch.
            if (!_EntrouActivated) {
                _EntrouActivated = true;
                MontarListViewNovo();
            }
        }

        #endregion

        #region 3. COMPONENTES DA TELA

        private System.ComponentModel.IContainer components = null;
        private Button btExcluir;
        private GroupBox groupBox1;
        private Button btVisualizar;
        private Button btAtualizar;
        private Button btSair;
        private Button btAlterar;
        private Button btNovo;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tooVersao;
        private ToolStripStatusLabel tooUsuario;
        private HelpProvider helpProvider1;
        private TreeView treeViewNatureza;
        private Button btConfirmar;
        private RadioButton optReceita;
        private RadioButton optDespesa;

        /// <summary>
        /// Libera os recursos em uso.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Monta os controles da tela.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Browser_Natureza));
            this.btExcluir = new Button();
            this.groupBox1 = new GroupBox();
            this.btConfirmar = new Button();
            this.btVisualizar = new Button();
            this.btAtualizar = new Button();
            this.btSair = new Button();
            this.btAlterar = new Button();
            this.btNovo = new Button();
            this.statusStrip1 = new StatusStrip();
            this.tooVersao = new ToolStripStatusLabel();
            this.tooUsuario = new ToolStripStatusLabel();
            this.helpProvider1 = new HelpProvider();
            this.treeViewNatureza = new TreeView();
            this.optReceita = new RadioButton();
            this.optDespesa = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // btExcluir
            //
            this.btExcluir.Enabled = true;
            this.btExcluir.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExcluir.Image = ((System.Drawing.Image)(resources.GetObject("btExcluir.Image")));
            this.btExcluir.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btExcluir.Location = new System.Drawing.Point(89, 19);
            this.btExcluir.Name = "btExcluir";
            this.btExcluir.Size = new System.Drawing.Size(40, 40);
            this.btExcluir.TabIndex = 5;
            this.btExcluir.UseVisualStyleBackColor = true;
            this.btExcluir.Click += new EventHandler(this.btExcluir_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.btConfirmar);
            this.groupBox1.Controls.Add(this.btVisualizar);
            this.groupBox1.Controls.Add(this.btAtualizar);
            this.groupBox1.Controls.Add(this.btSair);
            this.groupBox1.Controls.Add(this.btExcluir);
            this.groupBox1.Controls.Add(this.btAlterar);
            this.groupBox1.Controls.Add(this.btNovo);
            this.groupBox1.Location = new System.Drawing.Point(12, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(574, 69);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            //
            // btConfirmar
            //
            this.btConfirmar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btConfirmar.Image = ((System.Drawing.Image)(resources.GetObject("btConfirmar.Image")));
            this.btConfirmar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btConfirmar.Location = new System.Drawing.Point(250, 19);
            this.btConfirmar.Name = "btConfirmar";
            this.btConfirmar.Size = new System.Drawing.Size(40, 40);
            this.btConfirmar.TabIndex = 14;
            this.btConfirmar.UseVisualStyleBackColor = true;
            this.btConfirmar.Visible = false;
            this.btConfirmar.Click += new EventHandler(this.btConfirmar_Click);
            //
            // btVisualizar
            //
            this.btVisualizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btVisualizar.Image = ((System.Drawing.Image)(resources.GetObject("btVisualizar.Image")));
            this.btVisualizar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btVisualizar.Location = new System.Drawing.Point(129, 19);
            this.btVisualizar.Name = "btVisualizar";
            this.btVisualizar.Size = new System.Drawing.Size(40, 40);
            this.btVisualizar.TabIndex = 13;
            this.btVisualizar.UseVisualStyleBackColor = true;
            this.btVisualizar.Click += new EventHandler(this.btVisualizar_Click);
            //
            // btAtualizar
            //
            this.btAtualizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAtualizar.Image = ((System.Drawing.Image)(resources.GetObject("btAtualizar.Image")));
            this.btAtualizar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAtualizar.Location = new System.Drawing.Point(170, 19);
            this.btAtualizar.Name = "btAtualizar";
            this.btAtualizar.Size = new System.Drawing.Size(40, 40);
            this.btAtualizar.TabIndex = 12;
            this.btAtualizar.Text = "            ";
            this.btAtualizar.UseVisualStyleBackColor = true;
            this.btAtualizar.Click += new EventHandler(this.btAtualizar_Click);
            //
            // btSair
            //
            this.btSair.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btSair.Image = ((System.Drawing.Image)(resources.GetObject("btSair.Image")));
            this.btSair.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btSair.Location = new System.Drawing.Point(210, 19);
            this.btSair.Name = "btSair";
            this.btSair.Size = new System.Drawing.Size(40, 40);
            this.btSair.TabIndex = 11;
            this.btSair.UseVisualStyleBackColor = true;
            this.btSair.Click += new EventHandler(this.btSair_Click);
            //
            // btAlterar
            //
            this.btAlterar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btAlterar.Image = ((System.Drawing.Image)(resources.GetObject("btAlterar.Image")));
            this.btAlterar.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btAlterar.Location = new System.Drawing.Point(48, 19);
            this.btAlterar.Name = "btAlterar";
            this.btAlterar.Size = new System.Drawing.Size(40, 40);
            this.btAlterar.TabIndex = 4;
            this.btAlterar.UseVisualStyleBackColor = true;
            this.btAlterar.Click += new EventHandler(this.btAlterar_Click);
            //
            // btNovo
            //
            this.btNovo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btNovo.Image = ((System.Drawing.Image)(resources.GetObject("btNovo.Image")));
            this.btNovo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btNovo.Location = new System.Drawing.Point(7, 19);
            this.btNovo.Name = "btNovo";
            this.btNovo.Size = new System.Drawing.Size(40, 40);
            this.btNovo.TabIndex = 3;
            this.btNovo.Text = "       ";
            this.btNovo.UseVisualStyleBackColor = true;
            this.btNovo.Click += new EventHandler(this.btNovo_Click);
            //
            // statusStrip1
            //
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.tooVersao,
                this.tooUsuario});
            this.statusStrip1.Location = new System.Drawing.Point(0, 465);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(598, 22);
            this.statusStrip1.TabIndex = 14;
            this.statusStrip1.Text = "statusStrip1";
            //
            // tooVersao
            //
            this.tooVersao.Name = "tooVersao";
            this.tooVersao.Size = new System.Drawing.Size(57, 17);
            this.tooVersao.Text = "Verão 001";
            //
            // tooUsuario
            //
            this.tooUsuario.Name = "tooUsuario";
            this.tooUsuario.Size = new System.Drawing.Size(47, 17);
            this.tooUsuario.Text = "Usuário";
            //
            // treeViewNatureza
            //
            this.treeViewNatureza.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.treeViewNatureza.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewNatureza.Location = new System.Drawing.Point(12, 98);
            this.treeViewNatureza.Name = "treeViewNatureza";
            this.treeViewNatureza.Size = new System.Drawing.Size(574, 364);
            this.treeViewNatureza.TabIndex = 17;
            //
            // optReceita
            //
            this.optReceita.AutoSize = true;
            this.optReceita.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.optReceita.Location = new System.Drawing.Point(90, 75);
            this.optReceita.Name = "optReceita";
            this.optReceita.Size = new System.Drawing.Size(67, 17);
            this.optReceita.TabIndex = 18;
            this.optReceita.Text = "Receitas";
            this.optReceita.UseVisualStyleBackColor = true;
            this.optReceita.CheckedChanged += new EventHandler(this.optReceita_CheckedChanged);
            //
            // optDespesa
            //
            this.optDespesa.AutoSize = true;
            this.optDespesa.Checked = true;
            this.optDespesa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.optDespesa.Location = new System.Drawing.Point(12, 75);
            this.optDespesa.Name = "optDespesa";
            this.optDespesa.Size = new System.Drawing.Size(72, 17);
            this.optDespesa.TabIndex = 19;
            this.optDespesa.TabStop = true;
            this.optDespesa.Text = "Despesas";
            this.optDespesa.UseVisualStyleBackColor = true;
            this.optDespesa.CheckedChanged += new EventHandler(this.optDespesa_CheckedChanged);
            //
            // Browser_Natureza
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(598, 487);
            this.Controls.Add(this.optDespesa);
            this.Controls.Add(this.optReceita);
            this.Controls.Add(this.treeViewNatureza);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Browser_Natureza";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Natureza";
            this.Activated += new EventHandler(this.Browser_Natureza_Activated);
            this.Load += new EventHandler(this.Browser_Banco_Load);
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
