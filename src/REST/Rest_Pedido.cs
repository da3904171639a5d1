/*
 * Talks to the VTEX order management API for single orders: one method reads an order's status
 * description, and the other posts the start-handling transition and then records it in the local
 * order table. Both methods first load the app key and token from the company row with code 1.
 * They send these as VTEX headers through the inherited vtexServiceRestClient, so no setup call is
 * needed before either one.
 */
using System;

namespace BrasaTec.REST
{
    class Rest_Pedido : AcessoRest
    {
        /// <summary>
        /// These fields hold the values last read from the company row. Only _Chave and _Token are
        /// read when requests are built; Homologacao is stored but not read by either method here.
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

        public string RetornaStatusPedido_Vtex(string strNumeroPedido)
        {
            try
            {
                System.Data.DataTable New_DTEmpresa = null;
                BrasaTec.AcessoADados.Empresa New_DDEmpresa = new AcessoADados.Empresa();
                // The table is filled by ref. If it comes back null, the foreach throws and the
                // catch below turns that into the error text.
                New_DDEmpresa.RetornaDadosDaEmpresa(1,  ref New_DTEmpresa);
                // Only the first row is used. With no rows, the key and token from an earlier
                // call, or empty strings, are sent.
                foreach (System.Data.DataRow item in New_DTEmpresa.Rows)
                {
                    BaseURL = item["emp_VTEX_baseurl_VC"].ToString();
                    Chave = item["emp_VTEX_chave_VC"].ToString();
                    Token = item["emp_VTEX_token_VC"].ToString();

                    EmailMapping = item["emp_VTEX_emailMapping_VC"].ToString();
                    break;
                }

                // The order number becomes the last path segment, relative to the client's base
                // address; order 1234 gives /oms/pvt/orders/1234.
                string resource = "/oms/pvt/orders/" + strNumeroPedido;

                // Create REST Request            
                RestSharp.RestRequest request = new RestSharp.RestRequest(resource, RestSharp.Method.GET);
                request.AddHeader("X-VTEX-API-AppKey", _Chave);
                request.AddHeader("X-VTEX-API-AppToken", _Token);

                // Get REST Response
                RestSharp.IRestResponse response = vtexServiceRestClient.Execute(request);

                // Get Response Content
                string content = response.Content;

                // An empty or non-JSON body makes this return null or throw. Either way the catch
                // returns the fixed error text. The HTTP status is not checked.
                Vtex_Pedido.Pedidos jsonPedidos = Newtonsoft.Json.JsonConvert.DeserializeObject<Vtex_Pedido.Pedidos>(content);

                return jsonPedidos.statusDescription;
            }
            catch (Exception)
            {
                // Callers get this text in place of a status description, both as plain strings,
                // so they can only tell an error by comparing against this exact text.
                return "Erro ao buscar status do pedido";
            }
        }
        /// <summary>
        /// Returns false without changing the local order when the POST fails; otherwise sets the
        /// local order to "ready-for-handling" and returns true.
        /// </summary>
        public bool LancarSituacao_PreparandoEntrega(string pNumeroSequencia)
        {
            // Unlike RetornaStatusPedido_Vtex there is no try block, so a failed database lookup
            // or a missing column surfaces as an exception to the caller.
            System.Data.DataTable New_DTEmpresa = null;
            BrasaTec.AcessoADados.Empresa New_DDEmpresa = new AcessoADados.Empresa();
            New_DDEmpresa.RetornaDadosDaEmpresa(1,  ref New_DTEmpresa);
            // Only the key and token are refreshed here; BaseURL and EmailMapping keep whatever
            // they held before.
            foreach (System.Data.DataRow item in New_DTEmpresa.Rows)
            {
                _Chave = item["emp_VTEX_chave_VC"].ToString();
                _Token = item["emp_VTEX_token_VC"].ToString();
                break;
            }

            // Order 1234 gives /oms/pvt/orders/1234/start-handling, posted with no body.
            string resource = "/oms/pvt/orders/"+pNumeroSequencia+"/start-handling";

            // Create REST Request            
            RestSharp.RestRequest request = new RestSharp.RestRequest(resource, RestSharp.Method.POST);
            request.AddHeader("X-VTEX-API-AppKey", _Chave);
            request.AddHeader("X-VTEX-API-AppToken", _Token);

            // Get REST Response
            RestSharp.IRestResponse response = vtexServiceRestClient.Execute(request);

            // Get Response Content
            string content = response.Content;
            // A transport failure (ResponseStatus other than Completed) and any status outside
            // 200-299 both count as failure; a 409, for example, returns false.
            if (response.ResponseStatus != RestSharp.ResponseStatus.Completed
                || (int)response.StatusCode < 200 || (int)response.StatusCode > 299)
            {
                return false;
            }
            // The local status and its display label are written only after the remote call
            // succeeded, so the local order never shows ready-for-handling while VTEX rejected the
            // transition.
            new BrasaTec.AcessoADados.Pedido().AtaulizarStatusPedido(pNumeroSequencia, "ready-for-handling", "Preparando Entrega");
            return true;
        }
    }
}
