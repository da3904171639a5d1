/*
 * Records a cheque through the hooks of the CadastroRegistro base. The constructor builds the
 * fields and wires Calcular to the value, rate and date fields. Carregar fills the fields from a
 * stored cheque, and Validar recomputes the interest and refuses incomplete or duplicate input.
 * Incluir and Excluir write through the cheque data class. The read-only Dias, Valor Juros and
 * Valor Líquido boxes are written only by Calcular, so the values saved come from it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BrasaTec.AcessoADados;

namespace BrasaTec
{
    /// <summary>
    /// Records one cheque of the client Cliente: bank, branch, account, number, value, due date,
    /// and the interest of the monthly rate from the base date to the due date (as the settlement
    /// dialog computes it). A cheque the client already has is refused. Codigo and Confirmou tell
    /// the caller what was recorded; TrocaCheque marks a cheque received in an exchange.
    /// </summary>
    public class CadastrarCheque : CadastroRegistro
    {
        private TextBox txtBanco, txtAgencia, txtConta, txtNumero, txtValor, txtJuros, txtDias, txtValorJuros, txtValorLiquido, txtNominal;
        private DateTimePicker dtVencimento, dtDataBase;

        public int Cliente { get; set; }
        public bool TrocaCheque { get; set; }
        public bool Confirmou { get; private set; }

        public CadastrarCheque() : base("Cadastrar Cheque")
        {
            txtBanco = Campo("Banco", new TextBox { Name = "txtBanco" }, 100);
            txtAgencia = Campo("Agência", new TextBox { Name = "txtAgencia" }, 100);
            txtConta = Campo("Conta", new TextBox { Name = "txtConta" }, 160);
            txtNumero = Campo("Número", new TextBox { Name = "txtNumero" }, 160);
            txtValor = Campo("Valor", new TextBox { Name = "txtValor", Text = "0" }, 120);
            dtVencimento = Campo("Vencimento", new DateTimePicker { Name = "dtVencimento", Format = DateTimePickerFormat.Short }, 120);
            dtDataBase = Campo("Data Base", new DateTimePicker { Name = "dtDataBase", Format = DateTimePickerFormat.Short }, 120);
            txtJuros = Campo("Juros % ao mês", new TextBox { Name = "txtJuros", Text = "0" }, 80);
            txtDias = Campo("Dias", new TextBox { Name = "txtDias", ReadOnly = true }, 80);
            txtValorJuros = Campo("Valor Juros", new TextBox { Name = "txtValorJuros", ReadOnly = true }, 120);
            txtValorLiquido = Campo("Valor Líquido", new TextBox { Name = "txtValorLiquido", ReadOnly = true }, 120);
            txtNominal = Campo("Nominal", new TextBox { Name = "txtNominal" });
            // Both dates start on today, so Dias is 0 and there is no interest until one of them
            // changes.
            dtVencimento.Value = dtDataBase.Value = DateTime.Today;
            // Validated fires after a control loses focus and passes validation, so the read-only
            // results follow each edit of the value, the rate or either date.
            foreach (Control c in new Control[] { txtValor, txtJuros, dtVencimento, dtDataBase }) c.Validated += (s, e) => Calcular();
        }

        private double Valor(TextBox pCaixa)
        {
            double valor;
            // Strips "R$" and "%" so a value shown or typed with those signs can still be read.
            // Any text that fails to parse counts as 0, which Validar refuses for the value.
            return double.TryParse(pCaixa.Text.Replace("R$", "").Replace("%", ""), out valor) ? valor : 0;
        }

        /// <summary>The rate is monthly, spread over 30 days; no interest when the base date is on or after the due date.</summary>
        private void Calcular()
        {
            // Counts whole days between the dates. A due date before the base date gives a
            // negative span, which is clamped to 0.
            int dias = Math.Max(0, (dtVencimento.Value.Date - dtDataBase.Value.Date).Days);
            // The daily rate is the monthly rate / 30, as a fraction. Ex.: 3% a month on 1000 over
            // 10 days gives 3 / 30 / 100 * 1000 * 10 = 10.00, so Valor Líquido is 990.00.
            double juros = Math.Round(Valor(txtJuros) / 30 / 100 * Valor(txtValor) * dias, 2);
            txtDias.Text = dias.ToString();
            txtValorJuros.Text = juros.ToString("C");
            txtValorLiquido.Text = Math.Round(Valor(txtValor) - juros, 2).ToString("C");
        }

        protected override void Carregar()
        {
            DataRow dr = null;
            // When no row comes back, the fields keep the constructor's values.
            new cheque().RetornarochequePorCodigo(Codigo, ref dr);
            if (dr == null) return;
            txtBanco.Text = dr["che_banco_VC"].ToString();
            txtAgencia.Text = dr["che_agencia_VC"].ToString();
            txtConta.Text = dr["che_conta_VC"].ToString();
            txtNumero.Text = dr["che_numero_VC"].ToString();
            txtValor.Text = Convert.ToDouble(dr["che_valor_DB"]).ToString("C");
            // The base date is not read back, so it stays on today. Calcular then recomputes days
            // and interest from today rather than using a stored interest.
            dtVencimento.Value = Convert.ToDateTime(dr["che_vencimento_DT"]);
            txtJuros.Text = dr["che_juros_DB"].ToString();
            txtNominal.Text = dr["che_nominal_VC"].ToString();
            Calcular();
        }

        protected override bool Validar()
        {
            // Runs first so the result boxes, which Incluir reads, match the current fields even
            // when no Validated event fired.
            Calcular();
            // Only an exactly empty text is refused; spaces pass.
            if (txtBanco.Text == "") return Recusar("Informe o banco", txtBanco);
            if (txtAgencia.Text == "") return Recusar("Informe a agência", txtAgencia);
            if (txtConta.Text == "") return Recusar("Informe a Conta.", txtConta);
            if (txtNumero.Text == "") return Recusar("Informe o número do cheque.", txtNumero);
            if (Valor(txtValor) <= 0) return Recusar("Informe o valor do cheque.", txtValor);
            // The duplicate check looks at number, branch, account and bank for this Cliente only.
            // The same cheque under another client is accepted.
            if (new cheque().ExisteCheque(txtNumero.Text, txtAgencia.Text, txtConta.Text, txtBanco.Text, Cliente, 0))
                return Recusar("Já existe cadastrado no sistema um cheque com o Número, Agência, Conta e banco para esse cliente.", txtNumero);
            return true;
        }

        protected override void Incluir()
        {
            int codigo = 0;
            // txtDias is filled only by Calcular, so int.Parse depends on it having run, as
            // Validar does. The entry date passed is today, and the note marks a cheque taken in
            // exchange.
            new cheque().Incluir(Cliente, txtBanco.Text, txtAgencia.Text, txtConta.Text, txtNumero.Text, Valor(txtValor), int.Parse(txtDias.Text), Valor(txtJuros),
                Valor(txtValorJuros), Valor(txtValorLiquido), dtVencimento.Value.Date, DateTime.Today, txtNominal.Text, false, false, 0, 0, 0,
                TrocaCheque ? "Cheque recebido em troca" : "", dllConexao.Ambiente.ObterInstancia().LoginUsuario, ref codigo);
            // The caller reads Codigo and Confirmou afterwards to learn which cheque was recorded.
            Codigo = codigo;
            Confirmou = true;
        }

        /// <summary>A recorded cheque is not changed here: it is deleted and recorded again.</summary>
        protected override void Alterar()
        {
        }

        protected override void Excluir()
        {
            // Deletes the stored cheque whose code is in Codigo.
            new cheque().Excluir(Codigo);
        }
    }
}
