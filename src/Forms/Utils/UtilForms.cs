/*
 * Fills Windows Forms combo boxes with size rows that ProdutoCorTamanho or Tamanho load into a
 * DataTable, finds a combo entry by code, and formats a digit string with separators. Each fill
 * method sets the combo to DropDownList and has the data class fill a new table through a ref
 * parameter. It can then insert a placeholder row with code 0 at the top, and it binds the code
 * and text columns. LocalizarItemNaCombo depends on that binding, because it reads each item as a
 * DataRowView.
 */
using BrasaTec.AcessoADados;
using System;
using System.Data;
using System.Windows.Forms;

namespace BrasaTec.Forms.Utils
{
    partial class UtilForms
    {
        /// <summary>
        /// Holds an integer code and a display string; the parameterless constructor leaves Codigo
        /// at 0 and Valor null.
        /// </summary>
        public class ItemCombo
        {
            private int _Codigo;
            private string _Valor;

            public ItemCombo() { }

            public int Codigo
            {
                get { return _Codigo; }
                set { _Codigo = value; }
            }

            public string Valor
            {
                get { return _Valor; }
                set { _Valor = value; }
            }

            public ItemCombo(int pCodigo, string pValor)
            {
                _Codigo = pCodigo;
                _Valor = pValor;
            }
        }

        /// <summary>
        /// Binds the sizes of one product; both values of pExibirReferencia lead to the
        /// tam_abreviatura_VC column.
        /// </summary>
        public void PreencherComboTamanhoPorProduto(int pproduto, ref ComboBox pCombo, bool pAdicionarSelecione, Boolean pExibirReferencia = false)
        {
            try
            {
                pCombo.DropDownStyle = ComboBoxStyle.DropDownList;

                DataTable dt = new DataTable();

                new ProdutoCorTamanho().RetornarTamanhosPorProduto(pproduto, ref dt);

                // With exactly one row, its abbreviation goes to Text and no placeholder is added,
                // even when pAdicionarSelecione is true; the break stops after that row. With zero
                // rows and the flag set, the combo holds only the placeholder.
                if (dt.Rows.Count == 1)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        pCombo.Text = pExibirReferencia ? dr["tam_abreviatura_VC"].ToString() : dr["tam_abreviatura_VC"].ToString();
                        break;
                    }
                }
                else
                {
                    if (pAdicionarSelecione)
                    {
                        if (pExibirReferencia)
                        {
                            // The placeholder has code 0 and empty text at index 0, so
                            // SelectedValue is 0 until a real size is chosen.
                            DataRow row = dt.NewRow();
                            row["tam_codigo_IN"] = "0";
                            row["tam_abreviatura_VC"] = "";
                            dt.Rows.InsertAt(row, 0);
                        }
                        else
                        {
                            DataRow row = dt.NewRow();
                            row["tam_codigo_IN"] = "0";
                            row["tam_abreviatura_VC"] = "";
                            dt.Rows.InsertAt(row, 0);
                        }
                    }
                }

                // The members are set before DataSource so that the table is bound with these
                // column names already in place.
                pCombo.ValueMember = "tam_codigo_IN";

                pCombo.DisplayMember = pExibirReferencia ? "tam_abreviatura_VC" : "tam_abreviatura_VC";

                pCombo.DataSource = dt;
            }
            catch (Exception f)
            {

                // Only an exception with exactly this message text leads to a second attempt,
                // which repeats the fill with fixed column names. Any other exception ends the
                // method and leaves the combo in whatever state the failure reached.
                if (f.Message == "Referência de objeto não definida para uma instância de um objeto.")
                {
                    pCombo.DropDownStyle = ComboBoxStyle.DropDownList;

                    DataTable dt = new DataTable();

                    new ProdutoCorTamanho().RetornarTamanhosPorProduto(pproduto, ref dt);

                    if (dt.Rows.Count == 1)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            pCombo.Text = dr["tam_abreviatura_VC"].ToString();
                            break;
                        }
                    }
                    else
                    {
                        if (pAdicionarSelecione)
                        {
                            DataRow row = dt.NewRow();
                            row["tam_codigo_IN"] = "0";
                            row["tam_abreviatura_VC"] = "";
                            dt.Rows.InsertAt(row, 0);
                        }
                    }

                    pCombo.ValueMember = "tam_codigo_IN";
                    pCombo.DisplayMember = "tam_abreviatura_VC";
                    pCombo.DataSource = dt;
                }
            }


        }

        /// <summary>
        /// Works like the product fill but also filters by pCor; it has no try/catch, so failures
        /// reach the caller.
        /// </summary>
        public void PreencherComboTamanhoPorProdutoCor(int pproduto, ref ComboBox pCombo, bool pAdicionarSelecione, int pCor)
        {
            pCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            DataTable dt = new DataTable();

            new ProdutoCorTamanho().RetornarTamanhosPorProdutoPorCor(pproduto, ref dt, pCor);

            if (dt.Rows.Count == 1)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    pCombo.Text = dr["tam_abreviatura_VC"].ToString();
                    break;
                }
            }
            else
            {
                // Here the placeholder row is added whenever the count is not one, including zero,
                // when pAdicionarSelecione is true.
                if (pAdicionarSelecione)
                {
                    DataRow row = dt.NewRow();
                    row["tam_codigo_IN"] = "0";
                    row["tam_abreviatura_VC"] = "";
                    dt.Rows.InsertAt(row, 0);
                }
            }

            pCombo.ValueMember = "tam_codigo_IN";
            pCombo.DisplayMember = "tam_abreviatura_VC";
            pCombo.DataSource = dt;
        }

        /// <summary>
        /// Lists every size from Tamanho and shows the description column. The optional placeholder
        /// reads "Selecione..." with code 0, and there is no one-row case.
        /// </summary>
        public void PreencherComboTamanho(ref ComboBox pCombo, bool pAdicionarSelecione)
        {
            pCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            DataTable dt = new DataTable();

            new Tamanho().RetornarTodasOsTamanhos(ref dt);

            if (pAdicionarSelecione)
            {
                DataRow row = dt.NewRow();
                row["tam_codigo_IN"] = "0";
                row["tam_descricao_VC"] = "Selecione...";
                dt.Rows.InsertAt(row, 0);
            }

            pCombo.ValueMember = "tam_codigo_IN";
            pCombo.DisplayMember = "tam_descricao_VC";
            pCombo.DataSource = dt;
        }

        /// <summary>
        /// Selects the first item whose first column, as text, equals pCodigo; for example, 7
        /// matches "7". Items must be DataRowView, as the fills above produce, or the cast gives
        /// null and the access throws. With no match the selection stays as it was.
        /// </summary>
        public void LocalizarItemNaCombo(int pCodigo, ref ComboBox pCombo)
        {

            for (int i = 0; i <= pCombo.Items.Count - 1; i++)
            {
                if (pCodigo.ToString().Equals((pCombo.Items[i] as DataRowView).Row[0].ToString()))
                {
                    pCombo.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Inserts separators according to length. 14 characters, as in "12345678000195", become
        /// "12.345.678/0001-95"; 11 characters, as in "12345678901", become "123.456.789-01"; any
        /// other length is returned unchanged. Each Insert index counts the separators already
        /// added, and a null input throws at the first Length read.
        /// </summary>
        public String MascaraCnpjCpf(String pCnpjCpf)
        {
            String vRetorno = "";

            if (pCnpjCpf.Length == 14)
            {
                vRetorno = pCnpjCpf.Insert(2, ".").Insert(6, ".").Insert(10, "/").Insert(15, "-");
            }

            if (pCnpjCpf.Length == 11)
            {
                vRetorno = pCnpjCpf.Insert(3, ".").Insert(7, ".").Insert(11, "-");
            }

            if (pCnpjCpf.Length != 11 && pCnpjCpf.Length != 14)
            {
                vRetorno = pCnpjCpf;
            }

            return vRetorno;
        }
    }
}
