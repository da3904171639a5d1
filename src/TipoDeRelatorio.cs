using System;
using System.Windows.Forms;

namespace BrasaTec
{
    public partial class TipoDeRelatorio : Form
    {
        private bool _DeclaracaoDeContedudo;
        private bool _Relatorio80Colunas;
        private bool _ImprimeListagemPorClienteLucro;
        private bool _Confirmou;
        private bool _RomaneioSintetico;
        private bool _ImprimeListagemPorCliente;
        private bool _ImprimeListagemPedidoSintetico;
        private bool _EtiquetaCaixa;
        private bool _ImprimirMultiposPedidos;

        public TipoDeRelatorio()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Setting these from outside has no lasting effect once Confirmar is pressed, since it
        /// overwrites them all.
        /// </summary>
        public bool ImprimelistagemLucro
        {
            get
            {
                return _ImprimeListagemPorClienteLucro;
            }
            set
            {
                _ImprimeListagemPorClienteLucro = value;
            }
        }

        /// <summary>
        /// True only after Confirmar. Closing a new form by its frame leaves it false.
        /// </summary>
        public bool Confirmou
        {
            get
            {
                return _Confirmou;
            }
            set
            {
                _Confirmou = value;
            }
        }
        public bool RomaneioSintetico
        {
            get
            {
                return _RomaneioSintetico;
            }
            set
            {
                _RomaneioSintetico = value;
            }
        }
        public bool ImprimeListagemPorCliente
        {
            get
            {
                return _ImprimeListagemPorCliente;
            }
            set
            {
                _ImprimeListagemPorCliente = value;
            }
        }
        public bool ImprimiLilstagemPedidoSintetico
        {
            get
            {
                return _ImprimeListagemPedidoSintetico;
            }
            set
            {
                _ImprimeListagemPedidoSintetico = value;
            }
        }

        public bool ImprimirMultiposPedidos
        {
            get
            {
                return _ImprimirMultiposPedidos;
            }
            set
            {
                _ImprimirMultiposPedidos = value;
            }
        }

        public bool Relatorio80Colunas { get => _Relatorio80Colunas; set => _Relatorio80Colunas = value; }
        public bool EtiquetaCaixa { get => _EtiquetaCaixa; set => _EtiquetaCaixa = value; }
        public bool DeclaracaoDeContedudo { get => _DeclaracaoDeContedudo; set => _DeclaracaoDeContedudo = value; }

        /// <summary>
        /// Clears every flag along with Confirmou, so a caller that reads a flag without checking
        /// Confirmou still sees no report chosen.
        /// </summary>
        private void btSair_Click(object sender, EventArgs e)
        {
            _EtiquetaCaixa = false;
            _ImprimeListagemPedidoSintetico = false;
            _ImprimeListagemPorCliente = false;
            _RomaneioSintetico = false;
            _ImprimeListagemPorClienteLucro = false;
            _ImprimirMultiposPedidos = false;
            _Relatorio80Colunas = false;
            _Confirmou = false;
            DeclaracaoDeContedudo = false;
            Close();
        }

        /// <summary>
        /// Every flag is rewritten from its radio button. The buttons share one group box, so at
        /// most one flag ends up true. The plain "Romaneio" option has no flag, so confirming with
        /// it leaves all flags false and Confirmou true.
        /// </summary>
        private void btConfirmar_Click(object sender, EventArgs e)
        {
            DeclaracaoDeContedudo = optDeclaracaoConteudo.Checked;
            _ImprimeListagemPedidoSintetico = optListagemPedidoSintetico.Checked;
            _ImprimeListagemPorCliente = optListagemPorCliente.Checked;
            _RomaneioSintetico = optRomaneioSintetico.Checked;
            _ImprimeListagemPorClienteLucro = optRelatorioLucroPedido.Checked;
            _ImprimirMultiposPedidos = optRomaneioMultiplos.Checked;
            _Relatorio80Colunas = opt80Colunas.Checked;
            _EtiquetaCaixa = optEtiquetaCaixa.Checked;
            _Confirmou = true;
            Close();
        }

        /// <summary>
        /// The profit option is hidden first and shown only when the permission check returns true.
        /// </summary>
        private void TipoDeRelatorio_Load(object sender, EventArgs e)
        {
            optRelatorioLucroPedido.Visible = false;
            if (new AcessoADados.Usuario().VerificaPermissao("PEDIDO_PRODUCAO", "EXIBIRLUCRO", false))
            {
                optRelatorioLucroPedido.Visible = true;
            }
        }
    }
}
