// Stand-in for the answers of the NF-e/NFC-e client component: the status of a call, its
// message and, for a sent batch, one item per invoice with its access key and situation.
using System.Collections.Generic;

namespace spdManagerClientX
{
    public enum TStatus { Sucesso, Falha }

    public class spdRetEnvioItemX
    {
        public string Chave { get; set; } = "";
        public string Mensagem { get; set; } = "";
        public string Situacao { get; set; } = "";
    }

    public class spdRetEnvioListX
    {
        internal readonly List<spdRetEnvioItemX> Itens = new List<spdRetEnvioItemX>();
        public TStatus Status { get; set; }
        public string Mensagem { get; set; } = "";
        public string NomeExcecao { get; set; } = "";

        public int Count() { return Itens.Count; }
        public spdRetEnvioItemX Item(int pIndice) { return Itens[pIndice]; }
    }

    public class spdRetResolveX
    {
        public TStatus Status { get; set; }
        public string Mensagem { get; set; } = "";
        public string Chave { get; set; } = "";
    }

    public class spdRetCancelamentoX
    {
        public TStatus Status { get; set; }
        public string Mensagem { get; set; } = "";
        public string NomeExcecao { get; set; } = "";
        public string NumeroProtocolo { get; set; } = "";
    }
}
