using System;
using System.Data;

namespace BrasaTec.AcessoADados.Relatorios
{
    /// <summary>Placeholder of the first-commit report class, until its issue joins it to the build.</summary>
    partial class RelatoriosPDF
    {
        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceira(ref DataTable pDT, bool pReceber, bool pPagar, int pCliente, bool pEmissao,
            DateTime pDaEmissao, DateTime pAteEmissao, bool pVencimento, DateTime pDoVencimento, DateTime pAteVencimento, bool pBaixa, DateTime pDaBaixa,
            DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado, bool pBuscarPor, string pBancos, string pBusca, string p1, string p2,
            bool pInativos, string p3, bool pBoletos, int pFormaPagamento, string pBuscarTituloPor, string pTexto)
        {
            throw new NotImplementedException();
        }

        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorVendedor(ref DataTable pDT, bool pReceber, bool pPagar, int pCliente,
            bool pEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pVencimento, DateTime pDoVencimento, DateTime pAteVencimento, bool pBaixa,
            DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado, bool pBuscarPor, string pBancos, string pBusca, string p1,
            string p2, bool pInativos, string p3, bool pBoletos, int pFormaPagamento, string pBuscarTituloPor, string pTexto)
        {
            throw new NotImplementedException();
        }

        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorFaccao(ref DataTable pDT, bool pReceber, bool pPagar, int pCliente,
            bool pEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pVencimento, DateTime pDoVencimento, DateTime pAteVencimento, bool pBaixa,
            DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado, bool pBuscarPor, string pBancos, string pBusca, string p1,
            string p2, bool pInativos, string p3, bool pBoletos, int pFormaPagamento, string pBuscarTituloPor, string pTexto)
        {
            throw new NotImplementedException();
        }

        public void RelatorioFinanceiro_RetornarTodasMovimentacoesFinanceiraAgrupadoPorCliente(ref DataTable pDT, bool pReceber, bool pPagar, int pCliente,
            bool pEmissao, DateTime pDaEmissao, DateTime pAteEmissao, bool pVencimento, DateTime pDoVencimento, DateTime pAteVencimento, bool pBaixa,
            DateTime pDaBaixa, DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado, bool pBuscarPor, string pBancos, string pBusca, string p1,
            string p2, bool pInativos, string p3, bool pBoletos, int pFormaPagamento, string pAgrupar, string pBuscarTituloPor, string pTexto)
        {
            throw new NotImplementedException();
        }

        public void RelatorioFinanceiro_AgrupadoPorNatureza(ref DataTable pDT, bool pReceber, bool pPagar, int pCliente, bool pEmissao,
            DateTime pDaEmissao, DateTime pAteEmissao, bool pVencimento, DateTime pDoVencimento, DateTime pAteVencimento, bool pBaixa, DateTime pDaBaixa,
            DateTime pAteBaixa, string pTipo, bool pAberto, bool pBaixado, bool pBuscarPor, string pBancos, string pBusca, string p1, string p2,
            bool pInativos, string p3, bool pBoletos, int pFormaPagamento, string pAgrupar, string pBuscarTituloPor, string pTexto)
        {
            throw new NotImplementedException();
        }
    }
}
