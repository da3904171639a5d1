using BrasaTec.AcessoADados;
using BrasaTec.Forms;
using BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_02;
using BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_02.XML_NOVO;
using BrasaTec.Forms.Utils;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BrasaTec
{
    public partial class Browser_NotaFiscalentrada : Form
    {
        private void NovaImportacaoXML_02(string strDiretorio)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Without the IMPORTAR permission, nothing is read and the cursor is simply
                // restored below.
                if (new BrasaTec.AcessoADados.Usuario().VerificaPermissao("IMPORTARNOTAFISCALENTRADA", "IMPORTAR", true) == true)
                {
                    var notaFiscalEntrada = new BrasaTec.AcessoADados.notafiscalentrada();
                    int notaFiscal = 0;
                    bool NoatExist = false;
                    string numeroDocumento = "";
                    string dhEmi = "";
                    string chaveEletronica = "";
                    double valorTotalNotaEntrada = 0;
                    string naturezaDaOperacao = "";
                    string modeloDocumentoFiscal = "";
                    string serie = "";
                    string PROT = "";
                    string XPROT = "";
                    string IE = "";
                    int Fornecedor = 0;
                    string prod_cProd = "";
                    string prod_cEAN = "";
                    string prod_xProd = "";
                    string prod_NCM = "";
                    string prod_CEST = "";
                    string prod_CFOP = "";
                    string prod_uCom = "";
                    double prod_qCom = 0;
                    double prod_vUnCom = 0;
                    double prod_vProd = 0;
                    double prod_ICMS_vBC = 0;
                    double prod_ICMS_vICMS = 0;
                    double prod_ICMS_vICMSDeson = 0;
                    double prod_ICMS_vBCST = 0;
                    double prod_ICMS_vST = 0;
                    double prod_ICMS_vProd = 0;
                    double prod_ICMS_vFrete = 0;
                    double prod_ICMS_vSeg = 0;
                    double prod_ICMS_vDesc = 0;
                    double prod_ICMS_vII = 0;
                    double prod_ICMS_vIPI = 0;
                    double prod_ICMS_vPIS = 0;
                    double prod_ICMS_vCOFINS = 0;
                    double prod_ICMS_vOutro = 0;
                    double prod_ICMS_vTotTrib = 0;
                    double prod_ICMS_vNF = 0;

                    string INADIPind = "";



                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    string diretorioLixeira = new Global().RetornarValorPorCodigo(1039);
                    bool AchouGlobalImportar = false;


                    // The "*.XML" pattern is matched without regard to case on Windows, so ".xml"
                    // files are included. The files are processed in the order GetFiles returns
                    // them.
                    foreach (string file in Directory.GetFiles(strDiretorio, "*.XML"))
                    {
                        string ICMS_orig = "";
                        string ICMS_CST = "";
                        string ICMS_modBC = "";
                        string ICMS_pRedBC = "0";
                        string ICMS_vBC = "0";
                        string ICMS_pICMS = "0";
                        string ICMS_vICMS = "0";
                        string ICMS_pMVAST = "0";
                        string ICMS_pRedBCST = "0";
                        string ICMS_vBCST = "0";
                        string ICMS_pICMSST = "0";
                        string ICMS_vICMSST = "0";
                        string ICMS_vICMSDeson = "0";
                        string ICMS_motDesICMS = "";
                        string ICMS_vICMSOp = "0";
                        string ICMS_pDif = "0";
                        string ICMS_vICMSDif = "0";
                        string ICMS_vBCSTRet = "0";
                        string ICMS_vICMSSTRet = "0";
                        string IPICST = "0";
                        string IPIcIEnq = "0";
                        string IPIvBC = "0";
                        string IPIpIPI = "0";
                        string IPIvIPI = "0";

                        // The folder path comes from global setting 1039. It is created when
                        // missing, and this check runs only when the import folder contains at
                        // least one matching file.
                        if (!Directory.Exists(diretorioLixeira))
                            Directory.CreateDirectory(diretorioLixeira);

                        AchouGlobalImportar = true;
                        var doc = new XmlDocument();
                        var XmlValue = File.ReadAllText(file);
                        doc.LoadXml(XmlValue);

                        // The XML is turned into JSON so it can be deserialized into RootObject.
                        // Newtonsoft names XML attributes with an "@" prefix in the JSON. The
                        // XmlDocument itself is kept for the infProt and dup lookups, which read
                        // the XML directly.
                        var convertjson = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc);
                        XmlNodeList xnListProtoco = doc.GetElementsByTagName("infProt");

                       
                        chaveEletronica = "";
                        for (int i = 0; i < xnListProtoco.Count; i++)
                        {
                            // The key is taken from the last infProt element, with any "CHAVE:"
                            // prefix removed. When the file has no infProt, the loop runs zero
                            // times and the key stays empty for this file.
                            chaveEletronica = xnListProtoco[i]["chNFe"].InnerText.Replace("CHAVE:", "");
                        }
                        try
                        {
                           

                            RootObject rootObjectTeste;
                            try
                            {
                                rootObjectTeste = Newtonsoft.Json.JsonConvert.DeserializeObject<RootObject>(convertjson);
                            }
                            catch (Exception)
                            {
                                throw;
                            }

                            // A file without an nfeProc root is handed to NovaImportacaoXML_300
                            // with its path.
                            if (rootObjectTeste.nfeProc == null)
                            {
                                NovaImportacaoXML_300(file);
                                continue;
                            }
                            // When nNF is null, an empty document number is used. The same
                            // null-to-empty rule applies to the header and supplier fields that
                            // follow.
                            numeroDocumento = rootObjectTeste.nfeProc.NFe.infNFe.ide.nNF == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.ide.nNF;

                            #region CABEÇALHO

                            // The emission date is turned back into text here. Incluir later reads
                            // it with DateTime.Parse, which uses the current culture.
                            dhEmi = rootObjectTeste.nfeProc.NFe.infNFe.ide.dhEmi.ToString();

                            naturezaDaOperacao = rootObjectTeste.nfeProc.NFe.infNFe.ide.natOp == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.ide.natOp;
                            modeloDocumentoFiscal = rootObjectTeste.nfeProc.NFe.infNFe.ide.mod == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.ide.mod;
                            serie = rootObjectTeste.nfeProc.NFe.infNFe.ide.serie == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.ide.serie;

                            // Values in the XML use a dot as the decimal separator. It is swapped
                            // for a comma before double.Parse, which uses the current culture, so
                            // this needs a culture whose decimal separator is a comma. For example
                            // "1234.56" becomes "1234,56" and parses as 1234.56. The same
                            // conversion is used for every numeric field below.
                            valorTotalNotaEntrada = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vNF.Replace(".", ","));

                            // These header totals have no fallback. A missing or non-numeric total
                            // throws into the per-file catch, and then nothing from this file is
                            // recorded.
                            prod_ICMS_vBC = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vBC.Replace(".", ","));
                            prod_ICMS_vICMS = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vICMS.Replace(".", ","));
                            prod_ICMS_vICMSDeson = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vICMSDeson.Replace(".", ","));
                            prod_ICMS_vBCST = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vBCST.Replace(".", ","));
                            prod_ICMS_vST = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vST.Replace(".", ","));
                            prod_ICMS_vProd = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vProd.Replace(".", ","));
                            prod_ICMS_vFrete = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vFrete.Replace(".", ","));
                            prod_ICMS_vSeg = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vSeg.Replace(".", ","));
                            prod_ICMS_vDesc = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vDesc.Replace(".", ","));
                            prod_ICMS_vII = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vII.Replace(".", ","));
                            prod_ICMS_vIPI = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vIPI.Replace(".", ","));
                            prod_ICMS_vPIS = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vPIS.Replace(".", ","));
                            prod_ICMS_vCOFINS = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vCOFINS.Replace(".", ","));
                            prod_ICMS_vOutro = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vOutro.Replace(".", ","));
                            try
                            {
                                prod_ICMS_vNF = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.total.ICMSTot.vNF.Replace(".", ","));
                            }
                            catch { }
                            try
                            {
                                prod_ICMS_vTotTrib = 0;
                            }
                            catch { }

                            string CnpjDestinatario = rootObjectTeste.nfeProc.NFe.infNFe.dest.CNPJ;


                            string fornecedorCNPJ = rootObjectTeste.nfeProc.NFe.infNFe.emit.CNPJ == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.CNPJ;
                            string fornecedorNomeFornecedor = rootObjectTeste.nfeProc.NFe.infNFe.emit.xNome == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.xNome;
                            string fornecedorNomeFantasia = rootObjectTeste.nfeProc.NFe.infNFe.emit.xFant == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.xFant;
                            string fornecedorEndereco = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xLgr == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xLgr;
                            string fornecedorNro = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.nro == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.nro;
                            string fornecedorBairro = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xBairro == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xBairro;
                            string fornecedorCidade = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xMun == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xMun;
                            string fornecedorUF = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.UF == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.UF;
                            string fornecedorCEP = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.CEP == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.CEP;
                            string fornecedorPais = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xPais == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xPais;
                            string fornecedorComplemento = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xCPL == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.xCPL;

                            string fornecedorFone = rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.fone == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.enderEmit.fone;
                            string fornecedorIE = rootObjectTeste.nfeProc.NFe.infNFe.emit.IE == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.IE;
                            string fornecedorIM = rootObjectTeste.nfeProc.NFe.infNFe.emit.IM == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.IM;
                            string fornecedorCNAE = rootObjectTeste.nfeProc.NFe.infNFe.emit.CNAE == null ? "" : rootObjectTeste.nfeProc.NFe.infNFe.emit.CNAE;


                            // The lookup uses both the document number and the access key. When a
                            // match is found, notaFiscal receives the existing record's code
                            // through ref, and Alterar uses that code.
                            NoatExist = notaFiscalEntrada.VerificaNFeImportada(numeroDocumento, chaveEletronica, ref notaFiscal);


                            // A new invoice is recorded in full: header, item and installments. An
                            // invoice already imported only has its recipient CNPJ updated. Its
                            // item and installments are still read, but the NoatExist checks stop
                            // them from being inserted again.
                            if (NoatExist == false)
                            {
                                // Incluir runs before any item is read. notaFiscal and Fornecedor
                                // come back through ref and are then passed to the item and
                                // installment inserts. Single quotes are removed from the
                                // supplier's text fields before they reach the data layer.
                                notaFiscalEntrada.Incluir(ref notaFiscal, ref Fornecedor, DateTime.Parse(dhEmi), numeroDocumento, naturezaDaOperacao, modeloDocumentoFiscal,
                                                           serie, fornecedorCNPJ, fornecedorNomeFornecedor.Replace("'", ""), fornecedorNomeFantasia.Replace("'", ""), fornecedorCidade.Replace("'", ""),
                                                            fornecedorEndereco.Replace("'", ""), fornecedorComplemento.Replace("'", ""), fornecedorNro.Replace("'", ""), fornecedorBairro.Replace("'", ""),
                                                            fornecedorUF, fornecedorCEP, fornecedorFone, fornecedorIE, valorTotalNotaEntrada, chaveEletronica, tooUsuario.Text, CnpjDestinatario,
                                                            prod_ICMS_vBC, prod_ICMS_vICMS, prod_ICMS_vICMSDeson, prod_ICMS_vBCST, prod_ICMS_vST, prod_ICMS_vProd, prod_ICMS_vFrete, prod_ICMS_vSeg, prod_ICMS_vDesc,
                                                            prod_ICMS_vII, prod_ICMS_vIPI, prod_ICMS_vPIS, prod_ICMS_vCOFINS, prod_ICMS_vOutro, prod_ICMS_vNF, prod_ICMS_vTotTrib);
                            }
                            else
                            {
                                notaFiscalEntrada.Alterar(notaFiscal, CnpjDestinatario);
                            }

                            #endregion CABEÇALHO

                            #region ITENS

                            double Quantidade = 0;
                            
                            // Each product field has its own try so that a missing value becomes
                            // "" or 0 without stopping the item. The catch only runs when reading
                            // the field throws. A field that is simply absent can still come back
                            // as null, which is why cEAN is checked again below.
                            try
                            {
                                prod_cProd = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.cProd;
                            }
                            catch
                            {
                                prod_cProd = "";
                            }

                            try
                            {
                                prod_cEAN = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.cEAN;
                            }
                            catch
                            {
                                prod_cEAN = "";
                            }

                            if (prod_cEAN == null)
                                prod_cEAN = "";

                            try
                            {
                                prod_xProd = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.xProd;
                            }
                            catch
                            {
                                prod_xProd = "";
                            }

                            try
                            {
                                prod_NCM = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.NCM;
                            }
                            catch
                            {
                                prod_NCM = "";
                            }

                            try
                            {
                                prod_CEST = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.CEST;
                            }
                            catch
                            {
                                prod_CEST = "";
                            }


                            try
                            {
                                prod_CFOP = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.CFOP;
                            }
                            catch
                            {
                                prod_CFOP = "";
                            }

                            try
                            {
                                prod_uCom = rootObjectTeste.nfeProc.NFe.infNFe.det.prod.uCom;
                            }
                            catch
                            {
                                prod_uCom = "";
                            }

                            try
                            {
                                prod_qCom = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.det.prod.qCom.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                prod_qCom = 0;
                            }

                            try
                            {
                                prod_vUnCom = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.det.prod.vUnCom.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                prod_vUnCom = 0;
                            }

                            try
                            {
                                prod_vProd = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.det.prod.vProd.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                prod_vProd = 0;
                            }

                            try
                            {
                                prod_ICMS_vTotTrib = double.Parse(rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.vTotTrib.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                prod_ICMS_vTotTrib = 0;
                            }

                            #region ICMS

                            // Each ICMS block reads one tax group, and they run in a fixed order.
                            // When a group is absent from the item, reading its first member
                            // throws. The empty catch then leaves the variables with the values
                            // they already had. When more than one group is present, the later
                            // block overwrites the fields it shares with an earlier one, so ICMS70
                            // wins over ICMS00. A field missing inside a present group is assigned
                            // null rather than left unchanged.
                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.CST;
                                ICMS_modBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.modBC;
                                ICMS_vBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.vBC;
                                ICMS_pICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.pICMS;
                                ICMS_vICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.vICMS;
                                ICMS_pMVAST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.pMVAST;
                                ICMS_vBCST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.vBCST;
                                ICMS_pICMSST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.pICMSST;
                                ICMS_vICMSST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS10.vICMSST;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS00.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS00.CST;
                                ICMS_modBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS00.modBC;
                                ICMS_vBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS00.vBC;
                                ICMS_pICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS00.pICMS;
                                ICMS_vICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS00.vICMS;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.CST;
                                ICMS_modBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.modBC;
                                ICMS_pRedBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.pRedBC;
                                ICMS_vBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.vBC;
                                ICMS_pICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.pICMS;
                                ICMS_vICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS20.vICMS;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.CST;
                                ICMS_modBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.modBC;
                                ICMS_pMVAST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.pMVAST;
                                ICMS_pRedBCST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.pRedBCST;
                                ICMS_vBCST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.vBCST;
                                ICMS_pICMSST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.pICMSST;
                                ICMS_vICMSST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.vICMSST;
                                ICMS_vICMSDeson = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.vICMSDeson;
                                ICMS_motDesICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS30.motDesICMS;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS40.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS40.CST;
                                ICMS_vICMSDeson = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS40.vICMSDeson;
                                ICMS_motDesICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS40.motDesICMS;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS41.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS41.CST;
                                ICMS_vICMSDeson = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS41.vICMSDeson;
                                ICMS_motDesICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS41.motDesICMS;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS50.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS50.CST;
                                ICMS_vICMSDeson = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS50.vICMSDeson;
                                ICMS_motDesICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS50.motDesICMS;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.CST;
                                ICMS_modBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.modBC;
                                ICMS_pRedBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.pRedBC;
                                ICMS_vBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.vBC;
                                ICMS_pICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.pICMS;
                                ICMS_vICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.vICMS;
                                ICMS_vICMSOp = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.vICMSOp;
                                ICMS_pDif = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.pDif;
                                ICMS_vICMSDif = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS51.vICMSDif;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS60.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS60.CST;
                                ICMS_vBCSTRet = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS60.vBCSTRet;
                                ICMS_vICMSSTRet = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS60.vICMSSTRet;
                            }
                            catch { }

                            try
                            {
                                ICMS_orig = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.orig;
                                ICMS_CST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.CST;
                                ICMS_modBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.modBC;
                                ICMS_pRedBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.pRedBC;
                                ICMS_vBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.vBC;
                                ICMS_pICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.pICMS;
                                ICMS_vICMS = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.vICMS;
                                ICMS_pMVAST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.pMVAST;
                                ICMS_pRedBCST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.pRedBCST;
                                ICMS_vBCST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.vBCST;
                                ICMS_pICMSST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.pICMSST;
                                ICMS_vICMSST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.ICMS.ICMS70.vICMSST;
                            }
                            catch { }
                            #endregion

                            #region IPI
                            // When the item has no IPITrib group, the IPI strings keep "0".
                            try
                          
                            {
                                IPICST = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.IPI.IPITrib.CST; 
                                IPIvBC = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.IPI.IPITrib.vBC; 
                                IPIpIPI = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.IPI.IPITrib.pIPI; 
                                IPIvIPI = rootObjectTeste.nfeProc.NFe.infNFe.det.imposto.IPI.IPITrib.vIPI; 
                            }
                            catch { }
                            #endregion


                            // Only vICMSDeson, motDesICMS, CEST and pDif are reset from null here.
                            // Every other ICMS and IPI string passed to double.Parse below must be
                            // non-null and numeric, or the call throws. That exception goes to the
                            // per-file catch, and the rest of this file's items and installments
                            // are not recorded.
                            if (NoatExist == false)
                            {
                                if (ICMS_vICMSDeson == null)
                                    ICMS_vICMSDeson = "0";

                                if (ICMS_motDesICMS == null)
                                    ICMS_motDesICMS = "0";

                                if (prod_CEST == null)
                                    prod_CEST = "";
                                if (ICMS_pDif == null)
                                    ICMS_pDif = "0";

                                // Text fields have single quotes removed, the same way the header
                                // does. Each numeric string goes through the same dot-to-comma
                                // parse. For example, a pICMS of "18.00" becomes 18.
                                int Itens = notaFiscalEntrada.IncluirItemNotaFiscalEntrada(notaFiscal, prod_cProd.Replace("'", ""), prod_xProd.Replace("'", ""), prod_cEAN.Replace("'", ""), prod_NCM.Replace("'", ""), prod_CFOP,
                                                             prod_uCom, prod_qCom, prod_vUnCom, prod_vProd, prod_CEST, Fornecedor,
                                                             ICMS_orig, ICMS_CST, ICMS_modBC, double.Parse((ICMS_pRedBC ?? "0").Replace(".", ",")), double.Parse((ICMS_vBC ?? "0").Replace(".", ",")), double.Parse((ICMS_pICMS ?? "0").Replace(".", ",")), double.Parse((ICMS_vICMS ?? "0").Replace(".", ",")), double.Parse((ICMS_pMVAST ?? "0").Replace(".", ",")),
                                                             double.Parse((ICMS_pRedBCST ?? "0").Replace(".", ",")), double.Parse((ICMS_vBCST ?? "0").Replace(".", ",")), double.Parse((ICMS_pICMSST ?? "0").Replace(".", ",")), double.Parse((ICMS_vICMSST ?? "0").Replace(".", ",")),
                                                             double.Parse((ICMS_vICMSSTRet ?? "0").Replace(".", ",")), double.Parse((ICMS_vBCSTRet ?? "0").Replace(".", ",")), double.Parse((ICMS_vICMSDif ?? "0").Replace(".", ",")), double.Parse((ICMS_pDif ?? "0").Replace(".", ",")),
                                                             double.Parse((ICMS_vICMSOp ?? "0").Replace(".", ",")), ICMS_motDesICMS, double.Parse((ICMS_vICMSDeson ?? "0").Replace(".", ",")), IPICST, double.Parse((IPIpIPI ?? "0").Replace(".", ",")),
                                                             double.Parse((IPIvIPI ?? "0").Replace(".", ",")), double.Parse((IPIvBC ?? "0").Replace(".", ",")));
                            }

                            #endregion ITENS



                            #region FATURA

                            // Installments are read from the dup elements of the XML and not from
                            // the deserialized object. Zero dup elements means no installment is
                            // recorded.
                            XmlNodeList xnList = doc.GetElementsByTagName("dup");

                            for (int i = 0; i < xnList.Count; i++)
                            {
                                string duplicatas_Num = "";
                                string duplicatas_Vencimento = "";
                                double duplicatas_valor = 0;


                                // When nDup is absent, the indexer returns null and InnerText
                                // throws. The installment then takes the invoice's document number
                                // instead.
                                try
                                {
                                    duplicatas_Num = xnList[i]["nDup"].InnerText;
                                }
                                catch
                                {
                                    duplicatas_Num = numeroDocumento;
                                }

                                // dVenc and vDup have no fallback. If either is missing, the
                                // per-file catch is reached and any remaining installments of this
                                // file are skipped.
                                duplicatas_Vencimento = xnList[i]["dVenc"].InnerText;
                                duplicatas_valor = double.Parse(xnList[i]["vDup"].InnerText.Replace(".", ","));

                                if (NoatExist == false)
                                {
                                    // IE is passed as it stands here, and the two zero arguments
                                    // are constants.
                                    int Fatura = notaFiscalEntrada.InserirFaturaNotaFiscalEntrada(notaFiscal, IE, 0, 0, duplicatas_Num, DateTime.Parse(duplicatas_Vencimento), duplicatas_valor);
                                }
                            }
                            #endregion FATURA

                        }
                        catch (Exception ex)
                        {
                            // An error in one file is shown to the user, and the loop continues
                            // with the next file.
                            MessageBox.Show(ex.Message);
                        }
                    }




                }
                // This runs on the normal path, whether or not permission was granted. The outer
                // catch restores the cursor on failure.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }


        private void btImportarXML_Click(object sender, EventArgs e)
        {
            try
            {
                // Global setting 10000 chooses the importer. A value of "1" selects
                // NovaImportacaoXML, and any other value, including an empty one, selects
                // Importacao_1XML.
                if (new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(10000) == "1")
                {
                    NovaImportacaoXML();
                }
                else
                {
                    Importacao_1XML();
                }

                // The entry sequence is updated after either importer has run. If the import
                // throws first, this call is skipped.
                new BrasaTec.AcessoADados.notafiscalentrada().AtualizarSequenciaNotaFiscalEntada();
            }
            catch (Exception ex)
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message, "Erro arquivo XML Incompatível com a importação.", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        private void btGerarDevolucao_Click(object sender, EventArgs e)
        {
            try
            {
                int Devolucao, PedidoDeVenda;
                Devolucao = 0;
                PedidoDeVenda = 0;

                DialogResult resp = MessageBox.Show("Gerar Devolução de Compra?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (resp == DialogResult.Yes)
                {
                    // The return is generated first so that Devolucao and PedidoDeVenda, filled
                    // through ref, can be handed to the form below. This needs a current row whose
                    // Código and Fornecedor cells hold integers.
                    new BrasaTec.AcessoADados.Devolucao_Troca().GerarDevolucaoViaNotaDeEntradaPorCodigoEntrada(int.Parse(GridPedidos.CurrentRow.Cells["Código"].Value.ToString()), ref Devolucao, ref PedidoDeVenda, int.Parse(GridPedidos.CurrentRow.Cells["Fornecedor"].Value.ToString()));

                    GerarDevolucao frmGerarDevolucao = new GerarDevolucao();

                    // The form receives the access key of the selected entry invoice as its
                    // reference.
                    frmGerarDevolucao.ChaveEletronicaREF_DevFornecedor = GridPedidos.CurrentRow.Cells["Chave Eletrônica"].Value.ToString();
                    frmGerarDevolucao.CodigoPedidoDeVenda = PedidoDeVenda;
                    frmGerarDevolucao.Codigo = Devolucao;
                    frmGerarDevolucao.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Novo;
                    frmGerarDevolucao.DevolucaoDeFornecedor = true;

                    frmGerarDevolucao.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbStatus_DropDown(object sender, EventArgs e)
        {

        }

        private void cmbStatus_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void cmbStatus_Click(object sender, EventArgs e)
        {

        }
        private void cmbStatus_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changing the status filter reloads the grid through the same handler as the refresh
            // button.
            btAtualizar_Click(sender, e);
        }

        private void btVisualizarFornecedor_Click(object sender, EventArgs e)
        {
            CadastroFornecedor frm = new CadastroFornecedor();

            // Without permission to change suppliers, the click does nothing and shows no message.
            if (new Usuario().VerificaPermissao("FORNECEDOR", "ALTERAR", true) == true)
            {
                // The selection check runs before CurrentRow is read, so an empty selection stops
                // with a warning.
                if (GridPedidos.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Nenhum registro selecionado", "AVISO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frm.Codigo = int.Parse(GridPedidos.CurrentRow.Cells["Fornecedor"].Value.ToString());
                frm.Acao = Util_Ambiente.Enu_AcaoForm.Acao_Alterar;
                frm.Show();
            }
        }

        private void GridPedidos_Click(object sender, EventArgs e)
        {
            HabilitaBotons();
        }

        private void GridPedidos_SelectionChanged_1(object sender, EventArgs e)
        {
            HabilitaBotons();
        }

        private void btExportarGrid_Click(object sender, EventArgs e)
        {
            try
            {
                UtilForms UF = new UtilForms();

                this.Cursor = Cursors.WaitCursor;

                // DoEvents lets the wait cursor appear before the export blocks the UI thread.
                Application.DoEvents();

                // The second argument is passed as false.
                UF.DataGridViewerParaExcel(GridPedidos, false);

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The container built by the designer is disposed only during explicit disposal, not from
        /// the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
