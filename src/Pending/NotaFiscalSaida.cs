namespace BrasaTec.AcessoADados
{
    /// <summary>Placeholder of the outgoing-invoice data class that issue 12 writes: the members Browser_Pedido calls.</summary>
    class NotaFiscalSaida
    {
        public string RetornaChaveEletronicaDePedidoAutorizadoPorCodigoPedido(int pPedido, int pNumero)
        {
            throw new System.NotImplementedException();
        }

        public int RetornaNumeroNFePorEletronica(string pChave)
        {
            throw new System.NotImplementedException();
        }
    }
}
