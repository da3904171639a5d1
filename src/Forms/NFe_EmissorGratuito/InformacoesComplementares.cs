using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec.Forms.NFe_EmissorGratuito
{
    // The order data class, not the namespace BrasaTec.Forms.Pedido.
    using Pedido = BrasaTec.AcessoADados.Pedido;

    public partial class InformacoesComplementares : Form
    {
        public InformacoesComplementares()
        {
            InitializeComponent();
        }

        //Enum para definir qual tipo de informação esta sendo recuperada natureza, complementar e avisos diversos
        public enum Enu_TipoDeInformacao { Enu_Natureza = 0, Enu_Complementar = 1, InformacaoAdicional = 2 }

        /// <summary>
        /// This stays false until btConfirmar runs.
        /// </summary>
        bool _Confirmou = false; //recuper se clicou no OK
        public bool Confirmou
        {
            get { return _Confirmou; }
            set { _Confirmou = value; }
        }

        Enu_TipoDeInformacao _TipoDeIformacao;
        public Enu_TipoDeInformacao TipoDeIformacao
        {
            get { return _TipoDeIformacao; }
            set { _TipoDeIformacao = value; }
        }


        string _Natureza;
        public string Natureza
        {
            get { return _Natureza; }
            set { _Natureza = value; }
        }

        /// <summary>
        /// It starts as "" rather than null, so a caller reading it after confirming with nothing
        /// ticked gets an empty string. Natureza has no such default.
        /// </summary>
        private string _Adicional = "";
        public string Adicional
        {
            get { return _Adicional; }
            set { _Adicional = value; }
        }

        private string _Complementar = "";
        public string Complementar
        {
            get { return _Complementar; }
            set { _Complementar = value; }
        }


        /// <summary>
        /// Each list is scanned to its end, so when several rows are ticked the last ticked row
        /// wins. When none is ticked the field keeps its prior value, either "" or whatever the
        /// caller set before showing the form.
        /// </summary>
        private void btConfirmar_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    _Complementar = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    _Adicional = row.Cells[1].Value.ToString();
            }
            // This is set only here, so closing through btSair or the window frame leaves it false
            // and the caller should ignore Complementar and Adicional.
            _Confirmou = true; //Confirmou as informações
            this.Close();
        }

        private void InformacoesComplementares_Load(object sender, EventArgs e)
        {
            tooUsuario.Text = dllConexao.Ambiente.ObterInstancia().LoginUsuario.ToString();
            tooVersao.Text = dllConexao.Ambiente.ObterInstancia().VersaoAtual;

            // Any type other than InformacaoAdicional, including Enu_Natureza, opens on the
            // complementary tab.
            if (_TipoDeIformacao == Enu_TipoDeInformacao.InformacaoAdicional) //Se for para consultar a informacao adicional a tela abre em foco naquela aba     
                tabInformacoesnota.SelectedTab = tabAdicional;
            else //Caso contrário a tela abre em foco na aba complementar
                tabInformacoesnota.SelectedTab = tabComplementar; 

            // The tab is chosen before the grids are filled. Both lists are always loaded
            // whichever tab is shown.
            CarregarInformacoesParaNota();
        }

        private void btAdiconar_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This rebuilds both grids from scratch. Clearing the columns also drops every row, so any
        /// ticks the user made are lost on each reload after an add or delete.
        /// </summary>
        private void CarregarInformacoesParaNota()
        {
            CriarGridAdicional();
            CriarGridComplementar();
            DataTable dados = null;
            Pedido comando = new Pedido();
            comando.SelecionarInformacoesParaNota(ref dados);
            // The stored type codes "2" and "3" are compared as text. They are not the numeric
            // values of Enu_TipoDeInformacao.
            foreach (DataRow row in dados.Rows)
            {
                //Complementar
                if (row["inf_tipo_IN"].ToString() == "2")
                    GridComplementar.Rows.Add(false, row["inf_descricao_VC"].ToString(), row["inf_percentual_DB"].ToString(), row["inf_codigo_IN"].ToString()); 

                //Adicional
                if (row["inf_tipo_IN"].ToString() == "3")
                    GridAdicional.Rows.Add(false, row["inf_descricao_VC"].ToString(), row["inf_percentual_DB"].ToString(), row["inf_codigo_IN"].ToString()); 
            }
        }
        private void CriarGridComplementar()
        {
            GridComplementar.Columns.Clear();
            GridComplementar.AllowUserToAddRows = false;
            GridComplementar.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            GridComplementar.Columns[0].Name = "";
            GridComplementar.Columns[1].Name = "Informação Complementar";
            GridComplementar.Columns[2].Name = "%";
            GridComplementar.Columns[3].Name = "codigo";
            GridComplementar.Columns[0].Width = 40;
            GridComplementar.Columns[1].Width = 550;
            GridComplementar.Columns[2].Width = 50;
            GridComplementar.Columns[3].Visible = false;
            GridComplementar.AllowUserToAddRows = false;
            GridComplementar.AllowUserToDeleteRows = false;
            GridComplementar.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }
        private void CriarGridAdicional()
        { 
            GridAdicional.Columns.Clear();
            GridAdicional.AllowUserToAddRows = false;
            GridAdicional.Columns.AddRange(new DataGridViewColumn[] { new DataGridViewCheckBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            GridAdicional.Columns[0].Name = "";
            GridAdicional.Columns[1].Name = "Informação Adicional";
            GridAdicional.Columns[2].Name = "%";
            GridAdicional.Columns[3].Name = "codigo";
            GridAdicional.Columns[0].Width = 40;
            GridAdicional.Columns[1].Width = 550;
            GridAdicional.Columns[2].Width = 50;
            GridAdicional.Columns[3].Visible = false;
            GridAdicional.AllowUserToAddRows = false;
            GridAdicional.AllowUserToDeleteRows = false; 
            GridAdicional.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private void btSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btComplementar_Click(object sender, EventArgs e)
        {
            //Consistir campo em branco
            if(txtComplementar.Text == "")
            {
                MessageBox.Show("Informe a inf. complementar", "Inf. Complementar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Pedido nota = new Pedido();
            // The text is saved first, then the list is reloaded so the new row appears, and only
            // then is the box cleared. On failure the typed text stays in the box.
            nota.AdicionarComplementar(txtComplementar.Text, 0);
            CarregarInformacoesParaNota();
            txtComplementar.Text = "";
        }

        private void btAdicional_Click(object sender, EventArgs e)
        {
            //Consistir campo em branco
            if (txtAdicional.Text == "")
            {
                MessageBox.Show("Informe a informação adicional", "Informação Adicional", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Pedido nota = new Pedido();
            nota.AdicionarAdicional(txtAdicional.Text, 0);
            CarregarInformacoesParaNota();
            txtAdicional.Text = "";
        }
        private void btExcluir_Click(object sender, EventArgs e)
        {
            Excluir();
        }

        /// <summary>
        /// The code starts at 0 but is always overwritten before ExcluirInformacaoParaNota, because
        /// both branches either parse a code or return.
        /// </summary>
        private void Excluir()
        {
            Int64 codigo = 0;
            // The list to delete from is picked by the visible tab, not by which delete button was
            // pressed. Every delete button ends up here.
            if (tabInformacoesnota.SelectedTab == tabComplementar)
            {
                // With FullRowSelect, a selected row yields selected cells. An empty grid or no
                // selection stops here before CurrentRow is read.
                if (GridComplementar.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Column lookup by name ignores case, so "Codigo" finds the column named "codigo".
                // The row used is the current row, not necessarily a ticked one.
                codigo = Int64.Parse(GridComplementar.CurrentRow.Cells["Codigo"].Value.ToString());
            }
            else //tabAdicional
            {
                if (GridAdicional.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                codigo = Int64.Parse(GridAdicional.CurrentRow.Cells["Codigo"].Value.ToString());
            }
            Pedido nota = new Pedido();
            nota.ExcluirInformacaoParaNota(codigo);
            CarregarInformacoesParaNota(); 
        }

        private void btExcluirComplementar_Click(object sender, EventArgs e)
        {
            Excluir();
        }

        private void btExcluirAdicional_Click(object sender, EventArgs e)
        {
            Excluir();
        }

        /// <summary>
        /// This copies the last ticked text of each list into its edit box. With no tick, the box
        /// is left as it was.
        /// </summary>
        private void GridNatureza_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }

        private void GridNatureza_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }

        private void GridComplementar_Click(object sender, EventArgs e)
        {

            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }

        private void GridAdicional_Click(object sender, EventArgs e)
        {

            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }

        private void GridNatureza_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }

        private void GridComplementar_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }

        private void GridAdicional_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewRow row in GridComplementar.Rows) //Percorre todo o grid para recuperar a complementar
            {
                if (bool.Parse(row.Cells[0].Value.ToString())) //Só recupera a informação se a linha estiver selecionada
                    txtComplementar.Text = row.Cells[1].Value.ToString();
            }
            foreach (DataGridViewRow row in GridAdicional.Rows) //Percorre todo o grid para recuperar a adicional
            {
                if (bool.Parse(row.Cells[0].Value.ToString()))//Só recupera a informação se a linha estiver selecionada
                    txtAdicional.Text = row.Cells[1].Value.ToString();
            }
        }
    }
}
