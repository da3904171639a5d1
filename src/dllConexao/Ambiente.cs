namespace dllConexao
{
    /// <summary>
    /// The session: the company and the user logged in, shared by the whole program.
    /// </summary>
    public class Ambiente
    {
        private static Ambiente _Instancia;

        public static Ambiente ObterInstancia()
        {
            if (_Instancia == null) _Instancia = new Ambiente();
            return _Instancia;
        }

        public int Empresa { get; set; } = 1;
        public string CNPJ { get; set; } = "";
        public string NomeEmpresa { get; set; } = "";
        public string LoginUsuario { get; set; } = "";
        public string NomeUsuario { get; set; } = "";
        public int CodigoUsuario { get; set; }
        public string VersaoAtual { get; set; } = "";
        public string NomeImpressora { get; set; }
        public string DiretorioAdobe { get; set; }
    }
}
