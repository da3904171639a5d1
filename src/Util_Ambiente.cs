/*
 * Groups shared enumerations inside one class with no state of its own: form actions, chart
 * analysis kinds and record status, reached as nested types such as Util_Ambiente.Enu_AcaoForm.
 */
namespace BrasaTec
{
    public class Util_Ambiente
    {
        public Util_Ambiente() { }
        
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so Acao_Novo is 0 and
        /// Acao_Inserir is 39; inserting a member mid-list shifts every later value.
        /// </summary>
        public enum Enu_AcaoForm
        {
            Acao_Novo,
            Acao_Alterar,
            Acao_Visualizar,
            Acao_Excluir,
            Acao_Entrada_Estoque,
            Acao_Saida_Estoque,
            Acao_Definir_Estoque,
            Acao_TransferenciaDeEstoque,
            Acao_FinalizarPedido,
            Acao_Concluido,
            Acao_Baixar,
            Acao_AReceber,
            Acao_APagar,
            Acao_Em_Producao,
            Acao_Em_Baixar,
            Acao_Compensar,
            Acao_Estornar,
            Acao_Finalizar,
            Acao_EstornarApos24Hrs,
            Acao_DevolucaoVenda,
            Acao_Em_ProducaoEstornar,
            Acao_Em_FinalizacaoEstornar,
            Acao_FinalizarConsignacao,
            Acao_EstornarConsignacao,
            Acao_Procurar,
            CopiarPedido,
            Acao_Copiar,
            Acao_DevolucaoDeCheque,
            Acao_GerarPedidoSugestaoProducao,
            Acao_AgruparTitulos,
            Acao_ReceberBordero,
            Acao_FinalizarBordero,
            Acao_SepararPedido,
            Acao_FinalizarVenda,
            Acao_GravarVenda,
            CopiarOrcamento,
            Acao_FinalizarOrcamento,
            Acao_Conferencia,
            Acao_CancelarConferencia,
            Acao_Inserir
        }
        
        /// <summary>
        /// Implicit values run 0 to 2 in declaration order.
        /// </summary>
        public enum Enu_AnaliseGrafica
        {
            Analise_Financeiro,
            Analise_Produtos,
            Analise_Pedido_Venda
        }

        /// <summary>The status a record's list shows in its first column (1 is an open record).</summary>
        public enum Enu_StatusRegistro
        {
            /// <summary>
            /// Explicit values; casting 1 to this type is legal in C# even though no member names
            /// it, and Enum.IsDefined returns false for it.
            /// </summary>
            Finalizado = 2,
            Excluido = 3
        }
    }
}
