using System.Data;

namespace BrasaTec.REST
{
    /// <summary>
    /// Base of the store's REST classes: the client on the store's base URL, the column
    /// emp_VTEX_baseurl_VC of company record 1 (which points at the local service stand-in,
    /// stubs/servicos).
    /// </summary>
    class AcessoRest
    {
        protected RestSharp.RestClient vtexServiceRestClient
        {
            get
            {
                DataRow dr = null;
                new AcessoADados.Empresa().RetornaEmpresaPorCodigo(1, ref dr);
                return new RestSharp.RestClient(dr["emp_VTEX_baseurl_VC"].ToString());
            }
        }
    }
}
