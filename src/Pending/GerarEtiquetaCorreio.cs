namespace BrasaTec.PDF
{
    /// <summary>Placeholder of the 80-column slip that issue 13 writes, the member Browser_Pedido calls.</summary>
    public partial class GerarEtiquetaCorreio
    {
        public bool GerarRomaneiro_80_Colunas(int pCodigo, string pTipo, string pPasta, string pPastaPDF)
        {
            throw new System.NotImplementedException();
        }
    }
}
