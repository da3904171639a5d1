namespace spdManagerClientX
{
    /// <summary>Placeholder of the NF-e client component (issue 12 brings its stand-in): the members Browser_Pedido uses.</summary>
    public class spdNFeClientX
    {
        public string CNPJ { get; set; }
        public string Grupo { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Servidor { get; set; }
        public string Porta { get; set; }
        public int Timeout { get; set; }
        public bool Https { get; set; }

        public string Executar(string pComando, string pDados)
        {
            throw new System.NotImplementedException();
        }
    }
}
