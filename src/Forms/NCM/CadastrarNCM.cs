using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrasaTec.Forms.NCM
{
    public partial class CadastrarNCM : Form
    {
        /// <summary>
        /// Key of the NCM record. For change or view mode the caller must set it before Load,
        /// because Load reads the stored NCM by this value.
        /// </summary>
        int _intCodigo;

        public int Codigo
        {
          get { return _intCodigo; }
          set { _intCodigo = value; }
        }
        bool _EntrouNoActivated;

        /// <summary>
        /// Must be set before the form loads. Load and save both branch on it.
        /// </summary>
        Util_Ambiente.Enu_AcaoForm _EnuAcao;
        
        /// <summary>
        /// A single instance carries the open transaction across all the save calls.
        /// </summary>
        AcessoADados.Ncm _objNCM = new AcessoADados.Ncm();
        public Util_Ambiente.Enu_AcaoForm Acao
        {
            get { return _EnuAcao; }
            set { _EnuAcao = value; }
        }
        

        public CadastrarNCM()
        {
            InitializeComponent();
        }

        private void btSalvar_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNCM.Text == "")
                {
                    MessageBox.Show("Informe o NCM.", "NCM", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (txtDescricaodoNCM.Text == "")
                {
                    MessageBox.Show("Informe a descrição do NCM.", "NCM", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // MaxLength on the text box is 8, so this catches shorter entries.
                if (txtNCM.Text.Length != 8)
                {
                    MessageBox.Show("O NCM deve ter 8 dígitos.", "NCM", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A blank IPI becomes "0" so that double.Parse does not throw.
                if (txtIPI.Text == "") txtIPI.Text = "0";
                // The transaction opens only after all the checks above pass, so an early return
                // never leaves it open. From here on, any exception reaches the catch and undoes
                // every write, including the NCM row itself.
                _objNCM.IniciarTransacao();

                if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo ||  _EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Alterar)
                {
                    if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
                    {
                        // For a new NCM the code starts at 0 and IncluirNCM fills it through the
                        // ref argument. The ICMS and CEST rows below are keyed by this value, so
                        // the NCM insert must run before them.
                        _intCodigo = 0;

                        _objNCM.IncluirNCM(txtNCM.Text, txtDescricaodoNCM.Text,double.Parse(txtIPI.Text), ref _intCodigo);
                    }
                    else
                    {
                        _objNCM.AlterarNCM(txtNCM.Text, txtDescricaodoNCM.Text, chkAtivo.Checked, double.Parse(txtIPI.Text), _intCodigo);
                    }
                }

                //ICMS
                _objNCM.ExcluirConfiguracaoNCM(_intCodigo);
                // The stored configuration is deleted just above, so the rows of this grid become
                // the complete set for the NCM. A null cell throws here and cancels the whole
                // save.
                foreach (DataGridViewRow dgr in Grid.Rows)
                {
                    // Cells are parsed back from the N2 strings written by Grid_RowValidated,
                    // using the current culture. CodUF holds a double; for example 35.0 prints as
                    // "35", so int.Parse accepts it. ST? holds a bool, so bool.Parse gets "True"
                    // or "False".
                    _objNCM.IncluirConfiguracaoNCM(_intCodigo, int.Parse(dgr.Cells["CodUF"].Value.ToString())
                                                    , double.Parse(dgr.Cells["ICMS 1"].Value.ToString())
                                                    , double.Parse(dgr.Cells["ICMS 2"].Value.ToString())
                                                    , double.Parse(dgr.Cells["ICMS Importado 1"].Value.ToString())
                                                    , double.Parse(dgr.Cells["ICMS Importado 2"].Value.ToString())
                                                    , double.Parse(dgr.Cells["ICMS ST Intraestadual"].Value.ToString())
                                                    , double.Parse(dgr.Cells["ICMS ST Interestadual"].Value.ToString())
                                                    , double.Parse(dgr.Cells["FCP"].Value.ToString())
                                                    , bool.Parse(dgr.Cells["ST?"].Value.ToString()));
                }
                //CEST
                _objNCM.ExcluirCESTPorNCM(_intCodigo);
                // CEST rows are also deleted and re-inserted. The hidden CodCest column is not
                // sent, so each row is saved as a new insert.
                foreach (DataGridViewRow dgr in GridCEST_MVA.Rows)
                {
                    _objNCM.IncluirCESTPorNCM(_intCodigo, dgr.Cells["CEST"].Value.ToString()
                                                        , double.Parse(dgr.Cells["MVA"].Value.ToString()));
                }

                // Commit runs only after the NCM, ICMS and CEST writes have all succeeded.
                _objNCM.ConfirmarTransacao();

                MessageBox.Show("Operação realizada com sucesso.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {

                // The form stays open with its values, so the user can correct them and save
                // again.
                _objNCM.CancelarTransacao();
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }
        
        /// <summary>
        /// Both grids are built and filled from storage first, so the rows added below for a new
        /// NCM match the column layout.
        /// </summary>
        private void CadastrarNCM_Load(object sender, EventArgs e)
        {
            //carrega grade
            CriarGrid();
            CriarGridCEST_MVA();

            // View mode locks the code, the active flag, the CEST buttons and both grids.
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Visualizar)
            {
                btExcluirCest.Enabled = false;
                btIncluirCest.Enabled = false;
                txtNCM.Enabled = false;
                chkAtivo.Enabled = false;
                Grid.ReadOnly = true;
                GridCEST_MVA.ReadOnly = true;
            }
            
            if (_EnuAcao == Util_Ambiente.Enu_AcaoForm.Acao_Novo)
            {
               
                chkAtivo.Checked = true;


                DataTable dtCHICMS = null;
                AcessoADados.Empresa objEmpresa = new AcessoADados.Empresa();
                // The company's state selects which destination rows and rates are offered.
                string strUFSigra = objEmpresa.RetornaUFSigraEmpresa(dllConexao.Ambiente.ObterInstancia().Empresa);

                AcessoADados.icms_uf_origemdestino objICMS_UF_OrigemDestino = new AcessoADados.icms_uf_origemdestino();

                objICMS_UF_OrigemDestino.RetornaUFsPorUFOrigem(strUFSigra, ref dtCHICMS);

                //Caso não haja UFs de origem e destino configuradas, serão carregadas todas as UFs do Brasil
                if (dtCHICMS.Rows.Count == 0)
                {
                    // With no origin/destination rows for the company's state, every UF is listed
                    // with all rates at 0.
                    AcessoADados.UF objUF = new AcessoADados.UF();
                    
                    objUF.RetornarTodosUF(ref dtCHICMS);
                    foreach (DataRow dr in dtCHICMS.Rows)
                    {
                        Grid.Rows.Add(0, dr["uf_abreviatura_CH"].ToString(), false, 0, 0, 0, 0, 0, 0, 0, Double.Parse(dr["uf_codigo_IN"].ToString()));
                    }
                }
                else
                {
                    foreach (DataRow dr in dtCHICMS.Rows)
                    {
                        // One origin/destination rate fills ICMS 1, ICMS 2 and ST Interestadual.
                        // ST Intraestadual gets the rate only for SP. Importado and FCP start at 0,
                        // ST? unticked. For example, a rate of 12 gives RJ the values 12, 12, 0, 0, 0,
                        // 12, 0, and SP also gets 12 in ST Intraestadual.
                        Grid.Rows.Add(0, dr["uf_abreviatura_CH"].ToString()
                                                      , false
                                                      , double.Parse(dr["iod_icms_DB"].ToString())
                                                      , double.Parse(dr["iod_icms_DB"].ToString())
                                                      , 0
                                                      , 0
                                                      , dr["uf_abreviatura_CH"].ToString() == "SP" ? double.Parse(dr["iod_icms_DB"].ToString()) : 0
                                                      , double.Parse(dr["iod_icms_DB"].ToString())
                                                      , 0
                                                      , double.Parse(dr["uf_codigo_IN"].ToString()));
                    }

                }
            }
        }

        private void CarregarConfiguracaoICMS()
        {
            try
            {
                DataRow dr = null;
                _objNCM.RetornaNCMPorCodigo(_intCodigo, ref dr);
                if (dr != null)
                {
                    txtNCM.Text = dr["ncm_NCM_VC"].ToString();
                    txtDescricaodoNCM.Text = dr["ncm_descricao_VC"].ToString();
                    // Only the text "1" counts as active.
                    chkAtivo.Checked = dr["ncm_ativo_BT"].ToString() == "1" ? true : false;
                    txtIPI.Text = dr["ncm_IPI_DB"].ToString();
                }


                DataTable dt = null;

                _objNCM.RetornaConfiguracaoNCMPorNCM(_intCodigo, ref dt);
                // Rows are cleared first, so a repeated load does not duplicate states.
                Grid.Rows.Clear();
                foreach (DataRow dr_ in dt.Rows)
                {
                    Grid.Rows.Add(0, dr_["uf_abreviatura_CH"].ToString()
                                                  , dr_["enc_calcula_ST"].ToString() == "1" ? true : false
                                                  , double.Parse(dr_["enc_icms1_DB"].ToString())
                                                  , double.Parse(dr_["enc_icms2_DB"].ToString())
                                                  , double.Parse(dr_["enc_icms_Importado1_DB"].ToString())
                                                  , double.Parse(dr_["enc_icms_Importado2_DB"].ToString())
                                                  , double.Parse(dr_["enc_ST_icms_Interno_DB"].ToString())
                                                  , double.Parse(dr_["enc_ST_icms_Interestadual_DB"].ToString())
                                                  , double.Parse(dr_["enc_FCP_DB"].ToString())
                                                  , double.Parse(dr_["uf_codigo_IN"].ToString()));
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private void CarregarConfiguracaoCEST_MVA()
        {
            try
            {
                DataTable dt = null;

                _objNCM.RetornaCESTPorNCM(_intCodigo, ref dt);
                GridCEST_MVA.Rows.Clear();
                foreach (DataRow dr_ in dt.Rows)
                {
                    // The hidden fourth column keeps ces_codigo_IN. It is only displayed state and
                    // is not read on save.
                    GridCEST_MVA.Rows.Add("", dr_["ces_cest_VC"].ToString()
                                                , double.Parse(dr_["ces_mva_DB"].ToString())
                                                , dr_["ces_codigo_IN"]);
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        /// <summary>
        /// The column order here is a positional contract. Every Grid.Rows.Add call passes its
        /// values in this order: hidden, UF, ST?, ICMS 1, ICMS 2, Importado 1, Importado 2, ST
        /// Intra, ST Inter, FCP, CodUF.
        /// </summary>
        private void CriarGrid()
        {
            //ADICIONA AS COLUNAS A GRADE
            Grid.Columns.Clear();
            // With no new-row placeholder, Grid.Rows holds only real rows, so the save loop never
            // meets a row of null cells.
            Grid.AllowUserToAddRows = false;

            Grid.Columns.AddRange(
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewCheckBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn());
            //ADICIONA OS NOMES AS COLUNAS
            Grid.Columns[0].Name = "";
            Grid.Columns[1].Name = "UF";
            Grid.Columns[2].Name = "ST?";
            Grid.Columns[3].Name = "ICMS 1";
            Grid.Columns[4].Name = "ICMS 2";
            Grid.Columns[5].Name = "ICMS Importado 1";
            Grid.Columns[6].Name = "ICMS Importado 2";
            Grid.Columns[7].Name = "ICMS ST Intraestadual";
            Grid.Columns[8].Name = "ICMS ST Interestadual";
            Grid.Columns[9].Name = "FCP";
            Grid.Columns[10].Name = "CodUF";


            Grid.Columns[0].Visible = false;
            Grid.Columns[10].Visible = false;
            //FORMATA O TAMANHO DAS COLUNAS
            Grid.Columns["UF"].Width = 40;
            Grid.Columns["ICMS 1"].Width = 90;
            Grid.Columns["ICMS 2"].Width = 80;
            Grid.Columns["ICMS Importado 1"].Width = 120;
            Grid.Columns["ICMS Importado 2"].Width = 120;
            Grid.Columns["ICMS ST Intraestadual"].Width = 120;
            Grid.Columns["ICMS ST Interestadual"].Width = 120;

            //FORMATA A ORIENTAÇÃO DE CADA COLUNA
            Grid.Columns["ICMS 1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["ICMS 2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["ICMS Importado 1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["ICMS Importado 2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["FCP"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["ICMS ST Intraestadual"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Grid.Columns["ICMS ST Interestadual"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            //MUDA A COR DAS COLUNAS DA GRADE
            Grid.Columns["ICMS 1"].DefaultCellStyle.BackColor = Color.Azure;
            Grid.Columns["ICMS 2"].DefaultCellStyle.BackColor = Color.Azure;
            Grid.Columns["ICMS Importado 1"].DefaultCellStyle.BackColor = Color.Azure;
            Grid.Columns["ICMS Importado 2"].DefaultCellStyle.BackColor = Color.Azure;
            Grid.Columns["FCP"].DefaultCellStyle.BackColor = Color.Azure;
            Grid.Columns["ICMS ST Intraestadual"].DefaultCellStyle.BackColor = Color.Azure;
            Grid.Columns["ICMS ST Interestadual"].DefaultCellStyle.BackColor = Color.Azure;

            //APLICA FORMATO NAS COLUNAS NUMERICAS
            Grid.Columns["ICMS 1"].DefaultCellStyle.Format = "N2";
            Grid.Columns["ICMS 2"].DefaultCellStyle.Format = "N2";
            Grid.Columns["ICMS Importado 1"].DefaultCellStyle.Format = "N2";
            Grid.Columns["ICMS Importado 2"].DefaultCellStyle.Format = "N2";
            Grid.Columns["FCP"].DefaultCellStyle.Format = "N2";
            Grid.Columns["ICMS ST Intraestadual"].DefaultCellStyle.Format = "N2";
            Grid.Columns["ICMS ST Interestadual"].DefaultCellStyle.Format = "N2";

            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;

            // Stored configuration is loaded only after the columns exist, because the rows are
            // added by position.
            CarregarConfiguracaoICMS();
        }

        private void CriarGridCEST_MVA()
        {
            //ADICIONA AS COLUNAS A GRADE

            GridCEST_MVA.Columns.Clear();

            GridCEST_MVA.AllowUserToAddRows = false;


            GridCEST_MVA.Columns.AddRange(
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn(),
                                  new DataGridViewTextBoxColumn()
                                  , new DataGridViewTextBoxColumn());

            GridCEST_MVA.Columns[0].Visible = false;

            GridCEST_MVA.Columns[3].Visible = false;

            GridCEST_MVA.Columns[0].Name = "";
            GridCEST_MVA.Columns[1].Name = "CEST";
            GridCEST_MVA.Columns[2].Name = "MVA";
            GridCEST_MVA.Columns[3].Name = "CodCest";

            GridCEST_MVA.Columns["CEST"].Width = 100;
            GridCEST_MVA.Columns["MVA"].Width = 100;

            //FORMATA A ORIENTAÇÃO DE CADA COLUNA
            GridCEST_MVA.Columns["MVA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            GridCEST_MVA.Columns["CEST"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            GridCEST_MVA.Columns["MVA"].DefaultCellStyle.BackColor = Color.Yellow;

            GridCEST_MVA.Columns["CEST"].DefaultCellStyle.BackColor = Color.Azure;
            //APLICA FORMATO NAS COLUNAS NUMERICAS


            GridCEST_MVA.Columns["MVA"].DefaultCellStyle.Format = "N2";


            GridCEST_MVA.AllowUserToAddRows = false;

            GridCEST_MVA.AllowUserToDeleteRows = false;

            CarregarConfiguracaoCEST_MVA();
        }

        private void FormataCelulaGrid()
        {


        }

        private void btAbandonar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }


        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            FormataCelulaGrid();
        }

        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Applies N2 to every column from index 2 on, including the hidden CodUF.
                if (e.ColumnIndex > 1)
                    e.CellStyle.Format = "N2";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each rate cell is normalised in turn. Null becomes 0, text with no digits becomes 0, and
        /// the value is then stored back as an N2 string. For example, "7,5" becomes "7,50" under a
        /// comma-decimal culture.
        /// </summary>
        private void Grid_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                //AJUSTA O FORMATO DAS COLUNAS

                foreach (DataGridViewRow dgr in Grid.Rows)
                {

                    if (dgr.Cells["ICMS 1"].Value == null) dgr.Cells["ICMS 1"].Value = 0;
                    // Text such as "," or "-" holds no digits and would make double.Parse throw,
                    // so it is replaced with 0 first.
                    if (RetornaSomenteNumeros(dgr.Cells["ICMS 1"].Value.ToString()) == "") dgr.Cells["ICMS 1"].Value = 0;
                    dgr.Cells["ICMS 1"].Value = double.Parse(dgr.Cells["ICMS 1"].Value.ToString()).ToString("N2");

                    if (dgr.Cells["ICMS 2"].Value == null) dgr.Cells["ICMS 2"].Value = 0;
                    if (RetornaSomenteNumeros(dgr.Cells["ICMS 2"].Value.ToString()) == "") dgr.Cells["ICMS 2"].Value = 0;
                    dgr.Cells["ICMS 2"].Value = double.Parse(dgr.Cells["ICMS 2"].Value.ToString()).ToString("N2");

                    if (dgr.Cells["ICMS ST Interestadual"].Value == null) dgr.Cells["ICMS ST Interestadual"].Value = 0;
                    if (RetornaSomenteNumeros(dgr.Cells["ICMS ST Interestadual"].Value.ToString()) == "") dgr.Cells["ICMS ST Interestadual"].Value = 0;
                    dgr.Cells["ICMS ST Interestadual"].Value = double.Parse(dgr.Cells["ICMS ST Interestadual"].Value.ToString()).ToString("N2");

                    if (dgr.Cells["ICMS ST Intraestadual"].Value == null) dgr.Cells["ICMS ST Intraestadual"].Value = 0;
                    if (RetornaSomenteNumeros(dgr.Cells["ICMS ST Intraestadual"].Value.ToString()) == "") dgr.Cells["ICMS ST Intraestadual"].Value = 0;
                    dgr.Cells["ICMS ST Intraestadual"].Value = double.Parse(dgr.Cells["ICMS ST Intraestadual"].Value.ToString()).ToString("N2");
                    if (dgr.Cells["ICMS Importado 1"].Value == null) dgr.Cells["ICMS Importado 1"].Value = 0;
                    if (RetornaSomenteNumeros(dgr.Cells["ICMS Importado 1"].Value.ToString()) == "") dgr.Cells["ICMS Importado 1"].Value = 0;
                    dgr.Cells["ICMS Importado 1"].Value = double.Parse(dgr.Cells["ICMS Importado 1"].Value.ToString()).ToString("N2");

                    if (dgr.Cells["ICMS Importado 2"].Value == null) dgr.Cells["ICMS Importado 2"].Value = 0;
                    if (RetornaSomenteNumeros(dgr.Cells["ICMS Importado 2"].Value.ToString()) == "") dgr.Cells["ICMS Importado 2"].Value = 0;
                    dgr.Cells["ICMS Importado 2"].Value = double.Parse(dgr.Cells["ICMS Importado 2"].Value.ToString()).ToString("N2");

                    if (dgr.Cells["FCP"].Value == null) dgr.Cells["FCP"].Value = 0;
                    if (RetornaSomenteNumeros(dgr.Cells["FCP"].Value.ToString()) == "") dgr.Cells["FCP"].Value = 0;
                    dgr.Cells["FCP"].Value = double.Parse(dgr.Cells["FCP"].Value.ToString()).ToString("N2");
                }
            }
            catch
            {
                            
            }

        }
        /// <summary>
        /// Keeps every character that char.IsNumber accepts, so "12,5%" gives "125". Callers use
        /// the result only to test for empty. Null input is caught and returns "".
        /// </summary>
        public string RetornaSomenteNumeros(string Texto)
        {
            string Numeros = "";
            try
            {
                for (int i = 0; i < Texto.Length; i++)
                {
                    if (char.IsNumber(Texto, i) == true)
                    {
                        Numeros += Texto.Substring(i, 1);
                    }
                }
                return Numeros;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Allows digits, backspace, Enter, comma and period. Setting KeyChar to 0 discards the
        /// key.
        /// </summary>
        private void txtMVA_KeyPress(object sender, KeyPressEventArgs e)
        {


            try
            {
                if (e.KeyChar != 13)
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != (char)44 && e.KeyChar != (char)46 && e.KeyChar != (char)13 && e.KeyChar != 8)) //Somente números e o ENTER, caso seja algum click no campo.
                    {
                        e.KeyChar = (char)0;
                    }
                    else
                    {
                        // A period is turned into a comma, matching the "0,00" default text. A
                        // second separator is dropped, so typing "1.5.2" yields "1,52".
                        if (e.KeyChar == 46 || e.KeyChar == 44)
                        {

                            if (txtMVA.Text.Contains(','))
                            {
                                e.KeyChar = (char)0;
                            }
                            else
                            {
                                e.KeyChar = (char)44;
                            }
                        }
                    }



                }
            }
            catch
            {
            }
        }

        private void txtCEST_TextChanged(object sender, EventArgs e)
        {

        }

        private void GridCEST_MVA_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void GridCEST_MVA_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                //AJUSTA O FORMATO DAS COLUNAS

                foreach (DataGridViewRow dgr in GridCEST_MVA.Rows)
                {

                    if (dgr.Cells["MVA"].Value == null) dgr.Cells["MVA"].Value = 0;

                    if (RetornaSomenteNumeros(dgr.Cells["MVA"].Value.ToString()) == "") dgr.Cells["MVA"].Value = 0;

                    dgr.Cells["MVA"].Value = double.Parse(dgr.Cells["MVA"].Value.ToString()).ToString("N2");

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// MVA is added as raw text and CodCest as 0. Grid_RowValidated for this grid later
        /// rewrites the MVA as an N2 string.
        /// </summary>
        private void btIncluirCest_Click(object sender, EventArgs e)
        {
            if (txtCEST.Text == "")
            {
                MessageBox.Show("Informe o CEST.","", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                GridCEST_MVA.Rows.Add("", txtCEST.Text, txtMVA.Text, 0);
        }

        private void txtMVA_Validated(object sender, EventArgs e)
        {
                // An empty MVA becomes "0", so the MVA added to the grid can still be parsed on
                // save.
                if (txtMVA.Text == "")
                {
                    txtMVA.Text = "0";
                }
          
        }

        private void btExcluirCest_Click(object sender, EventArgs e)
        {
            try
            {
                // When the grid has no current row, Remove throws and the catch turns the click
                // into a no-op.
                GridCEST_MVA.Rows.Remove(GridCEST_MVA.CurrentRow);
            }
            catch
            {
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Click is raised after the check box toggles, so the new Checked state is copied to every
        /// row's ST? cell.
        /// </summary>
        private void chkMarcarTodos_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            foreach (DataGridViewRow dgr in Grid.Rows)
            {
                dgr.Cells["ST?"].Value = chkMarcarTodos.Checked;

            }
            Cursor = Cursors.Default;
        }

    }
}
