-- Schema of the ERP database at version 14.5.4, the newest that AtualizarBD.Versoes.cs reaches.
-- Column suffixes give the types: _IN int, _VC varchar, _CH char, _DB double, _DT datetime,
-- _BT tinyint (TINYINT(1) where the code reads it as True/False, TINYINT where it reads 1/0).

CREATE TABLE versao (
  ver_versao_VC VARCHAR(20) NOT NULL
);

CREATE TABLE empresa (
  emp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  emp_razao_VC VARCHAR(150),
  emp_nomefantasia_VC VARCHAR(150),
  emp_cnpj_VC VARCHAR(20),
  emp_IE_VC VARCHAR(20),
  emp_IM_VC VARCHAR(20),
  emp_CNAE_VC VARCHAR(20),
  emp_logradouro_VC VARCHAR(150),
  emp_numero_VC VARCHAR(20),
  emp_complemento_VC VARCHAR(100),
  emp_bairro_VC VARCHAR(100),
  emp_cep_VC VARCHAR(10),
  emp_nomemunicipio_VC VARCHAR(100),
  emp_telefone_VC VARCHAR(30),
  emp_email_VC VARCHAR(150),
  emp_contato_VC VARCHAR(100),
  emp_servidortecnospeed_VC VARCHAR(150),
  emp_porta_VC VARCHAR(10),
  emp_grupotecnospeed_VC VARCHAR(100),
  emp_logintecnospeed_VC VARCHAR(100),
  emp_senhatecnospeed_VC VARCHAR(100),
  emp_tokenBOLETO_VC VARCHAR(100),
  emp_XTECH_APP_KEY_VC VARCHAR(500),
  emp_XTECH_API_KEY_VC VARCHAR(500),
  emp_XTECH_URL_VC VARCHAR(500),
  emp_sistemativo_BT TINYINT DEFAULT 1,
  emp_diasparaverificacao_IN INT DEFAULT 200,
  emp_uf_IN INT NULL
);

CREATE TABLE usuarios (
  usu_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  usu_empresa_IN INT NOT NULL DEFAULT 1,
  usu_login_VC VARCHAR(50) NOT NULL UNIQUE,
  usu_senha_VC VARCHAR(50) NOT NULL,
  usu_nome_VC VARCHAR(100)
);

CREATE TABLE global (
  glo_codigo_IN INT NOT NULL,
  glo_empresa_IN INT NOT NULL DEFAULT 1,
  glo_descricao_VC VARCHAR(500),
  glo_valor_VC TEXT NULL,
  PRIMARY KEY (glo_codigo_IN, glo_empresa_IN)
);

CREATE TABLE programas (
  prp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  prp_empresa_IN INT DEFAULT 1,
  prp_nome_VC VARCHAR(100),
  prp_ativo_BT TINYINT DEFAULT 1,
  prp_sequencia_IN INT NULL
);

CREATE TABLE permissao (
  per_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  per_empresa_IN INT DEFAULT 1,
  per_programa_CH CHAR(50),
  per_referencia_CH CHAR(50),
  per_descricao_VC VARCHAR(200),
  per_solicitasenha_BT TINYINT NULL
);

CREATE TABLE permissaosusuario (
  pus_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pus_usuario_IN INT NOT NULL,
  pus_permissao_IN INT NOT NULL
);

CREATE TABLE mensagemcirius (
  men_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  men_mensagem_VC VARCHAR(1000),
  men_ativo_BT TINYINT DEFAULT 1
);

CREATE TABLE bandeiras_cartoes (
  ban_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ban_descricao_VC VARCHAR(100),
  ban_taxa_DB DOUBLE DEFAULT 0,
  ban_dias_IN INT DEFAULT 0,
  ban_parcela_BT TINYINT DEFAULT 0,
  ban_detalhes_VC VARCHAR(500)
);

CREATE TABLE aberturafechamentocaixa (
  afc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  afc_banco_IN INT NOT NULL,
  afc_dataabertura_DT DATETIME NOT NULL,
  afc_valorabertura_DB DOUBLE DEFAULT 0,
  afc_usuarioabertura_VC VARCHAR(50),
  afc_datafechamento_DT DATETIME NULL,
  afc_valorfechamento_DB DOUBLE NULL,
  afc_usuariofechamento_VC VARCHAR(50)
);

CREATE TABLE vendedor (
  ven_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ven_nome_VC VARCHAR(100),
  ven_cpf_VC VARCHAR(20),
  ven_telefone_VC VARCHAR(30),
  ven_percentualcomissao_DB DOUBLE DEFAULT 0,
  ven_usuario_IN INT NULL
);

CREATE TABLE cor (
  cor_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cor_descricao_VC VARCHAR(100),
  cor_abreviatura_VC VARCHAR(20),
  cor_XTECH_ID_IN INT NULL
);

CREATE TABLE tamanho (
  tam_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tam_descricao_VC VARCHAR(100),
  tam_abreviatura_VC VARCHAR(20)
);

CREATE TABLE produto (
  pro_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pro_descricao_VC VARCHAR(200),
  pro_garantialoja_VC VARCHAR(20),
  pro_descricaoresumida_VC TEXT NULL,
  pro_referencia_CH CHAR(20),
  pro_fornecedor_IN INT DEFAULT 0,
  pro_empresa_IN INT DEFAULT 1,
  pro_detalhes_VC TEXT NULL,
  pro_armazem_IN INT DEFAULT 1,
  pro_unidadecompra_IN INT DEFAULT 0,
  pro_unidadevenda_IN INT DEFAULT 0,
  pro_categoria_IN INT DEFAULT 0,
  pro_usuario_VC VARCHAR(50),
  pro_datacadastro_DT DATETIME,
  pro_ncm_VC VARCHAR(8),
  pro_referenciafornecedor_VC VARCHAR(300),
  pro_fabricadonaempresa_BT TINYINT(1) DEFAULT 0,
  pro_vendaonline_BT TINYINT(1) DEFAULT 0,
  pro_ativo_BT TINYINT(1) DEFAULT 1,
  pro_endereco_VC VARCHAR(100),
  pro_marca_IN INT DEFAULT 0,
  pro_medidas_VC TEXT NULL,
  pro_insumo_BT TINYINT(1) DEFAULT 0,
  pro_VTEX_metatag_VC TEXT NULL,
  pro_VTEX_textlink_VC VARCHAR(300),
  pro_VTEX_titulopagina_VC VARCHAR(300),
  pro_VTEX_palavrassubstitutas_VC TEXT NULL,
  pro_VTEX_datapublicacao_DT DATETIME NULL,
  pro_VTEX_exibirnosite_BT TINYINT(1) DEFAULT 0,
  pro_VTEX_ativo_BT TINYINT(1) DEFAULT 0,
  pro_VTEX_exibirsemestoque_BT TINYINT(1) DEFAULT 0,
  pro_categoriadescricao_VC VARCHAR(300),
  pro_categoriacaminho_VC VARCHAR(100),
  pro_origem_IN INT DEFAULT 0,
  pro_CSOSN_IN INT DEFAULT 102,
  pro_CSOSNPJ_IN INT DEFAULT 201,
  pro_possuivalidade_BT TINYINT(1) DEFAULT 0,
  pro_CEST_VC VARCHAR(10),
  pro_possuiST_BT TINYINT(1) DEFAULT 0,
  pro_calculacomissao_BT TINYINT(1) DEFAULT 0,
  pro_markup_DB DOUBLE DEFAULT 0,
  pro_controlanumeroregistro_BT TINYINT(1) DEFAULT 0,
  pro_MVA_DB DOUBLE DEFAULT 0,
  pro_IPI_DB DOUBLE DEFAULT 0,
  pro_foto_VC VARCHAR(500),
  pro_custo_DB DOUBLE DEFAULT 0,
  pro_precovenda_DB DOUBLE DEFAULT 0,
  pro_XTECH_ID_IN INT DEFAULT 0,
  pro_valorfidelidade_DB DOUBLE DEFAULT 0
);

CREATE TABLE produtocortamanho (
  pct_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pct_produto_IN INT NOT NULL,
  pct_cor_IN INT NOT NULL,
  pct_tamanho_IN INT NOT NULL,
  pct_codbarras_VC VARCHAR(50),
  pct_custo_DB DOUBLE DEFAULT 0,
  pct_preco_DB DOUBLE DEFAULT 0,
  pct_markup_DB DOUBLE DEFAULT 0,
  pct_markupsite_DB DOUBLE DEFAULT 0,
  pct_precosite_DB DOUBLE DEFAULT 0,
  pct_percentualdespesa_DB DOUBLE DEFAULT 0,
  pct_VTEX_sku_IN INT NULL,
  pct_ativo_BT TINYINT(1) DEFAULT 1,
  pct_estoqueminimo_IN INT DEFAULT 0,
  pct_precode_DB DOUBLE DEFAULT 0,
  pct_agrupartamanho_BT TINYINT(1) DEFAULT 0,
  pct_altura_DB DOUBLE DEFAULT 0,
  pct_largura_DB DOUBLE DEFAULT 0,
  pct_comprimento_DB DOUBLE DEFAULT 0,
  pct_peso_DB DOUBLE DEFAULT 0,
  pct_alturareal_DB DOUBLE DEFAULT 0,
  pct_largurareal_DB DOUBLE DEFAULT 0,
  pct_comprimentoreal_DB DOUBLE DEFAULT 0,
  pct_pesoreal_DB DOUBLE DEFAULT 0,
  pct_referenciasku_VC VARCHAR(100),
  pct_descricaosku_VC VARCHAR(300),
  pct_kit_BT TINYINT(1) DEFAULT 0,
  pct_vendakitseparado_BT TINYINT(1) DEFAULT 0,
  pct_usuario_VC VARCHAR(50),
  pct_VTEX_sincronizado_BT TINYINT DEFAULT 0
);

-- Brands, natures of operation and financial titles
CREATE TABLE marca (
  mar_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mar_descricao_VC VARCHAR(100),
  mar_title_VC VARCHAR(100) NULL,
  mar_ativa_BT TINYINT DEFAULT 1,
  mar_detalhes_VC TEXT NULL,
  mar_adwords_VC TEXT NULL,
  mar_ativo_BT TINYINT NULL,
  mar_XTECH_ID_IN INT NULL,
  mar_pai_IN INT NULL
);

CREATE TABLE natureza (
  nat_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nat_nome_VC VARCHAR(150),
  nat_pai_IN INT NOT NULL DEFAULT 0,
  nat_caminhopai_VC VARCHAR(500),
  nat_despesa_BT TINYINT DEFAULT 1,
  nat_ativa_BT TINYINT DEFAULT 1
);

CREATE TABLE movimentacaofinanceira (
  mof_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mof_titulo_VC VARCHAR(50),
  mof_cliente_IN INT NULL,
  mof_natureza_IN INT NULL,
  mof_banco_IN INT NULL,
  mof_pedido_IN INT NULL,
  mof_ordemdeservico_IN INT NULL,
  mof_receber_BT TINYINT(1) DEFAULT 0,
  mof_dataemissao_DT DATETIME,
  mof_valor_DB DOUBLE DEFAULT 0,
  mof_observacao_VC VARCHAR(500),
  mof_usuarioinclusao_VC VARCHAR(50),
  mof_formapagamento_IN INT DEFAULT 0,
  mof_condicaopagamento_IN INT DEFAULT 0,
  mof_fornecedor_IN INT DEFAULT 0,
  mof_faccao_IN INT DEFAULT 0,
  mof_vendedor_IN INT DEFAULT 0,
  mof_vendabalcao_IN INT DEFAULT 0,
  mof_pedidofaccao_IN INT DEFAULT 0,
  mof_empresa_IN INT DEFAULT 1,
  mof_tipogeracao_VC VARCHAR(20)
);

CREATE TABLE parcelamovfinanceira (
  par_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  par_movimentacaofinanceira_IN INT NOT NULL,
  par_parcela_IN INT DEFAULT 1,
  par_vencimento_DT DATETIME,
  par_valor_DB DOUBLE DEFAULT 0,
  par_baixado_BT TINYINT(1) DEFAULT 0,
  par_databaixa_DT DATETIME NULL,
  par_ativo_BT TINYINT(1) DEFAULT 1,
  par_valorliquido_DB DOUBLE DEFAULT 0,
  par_acrescimo_DB DOUBLE DEFAULT 0,
  par_desconto_DB DOUBLE DEFAULT 0,
  par_taxa_DB DOUBLE DEFAULT 0,
  par_valortaxa_DB DOUBLE DEFAULT 0,
  par_totalbaixa_DB DOUBLE DEFAULT 0,
  par_formapagamento_IN INT DEFAULT 0,
  par_condicaopagamento_IN INT DEFAULT 0,
  par_banco_IN INT DEFAULT 0,
  par_cheque_BT TINYINT(1) DEFAULT 0,
  par_numerocheque_VC VARCHAR(50),
  par_boletobancario_IN INT,
  par_numeroboleto_VC VARCHAR(50),
  par_datageracaoboleto_DT DATETIME NULL,
  par_usuariobaixa_VC VARCHAR(50),
  par_usuarioexclusao_VC VARCHAR(50),
  par_baixalote_BT TINYINT(1) DEFAULT 0,
  par_trocado_BT TINYINT(1) DEFAULT 0,
  par_bordero_IN INT DEFAULT 0,
  par_agrupadonotitulo_IN INT DEFAULT 0
);

CREATE TABLE banco (
  ban_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ban_nome_VC VARCHAR(100),
  ban_saldodefinido_BT TINYINT DEFAULT 0,
  ban_empresa_IN INT DEFAULT 1
);

CREATE TABLE condicaopagamento (
  con_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  con_descricao_VC VARCHAR(100),
  con_dias_VC VARCHAR(250),
  con_parcelas_IN INT DEFAULT 1,
  con_empresa_IN INT DEFAULT 1
);

CREATE TABLE fluxocaixaparcelas (
  flp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  flp_banco_IN INT,
  flp_descricao_VC VARCHAR(250),
  flp_entrada_DB DOUBLE DEFAULT 0,
  flp_saida_DB DOUBLE DEFAULT 0,
  flp_saldo_DB DOUBLE DEFAULT 0,
  flp_data_DT DATETIME,
  flp_usuario_VC VARCHAR(50),
  flp_parcela_IN INT,
  flp_empresa_IN INT
);

CREATE TABLE uf (
  uf_codigo_IN INT NOT NULL PRIMARY KEY,
  uf_abreviatura_CH CHAR(2),
  uf_descricao_VC VARCHAR(50),
  uf_codigoIBGE_VC VARCHAR(2)
);

CREATE TABLE icms_uf_origemdestino (
  iod_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  iod_uforigem_CH VARCHAR(30),
  iod_ufdestino_CH VARCHAR(30),
  iod_icms_DB DOUBLE
);

CREATE TABLE ncm (
  ncm_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ncm_NCM_VC VARCHAR(8),
  ncm_descricao_VC VARCHAR(250),
  ncm_ativo_BT TINYINT DEFAULT 1,
  ncm_IPI_DB DOUBLE DEFAULT 0
);

CREATE TABLE ncm_mva_icms (
  enc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  enc_ncm_IN INT,
  enc_uf_IN INT,
  enc_icms1_DB DOUBLE DEFAULT 0,
  enc_icms2_DB DOUBLE DEFAULT 0,
  enc_icms_Importado1_DB DOUBLE DEFAULT 0,
  enc_icms_Importado2_DB DOUBLE DEFAULT 0,
  enc_FCP_DB DOUBLE DEFAULT 0,
  enc_ST_icms_Interno_DB DOUBLE DEFAULT 0,
  enc_ST_icms_Interestadual_DB DOUBLE DEFAULT 0,
  enc_calcula_ST TINYINT DEFAULT 1,
  CONSTRAINT FK_ncm_mva_icms_ncm FOREIGN KEY (enc_ncm_IN) REFERENCES ncm (ncm_codigo_IN) ON DELETE RESTRICT
);

CREATE TABLE ncm_cest (
  ces_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ces_ncm_IN INT,
  ces_cest_VC VARCHAR(10),
  ces_mva_DB DOUBLE DEFAULT 0
);

-- Countries, cities, price tables, payment forms, clients and suppliers; the orders, counter sales and invoices a client has
CREATE TABLE pais (
  pai_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pai_nome_VC VARCHAR(60),
  pai_codigoIBGE_CH CHAR(4)
);

CREATE TABLE cidade (
  cid_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cid_nome_VC VARCHAR(100),
  cid_descricao_VC VARCHAR(100),
  cid_codigoIBGE_CH CHAR(7),
  cid_uf_IN INT,
  cid_pais_IN INT DEFAULT 1
);

CREATE TABLE praca (
  pra_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pra_descricao_VC VARCHAR(100)
);

CREATE TABLE tabelapreco (
  tpr_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tpr_descricao_VC VARCHAR(100)
);

CREATE TABLE formapagamento (
  fop_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  fop_empresa_IN INT DEFAULT 1,
  fop_descricao_VC VARCHAR(100),
  fop_numeroparcelas_IN INT DEFAULT 1,
  fop_usapdv_BT TINYINT(1) DEFAULT 1
);

CREATE TABLE cliente (
  cli_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cli_nome_VC VARCHAR(150),
  cli_razao_VC VARCHAR(150),
  cli_cnpj_VC VARCHAR(20),
  cli_cpf_VC VARCHAR(20),
  cli_ddd_IN INT DEFAULT 0,
  cli_telefone_VC VARCHAR(30),
  cli_celular_VC VARCHAR(30),
  cli_IE_VC VARCHAR(20),
  cli_suframa_VC VARCHAR(20),
  cli_rg_VC VARCHAR(20),
  cli_CRO_VC VARCHAR(15) NULL,
  cli_inscricaomunicipal_VC VARCHAR(20),
  cli_fax_VC VARCHAR(30),
  cli_endlogradouro_VC VARCHAR(150),
  cli_endnumero__VC VARCHAR(20),
  cli_endcomplemento_VC VARCHAR(100),
  cli_endbairro_VC VARCHAR(100),
  cli_endcep_VC VARCHAR(10),
  cli_endcidade_VC VARCHAR(100),
  cli_enduf_IN INT DEFAULT 0,
  cli_endpais_VC VARCHAR(60),
  cli_tipopessoa_IN INT DEFAULT 1,
  cli_percentualdesconto_DB DOUBLE DEFAULT 0,
  cli_representante_BT TINYINT(1) DEFAULT 0,
  cli_email_VC VARCHAR(150),
  cli_site_VC VARCHAR(150),
  cli_limitecredito_DB DOUBLE DEFAULT 0,
  cli_credito_DB DOUBLE DEFAULT 0,
  cli_praca_IN INT DEFAULT 0,
  cli_dataaniversario_DT DATETIME NULL,
  cli_trataraniversario_BT TINYINT(1) DEFAULT 0,
  cli_ehvendabalcao_BT TINYINT(1) DEFAULT 0,
  cli_tabelapreco_IN INT DEFAULT 0,
  cli_vendedor_IN INT DEFAULT 0,
  cli_bloqueado_BT TINYINT(1) DEFAULT 0,
  cli_observacao_VC TEXT,
  cli_somentepagamentoavista_BT TINYINT(1) DEFAULT 0,
  cli_senha_VC VARCHAR(50),
  cli_ehfactoring_BT TINYINT(1) DEFAULT 0,
  cli_referenciacomercial_VC VARCHAR(250),
  cli_contato_VC VARCHAR(100),
  cli_ehcontribuinteicms_BT TINYINT(1) DEFAULT 0,
  cli_ehconsumidorfinal_BT TINYINT(1) DEFAULT 1,
  cli_formapagamento_IN INT DEFAULT 0,
  cli_ativo_BT TINYINT(1) DEFAULT 1,
  cli_excluido_BT TINYINT(1) DEFAULT 0,
  cli_natureza_IN INT,
  cli_descricaonatureza_VC VARCHAR(150),
  cli_datacadastro_DT DATETIME NULL
);

CREATE TABLE enderecoentrega (
  end_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  end_cliente_IN INT NOT NULL,
  end_cidade_IN INT,
  end_uf_IN INT,
  end_logradouro_VC VARCHAR(150),
  end_numero_VC VARCHAR(20),
  end_bairro_VC VARCHAR(100),
  end_complemento_VC VARCHAR(100),
  end_cep_VC VARCHAR(10),
  end_cidade_VC VARCHAR(100),
  end_nomerecebedor_VC VARCHAR(150),
  end_pais_VC VARCHAR(60)
);

CREATE TABLE logcliente (
  log_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  log_cliente_IN INT NOT NULL,
  log_data_DT DATETIME,
  log_usuario_VC VARCHAR(50),
  log_descricao_VC VARCHAR(250)
);

CREATE TABLE fornecedor (
  for_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  for_razaosocial_VC VARCHAR(150),
  for_nomefantasia_VC VARCHAR(150),
  for_cnpj_VC VARCHAR(20),
  for_natureza_IN INT DEFAULT 0,
  for_endlogradouro_VC VARCHAR(150),
  for_endnumero_VC VARCHAR(20),
  for_endcomplemento_VC VARCHAR(100),
  for_endbairro_VC VARCHAR(100),
  for_endcep_VC VARCHAR(10),
  for_endnomemunicipio_VC VARCHAR(100),
  for_telefone_VC VARCHAR(30),
  for_email_VC VARCHAR(150)
);

CREATE TABLE pedido (
  ped_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ped_empresa_IN INT DEFAULT 1,
  ped_cliente_IN INT,
  ped_vendedor_IN INT,
  ped_endereco_IN INT,
  ped_datainclusao_DT DATETIME,
  ped_valor_DB DOUBLE DEFAULT 0,
  ped_status_IN INT DEFAULT 0,
  ped_excluido_BT TINYINT(1) DEFAULT 0
);

CREATE TABLE itempedido (
  ite_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ite_pedido_IN INT NOT NULL,
  ite_produto_IN INT NOT NULL,
  ite_cor_IN INT,
  ite_tamanho_IN INT,
  ite_quantidade_DB DOUBLE DEFAULT 0,
  ite_preco_DB DOUBLE DEFAULT 0
);

CREATE TABLE vendabalcao (
  ved_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ved_cliente_IN INT,
  ved_datainclusao_DT DATETIME,
  ved_valorprodutos_DB DOUBLE DEFAULT 0,
  ved_excluido_BT TINYINT(1) DEFAULT 0
);

CREATE TABLE itemvendabalcao (
  ive_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ive_venda_IN INT NOT NULL,
  ive_produto_IN INT NOT NULL,
  ive_cor_IN INT,
  ive_tamanho_IN INT,
  ive_quantidade_DB DOUBLE DEFAULT 0,
  ive_preco_DB DOUBLE DEFAULT 0,
  ive_totalitem_DB DOUBLE DEFAULT 0
);

CREATE TABLE notafiscalsaida (
  nfs_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nfs_pedido_IN INT,
  nfs_endereco_IN INT
);

-- Products, categories, stock
CREATE TABLE categoria (
  cat_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cat_descricao_VC VARCHAR(150),
  cat_pai_IN INT NOT NULL DEFAULT 0,
  cat_ativa_BT TINYINT(1) DEFAULT 1,
  cat_margemdelucro_DB DOUBLE DEFAULT 0
);

CREATE TABLE categoriasimilar (
  cas_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cas_produto_IN INT NOT NULL,
  cas_categoria_IN INT NOT NULL
);

CREATE TABLE armazem (
  arm_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  arm_descricao_VC VARCHAR(100),
  arm_somarestoqueonline_BT TINYINT DEFAULT 0
);

CREATE TABLE unidade (
  uni_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uni_referencia_CH CHAR(6),
  uni_descricao_VC VARCHAR(100)
);

CREATE TABLE produtofornecedor_cadastro (
  pfc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pfc_fornecedor_IN INT,
  pfc_produto_IN INT,
  pfc_referencia_CH VARCHAR(300),
  pfc_valorcompra_DB DOUBLE DEFAULT 0,
  pfc_valorcompraunidade_DB DOUBLE DEFAULT 0,
  pfc_fatorconversao_DB DOUBLE DEFAULT 1,
  pfc_principal_BT TINYINT DEFAULT 0,
  pfc_unidade_IN INT,
  pfc_empresa_IN INT
);

CREATE TABLE vtex_store (
  vst_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  vst_nome_VC VARCHAR(100),
  vst_acrescimo_DB DOUBLE DEFAULT 0,
  vst_valoracrescimo_DB DOUBLE DEFAULT 0,
  vst_valordesconto_DB DOUBLE DEFAULT 0
);

CREATE TABLE vtex_produto_store (
  vpl_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  vpl_store_IN INT NOT NULL,
  vpl_produto_IN INT NOT NULL,
  vpl_acrescimo_DB DOUBLE DEFAULT 0,
  vpl_valoracrescimo_DB DOUBLE DEFAULT 0,
  vpl_valordesconto_DB DOUBLE DEFAULT 0,
  vpl_desconto_DB DOUBLE DEFAULT 0
);

CREATE TABLE imagemprodutocortamanho (
  fpc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  fpc_produtocortamanho_IN INT,
  fpc_produto_IN INT,
  fpc_cor_IN INT,
  fpc_tamanho_IN INT,
  fpc_imagem_VC VARCHAR(500),
  fpc_nome_VC VARCHAR(200),
  fpc_label_VC VARCHAR(200),
  fpc_nomearquivo_VC VARCHAR(300),
  fpc_ativo_CH CHAR(3) DEFAULT 'SIM',
  fpc_url_VC VARCHAR(500) DEFAULT '',
  fpc_VTEX_sincronizado_BT TINYINT DEFAULT 0,
  fpc_urlajustada_BT TINYINT DEFAULT 0
);

CREATE TABLE produtos_relacionados (
  prr_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  prr_produto_IN INT NOT NULL,
  prr_relacionado_IN INT NOT NULL,
  prr_similar_BT TINYINT DEFAULT 0,
  prr_sugestao_BT TINYINT DEFAULT 0,
  prr_mostrarjunto_BT TINYINT DEFAULT 0,
  prr_acessorios_BT TINYINT DEFAULT 0
);

CREATE TABLE produto_registro (
  rep_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rep_produto_IN INT NOT NULL,
  rep_IMEI_REGISTRO_VC VARCHAR(100)
);

CREATE TABLE vtex_campo (
  cam_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cam_nome_VC VARCHAR(150),
  cam_categoria_IN INT DEFAULT 0,
  cam_possuivalores_BT TINYINT(1) DEFAULT 0,
  cam_XTECH_ID_IN INT NULL,
  cam_XTECH_PAI_IN INT NULL,
  cam_VTEX_sincronizado_BT TINYINT DEFAULT 0
);

CREATE TABLE vtex_campovalor (
  cav_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cav_campo_IN INT NOT NULL,
  cav_valor_VC VARCHAR(300)
);

CREATE TABLE vtex_valorcampoproduto (
  vcp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  vcp_produto_IN INT NOT NULL,
  vcp_campo_IN INT,
  vcp_campo_VC VARCHAR(150),
  vcp_valor_VC TEXT NULL
);

CREATE TABLE formadepagamentoproduto (
  fpp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  fpp_formapagamento_IN INT,
  fpp_produto_IN INT,
  fpp_preco_DB DOUBLE,
  fpp_empresa_IN INT
);

CREATE TABLE movimentacaoestoque (
  mov_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mov_empresa_IN INT DEFAULT 1,
  mov_produto_IN INT NOT NULL,
  mov_sku_IN INT NOT NULL,
  mov_armazem_IN INT NOT NULL,
  mov_tipo_CH CHAR(1),
  mov_quantidade_DB DOUBLE DEFAULT 0,
  mov_data_DT DATETIME,
  mov_usuario_VC VARCHAR(50),
  mov_observacao_VC VARCHAR(300),
  mov_numeroregistro_VC VARCHAR(200) NULL,
  mov_saldo_DB DOUBLE DEFAULT 0,
  mov_materiaprima_BT TINYINT DEFAULT 0
);

-- Reports: what the order, counter-sale and purchase reports read
ALTER TABLE pedido
  ADD COLUMN IF NOT EXISTS ped_operacao_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ped_ativo_BT TINYINT(1) DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ped_pedidosite_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_pago_BT INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_protocolocancelamento_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_VTEX_NumeroPedido_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_previsaoentrega_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ped_datafinalizacao_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ped_observacao_VC VARCHAR(500),
  ADD COLUMN IF NOT EXISTS ped_volume_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_tipodefrete_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valorfrete_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valorst_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valoripi_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valordesconto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_percentualdesconto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_creditousado_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valoroutrasdespesas_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_pesobruto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_pesoliquido_DB DOUBLE DEFAULT 0;

ALTER TABLE itempedido
  ADD COLUMN IF NOT EXISTS ite_conferido_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_VTEX_SKU_IN INT DEFAULT 0;

ALTER TABLE vendabalcao
  ADD COLUMN IF NOT EXISTS ved_vendedor_IN INT NULL,
  ADD COLUMN IF NOT EXISTS ved_prevenda_BT TINYINT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_guiche_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ved_valordesconto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valoracrescimo_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valorliquido_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valorpago_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valortroco_DB DOUBLE DEFAULT 0;

ALTER TABLE produto ADD COLUMN IF NOT EXISTS pro_unidadevenda_IN INT DEFAULT 0;
ALTER TABLE fornecedor ADD COLUMN IF NOT EXISTS for_enduf_IN INT DEFAULT 0;
ALTER TABLE notafiscalsaida ADD COLUMN IF NOT EXISTS nfs_numero_IN INT;

CREATE TABLE IF NOT EXISTS unidade (
  uni_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  uni_descricao_VC VARCHAR(50),
  uni_referencia_CH CHAR(6)
);

CREATE TABLE IF NOT EXISTS itempedidocomponente (
  ico_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ico_pedido_IN INT,
  ico_sku_IN INT,
  ico_produto_IN INT,
  ico_namesku_VC VARCHAR(200),
  ico_quantidade_DB DOUBLE DEFAULT 0,
  ico_preco_DB DOUBLE DEFAULT 0
);

CREATE TABLE IF NOT EXISTS servicoprodutoitem (
  spi_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  spi_pedido_IN INT,
  spi_sku_IN INT,
  spi_serviconome_VC VARCHAR(100),
  spi_servicotexto_VC VARCHAR(500)
);

CREATE TABLE IF NOT EXISTS pedidocompra (
  pcp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pcp_empresa_IN INT DEFAULT 1,
  pcp_fornecedor_IN INT,
  pcp_dataemissao_DT DATETIME,
  pcp_dataentrega_DT DATETIME NULL,
  pcp_previsao_DT DATETIME NULL,
  pcp_status_IN INT DEFAULT 1,
  pcp_parcial_BT TINYINT(1) DEFAULT 0,
  pcp_valortotal_DB DOUBLE DEFAULT 0,
  pcp_valordesconto_DB DOUBLE DEFAULT 0,
  pcp_valoratendido_DB DOUBLE DEFAULT 0,
  pcp_qtditens_DB DOUBLE DEFAULT 0,
  pcp_qtdatendida_DB DOUBLE DEFAULT 0,
  pcp_observacao_VC VARCHAR(500),
  pcp_volume_IN INT DEFAULT 0,
  pcp_compraproduto_BT TINYINT(1) DEFAULT 1,
  pcp_armazem_IN INT DEFAULT 0,
  pcp_atualizarcusto_BT TINYINT(1) DEFAULT 0,
  pcp_atualizaprecovenda_BT TINYINT(1) DEFAULT 0,
  pcp_movimentarestoque_BT TINYINT(1) DEFAULT 1,
  pcp_gerarfinanceiro_BT TINYINT(1) DEFAULT 0,
  pcp_valorfrete_DB DOUBLE DEFAULT 0,
  pcp_valorimpostos_DB DOUBLE DEFAULT 0,
  pcp_usuario_VC VARCHAR(50),
  pcp_usuariofinalizacao_VC VARCHAR(50),
  pcp_notafiscalcompra_IN INT NULL
);

CREATE TABLE IF NOT EXISTS itenspedidocompra (
  ipc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ipc_pedidocompra_IN INT NOT NULL,
  ipc_status_IN INT DEFAULT 1,
  ipc_produto_IN INT NULL,
  ipc_materiaprima_IN INT NULL,
  ipc_cor_IN INT,
  ipc_tamanho_IN INT,
  ipc_sku_IN INT,
  ipc_quantidade_DB DOUBLE DEFAULT 0,
  ipc_quantidadeentregue_DB DOUBLE DEFAULT 0,
  ipc_quantidadependente_DB DOUBLE DEFAULT 0,
  ipc_quantidadeexcedente_DB DOUBLE DEFAULT 0,
  ipc_custo_DB DOUBLE DEFAULT 0,
  ipc_custototal_DB DOUBLE DEFAULT 0,
  ipc_valorentregue_DB DOUBLE DEFAULT 0,
  ipc_valortotal_DB DOUBLE DEFAULT 0,
  ipc_valorfreteimpostos_DB DOUBLE DEFAULT 0,
  ipc_atualizarcusto_BT TINYINT(1) DEFAULT 0,
  ipc_atualizaprecovenda_BT TINYINT(1) DEFAULT 0,
  ipc_fatorconversao_DB DOUBLE DEFAULT 1
);

CREATE TABLE IF NOT EXISTS materiaprima (
  mat_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mat_referencia_CH CHAR(20),
  mat_descricao_VC VARCHAR(200)
);

CREATE TABLE IF NOT EXISTS pedidocompra_registro (
  nrc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nrc_compra_IN INT,
  nrc_produto_IN INT,
  nrc_sku_IN INT,
  nrc_controleinventario_IN INT,
  nrc_numeroregistro_VC VARCHAR(200)
);

CREATE TABLE IF NOT EXISTS pedidovenda_registro (
  nrv_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nrv_pedidodevenda_IN INT,
  nrv_sku_IN INT,
  nrv_produto_IN INT,
  nrv_item_IN INT,
  nrv_numeroregistro_VC VARCHAR(200)
);

ALTER TABLE movimentacaofinanceira ADD COLUMN IF NOT EXISTS mof_pedidocompra_IN INT DEFAULT 0;
CREATE TABLE logfinanceiro (
  lof_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  lof_titulo_IN INT NOT NULL,
  lof_descricao_VC VARCHAR(500),
  lof_data_DT DATETIME,
  lof_usuario_VC VARCHAR(50)
);

-- The colours and sizes of raw materials, price tables per product
CREATE TABLE materiaprimacortamanho (
  mct_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  mct_materiaprima_IN INT NOT NULL,
  mct_cor_IN INT NOT NULL,
  mct_tamanho_IN INT NOT NULL
);

CREATE TABLE tabelaprecoproduto (
  tpp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tpp_tabelapreco_IN INT NOT NULL,
  tpp_produto_IN INT NOT NULL,
  tpp_preco_DB DOUBLE DEFAULT 0
);


-- Workshop (facção) orders
CREATE TABLE pedidofaccao (
  pfa_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pfa_empresa_IN INT DEFAULT 1,
  pfa_faccao_IN INT NOT NULL,
  pfa_datainclusao_DT DATETIME,
  pfa_status_IN INT DEFAULT 1,
  pfa_total_DB DOUBLE DEFAULT 0,
  pfa_previsaoentrega_DT DATETIME NULL,
  pfa_usuarioinclusao_VC VARCHAR(50),
  pfa_qtditens_DB DOUBLE DEFAULT 0,
  pfa_observacao_VC TEXT NULL,
  pfa_volume_IN INT DEFAULT 0,
  pfa_armazem_IN INT DEFAULT 0,
  pfa_armazementrada_IN INT DEFAULT 0,
  pfa_movimentaestoque_BT TINYINT(1) DEFAULT 1,
  pfa_banco_IN INT DEFAULT 0,
  pfa_formapagamento_IN INT DEFAULT 0,
  pfa_condicaopagamento_IN INT DEFAULT 0,
  pfa_buscoumercadoria_BT TINYINT(1) DEFAULT 0,
  pfa_valoratendido_DB DOUBLE DEFAULT 0,
  pfa_qtdatendida_DB DOUBLE DEFAULT 0,
  pfa_desconto_DB DOUBLE DEFAULT 0,
  pfa_datafinalizacao_DT DATETIME NULL,
  pfa_usuariofinalizacao_VC VARCHAR(50),
  pfa_dataexclusao_DT DATETIME NULL,
  pfa_pedidoorigem_IN INT DEFAULT 0
);

CREATE TABLE itempedidofaccao (
  ipf_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ipf_pedidofaccao_IN INT NOT NULL,
  ipf_status_IN INT DEFAULT 1,
  ipf_movimentaestoque_BT TINYINT(1) DEFAULT 1,
  ipf_produto_IN INT NOT NULL,
  ipf_cor_IN INT NOT NULL,
  ipf_tamanho_IN INT NOT NULL,
  ipf_quantidade_DB DOUBLE DEFAULT 0,
  ipf_preco_DB DOUBLE DEFAULT 0,
  ipf_total_DB DOUBLE DEFAULT 0,
  ipf_valor1_DB DOUBLE DEFAULT 0,
  ipf_valor2_DB DOUBLE DEFAULT 0,
  ipf_valor3_DB DOUBLE DEFAULT 0,
  ipf_qtd1_IN INT DEFAULT 0,
  ipf_qtd2_IN INT DEFAULT 0,
  ipf_qtd3_IN INT DEFAULT 0,
  ipf_qtdentregue_IN INT DEFAULT 0,
  ipf_valorentregue_DB DOUBLE DEFAULT 0,
  ipf_qtdpendente_IN INT DEFAULT 0,
  ipf_valorpendente_DB DOUBLE DEFAULT 0
);

CREATE TABLE precofaccaoproduto (
  pfp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pfp_produto_IN INT NOT NULL,
  pfp_cor_IN INT NOT NULL,
  pfp_tamanho_IN INT NOT NULL,
  pfp_faccao_IN INT NOT NULL,
  pfp_preco_DB DOUBLE DEFAULT 0,
  pfp_data_DT DATETIME,
  pfp_usuario_VC VARCHAR(50)
);

CREATE TABLE entradaparcialfaccao (
  epf_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  epf_pedidofaccao_IN INT NOT NULL,
  epf_produto_IN INT NOT NULL,
  epf_cor_IN INT NOT NULL,
  epf_tamanho_IN INT NOT NULL,
  epf_quantidade_DB DOUBLE DEFAULT 0,
  epf_produtopedido_IN INT DEFAULT 0,
  epf_data_DT DATETIME
);



-- pedidocompra and itenspedidocompra exist already (reports): the columns the product history reads
ALTER TABLE itenspedidocompra ADD COLUMN IF NOT EXISTS ipc_sku_IN INT, ADD COLUMN IF NOT EXISTS ipc_custototal_DB DOUBLE DEFAULT 0;

-- Sales orders, their items, instalments and lots; quotes; client prices and credit; ES operations
ALTER TABLE pedido
  ADD COLUMN IF NOT EXISTS ped_qtditens_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_custo_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_previsaodias_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_percentualdescontoitem_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valorprodutos_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_banco_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_condicaopagamento_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_formapagamento_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_detalhesfinanceiro_VC VARCHAR(500),
  ADD COLUMN IF NOT EXISTS ped_percentualcomissao_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_valorcomissao_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_usuario_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_gerouFinanceiro_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_vendadireta_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_movimentaestoque_BT TINYINT(1) DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ped_tabelapreco_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_somenteproducao_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_vencimentomanual_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_operacao_VC VARCHAR(100),
  ADD COLUMN IF NOT EXISTS ped_lucro_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_armazem_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_tipoenvio_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_InformacaoAdicional_VC VARCHAR(1000),
  ADD COLUMN IF NOT EXISTS ped_transportadora_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_numeropedidocompra_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_dataexclusao_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ped_dataimpressaoetiqueta_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ped_serie_IN INT DEFAULT 1;

ALTER TABLE itempedido
  ADD COLUMN IF NOT EXISTS ite_serie_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ite_sku_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_armazem_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_total_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_estoque_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_custoitem_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_reservado_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_imei_registro_VC VARCHAR(500),
  ADD COLUMN IF NOT EXISTS ite_cfop_VC VARCHAR(10),
  ADD COLUMN IF NOT EXISTS ite_ipi_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_icms_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_icmsst_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_pis_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_cofins_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_irpj_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_csll_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valoripi_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valoricms_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valoricmsst_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valorpis_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valorcofins_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valorirpj_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valorcsll_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_calculast_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_icmsstintra_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_icmsinterestadual_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_mva_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valoricmsintra_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_valoricmsinterestadual_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_reducaodebase_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculoipi_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculoicms_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculoicmsst_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculopis_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculocofins_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculoirpj_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_basecalculocsll_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_mvaoriginal_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_fcp_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ite_CSOSN_VC VARCHAR(5);

ALTER TABLE notafiscalsaida
  ADD COLUMN IF NOT EXISTS nfs_chave_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_impresso_BT TINYINT(1) DEFAULT 0;

CREATE TABLE parcelapedido (
  ppe_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ppe_pedido_IN INT NOT NULL,
  ppe_empresa_IN INT DEFAULT 1,
  ppe_tipo_CH CHAR(1),
  ppe_parcela_IN INT,
  ppe_vencimento_DT DATETIME,
  ppe_valor_DB DOUBLE DEFAULT 0
);

CREATE TABLE configuracaoes (
  oes_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  oes_descricao_VC VARCHAR(100),
  oes_tipo_CH CHAR(1) DEFAULT 'S',
  oes_cfopdentro_IN INT,
  oes_cfopfora_IN INT,
  oes_cfopdentrost_IN INT,
  oes_cfopforast_IN INT,
  oes_gerafinanceiro_BT TINYINT DEFAULT 1,
  oes_movimentaestoque_BT TINYINT DEFAULT 1
);

CREATE TABLE transportadora (
  tra_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tra_nome_VC VARCHAR(150)
);

CREATE TABLE loteproduto (
  lop_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  lop_produto_IN INT NOT NULL,
  lop_sku_IN INT NOT NULL,
  lop_lote_VC VARCHAR(50),
  lop_validade_DT DATETIME,
  lop_quantidade_DB DOUBLE DEFAULT 0,
  lop_ean_VC VARCHAR(20)
);

CREATE TABLE itempedidolote (
  itl_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  itl_lote_IN INT NOT NULL,
  itl_pedido_IN INT NOT NULL,
  itl_sku_IN INT NOT NULL,
  itl_quantidade_DB DOUBLE DEFAULT 0
);

CREATE TABLE itemvendabalcaolote (
  ivl_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ivl_lote_IN INT NOT NULL,
  ivl_venda_IN INT NOT NULL,
  ivl_sku_IN INT NOT NULL,
  ivl_quantidade_DB DOUBLE DEFAULT 0
);

CREATE TABLE precoclienteproduto (
  pcp_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pcp_produto_IN INT,
  pcp_cor_IN INT,
  pcp_tamanho_IN INT,
  pcp_cliente_IN INT,
  pcp_preco_DB DOUBLE DEFAULT 0,
  pcp_usuario_VC VARCHAR(50),
  pcp_pedido_IN INT DEFAULT 0,
  pcp_vendabalcao_IN INT DEFAULT 0,
  pcp_data_DT DATETIME
);

CREATE TABLE credito (
  cre_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cre_cliente_IN INT NOT NULL,
  cre_valor_DB DOUBLE DEFAULT 0,
  cre_descricao_VC VARCHAR(300),
  cre_usuario_VC VARCHAR(50),
  cre_entrada_BT TINYINT(1) DEFAULT 1,
  cre_data_DT DATETIME
);

CREATE TABLE orcamento (
  orc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  orc_empresa_IN INT DEFAULT 1,
  orc_tipo_IN INT DEFAULT 1,
  orc_datainclusao_DT DATETIME,
  orc_cliente_IN INT,
  orc_vendedor_IN INT DEFAULT 0,
  orc_valor_DB DOUBLE DEFAULT 0,
  orc_valoroutrasdespesas_DB DOUBLE DEFAULT 0,
  orc_valorfrete_DB DOUBLE DEFAULT 0,
  orc_valorprodutos_DB DOUBLE DEFAULT 0,
  orc_valorcomissao_DB DOUBLE DEFAULT 0,
  orc_qtditens_DB DOUBLE DEFAULT 0,
  orc_custo_DB DOUBLE DEFAULT 0,
  orc_lucro_DB DOUBLE DEFAULT 0,
  orc_amarracaocomissao_IN INT DEFAULT 0,
  orc_percentualcomissao_DB DOUBLE DEFAULT 0,
  orc_tabelapreco_IN INT DEFAULT 0,
  orc_valordesconto_DB DOUBLE DEFAULT 0,
  orc_transportadora_IN INT DEFAULT 0,
  orc_observacao_VC VARCHAR(500),
  orc_ativo_BT TINYINT(1) DEFAULT 1,
  orc_linhas_IN INT DEFAULT 0,
  orc_vendapdv_BT TINYINT(1) DEFAULT 0,
  orc_valoripi_DB DOUBLE DEFAULT 0,
  orc_valorst_DB DOUBLE DEFAULT 0,
  orc_operacao_IN INT,
  orc_endereco_IN INT,
  orc_armazem_IN INT,
  orc_tipodefrete_IN INT DEFAULT 0,
  orc_pesoliquido_DB DOUBLE DEFAULT 0,
  orc_pesobruto_DB DOUBLE DEFAULT 0,
  orc_volume_IN INT DEFAULT 0,
  orc_status_IN INT DEFAULT 1,
  orc_pedido_IN INT DEFAULT 0,
  orc_vendabalcao_IN INT DEFAULT 0
);

CREATE TABLE itemorcamento (
  ito_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ito_empresa_IN INT DEFAULT 1,
  ito_orcamento_IN INT NOT NULL,
  ito_produto_IN INT,
  ito_cor_IN INT,
  ito_tamanho_IN INT,
  ito_quantidade_DB DOUBLE DEFAULT 0,
  ito_preco_DB DOUBLE DEFAULT 0,
  ito_total_DB DOUBLE DEFAULT 0,
  ito_armazem_IN INT,
  ito_custo_DB DOUBLE DEFAULT 0,
  ito_tabelapreco_IN INT DEFAULT 1,
  ito_quantidadeaprovada_DB DOUBLE DEFAULT 0,
  ito_amarracaocomissao_IN INT DEFAULT 0,
  ito_sku_IN INT,
  ito_sequencia_IN INT,
  ito_cfop_VC VARCHAR(10),
  ito_ipi_DB DOUBLE DEFAULT 0, ito_icms_DB DOUBLE DEFAULT 0, ito_icmsst_DB DOUBLE DEFAULT 0, ito_pis_DB DOUBLE DEFAULT 0,
  ito_cofins_DB DOUBLE DEFAULT 0, ito_irpj_DB DOUBLE DEFAULT 0, ito_csll_DB DOUBLE DEFAULT 0,
  ito_valoripi_DB DOUBLE DEFAULT 0, ito_valoricms_DB DOUBLE DEFAULT 0, ito_valoricmsst_DB DOUBLE DEFAULT 0, ito_valorpis_DB DOUBLE DEFAULT 0,
  ito_valorcofins_DB DOUBLE DEFAULT 0, ito_valorirpj_DB DOUBLE DEFAULT 0, ito_valorcsll_DB DOUBLE DEFAULT 0,
  ito_calculast_BT TINYINT(1) DEFAULT 0,
  ito_icmsstintra_DB DOUBLE DEFAULT 0, ito_icmsinterestadual_DB DOUBLE DEFAULT 0, ito_mva_DB DOUBLE DEFAULT 0,
  ito_valoricmsintra_DB DOUBLE DEFAULT 0, ito_valoricmsinterestadual_DB DOUBLE DEFAULT 0, ito_reducaodebase_DB DOUBLE DEFAULT 0,
  ito_basecalculoipi_DB DOUBLE DEFAULT 0, ito_basecalculoicms_DB DOUBLE DEFAULT 0, ito_basecalculoicmsst_DB DOUBLE DEFAULT 0,
  ito_basecalculopis_DB DOUBLE DEFAULT 0, ito_basecalculocofins_DB DOUBLE DEFAULT 0, ito_basecalculoirpj_DB DOUBLE DEFAULT 0,
  ito_basecalculocsll_DB DOUBLE DEFAULT 0, ito_mvaoriginal_DB DOUBLE DEFAULT 0, ito_fcp_DB DOUBLE DEFAULT 0
);
ALTER TABLE parcelamovfinanceira ADD COLUMN IF NOT EXISTS par_juros_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_multa_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_descontobaixa_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_acrescimobaixa_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_percentualjuros_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_percentualdesconto_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_percentualdescontocheque_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_valordescontocheque_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_creditoutilizado_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS par_movimentacaixa_BT TINYINT(1) DEFAULT 1, ADD COLUMN IF NOT EXISTS par_obsbaixa_VC VARCHAR(500), ADD COLUMN IF NOT EXISTS par_obs_VC VARCHAR(500), ADD COLUMN IF NOT EXISTS par_baixalote_IN INT DEFAULT 0, ADD COLUMN IF NOT EXISTS par_vendedorbaixa_IN INT DEFAULT 0;

CREATE TABLE baixalote (
  blo_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  blo_valortitulo_DB DOUBLE DEFAULT 0,
  blo_data_DT DATETIME,
  blo_usuario_VC VARCHAR(50)
);

CREATE TABLE baixaparcela (
  bap_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  bap_parcela_IN INT NOT NULL,
  bap_baixalote_IN INT DEFAULT 0,
  bap_formapagamento_IN INT DEFAULT 0,
  bap_valor_DB DOUBLE DEFAULT 0,
  bap_juros_DB DOUBLE DEFAULT 0,
  bap_desconto_DB DOUBLE DEFAULT 0,
  bap_data_DT DATETIME,
  bap_usuario_VC VARCHAR(50),
  bap_documento_VC VARCHAR(50),
  bap_numerocheque_VC VARCHAR(50),
  bap_obs_VC VARCHAR(500)
);

CREATE TABLE cheque (
  che_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  che_cliente_IN INT DEFAULT 0,
  che_banco_VC VARCHAR(20),
  che_agencia_VC VARCHAR(20),
  che_conta_VC VARCHAR(30),
  che_numero_VC VARCHAR(30),
  che_valor_DB DOUBLE DEFAULT 0,
  che_diasvencimento_IN INT DEFAULT 0,
  che_juros_DB DOUBLE DEFAULT 0,
  che_valorjuros_DB DOUBLE DEFAULT 0,
  che_valorliquido_DB DOUBLE DEFAULT 0,
  che_vencimento_DT DATETIME,
  che_emissao_DT DATETIME,
  che_nominal_VC VARCHAR(150),
  che_terceiro_BT TINYINT(1) DEFAULT 0,
  che_proprio_BT TINYINT(1) DEFAULT 0,
  che_compensado_BT TINYINT(1) DEFAULT 0,
  che_datacompensado_DT DATETIME NULL,
  che_bancocompensar_VC VARCHAR(100),
  che_devolvido_BT TINYINT(1) DEFAULT 0,
  che_trocado_BT TINYINT(1) DEFAULT 0,
  che_fornecedortransferencia_IN INT DEFAULT 0,
  che_movimentacaofinanceira_IN INT DEFAULT 0,
  che_parcela_IN INT DEFAULT 0,
  che_baixalote_IN INT DEFAULT 0,
  che_contapagar_IN INT DEFAULT 0,
  che_historicoinclusao_VC TEXT,
  che_historicobaixa_VC TEXT,
  che_obs_VC VARCHAR(500),
  che_usuario_VC VARCHAR(50),
  che_empresa_IN INT DEFAULT 1
);

ALTER TABLE notafiscalsaida
  ADD COLUMN IF NOT EXISTS nfs_impresso_BT TINYINT(1) DEFAULT 0;
ALTER TABLE transportadora ADD COLUMN IF NOT EXISTS tra_razaosocial_VC VARCHAR(150);

-- Outgoing invoices (NF-e), their items and instalments, correction letters,
-- the carriers' and operations' fiscal data, returns and the complementary texts
ALTER TABLE notafiscalsaida
  ADD COLUMN IF NOT EXISTS nfs_empresa_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS nfs_modelo_CH CHAR(2) DEFAULT '55',
  ADD COLUMN IF NOT EXISTS nfs_serie_CH CHAR(3) DEFAULT '1',
  ADD COLUMN IF NOT EXISTS nfs_cliente_IN INT,
  ADD COLUMN IF NOT EXISTS nfs_valoricms_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valoricmsst_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valoripi_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorpis_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorcofins_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valornota_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valordesconto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorseguro_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorfrete_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valoroutrasdespesas_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorprodutos_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valortributos_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_basecalculoicms_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_basecalculoicmsst_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_usuarioemissao_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS nfs_transportadora_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_volume_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_especievolume_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_numeracaovolume_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_marcavolume_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_pesobruto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_pesoliquido_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_informacaocomplementar_VC TEXT,
  ADD COLUMN IF NOT EXISTS nfs_informacaoadicional_VC TEXT,
  ADD COLUMN IF NOT EXISTS nfs_status_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS nfs_status_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS nfs_tipopagamento_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_condicaopagamento_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_formapagamento_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_banco_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_operacao_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_tipofrete_IN INT DEFAULT 9,
  ADD COLUMN IF NOT EXISTS nfs_chavedevolucao_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_DInumero_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS nfs_DIregistro_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS nfs_DItipotransporte_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_DIAFRMM_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS nfs_DIformaimportacao_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_DIcnpjadquirente_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS nfs_DIufadquirente_VC VARCHAR(2),
  ADD COLUMN IF NOT EXISTS nfs_DIufdesembaraco_VC VARCHAR(2),
  ADD COLUMN IF NOT EXISTS nfs_DIlocaldesembaraco_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_DIdesembaraco_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS nfs_DIexportador_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_basecalculoipi_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorii_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_valorsiscomex_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_vendabalcao_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_devolucao_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS nfs_placa_VC VARCHAR(10),
  ADD COLUMN IF NOT EXISTS nfs_reboque_VC VARCHAR(10),
  ADD COLUMN IF NOT EXISTS nfs_exportaufsaida_VC VARCHAR(2),
  ADD COLUMN IF NOT EXISTS nfs_exportalocalexportacao_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_exportalocaldespacho_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_CNPJ_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS nfs_numeropedidocompra_VC VARCHAR(50) NULL,
  ADD COLUMN IF NOT EXISTS nfs_pedidocompra_IN INT NULL,
  ADD COLUMN IF NOT EXISTS nfs_chaveeletronica_VC VARCHAR(60) DEFAULT '',
  ADD COLUMN IF NOT EXISTS nfs_retornosefaz_VC TEXT,
  ADD COLUMN IF NOT EXISTS nfs_dataemissao_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS nfs_enviosefaz_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS nfs_protocolocancelamento_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS nfs_retornocancelamento_VC TEXT,
  ADD COLUMN IF NOT EXISTS nfs_usuariocancelamento_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS nfs_estornadapor_IN INT DEFAULT 0;

CREATE TABLE IF NOT EXISTS itemnotafiscalsaida (
  ins_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ins_notafiscalsaida_IN INT NOT NULL,
  ins_item_IN INT,
  ins_produto_IN INT,
  ins_cor_IN INT,
  ins_tamanho_IN INT,
  ins_quantidade_DB DOUBLE DEFAULT 0,
  ins_preco_DB DOUBLE DEFAULT 0,
  ins_total_DB DOUBLE DEFAULT 0,
  ins_cfop_IN INT,
  ins_ncm_VC VARCHAR(10),
  ins_cest_VC VARCHAR(10),
  ins_csosn_VC VARCHAR(4),
  ins_percentualicms_DB DOUBLE DEFAULT 0,
  ins_percentualicmsst_DB DOUBLE DEFAULT 0,
  ins_percentualipi_DB DOUBLE DEFAULT 0,
  ins_percentualpis_DB DOUBLE DEFAULT 0,
  ins_percentualcofins_DB DOUBLE DEFAULT 0,
  ins_csticms_VC VARCHAR(4),
  ins_csticmsst_VC VARCHAR(4),
  ins_cstipi_VC VARCHAR(4),
  ins_cstpis_VC VARCHAR(4),
  ins_cstcofins_VC VARCHAR(4),
  ins_basecalculoicms_DB DOUBLE DEFAULT 0,
  ins_basecalculoicmsst_DB DOUBLE DEFAULT 0,
  ins_valoricms_DB DOUBLE DEFAULT 0,
  ins_valoricmsst_DB DOUBLE DEFAULT 0,
  ins_valoripi_DB DOUBLE DEFAULT 0,
  ins_valorpis_DB DOUBLE DEFAULT 0,
  ins_valorcofins_DB DOUBLE DEFAULT 0,
  ins_mva_DB DOUBLE DEFAULT 0,
  ins_origem_IN INT DEFAULT 0,
  ins_valorseguro_DB DOUBLE DEFAULT 0,
  ins_valorfrete_DB DOUBLE DEFAULT 0,
  ins_valordesconto_DB DOUBLE DEFAULT 0,
  ins_valoroutrasdespesas_DB DOUBLE DEFAULT 0,
  ins_valortributos_DB DOUBLE DEFAULT 0,
  ins_peso_DB DOUBLE DEFAULT 0,
  ins_percentualii_DB DOUBLE DEFAULT 0,
  ins_valorii_DB DOUBLE DEFAULT 0,
  ins_valorsiscomex_DB DOUBLE DEFAULT 0,
  ins_basecalculoii_DB DOUBLE DEFAULT 0,
  ins_basecalculoipi_DB DOUBLE DEFAULT 0,
  ins_basecalculopis_DB DOUBLE DEFAULT 0,
  ins_basecalculocofins_DB DOUBLE DEFAULT 0,
  ins_valoricmsinterestadual_DB DOUBLE DEFAULT 0,
  ins_valoricmsintra_DB DOUBLE DEFAULT 0,
  ins_icmsstintra_DB DOUBLE DEFAULT 0,
  ins_icmsinterestadual_DB DOUBLE DEFAULT 0,
  ins_mvaoriginal_DB DOUBLE DEFAULT 0,
  ins_fcp_DB DOUBLE DEFAULT 0,
  ins_valorfcp_DB DOUBLE DEFAULT 0
);

CREATE TABLE IF NOT EXISTS parcelanotafiscalsaida (
  pns_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pns_notafiscalsaida_IN INT NOT NULL,
  pns_empresa_IN INT DEFAULT 1,
  pns_serie_CH CHAR(3),
  pns_parcela_IN INT,
  pns_vencimento_DT DATETIME,
  pns_valor_DB DOUBLE DEFAULT 0
);

CREATE TABLE IF NOT EXISTS carta_correcao (
  cce_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cce_chave_VC VARCHAR(60),
  cce_notafiscalsaida_IN INT,
  cce_dataevento_VC VARCHAR(30),
  cce_lote_IN INT,
  cce_sequencia_IN INT,
  cce_dataregistro_VC VARCHAR(30),
  cce_status_IN INT,
  cce_usuario_VC VARCHAR(50)
);

ALTER TABLE transportadora
  ADD COLUMN IF NOT EXISTS tra_CNPJ_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS tra_CPF_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS tra_IE_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS tra_endereco_VC VARCHAR(150),
  ADD COLUMN IF NOT EXISTS tra_cidade_IN INT NULL;

ALTER TABLE configuracaoes
  ADD COLUMN IF NOT EXISTS oes_naturezaoperacao_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS oes_csosn_VC VARCHAR(4),
  ADD COLUMN IF NOT EXISTS oes_finalidade_IN INT DEFAULT 1;

CREATE TABLE IF NOT EXISTS devolucao (
  dev_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dev_pedido_IN INT DEFAULT 0,
  dev_vendabalcao_IN INT DEFAULT 0,
  dev_cliente_IN INT,
  dev_data_DT DATETIME,
  dev_numeronfe_IN INT DEFAULT 0
);

CREATE TABLE IF NOT EXISTS itemdevolucao (
  idv_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  idv_devolucao_IN INT NOT NULL,
  idv_produto_IN INT,
  idv_cor_IN INT,
  idv_tamanho_IN INT,
  idv_quantidade_DB DOUBLE DEFAULT 0,
  idv_preco_DB DOUBLE DEFAULT 0
);

CREATE TABLE IF NOT EXISTS informacoesnota (
  inf_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  inf_descricao_VC TEXT,
  inf_tipo_IN INT,
  inf_percentual_DB DOUBLE DEFAULT 0
);

ALTER TABLE empresa ADD COLUMN IF NOT EXISTS emp_cidade_IN INT NULL;

ALTER TABLE pedido
  ADD COLUMN IF NOT EXISTS ped_transportadora_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_tipopagamento_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_chaveeletronica_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS ped_notafiscal_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_retornonfe_VC TEXT,
  ADD COLUMN IF NOT EXISTS ped_cancelado_BT TINYINT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ped_usuariocancelamento_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_informacaocomplementar_VC TEXT,
  ADD COLUMN IF NOT EXISTS ped_precodescontonfe_DB DOUBLE DEFAULT 0;

ALTER TABLE itempedido ADD COLUMN IF NOT EXISTS ite_precodescontonfe_DB DOUBLE DEFAULT 0;
ALTER TABLE pedidocompra ADD COLUMN IF NOT EXISTS pcp_previsao_DT DATETIME NULL, ADD COLUMN IF NOT EXISTS pcp_status_IN INT DEFAULT 1, ADD COLUMN IF NOT EXISTS pcp_parcial_BT TINYINT(1) DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_valortotal_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_valordesconto_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_valoratendido_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_qtditens_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_qtdatendida_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_observacao_VC VARCHAR(500), ADD COLUMN IF NOT EXISTS pcp_volume_IN INT DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_compraproduto_BT TINYINT(1) DEFAULT 1, ADD COLUMN IF NOT EXISTS pcp_armazem_IN INT DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_atualizarcusto_BT TINYINT(1) DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_atualizaprecovenda_BT TINYINT(1) DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_movimentarestoque_BT TINYINT(1) DEFAULT 1, ADD COLUMN IF NOT EXISTS pcp_gerarfinanceiro_BT TINYINT(1) DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_valorfrete_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_valorimpostos_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS pcp_usuario_VC VARCHAR(50), ADD COLUMN IF NOT EXISTS pcp_usuariofinalizacao_VC VARCHAR(50);
ALTER TABLE itenspedidocompra ADD COLUMN IF NOT EXISTS ipc_status_IN INT DEFAULT 1, ADD COLUMN IF NOT EXISTS ipc_quantidadependente_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS ipc_quantidadeexcedente_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS ipc_valorentregue_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS ipc_valortotal_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS ipc_valorfreteimpostos_DB DOUBLE DEFAULT 0, ADD COLUMN IF NOT EXISTS ipc_atualizarcusto_BT TINYINT(1) DEFAULT 0, ADD COLUMN IF NOT EXISTS ipc_atualizaprecovenda_BT TINYINT(1) DEFAULT 0;
ALTER TABLE transportadora ADD COLUMN IF NOT EXISTS tra_razaosocial_VC VARCHAR(150);

-- Purchases, purchase limits and suggestions, entry invoices, returns and credits
ALTER TABLE pedidocompra ADD COLUMN IF NOT EXISTS pcp_pedidoorigem_IN INT DEFAULT 0;

ALTER TABLE pedido ADD COLUMN IF NOT EXISTS ped_devolvido_BT TINYINT(1) DEFAULT 0;

ALTER TABLE vendabalcao ADD COLUMN IF NOT EXISTS ved_devolvido_BT TINYINT(1) DEFAULT 0;

CREATE TABLE limitecompra (
  lmc_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  lmc_inicio_DT DATETIME,
  lmc_fim_DT DATETIME,
  lmc_valor_DB DOUBLE DEFAULT 0
);

CREATE TABLE sugestaocompra (
  sug_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sug_produto_IN INT,
  sug_cor_IN INT,
  sug_tamanho_IN INT,
  sug_sku_IN INT,
  sug_quantidade_DB DOUBLE DEFAULT 0,
  sug_quantidadecotada_DB DOUBLE DEFAULT 0,
  sug_custo_DB DOUBLE DEFAULT 0,
  sug_observacao_VC VARCHAR(500),
  sug_data_DT DATETIME,
  sug_usuario_VC VARCHAR(50),
  sug_pedidocompra_IN INT DEFAULT 0,
  sug_datacompra_DT DATETIME NULL,
  sug_ativo_BT TINYINT(1) DEFAULT 1
);

CREATE TABLE precofornecedorproduto (
  pfo_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pfo_produto_IN INT,
  pfo_cor_IN INT,
  pfo_tamanho_IN INT,
  pfo_fornecedor_IN INT,
  pfo_preco_DB DOUBLE DEFAULT 0,
  pfo_usuario_VC VARCHAR(50),
  pfo_pedidocompra_IN INT,
  pfo_data_DT DATETIME
);

CREATE TABLE notafiscalentrada (
  nfe_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nfe_fornecedor_IN INT,
  nfe_emissao_DT DATETIME,
  nfe_numero_VC VARCHAR(20),
  nfe_naturezaoperacao_VC VARCHAR(100),
  nfe_modelo_VC VARCHAR(5),
  nfe_serie_VC VARCHAR(5),
  nfe_cnpjemitente_VC VARCHAR(20),
  nfe_razaosocial_VC VARCHAR(150),
  nfe_cidade_VC VARCHAR(100),
  nfe_uf_VC VARCHAR(2),
  nfe_ie_VC VARCHAR(20),
  nfe_valor_DB DOUBLE DEFAULT 0,
  nfe_chave_VC VARCHAR(60),
  nfe_usuario_VC VARCHAR(50),
  nfe_cnpjdestinatario_VC VARCHAR(20),
  nfe_basecalculo_DB DOUBLE DEFAULT 0,
  nfe_icms_DB DOUBLE DEFAULT 0,
  nfe_icmsdeson_DB DOUBLE DEFAULT 0,
  nfe_basecalculost_DB DOUBLE DEFAULT 0,
  nfe_st_DB DOUBLE DEFAULT 0,
  nfe_produtos_DB DOUBLE DEFAULT 0,
  nfe_frete_DB DOUBLE DEFAULT 0,
  nfe_seguro_DB DOUBLE DEFAULT 0,
  nfe_desconto_DB DOUBLE DEFAULT 0,
  nfe_ii_DB DOUBLE DEFAULT 0,
  nfe_ipi_DB DOUBLE DEFAULT 0,
  nfe_pis_DB DOUBLE DEFAULT 0,
  nfe_cofins_DB DOUBLE DEFAULT 0,
  nfe_outro_DB DOUBLE DEFAULT 0,
  nfe_valornota_DB DOUBLE DEFAULT 0,
  nfe_tributos_DB DOUBLE DEFAULT 0,
  nfe_datainclusao_DT DATETIME,
  nfe_sequencia_IN INT DEFAULT 0,
  nfe_devolucao_IN INT DEFAULT 0
);

CREATE TABLE itemnotafiscalentrada (
  nfi_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nfi_nota_IN INT NOT NULL,
  nfi_codigoproduto_VC VARCHAR(60),
  nfi_descricao_VC VARCHAR(200),
  nfi_ean_VC VARCHAR(20),
  nfi_ncm_VC VARCHAR(10),
  nfi_cfop_VC VARCHAR(5),
  nfi_unidade_VC VARCHAR(10),
  nfi_quantidade_DB DOUBLE DEFAULT 0,
  nfi_valorunitario_DB DOUBLE DEFAULT 0,
  nfi_valorproduto_DB DOUBLE DEFAULT 0,
  nfi_cest_VC VARCHAR(10),
  nfi_fornecedor_IN INT,
  nfi_origem_VC VARCHAR(2),
  nfi_cst_VC VARCHAR(4),
  nfi_modbc_VC VARCHAR(2),
  nfi_reducaobc_DB DOUBLE DEFAULT 0,
  nfi_basecalculo_DB DOUBLE DEFAULT 0,
  nfi_aliquotaicms_DB DOUBLE DEFAULT 0,
  nfi_icms_DB DOUBLE DEFAULT 0,
  nfi_mvast_DB DOUBLE DEFAULT 0,
  nfi_reducaobcst_DB DOUBLE DEFAULT 0,
  nfi_basecalculost_DB DOUBLE DEFAULT 0,
  nfi_aliquotaicmsst_DB DOUBLE DEFAULT 0,
  nfi_icmsst_DB DOUBLE DEFAULT 0,
  nfi_icmsstretido_DB DOUBLE DEFAULT 0,
  nfi_basecalculostretido_DB DOUBLE DEFAULT 0,
  nfi_icmsdiferido_DB DOUBLE DEFAULT 0,
  nfi_percentualdiferimento_DB DOUBLE DEFAULT 0,
  nfi_icmsoperacao_DB DOUBLE DEFAULT 0,
  nfi_motivodesoneracao_VC VARCHAR(5),
  nfi_icmsdesonerado_DB DOUBLE DEFAULT 0,
  nfi_cstipi_VC VARCHAR(4),
  nfi_aliquotaipi_DB DOUBLE DEFAULT 0,
  nfi_ipi_DB DOUBLE DEFAULT 0,
  nfi_basecalculoipi_DB DOUBLE DEFAULT 0
);

CREATE TABLE faturanotafiscalentrada (
  fne_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  fne_nota_IN INT NOT NULL,
  fne_fatura_VC VARCHAR(60),
  fne_valororiginal_DB DOUBLE DEFAULT 0,
  fne_valordesconto_DB DOUBLE DEFAULT 0,
  fne_parcela_VC VARCHAR(20),
  fne_vencimento_DT DATETIME,
  fne_valor_DB DOUBLE DEFAULT 0
);


ALTER TABLE devolucao
  ADD COLUMN IF NOT EXISTS dev_fornecedor_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_notaentrada_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_totalprodutos_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_totaldevolucao_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_qtditens_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_qtddevolucao_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_observacao_VC VARCHAR(500),
  ADD COLUMN IF NOT EXISTS dev_troca_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_usuario_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS dev_devolverdinheiro_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_gerarcredito_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_movimentaestoque_BT TINYINT(1) DEFAULT 1,
  ADD COLUMN IF NOT EXISTS dev_armazem_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_percentualdesconto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_creditousado_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_credito_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_movimentacaofinanceira_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS dev_excluido_BT TINYINT(1) DEFAULT 0;

ALTER TABLE itemdevolucao
  ADD COLUMN IF NOT EXISTS idv_total_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS idv_qtddevolvida_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS idv_totaldevolvido_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS idv_numeroserie_VC VARCHAR(500);

CREATE TABLE devolucao_registro (
  ndv_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ndv_devolucao_IN INT,
  ndv_produto_IN INT,
  ndv_sku_IN INT,
  ndv_numeroregistro_VC VARCHAR(200)
);
ALTER TABLE transportadora ADD COLUMN IF NOT EXISTS tra_razaosocial_VC VARCHAR(150);

-- E-commerce orders, the carriers' shipments and their log, postal contracts, the store's reservations
ALTER TABLE empresa
  ADD COLUMN IF NOT EXISTS emp_VTEX_baseurl_VC VARCHAR(200),
  ADD COLUMN IF NOT EXISTS emp_VTEX_chave_VC VARCHAR(100),
  ADD COLUMN IF NOT EXISTS emp_VTEX_token_VC VARCHAR(300),
  ADD COLUMN IF NOT EXISTS emp_VTEX_emailMapping_VC VARCHAR(100);

ALTER TABLE armazem ADD COLUMN IF NOT EXISTS arm_VTEX_ID_VC VARCHAR(50);

ALTER TABLE transportadora
  ADD COLUMN IF NOT EXISTS tra_ativo_BT TINYINT(1) DEFAULT 1,
  ADD COLUMN IF NOT EXISTS tra_integracao_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS tra_urlws_VC VARCHAR(200),
  ADD COLUMN IF NOT EXISTS tra_token_VC VARCHAR(200),
  ADD COLUMN IF NOT EXISTS tra_customerid_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS tra_prefixo_VC VARCHAR(10),
  ADD COLUMN IF NOT EXISTS tra_urlrastreamento_VC VARCHAR(200);

ALTER TABLE pedido
  ADD COLUMN IF NOT EXISTS ped_VTEX_tipoenvio_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_VTEX_tipopagamento_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_VTEX_status_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_VTEX_statusdescricao_VC VARCHAR(100),
  ADD COLUMN IF NOT EXISTS ped_codigorastreamento_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ped_urlrastreamento_VC VARCHAR(300),
  ADD COLUMN IF NOT EXISTS ped_datadespacho_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ped_motivocongelamento_VC VARCHAR(500),
  ADD COLUMN IF NOT EXISTS ped_statuscongelamento_IN INT NULL;

CREATE TABLE coleta_totalexpress_servico (
  cts_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cts_transportadora_IN INT NOT NULL,
  cts_nomeservico_VC VARCHAR(100),
  cts_servicovtex_VC VARCHAR(50)
);

CREATE TABLE coleta_totalexpress (
  ctx_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ctx_empresa_IN INT DEFAULT 1,
  ctx_transportadora_IN INT,
  ctx_servico_IN INT,
  ctx_integracao_VC VARCHAR(20),
  ctx_status_IN INT DEFAULT 0,
  ctx_datainclusao_DT DATETIME,
  ctx_dataenvio_DT DATETIME NULL,
  ctx_idretorno_VC VARCHAR(50),
  ctx_numeroretorno_VC VARCHAR(50),
  ctx_linkretorno_VC VARCHAR(300),
  ctx_retorno_TX TEXT
);

CREATE TABLE itens_coleta_totalexpress (
  icx_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  icx_coleta_IN INT NOT NULL,
  icx_pedido_IN INT NOT NULL,
  icx_volume_IN INT DEFAULT 1,
  icx_servico_IN INT,
  icx_nfe_VC VARCHAR(20),
  icx_transportadora_IN INT,
  icx_integracao_VC VARCHAR(20)
);

CREATE TABLE logenvioremessa (
  ler_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ler_remessa_IN INT NOT NULL,
  ler_retorno_TX TEXT,
  ler_data_DT DATETIME
);

CREATE TABLE sigepcontrato (
  sig_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  sig_descricao_VC VARCHAR(100),
  sig_cartaopostagem_VC VARCHAR(20),
  sig_ativo_BT TINYINT(1) DEFAULT 1,
  sig_padrao_BT TINYINT(1) DEFAULT 0,
  sig_prefixo_CH CHAR(2),
  sig_proximonumero_IN INT,
  sig_numerofinal_IN INT
);

CREATE TABLE itensreservaecommerce (
  ire_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ire_lockid_VC VARCHAR(100),
  ire_sku_IN INT,
  ire_quantidade_DB DOUBLE DEFAULT 0,
  ire_canal_VC VARCHAR(20),
  ire_datareserva_DT DATETIME,
  ire_dataconfirmacaomaxima_DT DATETIME,
  ire_dataconfirmacao_VC VARCHAR(50),
  ire_status_VC VARCHAR(50),
  ire_datareconhecimento_VC VARCHAR(50)
);

-- The counter sale (Venda_Rapida): its header, items, card instalments and serial numbers; kits
ALTER TABLE vendabalcao
  ADD COLUMN IF NOT EXISTS ved_empresa_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ved_caixa_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_usuario_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ved_percentualdescontocliente_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_percentualcomissaovendedor_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valorcomissao_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valordinheiro_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valorcheque_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valorcartao_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_valorcredito_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_qtdprodutos_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_orcamento_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_volume_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ved_NFCeRejeitada_BT TINYINT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_tabelapreco_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_percentualdesconto_DB DOUBLE DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_armazem_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ved_operacao_VC VARCHAR(20),
  ADD COLUMN IF NOT EXISTS ved_formadepagamento_IN INT NULL,
  ADD COLUMN IF NOT EXISTS ved_observacao_VC VARCHAR(2000),
  ADD COLUMN IF NOT EXISTS ved_finalizada_BT TINYINT(1) DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_datafinalizacao_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ved_usuariofinalizacao_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ved_dataexclusao_DT DATETIME NULL,
  ADD COLUMN IF NOT EXISTS ved_usuarioexclusao_VC VARCHAR(50),
  ADD COLUMN IF NOT EXISTS ved_credito_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_status_IN INT NULL,
  ADD COLUMN IF NOT EXISTS ved_descricaostatus_IN VARCHAR(100) NULL,
  ADD COLUMN IF NOT EXISTS ved_chaveeletronica_VC VARCHAR(60),
  ADD COLUMN IF NOT EXISTS ved_numeronfce_IN INT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_retornonfce_VC VARCHAR(2000),
  ADD COLUMN IF NOT EXISTS ved_gerounfe_BT TINYINT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ved_notafiscalsaida_IN INT NULL;

ALTER TABLE itemvendabalcao
  ADD COLUMN IF NOT EXISTS ive_sequencia_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ive_ncm_VC VARCHAR(10),
  ADD COLUMN IF NOT EXISTS ive_armazem_IN INT DEFAULT 1,
  ADD COLUMN IF NOT EXISTS ive_controlaregistro_BT TINYINT DEFAULT 0,
  ADD COLUMN IF NOT EXISTS ive_imei_registro_VC VARCHAR(200),
  ADD COLUMN IF NOT EXISTS ive_vtex_SKU_IN INT DEFAULT 0;

CREATE TABLE parcelacartaovendabalcao (
  pca_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  pca_sequencia_IN INT,
  pca_venda_IN INT NOT NULL,
  pca_bandeira_IN INT,
  pca_valorparcela_DB DOUBLE DEFAULT 0,
  pca_parcela_IN INT,
  pca_debito_BT TINYINT DEFAULT 0,
  pca_valorcartao_DB DOUBLE DEFAULT 0,
  pca_qtdparcelas_IN INT DEFAULT 1,
  pca_valorbandeira_DB DOUBLE DEFAULT 0
);

CREATE TABLE vendabalcao_registro (
  nrv_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nrv_vendabalcao_IN INT,
  nrv_sku_IN INT,
  nrv_produto_IN INT,
  nrv_numeroregistro_VC VARCHAR(200),
  nrv_item_IN INT
);

CREATE TABLE kitproduto (
  kit_codigo_IN INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  kit_produtopai_IN INT NOT NULL,
  kit_produtofilho_IN INT NOT NULL,
  kit_skukitfilho_IN INT DEFAULT 0,
  kit_quantidade_IN DOUBLE DEFAULT 1
);
