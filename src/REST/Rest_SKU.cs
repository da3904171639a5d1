/*
 * Keeps SKU stock in step with the VTEX logistics API. One method posts a warehouse balance for a
 * SKU. The other reads the open reservations for a SKU in a warehouse, stores each one locally and
 * sums them into ref outputs. Both methods load the base URL, key and token from company row 1
 * before each request and send it through the inherited vtexServiceRestClient. The reservation
 * table accessor is created once per instance and shared by all calls on it.
 */
using System;

namespace BrasaTec.REST
{
    class Rest_sku : AcessoRest
    {
        /// <summary>
        /// Created with the instance and reused by every RetornaQtdReservadaPorSKU call, which
        /// inserts into it when reservations exist and deletes from it when none are returned.
        /// </summary>
        BrasaTec.AcessoADados.ItensReservaEcommece _itensResevaecommece = new AcessoADados.ItensReservaEcommece();
        #region PropriedadeCriptografia
        /// <summary>
        /// Only _Chave and _Token are read when requests are built; BaseURL, EmailMapping and
        /// Homologacao are stored and not read by this class's methods.
        /// </summary>
        private bool _Homologacao;
        private string _BaseURL = "";
        private string _Chave = "";
        private string _Token = "";
        private string _EmailMapping = "";
        public string BaseURL
        {
            get { return _BaseURL; }
            set { _BaseURL = value; }
        }
        public string Chave
        {
            get { return _Chave; }
            set { _Chave = value; }
        }
        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }
        public string EmailMapping
        {
            get { return _EmailMapping; }
            set { _EmailMapping = value; }
        }

        public bool Homologacao
        {
            get { return _Homologacao; }
            set { _Homologacao = value; }
        }
        #endregion
        /// <summary>
        /// Returns true only when the response body is exactly the text true. Any other body, an
        /// HTTP error, or an exception such as a failed company lookup yields false.
        /// </summary>
        public bool AtualizaEstoqueProdutoPorSKU(int ID_SKU, double pQuantidade, string pWareHouseID)
        {

            try
            {
                #region Cria Conexão
                System.Data.DataTable New_DTEmpresa = null;
                BrasaTec.AcessoADados.Empresa New_DDEmpresa = new AcessoADados.Empresa();
                New_DDEmpresa.RetornaDadosDaEmpresa(1, ref New_DTEmpresa);
                foreach (System.Data.DataRow item in New_DTEmpresa.Rows)
                {
                    BaseURL = item["emp_VTEX_baseurl_VC"].ToString();
                    Chave = item["emp_VTEX_chave_VC"].ToString();
                    Token = item["emp_VTEX_token_VC"].ToString();

                    EmailMapping = item["emp_VTEX_emailMapping_VC"].ToString();
                    break;
                }

                string resource = "/logistics/pvt/inventory/warehouseitembalances";


                // Create REST Request            
                string parameter = "[{\"wareHouseId\":\"" + pWareHouseID + "\",\"itemId\":\"" + ID_SKU + "\",\"quantity\":" + pQuantidade.ToString(System.Globalization.CultureInfo.InvariantCulture) + "}]";

                RestSharp.RestRequest request = new RestSharp.RestRequest(resource, RestSharp.Method.POST);
                request.AddHeader("X-VTEX-API-AppKey", _Chave);
                request.AddHeader("X-VTEX-API-AppToken", _Token);
                // The array is sent as the raw request body with content type application/json.
                request.AddParameter("application/json", parameter, RestSharp.ParameterType.RequestBody);

                // Get REST Response
                RestSharp.IRestResponse response = vtexServiceRestClient.Execute(request);

                // Get Response Content
                string content = response.Content;
                #endregion

                try
                {
                    // The comparison is exact and case-sensitive, so a body of True, or true with
                    // surrounding whitespace, returns false.
                    if (content == "true")
                        return true;
                    else
                        return false;
                }
                catch
                {

                    return false;
                }
            }
            catch (Exception ex)
            {

                // The message is captured but not passed on; callers only see false.
                string erro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// dblReservado and pPedidoReservado are reset here, but QtdPedidos is only incremented, so
        /// the caller must set it first. Any exception is swallowed, which leaves whatever totals
        /// were built before the failure.
        /// </summary>
        public void RetornaQtdReservadaPorSKU(int pSKU, int pIDArmazem, ref double dblReservado, ref int QtdPedidos, ref string pPedidoReservado)
        {
            try
            {
                #region Cria Conexão
                dblReservado = 0;
                pPedidoReservado = "";

                string pVTEXArmazemID = "";

                // Maps the local warehouse id to its VTEX id. An empty result means the warehouse
                // has none, and the method returns with zero reserved and an empty order list.
                pVTEXArmazemID = new BrasaTec.AcessoADados.Armazem().RetornaIDArmazem(pIDArmazem);

                if (pVTEXArmazemID == "")
                    return ;

                System.Data.DataTable New_DTEmpresa = null;
                BrasaTec.AcessoADados.Empresa New_DDEmpresa = new AcessoADados.Empresa();
                New_DDEmpresa.RetornaDadosDaEmpresa(1, ref New_DTEmpresa);
                foreach (System.Data.DataRow item in New_DTEmpresa.Rows)
                {
                    BaseURL = item["emp_VTEX_baseurl_VC"].ToString();
                    Chave = item["emp_VTEX_chave_VC"].ToString();
                    Token = item["emp_VTEX_token_VC"].ToString();

                    EmailMapping = item["emp_VTEX_emailMapping_VC"].ToString();
                    break;
                }

                // Warehouse w1 and SKU 10 give /logistics/pvt/inventory/reservations/w1/10?an=,
                // with the an parameter left empty.
                string resource = "/logistics/pvt/inventory/reservations/"+pVTEXArmazemID+"/" + pSKU + "?an=";


                // Create REST Request            
                RestSharp.RestRequest request = new RestSharp.RestRequest(resource, RestSharp.Method.GET);
                request.AddHeader("X-VTEX-API-AppKey", _Chave);
                request.AddHeader("X-VTEX-API-AppToken", _Token);
             
                request.RequestFormat = RestSharp.DataFormat.Json;

                // Get REST Response
                RestSharp.IRestResponse response = vtexServiceRestClient.Execute(request);
                #endregion
                string[] pedidos = response.Content.Split(':');

                // A null or non-JSON body throws, and so does a null items list at Count. The
                // empty catch then leaves the outputs as they were after the reset.
                estrutura_produto.RootObject objProdutos = Newtonsoft.Json.JsonConvert.DeserializeObject<estrutura_produto.RootObject>(response.Content);

                if (objProdutos.items.Count > 0)
                {
                    //Foreach para inserir no banco
                    foreach (var item in objProdutos.items)
                    {
                        // Each reservation is inserted locally. ItemId and both reservation dates
                        // are parsed, so a non-numeric id or an unparsable date ends the loop
                        // partway, with earlier rows already inserted and counted.
                        _itensResevaecommece.Incluir(item.LockId,Int32.Parse(item.ItemId), item.Quantity,item.SalesChannel,DateTime.Parse(item.ReservationDateUtc),DateTime.Parse(item.MaximumConfirmationDateUtc),item.ConfirmedDateUtc, item.Status, item.DateUtcAcknowledgedOnBalanceSystem);
                        
                        // This builds a list with a leading separator: locks A and B give " | A |
                        // B". Each reservation adds its Quantity to the total and counts as one
                        // order.
                        pPedidoReservado = pPedidoReservado + " | "+item.LockId;
                        dblReservado = dblReservado + item.Quantity;
                        QtdPedidos = QtdPedidos + 1;
                    }

                }
                else
                {
                     // Excluir is called with the SKU alone, without the warehouse, when VTEX
                     // returns no reservations.
                     _itensResevaecommece.Excluir( pSKU);

                }

            }
            catch (Exception)
            {
            }
        }
    }
}
