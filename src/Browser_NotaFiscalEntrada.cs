/*
 * Imports a supplier's electronic invoice (NF-e) XML file as an incoming invoice, once the current
 * user passes a permission check. The file is loaded into an XmlDocument. The access key is read
 * straight from the protocol elements, and the whole tree is converted to JSON and deserialized
 * into the RootObject model to read the header, totals, issuer and items. The instalment ("dup")
 * elements are read from the XmlDocument again. A lookup by number and key decides the path: a new
 * invoice gets its header, every item and every instalment inserted, while a known invoice only
 * has its recipient CNPJ updated. Any exception ends the import and is shown in a message box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using BrasaTec.Forms;
using BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_3_00;
using System.Xml;

namespace BrasaTec
{
    public partial class Browser_NotaFiscalentrada : Form
    {
        /// <summary>
        /// Takes the path of the XML file to import. It returns nothing; problems reach the user
        /// only through the message box in the outer catch.
        /// </summary>
        private void NovaImportacaoXML_300( string file)
        {
            try
            {               
                
                // The cursor is reset on both exits: after the permission block on success and in
                // the outer catch on failure. If permission is denied, the method does nothing
                // more than reset it.
                this.Cursor = Cursors.WaitCursor;  

                BrasaTec.AcessoADados.Usuario objUsuario = new AcessoADados.Usuario();

                if (objUsuario.VerificaPermissao("IMPORTARNOTAFISCALENTRADA", "IMPORTAR", true))
                {
                    // The data-access object is shared by the lookup, the header insert or update,
                    // and the item and instalment inserts. Their shared link is the codigo value
                    // that the lookup or insert fills through ref.
                    BrasaTec.AcessoADados.notafiscalentrada objnota = new BrasaTec.AcessoADados.notafiscalentrada();
                    // Filled through ref. VerificaNFeImportada sets it for an existing invoice,
                    // and Incluir sets it for a new one. Items and instalments are then attached
                    // using this value.
                    int codigo = 0;
                    bool jaexiste = false;
                    string numeronf = "";
                    string dataemissao = "";
                    string chavenfe = "";
                    double va = 0;
                    string natoper = "";
                    string modelo = "";
                    string serie = "";

                    // Passed by ref to Incluir and then to every item insert. When the invoice
                    // already exists, Incluir is skipped and it stays 0, but items are not
                    // inserted in that case.
                    int codigofornecedor = 0;
                    string emitente_cnpj = "";
                    string emitente_xNome = "";
                    string emitente_fantasia = "";
                    string emitente_endereco = "";
                    string emitente_numero = "";
                    // Never read from the XML, so it always reaches Incluir as an empty string, as
                    // does emitente_fax.
                    string emitente_complemento = "";
                    string emitente_bairro = "";
                    string emitente_cidade = "";
                    string emitente_uf = "";
                    string enitene_cep = "";
                    string emitente_pais = "";
                    string emitente_fone = "";
                    string emitente_fax = "";

                    string codigoproduto_xml = "";
                    string cEAN = "";
                    string descricaoproduto = "";
                    string NCM = "";
                    string CEST = "";
                    string CFOP = "";
                    string uCom = "";
                    double qCOM = 0;
                    double vUN = 0;
                    double vprod = 0;

                    // These three instalment values are never assigned below, so each instalment
                    // is stored with an empty invoice reference and zero original and discount
                    // values.
                    string dup_fatura = "";
                    double dup_valororiginal = 0;
                    double dup_valordesconto = 0;
                    string dup_nparcela = "";
                    string dup_dtvenc = "";
                    double dup_valor = 0;

                    string destinatario_cnpj = "";

                    double Total_BC = 0;
                    double Total_ICMS = 0;
                    double Total_ICMSDeson = 0;
                    double Total_BCST = 0;
                    double Total_ST = 0;
                    double Total_Prod = 0;
                    double vFrete = 0;
                    double vSeg = 0;
                    double vDesc = 0;
                    double vII = 0;
                    double vIPI = 0;
                    double vPIS = 0;
                    double vCOFINS = 0;
                    double vOutro = 0;
                    double vNF = 0;
                    // Never assigned, so Incluir always receives 0 for it.
                    double vOutrosValores = 0;


                    this.Cursor = Cursors.WaitCursor;
                    new BrasaTec.AcessoADados.Global().RetornarValorPorCodigo(1039);

                    XmlDocument documento = new XmlDocument();
                    // A missing or unreadable file, or malformed XML, throws here. The outer catch
                    // then shows the exception message and nothing is stored.
                    string conteudoxml = File.ReadAllText(file);
                    documento.LoadXml(conteudoxml);
                    // Json.NET maps each element to a JSON property. The RootObject model is
                    // deserialized from this text rather than from the XmlDocument.
                    string json = JsonConvert.SerializeXmlNode(documento);

                    // The key comes from the authorization protocol, not from the JSON model. When
                    // several infProt elements exist, the last one wins. When none exist, the key
                    // stays an empty string for the duplicate check and the insert.
                    XmlNodeList protocolos = documento.GetElementsByTagName("infProt");
                    for (int p = 0; p < protocolos.Count; p++)
                    {
                        // The "CHAVE:" prefix is removed if present. If an infProt has no chNFe
                        // child, the indexer yields null and the resulting exception aborts the
                        // whole import.
                        chavenfe = protocolos[p]["chNFe"].InnerText.Replace("CHAVE:", "");
                    }

                    // This catch only rethrows with the original stack. Every failure in the
                    // import therefore ends up in the outer catch, and nothing here undoes rows
                    // already written by earlier calls.
                    try
                    {
                        RootObject nota = JsonConvert.DeserializeObject<RootObject>(json);

                        numeronf = nota.NFe.infNFe.ide.nNF ?? "";
                        // The issue date is kept as text and turned back into a DateTime only at
                        // the insert, so it must be in a form that DateTime.Parse accepts under
                        // the current culture.
                        dataemissao = nota.NFe.infNFe.ide.dhEmi.ToString();
                        natoper = nota.NFe.infNFe.ide.natOp ?? "";
                        modelo = nota.NFe.infNFe.ide.mod ?? "";
                        serie = nota.NFe.infNFe.ide.serie ?? "";

                        // XML decimals use a dot. Swapping it for a comma before double.Parse
                        // assumes the current culture uses a comma as the decimal separator: for
                        // example "1234.56" becomes "1234,56", which parses to 1234.56. A missing
                        // total is null and throws, which aborts the import.
                        va = double.Parse(nota.NFe.infNFe.total.ICMSTot.vNF.Replace(".", ","));
                        Total_BC = double.Parse(nota.NFe.infNFe.total.ICMSTot.vBC.Replace(".", ","));
                        Total_ICMS = double.Parse(nota.NFe.infNFe.total.ICMSTot.vICMS.Replace(".", ","));
                        Total_ICMSDeson = double.Parse(nota.NFe.infNFe.total.ICMSTot.vICMSDeson.Replace(".", ","));
                        Total_BCST = double.Parse(nota.NFe.infNFe.total.ICMSTot.vBCST.Replace(".", ","));
                        Total_ST = double.Parse(nota.NFe.infNFe.total.ICMSTot.vST.Replace(".", ","));
                        Total_Prod = double.Parse(nota.NFe.infNFe.total.ICMSTot.vProd.Replace(".", ","));
                        vFrete = double.Parse(nota.NFe.infNFe.total.ICMSTot.vFrete.Replace(".", ","));
                        vSeg = double.Parse(nota.NFe.infNFe.total.ICMSTot.vSeg.Replace(".", ","));
                        vDesc = double.Parse(nota.NFe.infNFe.total.ICMSTot.vDesc.Replace(".", ","));
                        vII = double.Parse(nota.NFe.infNFe.total.ICMSTot.vII.Replace(".", ","));
                        vIPI = double.Parse(nota.NFe.infNFe.total.ICMSTot.vIPI.Replace(".", ","));
                        vPIS = double.Parse(nota.NFe.infNFe.total.ICMSTot.vPIS.Replace(".", ","));
                        vCOFINS = double.Parse(nota.NFe.infNFe.total.ICMSTot.vCOFINS.Replace(".", ","));
                        vOutro = double.Parse(nota.NFe.infNFe.total.ICMSTot.vOutro.Replace(".", ","));
                        // A failure here is swallowed and leaves vNF at 0. It parses the same
                        // source as va.
                        try
                        {
                            vNF = double.Parse(nota.NFe.infNFe.total.ICMSTot.vNF.Replace(".", ","));
                        }
                        catch
                        {
                        }

                        // Unlike the issuer fields there is no ?? fallback, so a missing CNPJ
                        // passes null to Incluir or Alterar.
                        destinatario_cnpj = nota.NFe.infNFe.dest.CNPJ;

                        emitente_cnpj = nota.NFe.infNFe.emit.CNPJ ?? "";
                        emitente_xNome = nota.NFe.infNFe.emit.xNome ?? "";
                        emitente_fantasia = nota.NFe.infNFe.emit.xFant ?? "";
                        emitente_endereco = nota.NFe.infNFe.emit.enderEmit.xLgr ?? "";
                        emitente_numero = nota.NFe.infNFe.emit.enderEmit.nro ?? "";
                        emitente_bairro = nota.NFe.infNFe.emit.enderEmit.xBairro ?? "";
                        emitente_cidade = nota.NFe.infNFe.emit.enderEmit.xMun ?? "";
                        emitente_uf = nota.NFe.infNFe.emit.enderEmit.UF ?? "";
                        enitene_cep = nota.NFe.infNFe.emit.enderEmit.CEP ?? "";
                        emitente_pais = nota.NFe.infNFe.emit.enderEmit.xPais ?? "";
                        emitente_fone = nota.NFe.infNFe.emit.enderEmit.fone ?? "";

                        // The lookup is by invoice number and access key. On a match it also fills
                        // codigo with the stored invoice's identifier.
                        jaexiste = objnota.VerificaNFeImportada(numeronf, chavenfe, ref codigo);

                        if (!jaexiste)
                        {
                            // Single quotes are stripped from the free-text issuer fields before
                            // storage, so "Casa D'Agua" is stored as "Casa DAgua". CNPJ, UF, CEP,
                            // phone and the key are passed unchanged. The user name shown in
                            // tooUsuario is recorded with the invoice.
                            objnota.Incluir(ref codigo, ref codigofornecedor, DateTime.Parse(dataemissao), numeronf, natoper, modelo, serie,
                                emitente_cnpj, emitente_xNome.Replace("'", ""), emitente_fantasia.Replace("'", ""), emitente_cidade.Replace("'", ""),
                                emitente_endereco.Replace("'", ""), emitente_complemento.Replace("'", ""), emitente_numero.Replace("'", ""),
                                emitente_bairro.Replace("'", ""), emitente_uf, enitene_cep, emitente_fone, emitente_fax, va, chavenfe,
                                tooUsuario.Text, destinatario_cnpj, Total_BC, Total_ICMS, Total_ICMSDeson, Total_BCST, Total_ST, Total_Prod,
                                vFrete, vSeg, vDesc, vII, vIPI, vPIS, vCOFINS, vOutro, vNF, vOutrosValores);
                        }
                        else
                        {
                            // For an invoice already imported, only the recipient CNPJ is
                            // refreshed. The items and instalments below are still parsed, but
                            // their inserts are skipped.
                            objnota.Alterar(codigo, destinatario_cnpj);
                        }

                        // Each det element is one invoice item. Values from the previous item are
                        // overwritten field by field, since the product variables are declared
                        // outside the loop.
                        foreach (Det det in nota.NFe.infNFe.det)
                        {
                            // Per-item tax defaults: numeric fields start as "0" and code fields
                            // start empty, except IPI_CST, which starts as "0". Whatever no ICMS
                            // or IPI group below assigns is stored with these defaults.
                            string orig = "";
                            string CST = "";
                            string modBC = "";
                            string pRedBC = "0";
                            string vBC = "0";
                            string pICMS = "0";
                            string vICMS = "0";
                            string pMVAST = "0";
                            string pRedBCST = "0";
                            string vBCST = "0";
                            string pICMSST = "0";
                            string vICMSST = "0";
                            string vICMSDeson = "0";
                            string motDesICMS = "";
                            string vICMSOp = "0";
                            string pDif = "0";
                            string vICMSDif = "0";
                            string vBCSTRet = "0";
                            string vICMSSTRet = "0";
                            string IPI_CST = "0";
                            string IPI_vBC = "0";
                            string IPI_pIPI = "0";
                            string IPI_vIPI = "0";
                            // Each product field is read in its own try, so a missing prod element
                            // gives empty text or zero instead of stopping the import. A field
                            // that is present but absent in the XML comes back null.
                            try
                            {
                                codigoproduto_xml = det.prod.cProd;
                            }
                            catch
                            {
                                codigoproduto_xml = "";
                            }
                            try
                            {
                                cEAN = det.prod.cEAN;
                            }
                            catch
                            {
                                cEAN = "";
                            }
                            // cEAN is normalised to an empty string because it is used with
                            // Replace when the item is inserted.
                            if (cEAN == null)
                                cEAN = "";
                            try
                            {
                                descricaoproduto = det.prod.xProd;
                            }
                            catch
                            {
                                descricaoproduto = "";
                            }
                            try
                            {
                                NCM = det.prod.NCM;
                            }
                            catch
                            {
                                NCM = "";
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
                            try
                            {
                                // The quantity is converted to text and parsed with the same
                                // dot-to-comma swap as the totals. Any failure leaves 0, and
                                // vUnCom and vProd are handled the same way.
                                qCOM = double.Parse(det.prod.qCom.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                qCOM = 0;
                            }
                            try
                            {
                                vUN = double.Parse(det.prod.vUnCom.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                vUN = 0;
                            }
                            try
                            {
                                vprod = double.Parse(det.prod.vProd.ToString().Replace(".", ","));
                            }
                            catch
                            {
                                vprod = 0;
                            }

                            // Exactly one ICMS group per item is expected. Each block reads from
                            // one group, and when that group is absent the first access throws a
                            // NullReferenceException. The empty catch swallows it before anything
                            // is assigned. For an item carrying only ICMS00, this block throws at
                            // once, the ICMS00 block sets orig, CST, modBC, vBC, pICMS and vICMS,
                            // and the rest keep their defaults. If several groups were present,
                            // the later block's values would overwrite the earlier ones.
                            try
                            {
                                orig = det.imposto.ICMS.ICMS10.orig;
                                CST = det.imposto.ICMS.ICMS10.CST;
                                modBC = det.imposto.ICMS.ICMS10.modBC;
                                vBC = det.imposto.ICMS.ICMS10.vBC;
                                pICMS = det.imposto.ICMS.ICMS10.pICMS;
                                vICMS = det.imposto.ICMS.ICMS10.vICMS;
                                pMVAST = det.imposto.ICMS.ICMS10.pMVAST;
                                vBCST = det.imposto.ICMS.ICMS10.vBCST;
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
                                vBC = det.imposto.ICMS.ICMS00.vBC;
                                pICMS = det.imposto.ICMS.ICMS00.pICMS;
                                vICMS = det.imposto.ICMS.ICMS00.vICMS;
                            }
                            catch
                            {
                            }
                            // ICMS20 adds the base-reduction percentage to the fields read for
                            // ICMS00.
                            try
                            {
                                orig = det.imposto.ICMS.ICMS20.orig;
                                CST = det.imposto.ICMS.ICMS20.CST;
                                modBC = det.imposto.ICMS.ICMS20.modBC;
                                pRedBC = det.imposto.ICMS.ICMS20.pRedBC;
                                vBC = det.imposto.ICMS.ICMS20.vBC;
                                pICMS = det.imposto.ICMS.ICMS20.pICMS;
                                vICMS = det.imposto.ICMS.ICMS20.vICMS;
                            }
                            catch
                            {
                            }
                            // ICMS30 carries only substitution and relief fields, so vBC, pICMS
                            // and vICMS keep their "0" defaults.
                            try
                            {
                                orig = det.imposto.ICMS.ICMS30.orig;
                                CST = det.imposto.ICMS.ICMS30.CST;
                                modBC = det.imposto.ICMS.ICMS30.modBC;
                                pMVAST = det.imposto.ICMS.ICMS30.pMVAST;
                                pRedBCST = det.imposto.ICMS.ICMS30.pRedBCST;
                                vBCST = det.imposto.ICMS.ICMS30.vBCST;
                                pICMSST = det.imposto.ICMS.ICMS30.pICMSST;
                                vICMSST = det.imposto.ICMS.ICMS30.vICMSST;
                                vICMSDeson = det.imposto.ICMS.ICMS30.vICMSDeson;
                                motDesICMS = det.imposto.ICMS.ICMS30.motDesICMS;
                            }
                            catch
                            {
                            }
                            // Groups 40, 41 and 50 supply only origin, CST and relief data.
                            try
                            {
                                orig = det.imposto.ICMS.ICMS40.orig;
                                CST = det.imposto.ICMS.ICMS40.CST;
                                vICMSDeson = det.imposto.ICMS.ICMS40.vICMSDeson;
                                motDesICMS = det.imposto.ICMS.ICMS40.motDesICMS;
                            }
                            catch
                            {
                            }
                            try
                            {
                                orig = det.imposto.ICMS.ICMS41.orig;
                                CST = det.imposto.ICMS.ICMS41.CST;
                                vICMSDeson = det.imposto.ICMS.ICMS41.vICMSDeson;
                                motDesICMS = det.imposto.ICMS.ICMS41.motDesICMS;
                            }
                            catch
                            {
                            }
                            try
                            {
                                orig = det.imposto.ICMS.ICMS50.orig;
                                CST = det.imposto.ICMS.ICMS50.CST;
                                vICMSDeson = det.imposto.ICMS.ICMS50.vICMSDeson;
                                motDesICMS = det.imposto.ICMS.ICMS50.motDesICMS;
                            }
                            catch
                            {
                            }
                            // ICMS51 is the only group read that fills vICMSOp, pDif and vICMSDif.
                            try
                            {
                                orig = det.imposto.ICMS.ICMS51.orig;
                                CST = det.imposto.ICMS.ICMS51.CST;
                                modBC = det.imposto.ICMS.ICMS51.modBC;
                                pRedBC = det.imposto.ICMS.ICMS51.pRedBC;
                                vBC = det.imposto.ICMS.ICMS51.vBC;
                                pICMS = det.imposto.ICMS.ICMS51.pICMS;
                                vICMS = det.imposto.ICMS.ICMS51.vICMS;
                                vICMSOp = det.imposto.ICMS.ICMS51.vICMSOp;
                                pDif = det.imposto.ICMS.ICMS51.pDif;
                                vICMSDif = det.imposto.ICMS.ICMS51.vICMSDif;
                            }
                            catch
                            {
                            }
                            // ICMS60 is the only group read that fills the retained substitution
                            // base and value.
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
                                vBC = det.imposto.ICMS.ICMS70.vBC;
                                pICMS = det.imposto.ICMS.ICMS70.pICMS;
                                vICMS = det.imposto.ICMS.ICMS70.vICMS;
                                pMVAST = det.imposto.ICMS.ICMS70.pMVAST;
                                pRedBCST = det.imposto.ICMS.ICMS70.pRedBCST;
                                vBCST = det.imposto.ICMS.ICMS70.vBCST;
                                pICMSST = det.imposto.ICMS.ICMS70.pICMSST;
                                vICMSST = det.imposto.ICMS.ICMS70.vICMSST;
                            }
                            catch
                            {
                            }
                            // Only the IPITrib branch of IPI is read. If IPI or IPITrib is absent,
                            // the "0" defaults stay.
                            try
                            {
                                IPI_CST = det.imposto.IPI.IPITrib.CST;
                                IPI_vBC = det.imposto.IPI.IPITrib.vBC;
                                IPI_pIPI = det.imposto.IPI.IPITrib.pIPI;
                                IPI_vIPI = det.imposto.IPI.IPITrib.vIPI;
                            }
                            catch
                            {
                            }

                            // Items are stored only for a newly inserted invoice, so re-importing
                            // the same file does not duplicate them.
                            if (!jaexiste)
                            {
                                // Any tax field that a present group lacked in the XML is null,
                                // and ?? "0" turns it into zero before parsing. A field holding
                                // text that double.Parse rejects throws and aborts the import,
                                // leaving the items before it stored.
                                objnota.IncluirItemNotaFiscalEntrada(codigo, codigoproduto_xml.Replace("'", ""), descricaoproduto.Replace("'", ""),
                                    cEAN.Replace("'", ""), NCM.Replace("'", ""), CFOP, uCom, qCOM, vUN, vprod, CEST, codigofornecedor, orig, CST, modBC,
                                    double.Parse((pRedBC ?? "0").Replace(".", ",")),
                                    double.Parse((vBC ?? "0").Replace(".", ",")),
                                    double.Parse((pICMS ?? "0").Replace(".", ",")),
                                    double.Parse((vICMS ?? "0").Replace(".", ",")),
                                    double.Parse((pMVAST ?? "0").Replace(".", ",")),
                                    double.Parse((pRedBCST ?? "0").Replace(".", ",")),
                                    double.Parse((vBCST ?? "0").Replace(".", ",")),
                                    double.Parse((pICMSST ?? "0").Replace(".", ",")),
                                    double.Parse((vICMSST ?? "0").Replace(".", ",")),
                                    double.Parse((vICMSSTRet ?? "0").Replace(".", ",")),
                                    double.Parse((vBCSTRet ?? "0").Replace(".", ",")),
                                    double.Parse((vICMSDif ?? "0").Replace(".", ",")),
                                    double.Parse((pDif ?? "0").Replace(".", ",")),
                                    double.Parse((vICMSOp ?? "0").Replace(".", ",")),
                                    motDesICMS,
                                    double.Parse((vICMSDeson ?? "0").Replace(".", ",")),
                                    IPI_CST,
                                    double.Parse((IPI_pIPI ?? "0").Replace(".", ",")),
                                    double.Parse((IPI_vIPI ?? "0").Replace(".", ",")),
                                    double.Parse((IPI_vBC ?? "0").Replace(".", ",")));
                            }
                        }

                        // Instalments are read from the XmlDocument by tag name, so every dup
                        // element anywhere in the file is included, in document order.
                        XmlNodeList duplicatas = documento.GetElementsByTagName("dup");
                        int d = 0;
                        while (d < duplicatas.Count)
                        {
                            try
                            {
                                // When nDup is missing, the indexer returns null and the access
                                // throws. The instalment number then falls back to the invoice
                                // number.
                                dup_nparcela = duplicatas[d]["nDup"].InnerText;
                            }
                            catch
                            {
                                dup_nparcela = numeronf;
                            }
                            // dVenc and vDup have no fallback. Either one missing or unparsable
                            // throws and ends the import after the earlier rows are already
                            // stored.
                            dup_dtvenc = duplicatas[d]["dVenc"].InnerText;
                            dup_valor = double.Parse(duplicatas[d]["vDup"].InnerText.Replace(".", ","));

                            if (!jaexiste)
                            {
                                // Each instalment is attached to codigo. The due date is parsed
                                // with DateTime.Parse under the current culture.
                                objnota.InserirFaturaNotaFiscalEntrada(codigo, dup_fatura, dup_valororiginal, dup_valordesconto, dup_nparcela, DateTime.Parse(dup_dtvenc), dup_valor);
                            }
                            d++;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                // Reached only when nothing threw, whether or not permission was granted.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;

                // Only the exception message is shown. Its type and stack are not kept anywhere by
                // this method.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
