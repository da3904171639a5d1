namespace BrasaTec.REST
{
    /// <summary>Placeholder of the first-commit class (issue 16), until its issue joins it to the build.</summary>
    class Rest_sku
    {
        public void RetornaQtdReservadaPorSKU(int pSKU, int pIDArmazem, ref double dblReservado, ref int QtdPedidos, ref string pPedidoReservado)
        {
            throw new System.NotImplementedException();
        }
    }
}
