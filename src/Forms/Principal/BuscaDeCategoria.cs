using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace BrasaTec.Forms.Principal
{
    public partial class BuscaDeCategoria : Form
    {
        #region Atributos

        private BrasaTec.AcessoADados.Categoria _Categoria = new BrasaTec.AcessoADados.Categoria();

        private DataTable _DT;
        private bool _EntrouActivated;
        private bool _blnConfirmou;
        private int _intCategoria;
        private int _Nivel;
        private int _Nivel1;
        private int _Nivel2;
        private int _Nivel3;
        private string _Descricao;
        #endregion

        #region Propriedades
        public BuscaDeCategoria()
        {
            InitializeComponent();
        }

        public bool Confirmou
        {
            get { return _blnConfirmou; }
            set { _blnConfirmou = value; }
        }
        public int Categoria
        {
            get { return _intCategoria; }
            set { _intCategoria = value; }
        }
        public int Nivel
        {
            get { return _Nivel; }
            set { _Nivel = value; }
        }
        public int Nivel1
        {
            get { return _Nivel1; }
            set { _Nivel1 = value; }
        }
        public int Nivel2
        {
            get { return _Nivel2; }
            set { _Nivel2 = value; }
        }
        public int Nivel3
        {
            get { return _Nivel3; }
            set { _Nivel3 = value; }
        }
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        #endregion


        #region Eventos

        private void btSair_Click(object sender, EventArgs e)
        {
            // Confirmou is false and the result fields are cleared, so a caller can tell that no
            // category was chosen.
            _Descricao = "";
            _Nivel = 0;
            _Nivel3 = 0;
            _Nivel2 = 0;
            _Nivel1 = 0;
            _intCategoria = 0;
            _blnConfirmou = false;

            this.Close();
        }
        private void btAtualizar_Click(object sender, EventArgs e)
        {
            MontarListView();
        }

        private void MontarListView()
        {
            try
            {
                

                DataTable N1 = new DataTable();
                DataTable N2 = new DataTable();
                DataTable N3 = new DataTable();
                DataTable N4 = new DataTable();
                int pai=0;
                int filho=0;
                int netos = 0;
                
                // The tree is cleared first so that pai starts at 0 and indexes the root node
                // added in this pass.
                treeViewCategoria.Nodes.Clear();
                
                //monta estrutura
                string strIndice = "", strTexto = "";

                _Categoria.RetornarNivel_1_TodasCategoriasPorCodigo(ref N1, chkExbirAtivas.Checked,chkExibirInativas.Checked);
                _Categoria.RetornarTodasCategoriassNivel_PossuiPai(ref N2,chkExbirAtivas.Checked, chkExibirInativas.Checked);
                _Categoria.RetornarTodasCategoriassNivel_PossuiPai(ref N3, chkExbirAtivas.Checked, chkExibirInativas.Checked);
                _Categoria.RetornarTodasCategoriassNivel_PossuiPai(ref N4, chkExbirAtivas.Checked, chkExibirInativas.Checked);

                foreach (DataRow svDr_N1 in N1.Rows)
                {
                    strTexto = string.Format("{0:000}", int.Parse(svDr_N1["cat_codigo_IN"].ToString())) + "-" + svDr_N1["cat_descricao_VC"].ToString();
                    // The node key is the path of codes, each followed by '|'. Codes 5 then 12
                    // give key "5|12|" and text "012-Desc", since {0:000} pads to at least three
                    // digits.
                    strIndice = svDr_N1["cat_codigo_IN"].ToString() + "|";
                    treeViewCategoria.Nodes.Add(strIndice, strTexto);

                    //Level 2, passando id do pai
                    filho = 0;
                    // Each level's rows are picked by cat_pai_IN equal to the parent's code and
                    // ordered by code. A category whose parent is not shown at the level above
                    // never appears.
                    DataRow[] dtRow_N2 = N2.Select("cat_pai_IN = " + int.Parse(svDr_N1["cat_codigo_IN"].ToString()), "cat_codigo_IN asc", DataViewRowState.CurrentRows);
                    foreach (DataRow dr_N2 in dtRow_N2)
                    {
                        strTexto = string.Format("{0:000}", int.Parse(dr_N2["cat_codigo_IN"].ToString())) + "-" + dr_N2["cat_descricao_VC"].ToString();
                        strIndice = svDr_N1["cat_codigo_IN"].ToString() + "|" + dr_N2["cat_codigo_IN"].ToString() + "|";
                        treeViewCategoria.Nodes[pai].Nodes.Add(strIndice, strTexto);

                        //Level 3
                        DataRow[] dtRow_N3 = N3.Select("cat_pai_IN = " + int.Parse(dr_N2["cat_codigo_IN"].ToString()), "cat_codigo_IN asc", DataViewRowState.CurrentRows);
                        netos = 0;
                        foreach (DataRow dr_N3 in dtRow_N3)
                        {
                            strIndice = svDr_N1["cat_codigo_IN"].ToString() + "|" + dr_N2["cat_codigo_IN"].ToString() + "|" + dr_N3["cat_codigo_IN"].ToString() + "|";
                            strTexto = string.Format("{0:000}",int.Parse(dr_N3["cat_codigo_IN"].ToString())) + "-" + dr_N3["cat_descricao_VC"].ToString();
                            treeViewCategoria.Nodes[pai].Nodes[filho].Nodes.Add(strIndice, strTexto);

                            //Level 4
                            DataRow[] dtRow_N4 = N4.Select("cat_pai_IN = " + int.Parse(dr_N3["cat_codigo_IN"].ToString()), "cat_codigo_IN asc", DataViewRowState.CurrentRows);
                            foreach (DataRow dr_N4 in dtRow_N4)
                            {
                                strIndice = svDr_N1["cat_codigo_IN"].ToString() + "|" + dr_N2["cat_codigo_IN"].ToString() + "|" + dr_N3["cat_codigo_IN"].ToString() + "|" + dr_N4["cat_codigo_IN"].ToString() + "|";
                                strTexto =string.Format("{0:000}", int.Parse(dr_N4["cat_codigo_IN"].ToString())) + "-"+ dr_N4["cat_descricao_VC"].ToString();
                                // netos counts level-3 nodes under the current level-2 node and
                                // filho counts level-2 nodes under the current level-1 node, so
                                // Nodes[pai].Nodes[filho].Nodes[netos] is the node added in this
                                // pass only while each counter is incremented once per node added
                                // and reset when its parent changes.
                                treeViewCategoria.Nodes[pai].Nodes[filho].Nodes[netos].Nodes.Add(strIndice, strTexto);
                            }
                            netos++;
                        }
                        filho++;
                    }
                    pai++;
                }

            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }

        private void Browser_Banco_Load(object sender, EventArgs e)
        {
            try
            {
                tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
                tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;
            }
            catch
            {
            }
        }

        private void btNovo_Click(object sender, EventArgs e)
        {
            //valida permissão de acesso
            BrasaTec.AcessoADados.Usuario objUsuario = new AcessoADados.Usuario();
            // Returns without opening the form when the user lacks INCLUIR permission on
            // CATEGORIA.
            if (!objUsuario.VerificaPermissao("CATEGORIA", "INCLUIR", true))
                return;

            Forms.Categorias.CadastroCategorias frm = new Forms.Categorias.CadastroCategorias();
            frm.CategoriaAtiva = true;
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
            // Opened modeless, so this dialog stays usable and its tree is not refreshed when the
            // new category is saved.
            frm.Show();
        }

        private void btAlterar_Click(object sender, EventArgs e)
        {
            //valida permissão de acesso
            BrasaTec.AcessoADados.Usuario objUsuario = new AcessoADados.Usuario();
            if (!objUsuario.VerificaPermissao("CATEGORIA", "ALTERAR", true))
                return;

            Forms.Categorias.CadastroCategorias frm = new Forms.Categorias.CadastroCategorias();
            
            // The code is read from the text before the first '-' written by MontarListView.
            int intCodigoSelecionado = int.Parse(treeViewCategoria.SelectedNode.Text.Split('-')[0]);
            frm.Codigo = intCodigoSelecionado;
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
            frm.Show();
        }

        private void btExcluir_Click(object sender, EventArgs e)
        {
        }

        private void btVisualizar_Click(object sender, EventArgs e)
        {
            Forms.Categorias.CadastroCategorias frm = new Forms.Categorias.CadastroCategorias();
            
            int intCodigoSelecionado = int.Parse(treeViewCategoria.SelectedNode.Text.Split('-')[0]);
            frm.Codigo = intCodigoSelecionado;
            frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Visualizar;
            frm.Show();
        }

        private void btConfirmar_Click(object sender, EventArgs e)
        {
            try
            {
                //indices usados na arvore
                string[] indice = treeViewCategoria.SelectedNode.Name.Split('|');
                _Descricao = treeViewCategoria.SelectedNode.Text;
                string[] desc = treeViewCategoria.SelectedNode.Text.Split('-');
                // The category code is the text before the first '-', so a '-' inside the
                // description does not affect it.
                _intCategoria = int.Parse(desc[0]);

                // Each level is parsed on its own so that a missing or empty segment only skips
                // that field. Fields for deeper levels then keep whatever value they had before.
                try
                {
                    _Nivel = int.Parse(indice[0]);
                }
                catch
                {
                }
                try
                {
                    _Nivel1 = int.Parse(indice[1]);
                }
                catch
                {


                }
                try
                {
                    _Nivel2 = int.Parse(indice[2]);
                }
                catch
                {
                }
                try
                {
                    _Nivel3 = int.Parse(indice[3]);
                }
                catch
                {
                }
                _blnConfirmou = true;
                Close();



              
                
            }
            catch (Exception ex)
            {


            }
        }

        private void treeViewCategoria_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void treeViewCategoria_DoubleClick(object sender, EventArgs e)
        {
            // A double-click confirms the selected node just like the Confirmar button.
            btConfirmar_Click(sender, e);
        }

        private void BuscaDeCategoria_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void BuscaDeCategoria_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void chkExibirInativas_CheckedChanged(object sender, EventArgs e)
        {
            //As listas é exclusivas, Ativos Únicos ou Inativos Únicos.
            chkExbirAtivas.Checked =!chkExibirInativas.Checked;

            MontarListView();
        }

        private void chkExbirAtivas_CheckedChanged(object sender, EventArgs e)
        {
            //As listas é exclusivas, Ativos Únicos ou Inativos Únicos.
            chkExibirInativas.Checked = !chkExbirAtivas.Checked;

            MontarListView();
        }

        private void BuscaDeCategoria_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activated fires every time the form regains focus, for example after a
                // CadastroCategorias window closes. The flag limits the automatic load to the
                // first activation, and later changes appear only through Atualizar.
                if (!_EntrouActivated)
                {
                    _EntrouActivated = true;
                    MontarListView();
                }
            }
            catch
            { }
        }




        #endregion






    }
}
