/*
 * Looks up a company by CNPJ over HTTP. The configured URL template receives the number as 14
 * digits, and the JSON reply is mapped onto Cls_Cliente_CNPJ. An empty reply, or one whose status
 * is "ERROR", becomes null. A failed download is not caught here.
 */
using System.Net;
using System.Text;
using BrasaTec.Util;
using Newtonsoft.Json;

namespace ConsultarCNPJ
{
    /// <summary>Company data by CNPJ, from the service named by the setting UrlConsultaCNPJ.</summary>
    public class CNPJ
    {
        /// <summary>
        /// Target of the JSON mapping. Each property starts as an empty string, so a field the
        /// reply leaves out reads "" rather than null.
        /// </summary>
        public class Cls_Cliente_CNPJ
        {
            public string cnpj { get; set; } = "";
            public string nome { get; set; } = "";
            public string fantasia { get; set; } = "";
            public string email { get; set; } = "";
            public string telefone { get; set; } = "";
            public string logradouro { get; set; } = "";
            public string numero { get; set; } = "";
            public string complemento { get; set; } = "";
            public string bairro { get; set; } = "";
            public string municipio { get; set; } = "";
            public string uf { get; set; } = "";
            public string cep { get; set; } = "";
            public string situacao { get; set; } = "";
            public string status { get; set; } = "";
        }

        /// <summary>The company of this CNPJ, or null when the service knows none.</summary>
        public Cls_Cliente_CNPJ RetornarConsultaCNPJObject(long pCNPJ)
        {
            using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
            {
                // The number is zero-padded to 14 digits before it goes into the template's {0};
                // for example, 12345 becomes "00000000012345".
                string json = web.DownloadString(string.Format(UtilGeral.Configuracao("UrlConsultaCNPJ"), pCNPJ.ToString("00000000000000")));
                Cls_Cliente_CNPJ retorno = JsonConvert.DeserializeObject<Cls_Cliente_CNPJ>(json);
                return retorno == null || retorno.status == "ERROR" ? null : retorno;
            }
        }
    }
}
