using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;
using Newtonsoft.Json;
using Infragistics.Win.UltraWinGrid;

namespace BrasaTec
{
    public partial class Browser_NotaFiscalentrada : Form
    {

    
        /// <summary>
        /// This method imports every .XML file in strDiretorio into the purchase-invoice records.
        /// Known invoices only get their recipient refreshed, and other layouts are handed to other
        /// import routines. The item's tax variables start afresh for every item.
        /// </summary>
        private void NovaImportacaoXML_01(string strDiretorio)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                BrasaTec.AcessoADados.Usuario objUser = new BrasaTec.AcessoADados.Usuario();
                // Without the import permission nothing is read, and only the cursor is reset.
                if (objUser.VerificaPermissao("IMPORTARNOTAFISCALENTRADA", "IMPORTAR", true) == true)
                {
                    AcessoADados.notafiscalentrada cadastro = new BrasaTec.AcessoADados.notafiscalentrada();



                    int codigo = 0;
                    int CodigoPedidoCompra = 0;
                    Boolean Verifica = false;


                    String nNF = "";
                    String dhEmi = "";
                    String natOp = "";
                    String mod = "";
                    String serie = "";
                    string chaveNFE = "";
                    Double vNF = 0;

                    double vBC = 0;
                    double vICMS = 0;
                    double vICMSDeson = 0;
                    double vBCST = 0;
                    double vST = 0;
                    double vProd = 0;
                    double vFrete = 0;
                    double vSeg = 0;
                    double vDesc = 0;
                    double vII = 0;
                    double vIPI = 0;
                    double vPIS = 0;
                    double vCOFINS = 0;
                    double vOutro = 0;

                    double valorTotalNota = 0;
                    double valorTotalTributos = 0;

                    String CPFCNPJEmit = "";
                    String CPFCNPJ = "";
                    String xNomeEmit = "";
                    String xFantEmit = "";
                    String CNAEEmit = "";
                    String IMEmit = "";

                    String xLgrEmit = "";
                    String nroEmit = "";
                    String xBairroEmit = "";
                    String xMunEmit = "";
                    String xCplEmit = "";
                    String UFEmit = "";
                    String CEPEmit = "";
                    String xPaisEmit = "";
                    String foneEmit = "";
                    String IEEmit = "";


                    //ITENS




                    string cProd = "";
                    string xProd = "";
                    string cEAN = "";
                    string nCM = "";
                    string CEST = "";
                    string CFOP = "";
                    string uCom = "";
                    double qCom = 0;
                    double vUnCom = 0;
                    double vProdItem = 0;


                    //Duplicatas
                    String CPFCNPJDup = "";
                    String nDup = "";
                    String dVenc = "";
                    Double vDup = 0;


                    Cursor = Cursors.WaitCursor;

                    // The target folder path comes from a stored setting looked up by its code.
                    string xmlRecebidos = new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1039);

                    Boolean enviado = false;

                    // Files are processed in the order Directory.GetFiles returns them. A folder
                    // with no matching files ends the method with no changes.
                    foreach (var fileName in Directory.GetFiles(strDiretorio, "*.XML"))
                    {

                        if (!Directory.Exists(xmlRecebidos))
                            Directory.CreateDirectory(xmlRecebidos);

                        enviado = true;

                        XmlDocument doc = new XmlDocument();
                        string text = File.ReadAllText(fileName);

                        // Reading and loading happen outside the per-file try. A file that cannot
                        // be read or is not well-formed XML ends the whole method through the
                        // outer catch, and the remaining files are not processed.
                        doc.LoadXml(text);
                        // The JSON text feeds the Newtonsoft deserialization below, which maps the
                        // XML onto the RootObject classes. The installments are read from the
                        // XmlDocument instead.
                        var jsonText = JsonConvert.SerializeXmlNode(doc);

                        // When several infProt elements exist, the last one supplies the key. The
                        // "CHAVE:" prefix is removed before the key is used in the duplicate
                        // lookup.
                        var Elemento = doc.GetElementsByTagName("infProt");
                        chaveNFE = "";
                        for (int i = 0; i < Elemento.Count; i++)
                        {
                            chaveNFE = Elemento[i]["chNFe"].InnerText.Replace("CHAVE:", "");
                        }



                        try
                        {
                            BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_01.XML_NOVO.RootObject lstEntrada;

                            try
                            {
                                lstEntrada = JsonConvert.DeserializeObject<BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_01.XML_NOVO.RootObject>(jsonText);
                            }
                            catch (Exception)
                            {
                                // When the layout does not fit RootObject, the whole folder goes
                                // to NovaImportacaoXML_02 and this method returns, whether that
                                // call succeeds or throws. Files after this one are not processed
                                // here.
                                try
                                {
                                    NovaImportacaoXML_02(strDiretorio);
                                    return;
                                }
                                catch (Exception)
                                {
                                }

                                return;
                            }


                            // A document without an nfeProc root goes to NovaImportacaoXML_300 for
                            // this single file, and the method goes on with the next file.
                            if (lstEntrada.nfeProc == null)
                            {
                                NovaImportacaoXML_300(fileName);
                                continue;
                            }


                            nNF = (lstEntrada.nfeProc.NFe.infNFe.ide.nNF == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.ide.nNF;
                            // dhEmi becomes text here and goes back through DateTime.Parse at
                            // insert time, so both steps depend on the current culture.
                            dhEmi = lstEntrada.nfeProc.NFe.infNFe.ide.dhEmi.ToString();
                            natOp = (lstEntrada.nfeProc.NFe.infNFe.ide.natOp == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.ide.natOp;
                            mod = (lstEntrada.nfeProc.NFe.infNFe.ide.mod == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.ide.mod;
                            serie = (lstEntrada.nfeProc.NFe.infNFe.ide.serie == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.ide.serie;

                            // The Replace assumes the current culture uses a comma as decimal
                            // separator. For example, "1234.56" becomes "1234,56" and reads as
                            // 1234.56. Under a culture with a dot separator the same text would
                            // read as 123456. These totals are not guarded, so a missing one
                            // throws and the whole file is skipped.
                            vNF = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vNF.Replace(".", ","));

                            vBC = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vBC.Replace(".", ","));
                            vICMS = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vICMS.Replace(".", ","));
                            vICMSDeson = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vICMSDeson.Replace(".", ","));
                            vBCST = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vBCST.Replace(".", ","));
                            vST = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vST.Replace(".", ","));
                            vProd = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vProd.Replace(".", ","));
                            vFrete = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vFrete.Replace(".", ","));
                            vSeg = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vSeg.Replace(".", ","));
                            vDesc = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vDesc.Replace(".", ","));
                            vII = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vII.Replace(".", ","));
                            vIPI = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vIPI.Replace(".", ","));
                            vPIS = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vPIS.Replace(".", ","));
                            vCOFINS = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vCOFINS.Replace(".", ","));
                            vOutro = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vOutro.Replace(".", ","));

                            try
                            {
                                valorTotalNota = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vNF.Replace(".", ","));
                            }
                            catch
                            {

                            }

                            // vTotTrib is optional in the totals. An invoice without it stores
                            // 0, not the previous file's value.
                            try
                            {
                                valorTotalTributos = double.Parse(lstEntrada.nfeProc.NFe.infNFe.total.ICMSTot.vTotTrib.Replace(".", ","));
                            }
                            catch
                            {
                                valorTotalTributos = 0;
                            }


                            // This value has no null default, so a recipient without a CNPJ passes
                            // null to Incluir or Alterar.
                            CPFCNPJ = lstEntrada.nfeProc.NFe.infNFe.dest.CNPJ;

                            CPFCNPJEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.CNPJ == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.CNPJ;
                            xNomeEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.xNome == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.xNome;
                            xFantEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.xFant == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.xFant;
                            xLgrEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xLgr == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xLgr;
                            nroEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.nro == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.nro;
                            xCplEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xCPL == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xCPL;
                            xBairroEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xBairro == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xBairro;
                            xMunEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xMun == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xMun;
                            UFEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.UF == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.UF;
                            CEPEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.CEP == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.CEP;
                            xPaisEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xPais == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.xPais;
                            foneEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.fone == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.enderEmit.fone;
                            IEEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.IE == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.IE;
                            IMEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.IM == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.IM;
                            CNAEEmit = (lstEntrada.nfeProc.NFe.infNFe.emit.CNAE == null) ? "" : lstEntrada.nfeProc.NFe.infNFe.emit.CNAE;


                            // The invoice counts as already imported when the lookup by number and
                            // key succeeds. In that case codigo is filled by ref with the existing
                            // record.
                            Verifica = cadastro.VerificaNFeImportada(nNF, chaveNFE, ref codigo);

                            // Incluir fills codigo and CodigoPedidoCompra by ref. Both values link
                            // every item and installment inserted below to this invoice.
                            // Apostrophes are removed from name and address text before storing.
                            if (Verifica == false)
                            {
                                cadastro.Incluir(ref codigo, ref CodigoPedidoCompra, DateTime.Parse(dhEmi), nNF, natOp, mod, serie, CPFCNPJEmit, xNomeEmit.Replace("'", ""), xFantEmit.Replace("'", ""), xMunEmit.Replace("'", ""), xLgrEmit.Replace("'", ""), xCplEmit.Replace("'", ""), nroEmit.Replace("'", ""), xBairroEmit.Replace("'", ""), UFEmit, CEPEmit, foneEmit, IEEmit, vNF, chaveNFE, tooUsuario.Text, CPFCNPJ, vBC, vICMS, vICMSDeson, vBCST, vST, vProd, vFrete, vSeg, vDesc, vII, vIPI, vPIS, vCOFINS, vOutro, valorTotalNota, valorTotalTributos);
                            }
                            else
                            {
                                // For an invoice that is already stored, only the recipient is
                                // updated. Its items and installments are left untouched by the
                                // Verifica checks further down.
                                cadastro.Alterar(codigo, CPFCNPJ);
                            }

                            double vTotTrib = 0;

                            // Each product field is read inside its own try, so a missing prod
                            // block yields empty text or zero instead of aborting the item.
                            foreach (BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_01.XML_NOVO.Det det in lstEntrada.nfeProc.NFe.infNFe.det)
                            {
                                string orig = "";
                                string CST = "";
                                string modBC = "";
                                string pRedBC = "0";
                                string vBC_CST = "0";
                                string pICMS = "0";
                                string vICMS_IT = "0";
                                string pMVAST = "0";
                                string pRedBCST = "0";
                                string vBCST_IT = "0";
                                string pICMSST = "0";
                                string vICMSST = "0";
                                string vICMSDesonIT = "0";
                                string motDesICMSIT = "";
                                string vICMSOp = "0";
                                string pDif = "0";
                                string vICMSDif = "0";
                                string vBCSTRet = "0";
                                string vICMSSTRet = "0";
                                string CST_IPI = "0";
                                string vBC_IPI = "0";
                                string pIPI = "0";
                                string vIPI_IT = "0";
                                try
                                {
                                    cProd = det.prod.cProd;
                                }
                                catch
                                {
                                    cProd = "";
                                }

                                try
                                {
                                    cEAN = det.prod.cEAN;
                                }
                                catch
                                {
                                    cEAN = "";
                                }

                                // An empty cEAN is needed because it goes through Replace when the
                                // item is inserted.
                                if (cEAN == null)
                                    cEAN = "";

                                try
                                {
                                    xProd = det.prod.xProd;
                                }
                                catch
                                {
                                    xProd = "";
                                }

                                try
                                {
                                    nCM = det.prod.NCM;
                                }
                                catch
                                {
                                    nCM = "";
                                }

                                try
                                {
                                    CEST = det.prod.CEST;
                                }
                                catch
                                {
                                    CEST = "";
                                }

                                try
                                {
                                    CFOP = det.prod.CFOP;
                                }
                                catch
                                {
                                    CFOP = "";
                                }

                                try
                                {
                                    uCom = det.prod.uCom;
                                }
                                catch
                                {
                                    uCom = "";
                                }

                                // ToString followed by Replace follows the same comma-decimal rule
                                // as the totals, and a failure gives 0.
                                try
                                {
                                    qCom = double.Parse(det.prod.qCom.ToString().Replace(".", ","));
                                }
                                catch
                                {
                                    qCom = 0;
                                }

                                try
                                {
                                    vUnCom = double.Parse(det.prod.vUnCom.ToString().Replace(".", ","));
                                }
                                catch
                                {
                                    vUnCom = 0;
                                }

                                try
                                {
                                    vProdItem = double.Parse(det.prod.vProd.ToString().Replace(".", ","));
                                }
                                catch
                                {
                                    vProdItem = 0;
                                }

                                // The item's tax total is read but not passed on to the item
                                // insert.
                                try
                                {
                                    vTotTrib = double.Parse(det.imposto.vTotTrib.ToString().Replace(".", ","));
                                }
                                catch
                                {
                                    vTotTrib = 0;
                                }

                                // The ICMS groups are tried in a fixed order, and the item has at
                                // most one of them. A missing group throws on first access and
                                // leaves its fields unchanged; a field the item's group lacks keeps
                                // its starting value.
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS10.orig;
                                    CST = det.imposto.ICMS.ICMS10.CST;
                                    modBC = det.imposto.ICMS.ICMS10.modBC;
                                    vBC_CST = det.imposto.ICMS.ICMS10.vBC;
                                    pICMS = det.imposto.ICMS.ICMS10.pICMS;
                                    vICMS_IT = det.imposto.ICMS.ICMS10.vICMS;
                                    pMVAST = det.imposto.ICMS.ICMS10.pMVAST;
                                    vBCST_IT = det.imposto.ICMS.ICMS10.vBCST;
                                    pICMSST = det.imposto.ICMS.ICMS10.pICMSST;
                                    vICMSST = det.imposto.ICMS.ICMS10.vICMSST;
                                }
                                catch
                                {
                                }

                                try
                                {
                                    orig = det.imposto.ICMS.ICMS00.orig;
                                    CST = det.imposto.ICMS.ICMS00.CST;
                                    modBC = det.imposto.ICMS.ICMS00.modBC;
                                    vBC_CST = det.imposto.ICMS.ICMS00.vBC;
                                    pICMS = det.imposto.ICMS.ICMS00.pICMS;
                                    vICMS_IT = det.imposto.ICMS.ICMS00.vICMS;
                                }
                                catch
                                {
                                }

                                try
                                {
                                    orig = det.imposto.ICMS.ICMS20.orig;
                                    CST = det.imposto.ICMS.ICMS20.CST;
                                    modBC = det.imposto.ICMS.ICMS20.modBC;
                                    pRedBC = det.imposto.ICMS.ICMS20.pRedBC;
                                    vBC_CST = det.imposto.ICMS.ICMS20.vBC;
                                    pICMS = det.imposto.ICMS.ICMS20.pICMS;
                                    vICMS_IT = det.imposto.ICMS.ICMS20.vICMS;
                                }
                                catch
                                {
                                }

                                try
                                {
                                    orig = det.imposto.ICMS.ICMS30.orig;
                                    CST = det.imposto.ICMS.ICMS30.CST;
                                    modBC = det.imposto.ICMS.ICMS30.modBC;
                                    pMVAST = det.imposto.ICMS.ICMS30.pMVAST;
                                    pRedBCST = det.imposto.ICMS.ICMS30.pRedBCST;
                                    vBCST_IT = det.imposto.ICMS.ICMS30.vBCST;
                                    pICMSST = det.imposto.ICMS.ICMS30.pICMSST;
                                    vICMSST = det.imposto.ICMS.ICMS30.vICMSST;
                                    vICMSDesonIT = det.imposto.ICMS.ICMS30.vICMSDeson;
                                    motDesICMSIT = det.imposto.ICMS.ICMS30.motDesICMS;

                                }
                                catch
                                {
                                }
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS40.orig;
                                    CST = det.imposto.ICMS.ICMS40.CST;

                                    vICMSDesonIT = det.imposto.ICMS.ICMS40.vICMSDeson;
                                    motDesICMSIT = det.imposto.ICMS.ICMS40.motDesICMS;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS41.orig;
                                    CST = det.imposto.ICMS.ICMS41.CST;

                                    vICMSDesonIT = det.imposto.ICMS.ICMS41.vICMSDeson;
                                    motDesICMSIT = det.imposto.ICMS.ICMS41.motDesICMS;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS50.orig;
                                    CST = det.imposto.ICMS.ICMS50.CST;

                                    vICMSDesonIT = det.imposto.ICMS.ICMS50.vICMSDeson;
                                    motDesICMSIT = det.imposto.ICMS.ICMS50.motDesICMS;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS51.orig;
                                    CST = det.imposto.ICMS.ICMS51.CST;
                                    modBC = det.imposto.ICMS.ICMS51.modBC;

                                    pRedBC = det.imposto.ICMS.ICMS51.pRedBC;
                                    vBC_CST = det.imposto.ICMS.ICMS51.vBC;
                                    pICMS = det.imposto.ICMS.ICMS51.pICMS;
                                    vICMS_IT = det.imposto.ICMS.ICMS51.vICMS;
                                    vICMSOp = det.imposto.ICMS.ICMS51.vICMSOp;
                                    pDif = det.imposto.ICMS.ICMS51.pDif;
                                    vICMSDif = det.imposto.ICMS.ICMS51.vICMSDif;
                                }
                                catch
                                {
                                }
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS60.orig;
                                    CST = det.imposto.ICMS.ICMS60.CST;
                                    vBCSTRet = det.imposto.ICMS.ICMS60.vBCSTRet;
                                    vICMSSTRet = det.imposto.ICMS.ICMS60.vICMSSTRet;

                                }
                                catch
                                {
                                }
                                try
                                {
                                    orig = det.imposto.ICMS.ICMS70.orig;
                                    CST = det.imposto.ICMS.ICMS70.CST;
                                    modBC = det.imposto.ICMS.ICMS70.modBC;
                                    pRedBC = det.imposto.ICMS.ICMS70.pRedBC;
                                    vBC_CST = det.imposto.ICMS.ICMS70.vBC;
                                    pICMS = det.imposto.ICMS.ICMS70.pICMS;
                                    vICMS_IT = det.imposto.ICMS.ICMS70.vICMS;

                                    pMVAST = det.imposto.ICMS.ICMS70.pMVAST;
                                    pRedBCST = det.imposto.ICMS.ICMS70.pRedBCST;
                                    vBCST_IT = det.imposto.ICMS.ICMS70.vBCST;
                                    pICMSST = det.imposto.ICMS.ICMS70.pICMSST;
                                    vICMSST = det.imposto.ICMS.ICMS70.vICMSST;
                                }
                                catch
                                {
                                }

                                // IPI values are taken only from IPITrib. An item without that
                                // block keeps "0".
                                try
                                {
                                    CST_IPI = det.imposto.IPI.IPITrib.CST;
                                    vBC_IPI = det.imposto.IPI.IPITrib.vBC;
                                    pIPI = det.imposto.IPI.IPITrib.pIPI;
                                    vIPI_IT = det.imposto.IPI.IPITrib.vIPI;
                                }
                                catch
                                {

                                }

                                // Items are written only for an invoice inserted in this run. Of
                                // the parsed fields, only these four are defaulted because a null
                                // would make Replace or double.Parse throw. A null in any other
                                // parsed field throws here, and the catch below skips the rest of
                                // this file's items and installments.
                                if (Verifica == false)
                                {
                                    if (vICMSDesonIT == null)
                                        vICMSDesonIT = "0";

                                    // The reason code is stored as text, so its default is the
                                    // text "0".
                                    if (motDesICMSIT == null)
                                        motDesICMSIT = "0";

                                    if (CEST == null)
                                        CEST = "";

                                    if (pDif == null)
                                        pDif = "0";



                                    cadastro.IncluirItemNotaFiscalEntrada(codigo, cProd.Replace("'", ""), xProd.Replace("'", ""), cEAN.Replace("'", ""), nCM.Replace("'", ""), CFOP, uCom, qCom, vUnCom, vProdItem, CEST, CodigoPedidoCompra, orig, CST, modBC,
                                        double.Parse((pRedBC ?? "0").Replace(".", ",")),
                                        double.Parse((vBC_CST ?? "0").Replace(".", ",")),
                                        double.Parse((pICMS ?? "0").Replace(".", ",")),
                                        double.Parse((vICMS_IT ?? "0").Replace(".", ",")),
                                        double.Parse((pMVAST ?? "0").Replace(".", ",")),
                                        double.Parse((pRedBCST ?? "0").Replace(".", ",")),
                                        double.Parse((vBCST_IT ?? "0").Replace(".", ",")),
                                        double.Parse((pICMSST ?? "0").Replace(".", ",")),
                                        double.Parse((vICMSST ?? "0").Replace(".", ",")),
                                        double.Parse((vICMSSTRet ?? "0").Replace(".", ",")),
                                        double.Parse((vBCSTRet ?? "0").Replace(".", ",")),
                                        double.Parse((vICMSDif ?? "0").Replace(".", ",")),
                                        double.Parse((pDif ?? "0").Replace(".", ",")),
                                        double.Parse((vICMSOp ?? "0").Replace(".", ",")),
                                        motDesICMSIT,
                                        double.Parse((vICMSDesonIT ?? "0").Replace(".", ",")),
                                        CST_IPI,
                                        double.Parse((pIPI ?? "0").Replace(".", ",")),
                                        double.Parse((vIPI_IT ?? "0").Replace(".", ",")),
                                        double.Parse((vBC_IPI ?? "0").Replace(".", ",")));
                                }
                            }

                            // Installments are taken from every dup element anywhere in the
                            // document, in document order.
                            var Parcela = doc.GetElementsByTagName("dup");

                            int p = 0;

                            while (p < Parcela.Count)
                            {
                                // When an installment has no nDup, the invoice number takes its
                                // place.
                                try
                                {
                                    nDup = Parcela[p]["nDup"].InnerText;
                                }
                                catch
                                {
                                    nDup = nNF;
                                }

                                // dVenc and vDup have no fallback. A missing one throws and skips
                                // the remaining installments of the file.
                                dVenc = Parcela[p]["dVenc"].InnerText;
                                vDup = double.Parse(Parcela[p]["vDup"].InnerText.Replace(".", ","));

                                // Installments are stored only for a new invoice, which keeps a
                                // reimport from duplicating them.
                                if (Verifica == false)
                                {
                                    cadastro.InserirFaturaNotaFiscalEntrada(codigo, CPFCNPJDup, 0, 0, nDup, DateTime.Parse(dVenc), vDup);
                                }

                                p = p + 1;
                            }
                        }
                        catch (Exception ex)
                        {
                            // One message is shown per failing file, and the loop moves on to the
                            // next file. Any header and items already written for this file stay
                            // in place.
                            MessageBox.Show(ex.Message);
                        }



                    }
                }

                // The cursor is reset on every normal exit of the try, including a denied
                // permission.
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // This is reached by errors outside the per-file catch, such as a file that cannot
                // be read or loaded. It also ends the loop.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
        }
    }
}
