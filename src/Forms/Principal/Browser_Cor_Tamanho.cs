using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using BrasaTec.Forms.Cor_Tamanho;
using BrasaTec.Forms.Utils;

namespace BrasaTec
{
    /// <summary>
    /// Lists the colours (EhCor) or the sizes and opens Cadastrar_Cor_Tamanho to add, change,
    /// delete or view one. In namespace BrasaTec because Browser_Marca, cloned from it, takes its
    /// resources from typeof(Browser_Cor_Tamanho) there.
    /// </summary>
    public class Browser_Cor_Tamanho : Form
    {
        DataGridView Grid;

        public bool EhCor { get; set; }

        public Browser_Cor_Tamanho()
        {
            Grid = MontarTela.Lista(this, 600, Abrir, Atualizar, true);
            Load += (s, e) => { Text = EhCor ? "Cores" : "Tamanhos"; Atualizar(); };
        }

        private void Atualizar()
        {
            DataTable dt = new DataTable();
            if (EhCor) new Cor().RetornarTodasAsCores(ref dt);
            else new Tamanho().RetornarTodasOsTamanhos(ref dt);

            string prefixo = EhCor ? "cor_" : "tam_";
            DataTable lista = new DataTable();
            lista.Columns.Add("CODIGO", typeof(int));
            lista.Columns.Add("DESCRIÇÃO", typeof(string));
            lista.Columns.Add("ABREVIATURA", typeof(string));
            foreach (DataRow dr in dt.Rows)
                lista.Rows.Add(dr[prefixo + "codigo_IN"], dr[prefixo + "descricao_VC"], dr[prefixo + "abreviatura_VC"]);
            Grid.DataSource = lista;
            Grid.Columns["DESCRIÇÃO"].Width = 300;
        }

        /// <summary>Opens the record form for the action and reloads the list when it closes.</summary>
        private void Abrir(Util_Ambiente.Enu_AcaoForm pAcao)
        {
            MontarTela.AbrirCadastro(Grid, pAcao, codigo => new Cadastrar_Cor_Tamanho { Codigo = codigo, EhCor = EhCor, Acao = pAcao });
            Atualizar();
        }
    }
}
