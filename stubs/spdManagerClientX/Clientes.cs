// Stand-in for the NF-e and NFC-e client components (created directly, not through COM): the
// connection properties the program sets, and the calls it makes, handed to the local tax
// service replacement (Servico) that keeps its documents under the folder of the issuer's CNPJ.
namespace spdManagerClientX
{
    public class spdNFeClientX
    {
        public string CNPJ { get; set; } = "";
        public string Grupo { get; set; } = "";
        public string Login { get; set; } = "";
        public string Senha { get; set; } = "";
        public string Servidor { get; set; } = "";
        public string Porta { get; set; } = "";
        public int Timeout { get; set; }
        public bool Https { get; set; }

        /// <summary>Sends a tx2: an invoice for authorisation, or a correction letter (Documento=CCE).</summary>
        public spdRetEnvioListX EnviarNFe(string pTx2) { return Servico.Enviar(pTx2, "55"); }

        public spdRetResolveX ResolverNFe(string pChave) { return Servico.Resolver(CNPJ, pChave); }

        public spdRetCancelamentoX CancelarNFe(string pJustificativa, string pChave) { return Servico.Cancelar(CNPJ, pJustificativa, pChave); }

        /// <summary>"IMPRIME" answers the file URL of the DANFE (or of the correction letters) PDF.</summary>
        public string Executar(string pComando, string pParametros) { return Servico.Executar(CNPJ, pComando, pParametros); }
    }

    public class spdNFCeClientX : spdNFeClientX
    {
        public spdRetEnvioListX EnviarNFCe(string pTx2) { return Servico.Enviar(pTx2, "65"); }
    }
}
