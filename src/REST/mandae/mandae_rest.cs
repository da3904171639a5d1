/*
 * Sends shipment pickups to the Mandaê API and cancels them. Enviar_Requisicao turns a table of
 * orders, each with its items loaded from the database, into one add-parcel request and posts it
 * through REST_POST. It then fetches the customer's latest order, stores that order's id, number
 * and link against the pickup, and updates each order's dispatch date and tracking. Most steps
 * write the server reply or error text to the shipment log row keyed by CodigoRemessa, so that
 * property must be set before sending. The cancel methods issue DELETE requests and return the raw
 * reply or an error string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using RestSharp;
using System.Data;
using Newtonsoft.Json;

namespace BrasaTec.REST.mandae
{
    class mandae_rest
    {
        /// <summary>
        /// This is the key of the shipment log row that REST_POST and Enviar_Requisicao write to.
        /// It stays 0 if CodigoRemessa is never set.
        /// </summary>
        private int _CodigoRemessa;

        /// <summary>
        /// Returns true only after both the POST and the latest-order lookup succeed. pstrRetorno
        /// receives text only when the POST fails or building the request throws; the later
        /// failures return false and leave it unchanged, writing to the log row instead.
        /// </summary>
        public bool Enviar_Requisicao(System.Data.DataTable DTPedidos, string strColeta, string strPrefixo, string strcustomerId, string strToken, string strURLRastreamentoPedido, string strURLWS, ref string pstrRetorno)
        {
            try
            {
                //Montar URL completa
                string strlink;
                // The base address must end with a slash, because the path is appended directly
                // after it.
                strlink = strURLWS + "v2/orders/add-parcel";

                //String requisição
                mandae_requisicao requisicao_mandae = new mandae_requisicao();
                mandae_requisicao.Sender sender = new mandae_requisicao.Sender();
                mandae_requisicao.Address2 address_sender = new mandae_requisicao.Address2();

                
                //Atualizar objetos da Requisição
                DateTime scheduling = DateTime.Today;
                requisicao_mandae.customerId = strcustomerId;
                requisicao_mandae.scheduling = scheduling;

                //Atualizar itens do pacote
                List<mandae_requisicao.Item> lst_Item = new List<mandae_requisicao.Item>();
               // Each order row becomes one parcel item. lst_Item is shared across passes and
               // reassigned to items on each one, so after the loop it holds all orders. With no
               // rows, items is never assigned.
               foreach (System.Data.DataRow pedido in DTPedidos.Rows)
                {
                    System.Data.DataTable DTItensPedido = null;
                    List<mandae_requisicao.Sku> lst_Sku = new List<mandae_requisicao.Sku>();
                    List<mandae_requisicao.ValueAddedService> lst_Servicos = new List<mandae_requisicao.ValueAddedService>();
                    mandae_requisicao.Invoice invoice = new mandae_requisicao.Invoice();
                    mandae_requisicao.Dimensions dimensions = new mandae_requisicao.Dimensions();
                    mandae_requisicao.Address address_recipient = new mandae_requisicao.Address();
                    mandae_requisicao.Recipient recipient = new mandae_requisicao.Recipient();

                    //Telefone do destinatário
                    string strTelefone = pedido["cli_telefone_VC"].ToString().Replace("(", "").Replace(")", "").Replace("-", "");
                    // A DDD of 0 becomes empty, and one longer than two characters is cut to its
                    // first two.
                    string strDDD = pedido["cli_ddd_IN"].ToString() == "0" ? "" : pedido["cli_ddd_IN"].ToString();
                    if (strDDD.Length > 2)
                        strDDD = strDDD.Substring(0, 2);

                    // Numbers over 12 characters are treated as carrying a two-character prefix,
                    // and both branches keep the next 11. "5511987654321" gives "11987654321".
                    // With another prefix, such as "0211987654321", the result is the same number
                    // and the DDD is replaced by "11", its first two digits.
                    if (strTelefone.Length > 12)
                    {
                        if (strTelefone.Substring(0, 2) == "55")
                        {
                            strTelefone = strTelefone.Substring(2, 11);
                        }
                        else
                        {
                            strTelefone = strTelefone.Substring(2, 11);
                            strDDD = strTelefone.Substring(0, 2);
                        }
                    }

                    //Destinatário
                    recipient.phone = strDDD + " " + strTelefone;
                    recipient.email = pedido["cli_email_VC"].ToString();
                    recipient.document = pedido["CPF_CNPJ"].ToString();
                    recipient.fullName = pedido["end_nomerecebedor_VC"].ToString();
                    // The address object is attached before its fields are filled below. This
                    // works because the same object is then populated later in this pass.
                    recipient.address = address_recipient;

                    //Nota fiscal
                    invoice.id = pedido["nfs_numero_IN"].ToString();
                    invoice.key = pedido["nfs_chaveeletronica_VC"].ToString();

                    //Serviços adicionais
                    lst_Servicos.Add(new mandae_requisicao.ValueAddedService() { name = "ValorDeclarado", value = pedido["ped_valor_DB"].ToString().Replace(",", ".") });

                    //Dimensões do pacote
                    dimensions.width = "30";
                    dimensions.weight = "30";
                    dimensions.length = "30";
                    dimensions.height = "30";

                    //Endereço do destinatário
                    address_recipient.postalCode = pedido["end_cep_VC"].ToString().Replace("-", "");
                    address_recipient.street = pedido["end_logradouro_VC"].ToString();
                    address_recipient.number = pedido["end_numero_VC"].ToString();
                    address_recipient.neighborhood = pedido["end_bairro_VC"].ToString();
                    // If the row has no nomeoriginal_VC column, the DataRow indexer throws and the
                    // catch falls back to end_cidade_VC. A present but empty value is used as is.
                    try
                    {
                        address_recipient.city = pedido["nomeoriginal_VC"].ToString();
                    }
                    catch
                    {
                        address_recipient.city = pedido["end_cidade_VC"].ToString();
                    }
                    address_recipient.state = pedido["uf_abreviatura_CH"].ToString();
                    address_recipient.country = "BR";
                    address_recipient.reference = pedido["end_complemento_VC"].ToString();

                    //Produtos do pedido
                    new BrasaTec.AcessoADados.ItemPedido().RetornarTodosProdutosPorPedido(int.Parse(pedido["ped_codigo_IN"].ToString()), ref DTItensPedido, false);
                    foreach (System.Data.DataRow itemPedido in DTItensPedido.Rows)
                    {
                        // Each item line joins the product and SKU descriptions with a space.
                        // quantity comes from ite_conferido_DB, and freight per SKU is fixed at
                        // 0.00.
                        lst_Sku.Add(new mandae_requisicao.Sku()
                        {
                            skuId = itemPedido["pct_VTEX_sku_IN"].ToString(),
                            description = itemPedido["pro_descricao_VC"].ToString() + " " + itemPedido["pct_VTEX_descricaosku_VC"].ToString(),
                            ean = itemPedido["pct_codbarras_VC"].ToString(),
                            price = itemPedido["ite_preco_DB"].ToString().Replace(",", "."),
                            freight = "0.00",
                            quantity = itemPedido["ite_conferido_DB"].ToString()
                        });
                    }

                    List<string> lst_QrCodes = new List<string>();
                    // Only á and ô are replaced in the service name. trackingId is the prefix plus
                    // the order code, so prefix AB and order 123 give AB123. The same value is
                    // used below when tracking is saved.
                    lst_Item.Add(new mandae_requisicao.Item()
                    {
                        recipient = recipient,
                        shippingService = pedido["cts_nomeservico_VC"].ToString().Replace("á", "a").Replace("ô", "o"),
                        trackingId = strPrefixo + pedido["ped_codigo_IN"].ToString(),
                        valueAddedServices = lst_Servicos,
                        observation = "ITEM FRÁGIL",
                        qrCodes = lst_QrCodes,
                        partnerItemId = pedido["ped_codigo_IN"].ToString(),
                        skus = lst_Sku,
                        invoice = invoice,
                        dimensions = dimensions
                    });
                    requisicao_mandae.items = lst_Item;
                }

                //Informação da empresa
                System.Data.DataRow dr = null;
                // Sender data comes from company code 1. If dr stays null, the next line throws
                // and the outer catch logs it.
                new BrasaTec.AcessoADados.Empresa().RetornaEmpresaPorCodigo(1, ref dr);
                address_sender.postalCode = dr["emp_cep_VC"].ToString().Replace("-", "");
                address_sender.street = dr["emp_logradouro_VC"].ToString();
                address_sender.number = dr["emp_numero_VC"].ToString();
                address_sender.neighborhood = dr["emp_bairro_VC"].ToString();
                address_sender.city = dr["emp_nomemunicipio_VC"].ToString();
                address_sender.state = dr["uf_abreviatura_CH"].ToString();
                address_sender.country = "BR";

                sender.fullName = dr["emp_razao_VC"].ToString();
                sender.address = address_sender;
                requisicao_mandae.sender = sender;

                requisicao_mandae.observation = "";
                requisicao_mandae.vehicle = "Car";
                // The pickup code is later parsed as an int when the reply is saved, so it must be
                // numeric for the run to finish.
                requisicao_mandae.partnerOrderId = strColeta;


                //Variaveis
                string strRetornoOK = "";
                string strRetonoID = "";
                string strRetornoCodigo = "";

                string strXMLRetorno = "";
                // On failure, REST_POST has already logged the raw reply. Its short message, or
                // the exception text, goes back to the caller.
                if (REST_POST(strlink, strToken, requisicao_mandae, ref strXMLRetorno) == false)
                {
                    pstrRetorno = strXMLRetorno;
                    return false;
                }

                string strErro = "";
                try
                {
                    try
                    {
                        try
                        {

                            mandae_retorno retorno_mandae = new mandae_retorno();
                            retorno_mandae = JsonConvert.DeserializeObject<mandae_retorno>(strXMLRetorno);
                            // A missing or zero id throws or skips the update, and the inner catch
                            // logs the exception's message.
                            if (int.Parse(retorno_mandae.id.ToString()) > 0)
                            {
                                new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, "ID: " + retorno_mandae.id.ToString());
                            }


                            try
                            {
                                strRetornoOK = retorno_mandae.id.ToString();

                            }
                            catch (Exception)
                            {

                            }

                            //Atualizar a última remessa a resposta do servidor Mandaê
                            new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strErro);

                            // Every order in the table gets its dispatch date updated once the
                            // reply has been parsed.
                            foreach (System.Data.DataRow ped in DTPedidos.Rows)
                            {
                                new AcessoADados.Pedido().AtualizaDataDespachoPedido(int.Parse(ped["ped_codigo_IN"].ToString()));
                            }

                            
                        }
                        catch (Exception ex)
                        {
                            // A failure here, including an unparsable reply, is logged but does
                            // not stop the run: the latest-order lookup below still executes.
                            new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, ex.Message);
                        }
                    }
                    catch (WebException ex)
                    {
                        strErro = ex.Message;
                        new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strErro);
                        return false;
                    }
                    //INICIO - ATUALIZAR INFORMAÇÕES DA REMESSA DE COLETA 
                    try
                    {
                        string strXML_Latest;
                        // The customer's most recent order is taken as the one just created. On
                        // failure the GET returns "Erro" instead of throwing. That text is logged,
                        // then fails to deserialize, and the outer catch logs it and returns
                        // false.
                        strXML_Latest = REST_MANDAE_GET(strURLWS + "v2/customers/" + strcustomerId + "/orders/latest", strToken);
                        new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strXML_Latest);

                        ordersLatest.Latest dados_Latest = new ordersLatest.Latest();

                        dados_Latest = JsonConvert.DeserializeObject<ordersLatest.Latest>(strXML_Latest);
                        //Senão houver erros , continuar dando Update do código do solicitação
                        strRetonoID = dados_Latest.id;
                        strRetornoCodigo = dados_Latest.number;
                        string strRetonoLink = dados_Latest.url;

                        // The POST reply is stored together with the id, number and link, under
                        // the pickup code parsed as an int.
                        new AcessoADados.coleta_totalexpress().AtualizarEnvioRemessa_Mandae(int.Parse(strColeta), strRetonoID, strRetornoCodigo, strRetonoLink, strXMLRetorno);

                        new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strXMLRetorno);

                        foreach (System.Data.DataRow ped in DTPedidos.Rows)
                        {
                            // The tracking code is prefix plus order code. The link appends that
                            // code to strURLRastreamentoPedido, so the base must end where the
                            // code belongs.
                            new AcessoADados.Pedido().AtualizaRastreioPedido(int.Parse(ped["ped_codigo_IN"].ToString()),
                                                                    strPrefixo + ped["ped_codigo_IN"].ToString(), strURLRastreamentoPedido + strPrefixo + ped["ped_codigo_IN"].ToString());
                        }

                        // The labels are joined without separators, e.g. id 7 and number 42 give
                        // ID:7Nº:42RASTREAMENTO: followed by the link.
                        new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, "ID:" + strRetonoID + "Nº:" + strRetornoCodigo + "RASTREAMENTO:" + strRetonoLink);

                        return true;
                    }
                    catch (WebException ex)
                    {
                        strErro = ex.Message;
                        new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strErro);
                        return false;
                    }
                    //FIN - ATUALIZAR INFORMAÇÕES DA REMESSA DE COLETA 
                }
                catch (Exception ex)
                {
                    strErro = ex.Message;
                    new AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strErro);
                    return false;
                }
            }
            catch (Exception ex)
            {
                new BrasaTec.AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, ex.Message);
                pstrRetorno = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Deletes the whole Mandaê order. The result is the server text, "erro" or "Erro" from
        /// REST_MANDAE_DELETE, or an exception message, so callers have to compare strings.
        /// </summary>
        public string Cancelar_Coleta_Requisicao(string pURL, string pOrderID, string strToken)
        {
            try
            {
                string strXMLRetorno = "";
                string newUrl;
                newUrl = pURL + "v2/orders/" + pOrderID;

                strXMLRetorno = REST_MANDAE_DELETE(newUrl, strToken); ;

                return strXMLRetorno;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Deletes one item of an order: order 9 and item 3 give v2/orders/9/items/3 under pURL.
        /// </summary>
        public string Cancelar_Item_Coleta_Requisicao(string pURL, string pOrderID, string pItemID, string strToken)
        {
            try
            {
                string strXMLRetorno = "";
                string newUrl;
                newUrl = pURL + "v2/orders/" + pOrderID + "/items/" + pItemID;

                strXMLRetorno = REST_MANDAE_DELETE(newUrl, strToken); ;

                return strXMLRetorno;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Serializes Obj with Json.NET and posts it as UTF-8. On success the raw reply is logged,
        /// passed back and true is returned. On an HTTP error the reply body is read, logged and
        /// parsed for its error message.
        /// </summary>
        private bool REST_POST(string strURL, string strToken, object Obj, ref string pstrRetorno)
        {
            var strRetorno = "";
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(strURL);
                // The token is sent verbatim as the Authorization value, with no scheme prefix.
                httpWebRequest.Headers.Add("Authorization", strToken);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json; charset=utf-8";
                httpWebRequest.Accept = "application/json";

                string json = JsonConvert.SerializeObject(Obj);

                byte[] byteArray = Encoding.UTF8.GetBytes(json);

                using (var stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(byteArray, 0, byteArray.Length);
                }
                // GetResponse throws WebException for error status codes, so those replies are
                // handled by the catch below.
                var response = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    var result = reader.ReadToEnd();
                    strRetorno = result;
                }
                response.Close();
                new BrasaTec.AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strRetorno);
                pstrRetorno = strRetorno;
                return true;
            }
            catch (WebException ex)
            {
                var strResposta = new System.IO.StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8).ReadToEnd();

                // The caller gets only error.message, while the log row keeps the full reply.
                mandae_error.RootObject erroRetorno = JsonConvert.DeserializeObject<mandae_error.RootObject>(strResposta);
                new BrasaTec.AcessoADados.coleta_totalexpress().AtualizarRetornoEnvioRemessa_Mandae(this.CodigoRemessa, strResposta);

                pstrRetorno = erroRetorno.error.message;
                return false;
            }
            catch (Exception ex)
            {
                pstrRetorno = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// This function is to clean JSON string so that it can be used by DataContractJsonSerializer
        /// </summary>
        /// <param name="uglyJson">Received uglyJson which has quotes with escape characters</param>
        /// <returns>resulting json will be clean up</returns>
        private string SanitizeReceivedJson(string uglyJson)
        {
            //We are using string Builder as replace method of StringBuilder is
            //faster than string itself
            StringBuilder replacedJsonInput = new StringBuilder(uglyJson);

            // Each backslash followed by a tab, newline or carriage-return character becomes the
            // bare character. Every remaining backslash is then removed, so an escaped quote
            // becomes a plain quote.
            replacedJsonInput = replacedJsonInput.Replace("\\\t", "\t");
            replacedJsonInput = replacedJsonInput.Replace("\\\t", "\t");
            replacedJsonInput = replacedJsonInput.Replace("\\\n", "\n");
            replacedJsonInput = replacedJsonInput.Replace("\\\r", "\r");
            replacedJsonInput = replacedJsonInput.Replace("\\", "");
            replacedJsonInput = replacedJsonInput.Replace("\\", "");
            return replacedJsonInput.ToString();
        }

        /// <summary>
        /// Returns the body decoded with code page 1252, unlike the UTF-8 used by REST_POST. Any
        /// failure shows a dialog and returns "Erro", so callers must check the string instead of
        /// catching.
        /// </summary>
        private string REST_MANDAE_GET(string strURL, string pToken)
        {
            try
            {
                string strResponse = "";

                var httpWebRequest = (HttpWebRequest)WebRequest.Create(strURL);
                httpWebRequest.Headers.Add("Authorization", pToken);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "application/json; charset=utf-8";
                httpWebRequest.Accept = "application/json";
                httpWebRequest.KeepAlive = true;
                // Mutual authentication is requested, but the request does not fail without it.
                httpWebRequest.AuthenticationLevel = System.Net.Security.AuthenticationLevel.MutualAuthRequested;
                httpWebRequest.ProtocolVersion = HttpVersion.Version11;


                var response = (HttpWebResponse)httpWebRequest.GetResponse();

                var encode = System.Text.Encoding.GetEncoding(1252);

                // para ler o retorno em uma string  
                using (var sr = new System.IO.StreamReader(response.GetResponseStream(), encode))
                {
                    strResponse = sr.ReadToEnd();
                }
                response.Close();

                return strResponse;


            }
            catch (Exception ex)
            {
                // The dialog is modal and blocks the calling thread until it is dismissed.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return "Erro";
            }
        }

        /// <summary>
        /// Returns "erro" in lower case after showing a dialog for a WebException, and "Erro" with
        /// no dialog for any other exception.
        /// </summary>
        private string REST_MANDAE_DELETE(string strURL, string strToken)
        {
            try
            {

                try
                {
                        string strResponse = "";
                        var httpWebRequest = (HttpWebRequest)WebRequest.Create(strURL);
                        httpWebRequest.Headers.Add("Authorization", strToken);
                        httpWebRequest.Method = "DELETE";
                        httpWebRequest.ContentType = "application/json; charset=utf-8";
                        httpWebRequest.Accept = "application/json";
                        httpWebRequest.KeepAlive = true;
                        httpWebRequest.AuthenticationLevel = System.Net.Security.AuthenticationLevel.MutualAuthRequested;
                        httpWebRequest.ProtocolVersion = HttpVersion.Version11;


                        var response = (HttpWebResponse)httpWebRequest.GetResponse();

                        var encode = System.Text.Encoding.GetEncoding(1252);

                        // para ler o retorno em uma string  
                        using (var sr = new System.IO.StreamReader(response.GetResponseStream(), encode))
                        {
                            strResponse = sr.ReadToEnd();
                        }
                        response.Close();

                        return strResponse;
                    
                }
                catch (WebException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return "erro";
                }
            }
            catch (Exception)
            {
                return "Erro";
            }

        }

        /// <summary>
        /// Being async void, callers cannot await it or see when it ends. The reply is not read,
        /// and failures appear only as a dialog. A new HttpClient is created and disposed per call.
        /// </summary>
        private async void AddProduto(object obj, string URL)
        {
            try
            {
                using (var client = new System.Net.Http.HttpClient())
                {
                    string serializedProduto = Newtonsoft.Json.JsonConvert.SerializeObject(obj);

                    var content = new System.Net.Http.StringContent(serializedProduto, Encoding.UTF8, "application/json");
                    var result = await client.PostAsync(URL, content);
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);

            }

        }
        /// <summary>
        /// Each get builds a new RestClient on a fixed sandbox add-parcel address, which does not
        /// follow the strURLWS passed to Enviar_Requisicao.
        /// </summary>
        protected RestClient RestServiceRestClient
        {
            get
            {
                var RestClient = new RestClient("https://sandbox.api.mandae.com.br/v2/orders/add-parcel");

                return RestClient;
            }
        }

        #region Propriedades Publicas
        /// <summary>
        /// Must be set before Enviar_Requisicao, since every log write there and in REST_POST
        /// targets this row.
        /// </summary>
        public int CodigoRemessa
        {
            get
            {
                return _CodigoRemessa;
            }

            set
            {
                _CodigoRemessa = value;
            }
        }
        #endregion
    }
}
