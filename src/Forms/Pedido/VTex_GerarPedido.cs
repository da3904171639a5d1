namespace BrasaTec
{
    /// <summary>
    /// The e-commerce order screen, opened from the purchases lists: e-commerce orders ("ECO:")
    /// are kept in the same order tables, so it is the sales order form under this name.
    /// </summary>
    public class VTex_GerarPedido : GerarPedido
    {
    }
}
