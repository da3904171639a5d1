-- Plainest working data: company 1, the administrator adm (password torvelia) with every
-- permission, the user consulta (password consulta) with none, the modules that make the
-- menu tree show its entries and the parameters the jobs read.

INSERT INTO versao (ver_versao_VC) VALUES ('14.5.4');

INSERT INTO empresa (emp_codigo_IN, emp_razao_VC, emp_nomefantasia_VC, emp_cnpj_VC, emp_IE_VC, emp_logradouro_VC, emp_numero_VC, emp_bairro_VC, emp_cep_VC, emp_nomemunicipio_VC, emp_telefone_VC, emp_email_VC) VALUES
  (1, 'TORVELIA COMERCIO DE ROUPAS LTDA', 'TORVELIA', '11222333000181', '123456789', 'RUA DAS FLORES', '100', 'CENTRO', '01001000', 'SAO PAULO', '1133334444', 'contato@torvelia.com.br');

INSERT INTO usuarios (usu_codigo_IN, usu_empresa_IN, usu_login_VC, usu_senha_VC, usu_nome_VC) VALUES
  (1, 1, 'adm', 'torvelia', 'ADMINISTRADOR'),
  (2, 1, 'consulta', 'consulta', 'USUARIO SEM PERMISSAO');

INSERT INTO programas (prp_empresa_IN, prp_nome_VC, prp_ativo_BT, prp_sequencia_IN) VALUES
  (1, 'Categoria', 1, 1),
  (1, 'CadastroProduto', 1, 2),
  (1, 'CadastroMateriaPrima', 1, 3),
  (1, 'FichaTecnica', 1, 4),
  (1, 'Clientes', 1, 5),
  (1, 'Fornecedor', 1, 6),
  (1, 'Vendedor', 1, 7),
  (1, 'Bancos-Caixa', 1, 8),
  (1, 'ManutencaoProduto', 1, 9),
  (1, 'TabelaPreco', 1, 10),
  (1, 'Transportadora', 1, 11),
  (1, 'Administradora Financeira', 1, 12),
  (1, 'Natureza', 1, 13),
  (1, 'AlterarCategoriasEmLote', 1, 14),
  (1, 'FormaDePagamento', 1, 15),
  (1, 'CondicaoPagamento', 1, 16),
  (1, 'Contas Bancárias', 1, 17),
  (1, 'EntradaSaidaMateriaPrima', 1, 18),
  (1, 'ConsultarMateriaPrima', 1, 19),
  (1, 'ConsultarProduto', 1, 20),
  (1, 'ControleDeValidade', 1, 21),
  (1, 'EstoqueEntreArmazens', 1, 22),
  (1, 'Controle de Inventário', 1, 23),
  (1, 'CompraMateriaPrima', 1, 24),
  (1, 'NotasEntrada', 1, 25),
  (1, 'Devolucao-Troca', 1, 26),
  (1, 'Consignacao', 1, 27),
  (1, 'Orçamento', 1, 28),
  (1, 'SIGEPWEB', 1, 29),
  (1, 'Integração Transp.', 1, 30),
  (1, 'ConsultarPrecoProduto', 1, 31),
  (1, 'VendaRapida', 1, 32),
  (1, 'ProcurarVendaBalcao', 1, 33),
  (1, 'AbrirCaixa', 1, 34),
  (1, 'FecharCaixa', 1, 35),
  (1, 'Vendas por vendedor', 1, 36),
  (1, 'ControleCheque', 1, 37),
  (1, 'BoletoBancario', 1, 38),
  (1, 'CreditoCliente', 1, 39),
  (1, 'Bordero', 1, 40),
  (1, 'Faccao', 1, 41),
  (1, 'ControleDublageCortePrensa', 1, 42);

INSERT INTO permissao (per_empresa_IN, per_programa_CH, per_referencia_CH, per_descricao_VC) VALUES
  (1, 'PEDIDOFACCAO', 'NOVO', 'PERMITE PEDIDOFACCAO - NOVO'),
  (1, 'PEDIDOFACCAO', 'ALTERAR', 'PERMITE PEDIDOFACCAO - ALTERAR'),
  (1, 'PEDIDOFACCAO', 'EXCLUIR', 'PERMITE PEDIDOFACCAO - EXCLUIR'),
  (1, 'PEDIDOFACCAO', 'FINALIZAR', 'PERMITE PEDIDOFACCAO - FINALIZAR'),
  (1, 'PEDIDO_PRODUCAO', 'EXIBIRLUCRO', 'PERMITE PEDIDO_PRODUCAO - EXIBIRLUCRO'),
  (1, 'COMPRA', 'INCLUIR', 'PERMITE COMPRA - INCLUIR'),
  (1, 'COMPRA', 'ALTERAR', 'PERMITE COMPRA - ALTERAR'),
  (1, 'COMPRA', 'EXCLUIR', 'PERMITE COMPRA - EXCLUIR'),
  (1, 'COMPRA', 'FINALIZAR', 'PERMITE COMPRA - FINALIZAR'),
  (1, 'CLIENTE', 'INCLUIR', 'PERMITE CLIENTE - INCLUIR'),
  (1, 'PRODUTO', 'ALTERAR', 'PERMITE PRODUTO - ALTERAR'),
  (1, 'CATEGORIA', 'ACESSO', 'PERMITE CATEGORIA - ACESSO'),
  (1, 'FORNECEDOR', 'ACESSO', 'PERMITE FORNECEDOR - ACESSO'),
  (1, 'PEDIDO_PRODUCAO', 'LIMITECREDITO', 'PERMITE PEDIDO_PRODUCAO - LIMITECREDITO'),
  (1, 'CLIENTE', 'ALTERAR', 'PERMITE CLIENTE - ALTERAR'),
  (1, 'IMPORTARNOTAFISCALENTRADA', 'IMPORTAR', 'PERMITE IMPORTARNOTAFISCALENTRADA - IMPORTAR'),
  (1, 'FORNECEDOR', 'ALTERAR', 'PERMITE FORNECEDOR - ALTERAR'),
  (1, 'ENTRADAESTOQUE', 'ENTRADA', 'PERMITE ENTRADAESTOQUE - ENTRADA'),
  (1, 'PEDIDO_PRODUCAO', 'ACESSO', 'PERMITE PEDIDO_PRODUCAO - ACESSO'),
  (1, 'VENDA_RAPIDA', 'ESTORNAR', 'PERMITE VENDA_RAPIDA - ESTORNAR'),
  (1, 'VENDA_RAPIDA', 'CANCELAR', 'PERMITE VENDA_RAPIDA - CANCELAR'),
  (1, 'VENDA_RAPIDA', 'NFCE', 'PERMITE VENDA_RAPIDA - NFCE'),
  (1, 'FLUXO_CAIXA', 'ACESSO', 'PERMITE FLUXO_CAIXA - ACESSO'),
  (1, 'VENDEDOR', 'INCLUIR', 'PERMITE VENDEDOR - INCLUIR'),
  (1, 'VENDA_RAPIDA', 'NOVO', 'PERMITE VENDA_RAPIDA - NOVO'),
  (1, 'VENDA', 'DESCONTO_5', 'PERMITE VENDA - DESCONTO_5'),
  (1, 'VENDA', 'DESCONTO_10', 'PERMITE VENDA - DESCONTO_10'),
  (1, 'VENDA', 'DESCONTO_15', 'PERMITE VENDA - DESCONTO_15'),
  (1, 'VENDA', 'DESCONTO_20', 'PERMITE VENDA - DESCONTO_20'),
  (1, 'VENDA', 'DESCONTO_30', 'PERMITE DESCONTO 30% '),
  (1, 'VENDA', 'DESCONTO_40', 'PERMITE DESCONTO 40% '),
  (1, 'VENDA', 'DESCONTO_50', 'PERMITE DESCONTO 50% '),
  (1, 'VENDA', 'DESCONTO_100', 'PERMITE VENDA - DESCONTO_100'),
  (1, 'PRODUTO', 'INCLUIR', 'PERMITE PRODUTO - INCLUIR'),
  (1, 'PRODUTO', 'EXCLUIR', 'PERMITE PRODUTO - EXCLUIR'),
  (1, 'FICHA_TECNICA', 'ACESSO', 'PERMITE FICHA_TECNICA - ACESSO'),
  (1, 'MATERIA_PRIMA', 'ACESSO', 'PERMITE MATERIA_PRIMA - ACESSO'),
  (1, 'NATUREZA', 'ACESSO', 'PERMITE NATUREZA - ACESSO'),
  (1, 'PRODUTO', 'ACESSO', 'PERMITE PRODUTO - ACESSO'),
  (1, 'CLIENTE', 'ACESSO', 'PERMITE CLIENTE - ACESSO'),
  (1, 'MOV_ESTOQUE', 'ACESSO', 'PERMITE MOV_ESTOQUE - ACESSO'),
  (1, 'FINANCEIRO', 'ACESSO', 'PERMITE FINANCEIRO - ACESSO'),
  (1, 'VENDEDOR', 'ACESSO', 'PERMITE VENDEDOR - ACESSO'),
  (1, 'BANCO_CAIXA', 'ACESSO', 'PERMITE BANCO_CAIXA - ACESSO'),
  (1, 'FLUXO_CAIXA', 'ABRIR', 'PERMITE FLUXO_CAIXA - ABRIR'),
  (1, 'FLUXO_CAIXA', 'FECHAR', 'PERMITE FLUXO_CAIXA - FECHAR'),
  (1, 'CHEQUE', 'ACESSO', 'PERMITE CHEQUE - ACESSO'),
  (1, 'COMPRA', 'ACESSO', 'PERMITE COMPRA - ACESSO'),
  (1, 'CONSIGNACAO', 'ACESSO', 'PERMITE CONSIGNACAO - ACESSO'),
  (1, 'VENDA_RAPIDA', 'ACESSO', 'PERMITE VENDA_RAPIDA - ACESSO'),
  (1, 'CONTROLEUSUARIO', 'ACESSO', 'PERMITE CONTROLEUSUARIO - ACESSO'),
  (1, 'CONSULTAR_ESTOQUE_PRODUTO', 'ACESSO', 'PERMITE CONSULTAR_ESTOQUE_PRODUTO - ACESSO'),
  (1, 'CONSULTAR_ESTOQUE_MATERIAPRIMA', 'ACESSO', 'PERMITE CONSULTAR_ESTOQUE_MATERIAPRIMA - ACESSO'),
  (1, 'EMPRESA', 'ACESSO', 'PERMITE EMPRESA - ACESSO'),
  (1, 'USUARIO', 'ACESSO', 'PERMITE USUARIO - ACESSO'),
  (1, 'PEDIDOFACCAO', 'ACESSO', 'PERMITE PEDIDOFACCAO - ACESSO'),
  (1, 'TABELA_PRECO', 'ACESSO', 'PERMITE TABELA_PRECO - ACESSO'),
  (1, 'FORMA_PAGAMENTO', 'ACESSO', 'PERMITE FORMA_PAGAMENTO - ACESSO'),
  (1, 'CONDICAOPAGAMENTO', 'ACESSO', 'ACESSAR TELA DE CONDIÇÃO DE PAGAMENTO'),
  (1, 'TRANSPORTADORA', 'ACESSO', 'PERMITE TRANSPORTADORA - ACESSO'),
  (1, 'PARAMETROS', 'ACESSO', 'PERMITE PARAMETROS - ACESSO'),
  (1, 'CREDITOCLIENTE', 'ACESSO', 'PERMITE CREDITOCLIENTE - ACESSO'),
  (1, 'ANALISEGRAFICA', 'FINANCEIRO', 'PERMITE ANALISEGRAFICA - FINANCEIRO'),
  (1, 'ANALISEGRAFICA', 'CLIENTE', 'PERMITE ANALISEGRAFICA - CLIENTE'),
  (1, 'ANALISEGRAFICA', 'PEDIDO', 'PERMITE ANALISEGRAFICA - PEDIDO'),
  (1, 'VENDEDOR', 'ALTERAR', 'PERMITE VENDEDOR - ALTERAR'),
  (1, 'FINANCEIRO', 'INCLUIR', 'PERMITE FINANCEIRO - INCLUIR'),
  (1, 'BORDERO', 'ACESSO', 'PERMITE BORDERO - ACESSO'),
  (1, 'PRODUTOSVENDIDOS', 'ACESSO', 'PERMITE PRODUTOSVENDIDOS - ACESSO'),
  (1, 'CONF_NCM', 'ACESSO', 'CONFIGURAR NCM'),
  (1, 'CONTAS BANCARIAS', 'ACESSO', 'PERMITE CONTAS BANCARIAS - ACESSO'),
  (1, 'ALTERARCATEGORIALOTE', 'ACESSO', 'PERMITE ALTERARCATEGORIALOTE - ACESSO'),
  (1, 'DEVOLUCAO_TROCA', 'ACESSO', 'PERMITE DEVOLUCAO_TROCA - ACESSO'),
  (1, 'ANALISEGRAFICA', 'PRODUTO', 'PERMITE ANALISEGRAFICA - PRODUTO'),
  (1, 'IMPORTARNOTAFISCALENTRADA', 'ACESSO', 'PERMITE IMPORTARNOTAFISCALENTRADA - ACESSO'),
  (1, 'ADMINISTRADORAFINANCEIRA', 'ACESSO', 'PERMITE ADMINISTRADORAFINANCEIRA - ACESSO'),
  (1, 'CONFIGURACAOES', 'ACESSO', 'PERMITE CONFIGURACAOES - ACESSO'),
  (1, 'SIGEPWEB', 'ACESSO', 'PERMITE SIGEPWEB - ACESSO'),
  (1, 'TOTAL EXPRESS', 'ACESSO', 'PERMITE TOTAL EXPRESS - ACESSO'),
  (1, 'CONTROLE_INVENTARIO', 'ACESSO', 'ACESSO CONTROLE DE INVENTÁRIO'),
  (1, 'CONTROLE_OS', 'ACESSO', 'ACESSO A CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'VENDABALCAO', 'ACESSOCOMPLETORELATORIOVENDEDOR', 'ACESSO COMPLETO AO RELATÓRIO DE VENDAS POR VENDEDOR'),
  (1, 'CONSULTADEPRECO', 'ACESSO', 'PERMITE ACESSAR TELA DE CONSULTAR PREÇO DE PRODUTO'),
  (1, 'VENDA_RAPIDA', 'PROCURAR', 'PERMITE VENDA_RAPIDA - PROCURAR'),
  (1, 'FINANCEIRO', 'BAIXAR', 'PERMITE FINANCEIRO - BAIXAR'),
  (1, 'PEDIDOFACCAO', 'BAIXARFINANCEIRO', 'PERMITE PEDIDOFACCAO - BAIXARFINANCEIRO'),
  (1, 'FINANCEIRO', 'ALTERAR', 'PERMITE FINANCEIRO - ALTERAR'),
  (1, 'FINANCEIRO', 'EXCLUIR', 'PERMITE FINANCEIRO - EXCLUIR'),
  (1, 'FINANCEIRO', 'ESTORNAR', 'PERMITE FINANCEIRO - ESTORNAR'),
  (1, 'FINANCEIRO', 'SUGESTAO_CHEQUE', 'PERMITE FINANCEIRO - SUGESTAO_CHEQUE'),
  (1, 'NATUREZA', 'INCLUIR', 'PERMITE NATUREZA - INCLUIR'),
  (1, 'NATUREZA', 'ALTERAR', 'PERMITE NATUREZA - ALTERAR'),
  (1, 'NATUREZA', 'EXCLUIR', 'PERMITE NATUREZA - EXCLUIR'),
  (1, 'CATEGORIA', 'INCLUIR', 'PERMITE CATEGORIA - INCLUIR'),
  (1, 'CATEGORIA', 'ALTERAR', 'PERMITE CATEGORIA - ALTERAR'),
  (1, 'DEFINIRESTOQUE', 'ACESSO', 'PERMITE DEFINIRESTOQUE - ACESSO'),
  (1, 'SAIDAESTOQUE', 'SAIDA', 'PERMITE SAIDAESTOQUE - SAIDA'),
  (1, 'ESTOQUE', 'TRANSFERENCIA', 'PERMITE ESTOQUE - TRANSFERENCIA'),
  (1, 'FICHA_TECNICA', 'ALTERAR', 'PERMITE FICHA_TECNICA - ALTERAR'),
  (1, 'PEDIDO_PRODUCAO', 'ALTERAR', 'PERMITE PEDIDO_PRODUCAO - ALTERAR'),
  (1, 'PEDIDO_PRODUCAO', 'INCLUIR', 'PERMITE PEDIDO_PRODUCAO - INCLUIR'),
  (1, 'PEDIDO_PRODUCAO', 'EXCLUIR', 'PERMITE PEDIDO_PRODUCAO - EXCLUIR'),
  (1, 'PEDIDO', 'VISUALIZARTOTAL', 'PERMITE PEDIDO - VISUALIZARTOTAL'),
  (1, 'FINANCEIRO', 'AGRUPARTITULOS', 'PERMITE FINANCEIRO - AGRUPARTITULOS'),
  (1, 'FINANCEIRO', 'GRAFICO', 'PERMITE FINANCEIRO - GRAFICO'),
  (1, 'MANUTENCAO_PRECO', 'ACESSO', 'PERMITE ACESSAR ROTINA DE MANUTENÇÃO DE PREÇOS'),
  (1, 'BOLETO_BANCARIO', 'ACESSO', 'PERMITE ACESSAR MÓDULO DE BOLETO BANCÁRIO'),
  (1, 'BOLETO_BANCARIO', 'INCLUIR', 'PERMITE INCLUIR UM BOLETO BANCÁRIO'),
  (1, 'BOLETO_BANCARIO', 'ALTERAR', 'PERMITE ALTERAR UM BOLETO BANCÁRIO'),
  (1, 'BOLETO_BANCARIO', 'EXCLUIR', 'PERMITE EXCLUIR UM BOLETO BANCÁRIO'),
  (1, 'BOLETO_BANCARIO', 'VISUALIZAR', 'PERMITE VISUALIZAR UM BOLETO BANCÁRIO'),
  (1, 'CONF_ICMS', 'ACESSO', 'CONFIGURAR ICMS'),
  (1, 'CONTROLE_OS', 'INCLUIR', 'INCLUIR CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'CONTROLE_OS', 'ALTERAR', 'ALTERAR CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'CONTROLE_OS', 'EXCLUIR', 'EXCLUIR CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'CONTROLE_OS', 'VISUALIZAR', 'VISUALIZAR CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'CONTROLE_OS', 'FINALIZAR', 'FINALIZAR CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'CONTROLE_OS', 'ESTORNAR', 'ESTORNAR CONTROLE DE ORDEM DE SERVIÇO'),
  (1, 'CONDICAOPAGAMENTO', 'INCLUIR', 'INCLUI UMA CONDIÇÃO DE PAGAMENTO'),
  (1, 'CONDICAOPAGAMENTO', 'ALTERAR', 'ALTERAR UMA CONDIÇÃO DE PAGAMENTO'),
  (1, 'CONDICAOPAGAMENTO', 'EXCLUIR', 'EXCLUIR UMA CONDIÇÃO DE PAGAMENTO'),
  (1, 'CONDICAOPAGAMENTO', 'VISUALIZAR', 'VISUALIZAR UMA CONDIÇÃO DE PAGAMENTO'),
  (1, 'TRANFERENCIA_ESTOQUE', 'ACESSO', 'ACESSO TRANFERÊNCIA DE ESTOQUE'),
  (1, 'TRANFERENCIA_ESTOQUE', 'INCLUIR', 'INCLUIR TRANFERÊNCIA DE ESTOQUE'),
  (1, 'TRANFERENCIA_ESTOQUE', 'ALTERAR', 'ALTERAR TRANFERÊNCIA DE ESTOQUE'),
  (1, 'TRANFERENCIA_ESTOQUE', 'EXCLUIR', 'EXCLUIR TRANFERÊNCIA DE ESTOQUE'),
  (1, 'TRANFERENCIA_ESTOQUE', 'ESTORNAR', 'ESTORNAR TRANFERÊNCIA DE ESTOQUE'),
  (1, 'TRANFERENCIA_ESTOQUE', 'FINALIZAR', 'FINALIZAR TRANFERÊNCIA DE ESTOQUE'),
  (1, 'TRANFERENCIA_ESTOQUE', 'VISUALIZAR', 'VISUALIZAR TRANFERÊNCIA DE ESTOQUE'),
  (1, 'CONTROLE_INVENTARIO', 'INCLUIR', 'INCLUIR TCONTROLE DE INVENTÁRIO'),
  (1, 'CONTROLE_INVENTARIO', 'ALTERAR', 'ALTERAR CONTROLE DE INVENTÁRIO'),
  (1, 'CONTROLE_INVENTARIO', 'EXCLUIR', 'EXCLUIR CONTROLE DE INVENTÁRIO'),
  (1, 'CONTROLE_INVENTARIO', 'ESTORNAR', 'ESTORNAR CONTROLE DE INVENTÁRIO'),
  (1, 'CONTROLE_INVENTARIO', 'FINALIZAR', 'FINALIZAR CONTROLE DE INVENTÁRIO'),
  (1, 'CONTROLE_INVENTARIO', 'VISUALIZAR', 'VISUALIZAR CONTROLE DE INVENTÁRIO'),
  (1, 'PEDIDO_PRODUCAO', 'ALTERAR_COMISSAO_PEDIDO', 'PERMITE ALTERAR A COMISSÃO DO VENDEDOR, NO ATO DO PEDIDO');

INSERT INTO permissaosusuario (pus_usuario_IN, pus_permissao_IN) SELECT 1, per_codigo_IN FROM permissao;

INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES
  (1009, 1, 'Código do Banco/Caixa do Fluxo de Caixa', '1'),
  (1018, 1, 'Utiliza Pedidos E-Commerce 1 = SIM', '0'),
  (1019, 1, 'Compra pela barra de ferramentas sem produto 1 = SIM', '0'),
  (1025, 1, 'Pasta do Backup', 'Backup/'),
  (3003, 1, 'Exibe Coluna Descricao SKU Lancamento Estoque 1 = SIM | 2 = NÃO', '1'),
  (3010, 1, 'Utiliza Nº de Registros Conrole de Saída e Entrada 1 = SIM = 2 NÃO', '2'),
  (3015, 1, 'Envia para PLP Somente Pedidos Com Etiqueta Impressa 1 = SIM 2 = NÃO', '1'),
  (3030, 1, 'Preencher Total de Tributos na NFe 1 = SIM | 2 = NÃO', '1'),
  (3040, 1, 'Utiliza Separação Individual de Pedidos do e-commerce 1 = SIM | 2 = NÃO', '1'),
  (3050, 1, 'Preço definido pela forma de pagamento 1 = SIM | 2 = NÃO', '2'),
  (3055, 1, 'Utiliza Preço Site Diferente do Preço Loja 1 = SIM | 2 = NÃO', '2'),
  (3060, 1, 'Gerar Comissão de Vendas do PDV 1 = SIM | 2 = NÂO', '2'),
  (3081, 1, 'Código Estoque( Armazem ) Venda Balcão - PDV', '0'),
  (3082, 1, 'Termo de Garantia', NULL),
  (4000, 1, 'Rastreabilidade - Quantidade igual a Nº Série 1 = SIM | 2 = NÂO', '2'),
  (5000, 1, 'Utiliza Manutenção de Custos 1 = SIM | 2 = NÃO', '2'),
  (5010, 1, 'Tipo de Ordenação Romaneio de Separação', 'REFERENCIA'),
  (6000, 1, 'Alterar Preço de Venda Somente Para Cima 1 = SIM | 2 = NÃO', '2'),
  (7001, 1, 'Imprimir Nome Completo do Produto Impressão Térmica 1 = SIM | 2 = NÃO', '2'),
  (7150, 1, 'Utiliza Preço Site Diferente do Preço Loja 1 = SIM | 2 = NÃO', '2'),
  (7600, 1, 'Paga Comissão sobre venda devolvida 1 = SIM | 2 = NÃO', '2'),
  (8000, 1, 'Utiliza NFCe em Contingência 1 = SIM | 2 = NÃO', '2'),
  (8010, 1, 'Tipo de Impressão Relatório Devolução 1 A4 | 2 = Térmica', NULL),
  (8030, 1, 'Obriga informar a Garantia no Cadastro de Produto 1 = SIM | 2 = NÂO', '2'),
  (9000, 1, 'Utiliza Versão 4.0 NFe|NFCe|CFe', '2'),
  (9003, 1, 'Somar Armazens On-Line Estoque Unificado On-Line 1 = SIM 2 = NÃO', '2'),
  (9101, 1, 'Informação Personalizada NFCe', ''),
  (9105, 1, 'Pode Faturar Pedidos E-commerce em Várias Filiais 1 = SIM 2 = NÃO', '2'),
  (9111, 1, 'Financeiro Gera Movimentação No Fluxo de Caixa PDV 1 = SIM 2 = NÃO', '1'),
  (9222, 1, 'Gerar Título de Venda Cartão de Débito | Crédito no Financeiro 1 = SIM 2 = NÃO', '1'),
  (9805, 1, 'Utiliza EAN em NFe|NCFe|CFe 1 = SIM 2 = NÃO', '2'),
  (9998, 1, 'Imprimir Comprovante de Movimentação de Caixa 1 = SIM 2 = NÃO', '1'),
  (1039, 1, 'Pasta dos XML de NFe de entrada recebidos', 'NFe/Recebidos/'),
  (10000, 1, 'Utiliza Nova Importação de XML 1 = SIM  | 2 = NÂO', '1'),
  (10001, 1, 'Imprimir Movimentação Estoque ao Fechar Caixa 1 = SIM  | 2 = NÂO', '2'),
  (10002, 1, 'Tipo de Impressão Relatório Controle de OS 1 A4 | 2 = Térmica', '2'),
  (10003, 1, 'Exibir Pedidos de Venda Cancelados 1 = SIM  | 2 = NÃO', '2'),
  (10009, 1, 'Fixar Tipo de Frete Por Código', ''),
  (10010, 1, 'Utiliza Controle de Transferência 1 = SIM | 2 = NÃO', '2'),
  (10045, 1, 'Informação Adicional NFe para Fora do Estado.', '');

INSERT INTO mensagemcirius (men_mensagem_VC, men_ativo_BT) VALUES ('Bem-vindo ao TORVELIA ERP.', 1);

INSERT INTO bandeiras_cartoes (ban_descricao_VC, ban_taxa_DB, ban_dias_IN, ban_parcela_BT, ban_detalhes_VC) VALUES
  ('VISA', 2.5, 30, 1, 'CREDITO'),
  ('MASTERCARD', 2.5, 30, 1, 'CREDITO');

INSERT INTO cor (cor_descricao_VC, cor_abreviatura_VC) VALUES ('PRETO', 'PT'), ('BRANCO', 'BR');

INSERT INTO tamanho (tam_descricao_VC, tam_abreviatura_VC) VALUES ('PEQUENO', 'P'), ('MEDIO', 'M'), ('GRANDE', 'G');

-- States, NCM and their ICMS rates, brands, natures of operation
INSERT INTO uf (uf_codigo_IN, uf_abreviatura_CH, uf_descricao_VC, uf_codigoIBGE_VC) VALUES
  (11, 'RO', 'RONDONIA', '11'), (12, 'AC', 'ACRE', '12'), (13, 'AM', 'AMAZONAS', '13'),
  (14, 'RR', 'RORAIMA', '14'), (15, 'PA', 'PARA', '15'), (16, 'AP', 'AMAPA', '16'),
  (17, 'TO', 'TOCANTINS', '17'), (21, 'MA', 'MARANHAO', '21'), (22, 'PI', 'PIAUI', '22'),
  (23, 'CE', 'CEARA', '23'), (24, 'RN', 'RIO GRANDE DO NORTE', '24'), (25, 'PB', 'PARAIBA', '25'),
  (26, 'PE', 'PERNAMBUCO', '26'), (27, 'AL', 'ALAGOAS', '27'), (28, 'SE', 'SERGIPE', '28'),
  (29, 'BA', 'BAHIA', '29'), (31, 'MG', 'MINAS GERAIS', '31'), (32, 'ES', 'ESPIRITO SANTO', '32'),
  (33, 'RJ', 'RIO DE JANEIRO', '33'), (35, 'SP', 'SAO PAULO', '35'), (41, 'PR', 'PARANA', '41'),
  (42, 'SC', 'SANTA CATARINA', '42'), (43, 'RS', 'RIO GRANDE DO SUL', '43'),
  (50, 'MS', 'MATO GROSSO DO SUL', '50'), (51, 'MT', 'MATO GROSSO', '51'), (52, 'GO', 'GOIAS', '52'),
  (53, 'DF', 'DISTRITO FEDERAL', '53');

UPDATE empresa SET emp_uf_IN = 35 WHERE emp_codigo_IN = 1;

INSERT INTO icms_uf_origemdestino (iod_uforigem_CH, iod_ufdestino_CH, iod_icms_DB) VALUES
  ('SP', 'SP', 18), ('SP', 'RJ', 12), ('SP', 'MG', 12), ('SP', 'BA', 7);

INSERT INTO marca (mar_descricao_VC, mar_ativa_BT) VALUES ('TORVELIA', 1), ('GENERICA', 1);

INSERT INTO natureza (nat_codigo_IN, nat_nome_VC, nat_pai_IN, nat_caminhopai_VC, nat_despesa_BT, nat_ativa_BT) VALUES
  (1, 'DESPESAS FIXAS', 0, '', 1, 1),
  (2, 'ALUGUEL', 1, 'DESPESAS FIXAS/', 1, 1),
  (3, 'RECEITAS DE VENDAS', 0, '', 0, 1),
  (4, 'VENDAS BALCAO', 3, 'RECEITAS DE VENDAS/', 0, 1);

INSERT INTO ncm (ncm_NCM_VC, ncm_descricao_VC, ncm_ativo_BT, ncm_IPI_DB) VALUES
  ('61091000', 'CAMISETAS DE ALGODAO', 1, 0),
  ('62034200', 'CALCAS DE ALGODAO', 1, 0);

INSERT INTO ncm_mva_icms (enc_ncm_IN, enc_uf_IN, enc_icms1_DB, enc_icms2_DB, enc_ST_icms_Interno_DB, enc_ST_icms_Interestadual_DB, enc_calcula_ST)
  SELECT ncm_codigo_IN, uf_codigo_IN, iod_icms_DB, iod_icms_DB, IF(uf_abreviatura_CH = 'SP', iod_icms_DB, 0), iod_icms_DB, 0
  FROM ncm, icms_uf_origemdestino INNER JOIN uf ON uf_abreviatura_CH = iod_ufdestino_CH WHERE iod_uforigem_CH = 'SP';

-- A country, cities, clients, suppliers, products and their sales
INSERT INTO pais (pai_codigo_IN, pai_nome_VC, pai_codigoIBGE_CH) VALUES (1, 'Brasil', '1058');

INSERT INTO cidade (cid_nome_VC, cid_descricao_VC, cid_codigoIBGE_CH, cid_uf_IN, cid_pais_IN) VALUES
  ('São Paulo', 'São Paulo', '3550308', 35, 1), ('Campinas', 'Campinas', '3509502', 35, 1), ('Rio de Janeiro', 'Rio de Janeiro', '3304557', 33, 1);

INSERT INTO praca (pra_descricao_VC) VALUES ('CAPITAL'), ('INTERIOR');
INSERT INTO tabelapreco (tpr_codigo_IN, tpr_descricao_VC) VALUES (1, 'VAREJO'), (2, 'ATACADO');
INSERT INTO formapagamento (fop_descricao_VC) VALUES ('DINHEIRO'), ('CARTÃO DE CRÉDITO');

INSERT INTO vendedor (ven_nome_VC, ven_cpf_VC, ven_telefone_VC, ven_percentualcomissao_DB, ven_usuario_IN) VALUES
  ('JOÃO VENDEDOR', '111.444.777-35', '11 3333-4444', 5, 1);

INSERT INTO fornecedor (for_razaosocial_VC, for_nomefantasia_VC, for_cnpj_VC, for_natureza_IN, for_endlogradouro_VC, for_endnumero_VC,
  for_endbairro_VC, for_endcep_VC, for_endnomemunicipio_VC, for_telefone_VC, for_email_VC) VALUES
  ('TECIDOS PAULISTA LTDA', 'TECIDOS PAULISTA', '11.222.333/0001-81', 1, 'RUA DO COMÉRCIO', '100', 'BRÁS', '03001000', 'São Paulo', '11 2222-3333', 'vendas@tecidospaulista.com.br');

INSERT INTO produto (pro_codigo_IN, pro_descricao_VC, pro_referencia_CH) VALUES (101, 'CAMISETA BÁSICA', 'CAM001'), (102, 'CALÇA JEANS', 'CAL002');

INSERT INTO cliente (cli_codigo_IN, cli_nome_VC, cli_razao_VC, cli_cpf_VC, cli_cnpj_VC, cli_tipopessoa_IN, cli_ddd_IN, cli_telefone_VC, cli_email_VC,
  cli_tabelapreco_IN, cli_ativo_BT, cli_ehconsumidorfinal_BT, cli_datacadastro_DT) VALUES
  (1, 'MARIA DA SILVA', 'MARIA DA SILVA', '529.982.247-25', '', 1, 11, '99999-0000', 'maria@exemplo.com.br', 1, 1, 1, NOW()),
  (2, 'LOJA DEVEDORA LTDA', 'LOJA DEVEDORA LTDA', '', '44.555.666/0001-31', 0, 11, '3333-0000', '', 1, 1, 0, NOW());

INSERT INTO enderecoentrega (end_cliente_IN, end_cidade_IN, end_uf_IN, end_logradouro_VC, end_numero_VC, end_bairro_VC, end_complemento_VC,
  end_cep_VC, end_cidade_VC, end_nomerecebedor_VC, end_pais_VC) VALUES
  (1, 1, 35, 'Avenida Paulista', '1000', 'Bela Vista', '', '01310100', 'São Paulo', 'MARIA DA SILVA', 'Brasil'),
  (2, 1, 35, 'Rua Augusta', '50', 'Consolação', '', '01305000', 'São Paulo', 'LOJA DEVEDORA LTDA', 'Brasil');

INSERT INTO pedido (ped_codigo_IN, ped_cliente_IN, ped_vendedor_IN, ped_endereco_IN, ped_datainclusao_DT, ped_valor_DB) VALUES (1, 1, 1, 1, NOW() - INTERVAL 3 DAY, 89.8);
INSERT INTO itempedido (ite_pedido_IN, ite_produto_IN, ite_quantidade_DB, ite_preco_DB) VALUES (1, 101, 2, 44.9);
INSERT INTO vendabalcao (ved_codigo_IN, ved_cliente_IN, ved_datainclusao_DT, ved_valorprodutos_DB) VALUES (1, 1, NOW() - INTERVAL 1 DAY, 129.9);
INSERT INTO itemvendabalcao (ive_venda_IN, ive_produto_IN, ive_quantidade_DB, ive_preco_DB, ive_totalitem_DB) VALUES (1, 102, 1, 129.9, 129.9);

INSERT INTO movimentacaofinanceira (mof_codigo_IN, mof_titulo_VC, mof_cliente_IN, mof_natureza_IN, mof_receber_BT, mof_dataemissao_DT, mof_valor_DB) VALUES
  (1, 'DUPLICATA 1', 2, 4, 1, NOW(), 150);
INSERT INTO parcelamovfinanceira (par_movimentacaofinanceira_IN, par_parcela_IN, par_vencimento_DT, par_valor_DB) VALUES (1, 1, NOW() + INTERVAL 10 DAY, 150);

INSERT INTO armazem (arm_descricao_VC) VALUES ('Loja'), ('Depósito');
INSERT INTO unidade (uni_referencia_CH, uni_descricao_VC) VALUES ('UN', 'Unidade'), ('CX', 'Caixa'), ('PC', 'Peça');
INSERT INTO vtex_store (vst_nome_VC) VALUES ('Loja Virtual');
INSERT INTO cor (cor_descricao_VC, cor_abreviatura_VC) VALUES ('*UN', '*UN');
INSERT INTO tamanho (tam_descricao_VC, tam_abreviatura_VC) VALUES ('*UN', '*UN');
-- One bank (the till) and two payment conditions (day offsets separated by ';').
INSERT INTO banco (ban_nome_VC) VALUES ('CAIXA');
INSERT INTO condicaopagamento (con_descricao_VC, con_dias_VC, con_parcelas_IN) VALUES ('À VISTA', '0', 1), ('30/60 DIAS', '30;60', 2);
UPDATE parcelamovfinanceira SET par_valorliquido_DB = par_valor_DB, par_banco_IN = 1, par_formapagamento_IN = 1;
UPDATE movimentacaofinanceira SET mof_banco_IN = 1, mof_formapagamento_IN = 1, mof_condicaopagamento_IN = 1, mof_usuarioinclusao_VC = 'adm';

-- Stock settings
INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES
  (8, 1, 'Trabalha com Tabela de Preço 1 = SIM | 2 = NÃO', '1'),
  (1710, 1, 'Manutenção de Produtos: Exibir Detalhes de Variações e Imagem 1 = SIM | 2 = NÃO', '2');

-- ES operations, a carrier, the SKUs of the seed products with stock and a lot, the order-list parameters
INSERT INTO configuracaoes (oes_descricao_VC, oes_tipo_CH, oes_cfopdentro_IN, oes_cfopfora_IN, oes_cfopdentrost_IN, oes_cfopforast_IN, oes_gerafinanceiro_BT, oes_movimentaestoque_BT) VALUES
  ('VENDA DE MERCADORIA', 'S', 5102, 6102, 5405, 6404, 1, 1), ('REMESSA EM BONIFICAÇÃO', 'S', 5910, 6910, 5910, 6910, 0, 1);
INSERT INTO transportadora (tra_nome_VC) VALUES ('TRANSPORTES RÁPIDO LTDA');
INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_custo_DB, pct_preco_DB, pct_ativo_BT, pct_peso_DB)
  SELECT 101, cor_codigo_IN, tam_codigo_IN, 20, 44.9, 1, 200 FROM cor, tamanho WHERE cor_descricao_VC = '*UN' AND tam_descricao_VC = '*UN';
INSERT INTO produtocortamanho (pct_produto_IN, pct_cor_IN, pct_tamanho_IN, pct_custo_DB, pct_preco_DB, pct_ativo_BT, pct_peso_DB)
  SELECT 102, cor_codigo_IN, tam_codigo_IN, 60, 129.9, 1, 500 FROM cor, tamanho WHERE cor_descricao_VC = '*UN' AND tam_descricao_VC = '*UN';
INSERT INTO movimentacaoestoque (mov_empresa_IN, mov_produto_IN, mov_sku_IN, mov_armazem_IN, mov_tipo_CH, mov_quantidade_DB, mov_data_DT, mov_usuario_VC, mov_observacao_VC)
  SELECT 1, pct_produto_IN, pct_codigo_IN, 1, 'E', 10, NOW(), 'adm', 'Estoque inicial' FROM produtocortamanho WHERE pct_produto_IN IN (101, 102);
INSERT INTO loteproduto (lop_produto_IN, lop_sku_IN, lop_lote_VC, lop_validade_DT, lop_quantidade_DB, lop_ean_VC)
  SELECT 102, pct_codigo_IN, 'L2026A', NOW() + INTERVAL 90 DAY, 6, '' FROM produtocortamanho WHERE pct_produto_IN = 102
  UNION ALL SELECT 102, pct_codigo_IN, 'L2025Z', NOW() - INTERVAL 5 DAY, 4, '' FROM produtocortamanho WHERE pct_produto_IN = 102;
UPDATE pedido SET ped_status_IN = 1, ped_operacao_IN = 1, ped_armazem_IN = 1, ped_valorprodutos_DB = 89.8, ped_qtditens_DB = 2 WHERE ped_codigo_IN = 1;
UPDATE itempedido SET ite_conferido_DB = ite_quantidade_DB, ite_total_DB = ite_quantidade_DB * ite_preco_DB, ite_armazem_IN = 1,
  ite_sku_IN = (SELECT pct_codigo_IN FROM produtocortamanho WHERE pct_produto_IN = ite_produto_IN LIMIT 1),
  ite_cor_IN = (SELECT pct_cor_IN FROM produtocortamanho WHERE pct_produto_IN = ite_produto_IN LIMIT 1),
  ite_tamanho_IN = (SELECT pct_tamanho_IN FROM produtocortamanho WHERE pct_produto_IN = ite_produto_IN LIMIT 1) WHERE ite_pedido_IN = 1;
INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES
  (16, 1, 'Exibe Custo e Lucro no Browser de Pedidos 1 = SIM', '1'),
  (1102, 1, 'Ocultar Cor e Tamanho nos Pedidos x Produtos 1 = SIM', '2');

-- The settlement dialog in use (1300 = 1).
INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES (1300, 1, 'Utiliza Nova Tela de Baixa Financeira 1 = SIM', '1');

INSERT INTO transportadora (tra_razaosocial_VC) VALUES ('TRANSPORTES RÁPIDO LTDA');

-- The issuer's city and UF, the NF-e numbering and paths, the operations' and the
-- carrier's fiscal data and the texts for invoices
UPDATE empresa SET emp_uf_IN = 35, emp_cidade_IN = (SELECT cid_codigo_IN FROM cidade WHERE cid_codigoIBGE_CH = '3550308'),
  emp_grupotecnospeed_VC = 'torvelia', emp_servidortecnospeed_VC = 'localhost', emp_porta_VC = '0' WHERE emp_codigo_IN = 1;

INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES
  (9, 1, 'Regime Simples Nacional 1 = SIM', '1'),
  (10, 1, 'Pasta de origem dos arquivos de importação de NFe', 'NFe/Importar/'),
  (11, 1, 'Pasta de geração dos arquivos de NFe', 'NFe/Gerados/'),
  (13, 1, 'Próximo número de NFe', '1'),
  (1006, 1, 'Gerar NFe direto pelo sistema 1 = SIM', '1');

UPDATE configuracaoes SET oes_naturezaoperacao_VC = 'VENDA', oes_csosn_VC = '102', oes_finalidade_IN = 1 WHERE oes_descricao_VC = 'VENDA DE MERCADORIA';

INSERT INTO configuracaoes (oes_descricao_VC, oes_tipo_CH, oes_cfopdentro_IN, oes_cfopfora_IN, oes_cfopdentrost_IN, oes_cfopforast_IN, oes_gerafinanceiro_BT,
  oes_movimentaestoque_BT, oes_naturezaoperacao_VC, oes_csosn_VC, oes_finalidade_IN) VALUES
  ('DEVOLUÇÃO DE VENDA', 'E', 1202, 2202, 1411, 2411, 0, 1, 'DEVOLUCAO DE VENDA', '900', 4);

UPDATE transportadora SET tra_CNPJ_VC = '33444555000172', tra_IE_VC = '112233445', tra_endereco_VC = 'AV. DO ESTADO, 500',
  tra_cidade_IN = (SELECT cid_codigo_IN FROM cidade WHERE cid_codigoIBGE_CH = '3550308');

INSERT INTO informacoesnota (inf_descricao_VC, inf_tipo_IN, inf_percentual_DB) VALUES
  ('DOCUMENTO EMITIDO POR ME OU EPP OPTANTE PELO SIMPLES NACIONAL', 2, 0),
  ('MERCADORIA SUJEITA A CONFERÊNCIA NA ENTREGA', 3, 0);

UPDATE produto SET pro_ncm_VC = '61091000', pro_CSOSN_IN = 102, pro_origem_IN = 0 WHERE pro_codigo_IN = 101;

UPDATE produto SET pro_ncm_VC = '62034200', pro_CSOSN_IN = 102, pro_origem_IN = 0 WHERE pro_codigo_IN = 102;

-- The store and the carriers on the local service stand-in (stubs/servicos), a postal contract, labels through the carriers' integration
UPDATE empresa SET emp_VTEX_baseurl_VC = 'http://127.0.0.1:8094/api', emp_VTEX_chave_VC = 'vtexappkey-torvelia', emp_VTEX_token_VC = 'TOKEN-LOJA',
  emp_VTEX_emailMapping_VC = '' WHERE emp_codigo_IN = 1;

UPDATE armazem SET arm_VTEX_ID_VC = '1_1' WHERE arm_descricao_VC = 'Loja';

INSERT INTO transportadora (tra_razaosocial_VC, tra_integracao_VC) VALUES ('EMPRESA BRASILEIRA DE CORREIOS E TELÉGRAFOS', 'CORREIOS');

INSERT INTO transportadora (tra_razaosocial_VC, tra_integracao_VC, tra_urlws_VC, tra_token_VC, tra_customerid_VC, tra_prefixo_VC, tra_urlrastreamento_VC)
  VALUES ('MANDAÊ SERVIÇOS DE LOGÍSTICA', 'MANDAE', 'http://127.0.0.1:8094/mandae/', 'TOKEN-MANDAE', 'C1001', 'TV', 'http://127.0.0.1:8094/mandae/rastreio/');

INSERT INTO coleta_totalexpress_servico (cts_transportadora_IN, cts_nomeservico_VC, cts_servicovtex_VC)
  SELECT tra_codigo_IN, 'Econômico', 'Normal' FROM transportadora WHERE tra_integracao_VC = 'MANDAE';

INSERT INTO sigepcontrato (sig_descricao_VC, sig_cartaopostagem_VC, sig_ativo_BT, sig_padrao_BT, sig_prefixo_CH, sig_proximonumero_IN, sig_numerofinal_IN)
  VALUES ('CONTRATO SEDEX/PAC', '0067599079', 1, 0, 'SS', 12345678, 12346677);

INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES (2050, 1, 'Etiquetas pela integração da transportadora 1 = SIM', '1');

-- The sale's settings (SAT, pre-sale, price change, stock only), the next NFC-e number, the PDV warehouse; the seed sale finalized
INSERT INTO global (glo_codigo_IN, glo_empresa_IN, glo_descricao_VC, glo_valor_VC) VALUES
  (1015, 1, 'Próximo Número NFC-e', '1'),
  (1041, 1, 'Utiliza SAT (CF-e) na Venda Balcão 1 = SIM | 2 = NÃO', '2'),
  (1042, 1, 'Utiliza Pré-Venda na Venda Balcão 1 = SIM | 2 = NÃO', '2'),
  (1043, 1, 'Pode Alterar Preço na Venda Balcão 1 = SIM | 2 = NÃO', '1'),
  (1044, 1, 'Venda Balcão Somente Com Estoque 1 = SIM | 2 = NÃO', '1');
UPDATE global SET glo_valor_VC = '1' WHERE glo_codigo_IN = 3081;
UPDATE vendabalcao SET ved_finalizada_BT = 1, ved_valorliquido_DB = 129.9, ved_valorpago_DB = 129.9, ved_valordinheiro_DB = 129.9, ved_qtdprodutos_DB = 1, ved_vendedor_IN = 1 WHERE ved_codigo_IN = 1;
UPDATE itemvendabalcao INNER JOIN produtocortamanho ON pct_produto_IN = ive_produto_IN SET ive_vtex_SKU_IN = pct_codigo_IN, ive_cor_IN = pct_cor_IN, ive_tamanho_IN = pct_tamanho_IN WHERE ive_venda_IN = 1;
