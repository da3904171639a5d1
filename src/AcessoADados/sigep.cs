using System.Data;

namespace BrasaTec.AcessoADados
{
    /// <summary>
    /// The postal contracts (posting cards) and the tracking codes drawn from each one's range of
    /// label numbers: prefix, eight digits, check digit and "BR".
    /// </summary>
    class sigep : ClasseBase
    {
        public override void DefinirTabelaECampoPK()
        {
            _Tabela = "sigepcontrato";
            _CampoPK = "sig_codigo_IN";
        }

        /// <summary>The active contracts.</summary>
        public void RetornarContratosParaCombo(ref DataTable pDT)
        {
            CN.ExecutarQuery("SELECT sig_codigo_IN, CONCAT(sig_descricao_VC, ' - ', sig_cartaopostagem_VC) AS sig_descricao_VC FROM sigepcontrato " +
                "WHERE sig_ativo_BT = 1 ORDER BY sig_codigo_IN", ref pDT);
        }

        /// <summary>The active contract set as default, 0 when none.</summary>
        public int RetornarContratoAtivoPadrao()
        {
            return Contrato("sig_padrao_BT = 1");
        }

        /// <summary>The first active contract, 0 when none.</summary>
        public int RetornarContratoAtivo()
        {
            return Contrato("TRUE");
        }

        private int Contrato(string pCondicao)
        {
            DataRow dr = null;
            CN.ExecutarQuery("SELECT MIN(sig_codigo_IN) AS codigo FROM sigepcontrato WHERE sig_ativo_BT = 1 AND " + pCondicao, ref dr);
            return dr == null || dr["codigo"].ToString() == "" ? 0 : int.Parse(dr["codigo"].ToString());
        }

        /// <summary>The order's gross weight (kg) from its items' SKU weights (g), as the label and the carrier read it.</summary>
        public void AtualizaEmbalagemPorPedido(long pPedido)
        {
            CN.ExecutarQuery("UPDATE pedido SET ped_pesobruto_DB = (SELECT IFNULL(SUM(ite_quantidade_DB * IFNULL(pct_peso_DB, 0)), 0) / 1000 FROM itempedido " +
                "LEFT JOIN produtocortamanho ON pct_codigo_IN = ite_sku_IN WHERE ite_pedido_IN = @pedido) WHERE ped_codigo_IN = @pedido", P("@pedido", pPedido));
        }

        /// <summary>The check digit of the eight-digit label number.</summary>
        public static int DigitoVerificador(string pNumero)
        {
            int[] pesos = { 8, 6, 4, 2, 3, 5, 9, 7 };
            int soma = 0;
            for (int i = 0; i < 8; i++) soma += (pNumero[i] - '0') * pesos[i];
            int resto = soma % 11;
            return resto == 0 ? 5 : resto == 1 ? 0 : 11 - resto;
        }

        /// <summary>
        /// Gives each order of the table (column Pedido) that has no tracking code the contract's
        /// next label number; false, with nothing written, when the range runs out.
        /// </summary>
        public bool GerarRastreamento(DataTable pPedidos, int pContrato)
        {
            DataRow contrato = null;
            CN.ExecutarQuery("SELECT sig_prefixo_CH, sig_proximonumero_IN, sig_numerofinal_IN FROM sigepcontrato WHERE sig_codigo_IN = @codigo", ref contrato, P("@codigo", pContrato));
            if (contrato == null) return false;
            long numero = long.Parse(contrato["sig_proximonumero_IN"].ToString());
            IniciarTransacao();
            foreach (DataRow pedido in pPedidos.Rows)
            {
                if (Existe("SELECT 1 FROM pedido WHERE ped_codigo_IN = @pedido AND IFNULL(ped_codigorastreamento_VC, '') <> ''", P("@pedido", pedido["Pedido"]))) continue;
                if (numero > long.Parse(contrato["sig_numerofinal_IN"].ToString()))
                {
                    CancelarTransacao();
                    return false;
                }
                string digitos = numero.ToString("00000000");
                CN.ExecutarQuery("UPDATE pedido SET ped_codigorastreamento_VC = @codigo WHERE ped_codigo_IN = @pedido",
                    P("@codigo", contrato["sig_prefixo_CH"] + digitos + DigitoVerificador(digitos) + "BR"), P("@pedido", pedido["Pedido"]));
                numero++;
            }
            CN.ExecutarQuery("UPDATE sigepcontrato SET sig_proximonumero_IN = @numero WHERE sig_codigo_IN = @codigo", P("@numero", numero), P("@codigo", pContrato));
            ConfirmarTransacao();
            return true;
        }
    }
}
