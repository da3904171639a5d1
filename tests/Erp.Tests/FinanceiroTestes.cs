using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.AcessoADados;
using Xunit;

namespace Erp.Tests
{
    public class FinanceiroTestes : IDisposable
    {
        public FinanceiroTestes()
        {
            BancoDeTeste.Recriar();
        }

        public void Dispose()
        {
            foreach (Form f in Tela.Abertas()) f.Close();
        }

        private static int Contar(string pSQL)
        {
            return Convert.ToInt32(BancoDeTeste.Valor(pSQL));
        }

        /// <summary>A title of one instalment per due date, written as the title editor writes it.</summary>
        private static int Titulo(string pTitulo, bool pReceber, int pCliente, int pFornecedor, int pBanco, params DateTime[] pVencimentos)
        {
            Financeiro f = new Financeiro();
            int codigo = 0, parcela = 0;
            f.Incluir(pTitulo, 100 * pVencimentos.Length, pBanco, 1, 1, pCliente, "", pReceber, pFornecedor, 0, "adm", DateTime.Today, 0, "", "",
                ref codigo, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, "Manual", 0);
            for (int i = 0; i < pVencimentos.Length; i++)
                f.IncluirParcela(codigo, 100, pVencimentos[i], i + 1, 0, 1, ref parcela, false, "", 1, 100, 0, 0, 0, 0, 0);
            return codigo;
        }

        private static DataTable Listar(bool pReceber, bool pPagar, string pTipo, int pParte, bool pAberto, bool pBaixado, string pBancos,
            string pBuscarPor = "Nº Título", string pTexto = "")
        {
            DataTable dt = new DataTable();
            DateTime d = DateTime.Today;
            new Financeiro().RetornarTodasMovimentacoesFinanceira(ref dt, pReceber, pPagar, pParte, false, d, d, false, d, d, false, d, d,
                pTipo, pAberto, pBaixado, true, pBancos, "", "", "", false, "", false, 0, "Cliente", false, false, "", 0, pBuscarPor, pTexto);
            return dt;
        }

        [Fact]
        public void ListaFiltraPorTipoParteSituacaoBancoETitulo()
        {
            BancoDeTeste.Executar("DELETE FROM parcelamovfinanceira; DELETE FROM movimentacaofinanceira; INSERT INTO banco (ban_nome_VC) VALUES ('BANCO DOIS');");
            int receber = Titulo("REC-1", true, 1, 0, 1, DateTime.Today.AddDays(-3), DateTime.Today.AddDays(27));
            Titulo("PAG-1", false, 0, 1, 2, DateTime.Today.AddDays(10));
            BancoDeTeste.Executar("UPDATE parcelamovfinanceira SET par_baixado_BT = 1, par_databaixa_DT = NOW() WHERE par_movimentacaofinanceira_IN = " + receber + " AND par_parcela_IN = 2");

            DataTable todos = Listar(false, false, "", 0, false, false, "");
            Assert.Equal(3, todos.Rows.Count);
            DataRow r = todos.Select("Titulo_VC = 'REC-1' AND par_parcela_IN = 1").Single();
            Assert.Equal("Cliente", r["TipoPessoa"]);
            Assert.Equal("MARIA DA SILVA", r["nome_VC"]);
            Assert.Equal("1/2", r["Parcela_Formatada"]);
            Assert.Equal("3", r["DiasAtraso"].ToString());
            Assert.Equal("CAIXA", r["ban_nome_VC"]);
            Assert.True(Boolean.Parse(r["mof_receber_BT"].ToString()));
            Assert.Equal("1", r["par_ativo_BT"].ToString());
            Assert.Equal("0", r["trocado"].ToString());
            Assert.Equal("TECIDOS PAULISTA LTDA", todos.Select("Titulo_VC = 'PAG-1'").Single()["nome_VC"]);

            Assert.Equal(2, Listar(true, false, "", 0, false, false, "").Rows.Count);
            Assert.Equal("PAG-1", Listar(false, true, "", 0, false, false, "").Rows[0]["Titulo_VC"]);
            Assert.Single(Listar(true, false, "", 0, true, false, "").Rows);
            Assert.Equal("2", Listar(true, false, "", 0, false, true, "").Rows[0]["par_parcela_IN"].ToString());
            Assert.Equal(2, Listar(false, false, "Cliente", 1, false, false, "").Rows.Count);
            Assert.Empty(Listar(false, false, "Cliente", 2, false, false, "").Rows);
            Assert.Equal("PAG-1", Listar(false, false, "Fornecedor", 0, false, false, "").Rows[0]["Titulo_VC"]);
            Assert.Equal("PAG-1", Listar(false, false, "", 0, false, false, "2 ").Rows[0]["Titulo_VC"]);
            Assert.Equal(3, Listar(false, false, "", 0, false, false, "1 ,2 ").Rows.Count);
            Assert.Equal(2, Listar(false, false, "", 0, false, false, "", "Nº Título", "REC-1,NADA").Rows.Count);
        }
    }
}
