using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.Forms.Principal;
namespace BrasaTec.Forms.CadastroNatureza
{
    public partial class CadastroNatureza : Form
    {

        #region "Atributos"

        /// <summary>
        /// Only read in Load, to preselect the Despesas or Receitas option before any record is
        /// loaded.
        /// </summary>
        bool _Despesa;
        BrasaTec.AcessoADados.Natureza _Natureza =
                        new BrasaTec.AcessoADados.Natureza();
        /// <summary>
        /// Code of the chosen parent; 0 means no parent. Passed unchanged to Incluir and Alterar.
        /// </summary>
        int _NaturezaPai;
        int _intCodigo;
        /// <summary>
        /// Activated fires on every focus return, including after the parent browser closes. This
        /// flag makes the setup run once so a reload does not overwrite the user's edits.
        /// </summary>
        bool _EntrouNoActivated;
        Util_Ambiente.Enu_AcaoForm _EnuAcao;

        
        #endregion
        
        #region "Propriedades"

        public CadastroNatureza()
        {
             InitializeComponent();
        }

        public int Codigo
        {
            get { return _intCodigo; }
            set { _intCodigo = value; }
        }

        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }

        public bool Despesa
        {
            get { return _Despesa; }
            set { _Despesa = value; }
        }
        #endregion
        #region "Eventos Form"
        private void btAbandonar_Click(object sender, EventArgs e)
        {
            // After closing this way, Codigo reads 0. A successful save leaves it unchanged.
            _intCodigo = 0;
            this.Close();
        }
        private void CarregarNatureza()
        {
            try
            {
                System.Data.DataRow row = null;

                _Natureza.RetornarNaturezaPorCodigo(_intCodigo, ref row);
                if (row != null)
                {
                    txtNomeNatureza.Text = row["nat_nome_VC"].ToString();
                    // Only the text "1" counts as set; any other value reads as false.
                    optDespesa.Checked = (row["nat_despesa_BT"].ToString() == "1" ? true : false);
                    chkAtiva.Checked = (row["nat_ativa_BT"].ToString() == "1" ? true : false);
                    // An empty nat_pai_IN makes int.Parse throw. The catch below shows the message
                    // and the parent path stays blank.
                    _NaturezaPai = int.Parse(row["nat_pai_IN"].ToString());

                    Retorna_Monta_NaturezaProdutoPorNatureza(_NaturezaPai);
                    
                    
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Retorna_Monta_NaturezaProdutoPorNatureza(int pCategoria)
        {
            try
            {
                System.Data.DataRow Rulehuh = null;
                System.Data.DataRow Roww = null;
                System.Data.DataRow Rulehuh2 = null;
                System.Data.DataRow Rulehuh3 = null;

                string Natureza = "";


               
                // Only the Natureza text is used here; the four rows are filled but ignored.
                _Natureza.Retorna_Monta_NaturezaPorNatureza(pCategoria, ref Rulehuh, ref Roww, ref Rulehuh2, ref Rulehuh3, ref Natureza);

                txtNaturezaPai.Text = Natureza;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }


        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is required for Acao_Novo and Acao_Alterar only.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo
                    || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {

                    if (txtNomeNatureza.Text == "")
                    {
                        System.Windows.Forms.MessageBox.Show("É mecessário informar a natureza.", "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    // This check runs before the transaction opens, so a refusal returns with
                    // nothing to cancel.
                    if (_Natureza.PodeExcluir(_intCodigo) == false)
                    {
                        System.Windows.Forms.MessageBox.Show("Não é possível excluir, pois a natureza encontra-se vinculada o outros títulos."
                                , "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Every early return above happens before this point, so no transaction is left
                // open by validation.
                _Natureza.IniciarTransacao();

                // For any other action, such as Acao_Visualizar, the transaction is opened and
                // confirmed without a write, and the form closes.
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    _Natureza.Incluir(
                                        txtNomeNatureza.Text,
                                        _NaturezaPai, txtNaturezaPai.Text,
                                        optDespesa.Checked, chkAtiva.Checked);

                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    _Natureza.Alterar(txtNomeNatureza.Text,
                                        optDespesa.Checked, _NaturezaPai,
                                         txtNaturezaPai.Text, _intCodigo, chkAtiva.Checked);
                }
                else if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    _Natureza.Excluir(_intCodigo);
                }

                _Natureza.ConfirmarTransacao();
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from the write or the commit rolls back. The form stays open so
                // the user can retry.
                _Natureza.CancelarTransacao();
                System.Windows.Forms.MessageBox.Show(ex.Message, "Cirius ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acao and Codigo must be set before the form is first shown, because they are read only
        /// on the first activation.
        /// </summary>
        private void CadastroBanco_Activated(object sender, EventArgs e)
        {
            
            if (_EntrouNoActivated == false)
            {
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                {
                    this.Text = "Incluir Natureza";
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                {
                    this.Text = "Visualizar Natureza";

                }

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    this.Text = "Alterar Natureza";

                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir)
                {
                    this.Text = "Excluir Natureza";

                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir
                    || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
                {

                    HabilitaCampos(false);

                }
                else
                {
                    HabilitaCampos(true);
                }
                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Excluir
                    || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar
                    || _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar
                )
                {
                    // Runs after Load has preset the type option, so the stored record overrides
                    // that preset.
                    CarregarNatureza();
                }
                _EntrouNoActivated = true;
            }
        }

        /// <summary>
        /// Only the name box is toggled; the type options, the Ativa box and the parent buttons
        /// keep their state.
        /// </summary>
        private void HabilitaCampos(bool pHabilitar)
        {
           
            txtNomeNatureza.Enabled = pHabilitar;
        }
        private void CadastroBanco_Load(object sender, EventArgs e)
        {
            
            this.tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            this.tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            // Reset here so the first Activated after Load performs the one-time setup.
            _EntrouNoActivated = false;

            if (Despesa) optDespesa.Checked = true;
            else optReceita.Checked = true;
        }


        #endregion

        /// <summary>
        /// Clears the parent; a saved record then carries parent 0 and an empty path.
        /// </summary>
        private void btExcluirPai_Click(object sender, EventArgs e)
        {
            _NaturezaPai = 0;
            txtNaturezaPai.Tag = 0;
            txtNaturezaPai.Text = "";
        }

        private void btBuscarPai_Click(object sender, EventArgs e)
        {
            Browser_Natureza oNatureza = new Browser_Natureza();
            
            oNatureza.BuscaDespesa = optDespesa.Checked;
            oNatureza.BuscarNatureza = true;
            oNatureza.ShowDialog();

            // If the browser is cancelled, the previous parent and its path stay as they were.
            if (oNatureza.Confirmou)
            {
                MontaCategoriasProdutoEmTXT(oNatureza.Nivel
                                        , oNatureza.Nivel1
                                        , oNatureza.Nivel2
                                        , oNatureza.Nivel3
                                    );
            }
        }


        /// <summary>
        /// Builds the path with a trailing slash and sets _NaturezaPai to the deepest level whose
        /// name is not empty. A level of 0 is skipped. Example: 5 "Despesas", 12 "Fixas", 0, 0
        /// gives "Despesas/Fixas/", parent 12 and Tag "5|12|0|0".
        /// </summary>
        private void MontaCategoriasProdutoEmTXT(int pNatureza, int pNivel1, int pNivel2, int pNivel3)
        {
            string strNatureza = "";
            DataRow row = null;
            BrasaTec.AcessoADados.Natureza Natureza = new BrasaTec.AcessoADados.Natureza();
            txtNaturezaPai.Text = "";
            txtNaturezaPai.Tag = "";

            Natureza.RetornarNaturezaPorCodigo(pNatureza, ref row);
            if (row != null)
            {
                if (row["nat_nome_VC"].ToString() != "")
                {
                    strNatureza = row["nat_nome_VC"].ToString() + "/";
                    _NaturezaPai = int.Parse(row["nat_codigo_IN"].ToString());
                }
            }

            if (pNivel1 > 0)
            {
                Natureza.RetornarNaturezaPorCodigo(pNivel1, ref row);
                if (row != null)
                {
                    if (row["nat_nome_VC"].ToString() != "")
                    {
                        strNatureza = strNatureza + row["nat_nome_VC"].ToString() + "/";
                        _NaturezaPai = int.Parse(row["nat_codigo_IN"].ToString());
                    }
                }
            }
            if (pNivel2 > 0)
            {
                Natureza.RetornarNaturezaPorCodigo(pNivel2, ref row);
                if (row != null)
                {
                    if (row["nat_nome_VC"].ToString() != "")
                    {
                        strNatureza = strNatureza + row["nat_nome_VC"].ToString() + "/";
                        _NaturezaPai = int.Parse(row["nat_codigo_IN"].ToString());
                    }
                }
            }
            if (pNivel3 > 0)
            {
                Natureza.RetornarNaturezaPorCodigo(pNivel3, ref row);
                if (row != null)
                {
                    if (row["nat_nome_VC"].ToString() != "")
                    {
                        strNatureza = strNatureza + row["nat_nome_VC"].ToString() + "/";
                        _NaturezaPai = int.Parse(row["nat_codigo_IN"].ToString());
                    }
                }
            }

            // The Tag keeps all four levels, including zeros for unused ones.
            txtNaturezaPai.Tag = pNatureza + "|" + pNivel1 + "|" + pNivel2 + "|" + pNivel3;
            txtNaturezaPai.Text = strNatureza;
        }

    }
}
