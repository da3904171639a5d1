using System;
using System.Collections.Generic;

// The NF-e XML read as JSON (JsonConvert.SerializeXmlNode): the entry-invoice importers
// deserialize a file into these classes. Tags become members (names match without regard to
// case), every value is text; a group the XML lacks stays null.
namespace BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_02.XML_NOVO
{
    public class Ide
    {
        public string nNF { get; set; }
        public DateTime dhEmi { get; set; }
        public string natOp { get; set; }
        public string mod { get; set; }
        public string serie { get; set; }
    }

    public class EnderEmit
    {
        public string xLgr { get; set; }
        public string nro { get; set; }
        public string xCPL { get; set; }
        public string xBairro { get; set; }
        public string xMun { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public string xPais { get; set; }
        public string fone { get; set; }
    }

    public class Emit
    {
        public string CNPJ { get; set; }
        public string xNome { get; set; }
        public string xFant { get; set; }
        public EnderEmit enderEmit { get; set; }
        public string IE { get; set; }
        public string IM { get; set; }
        public string CNAE { get; set; }
    }

    public class Dest
    {
        public string CNPJ { get; set; }
    }

    public class Prod
    {
        public string cProd { get; set; }
        public string cEAN { get; set; }
        public string xProd { get; set; }
        public string NCM { get; set; }
        public string CEST { get; set; }
        public string CFOP { get; set; }
        public string uCom { get; set; }
        public string qCom { get; set; }
        public string vUnCom { get; set; }
        public string vProd { get; set; }
    }

    /// <summary>One ICMS group (ICMS00, ICMS10 ...): each group holds some of these tags.</summary>
    public class GrupoICMS
    {
        public string orig { get; set; }
        public string CST { get; set; }
        public string modBC { get; set; }
        public string pRedBC { get; set; }
        public string vBC { get; set; }
        public string pICMS { get; set; }
        public string vICMS { get; set; }
        public string pMVAST { get; set; }
        public string pRedBCST { get; set; }
        public string vBCST { get; set; }
        public string pICMSST { get; set; }
        public string vICMSST { get; set; }
        public string vICMSDeson { get; set; }
        public string motDesICMS { get; set; }
        public string vICMSOp { get; set; }
        public string pDif { get; set; }
        public string vICMSDif { get; set; }
        public string vBCSTRet { get; set; }
        public string vICMSSTRet { get; set; }
    }

    public class ICMS
    {
        public GrupoICMS ICMS00 { get; set; }
        public GrupoICMS ICMS10 { get; set; }
        public GrupoICMS ICMS20 { get; set; }
        public GrupoICMS ICMS30 { get; set; }
        public GrupoICMS ICMS40 { get; set; }
        public GrupoICMS ICMS41 { get; set; }
        public GrupoICMS ICMS50 { get; set; }
        public GrupoICMS ICMS51 { get; set; }
        public GrupoICMS ICMS60 { get; set; }
        public GrupoICMS ICMS70 { get; set; }
    }

    public class IPITrib
    {
        public string CST { get; set; }
        public string vBC { get; set; }
        public string pIPI { get; set; }
        public string vIPI { get; set; }
    }

    public class IPI
    {
        public IPITrib IPITrib { get; set; }
    }

    public class Imposto
    {
        public string vTotTrib { get; set; }
        public ICMS ICMS { get; set; }
        public IPI IPI { get; set; }
    }

    public class ItemNota
    {
        public Prod prod { get; set; }
        public Imposto imposto { get; set; }
    }

    public class ICMSTot
    {
        public string vBC { get; set; }
        public string vICMS { get; set; }
        public string vICMSDeson { get; set; }
        public string vBCST { get; set; }
        public string vST { get; set; }
        public string vProd { get; set; }
        public string vFrete { get; set; }
        public string vSeg { get; set; }
        public string vDesc { get; set; }
        public string vII { get; set; }
        public string vIPI { get; set; }
        public string vPIS { get; set; }
        public string vCOFINS { get; set; }
        public string vOutro { get; set; }
        public string vNF { get; set; }
        public string vTotTrib { get; set; }
    }

    public class Total
    {
        public ICMSTot ICMSTot { get; set; }
    }

    /// <summary>infNFe with its items as TDet: a list, or one object where the XML has one det.</summary>
    public class InfNFe<TDet>
    {
        public Ide ide { get; set; }
        public Emit emit { get; set; }
        public Dest dest { get; set; }
        public TDet det { get; set; }
        public Total total { get; set; }
    }
}

namespace BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_3_00
{
    using XML_Entrada_02.XML_NOVO;

    /// <summary>A file whose root is NFe itself (no nfeProc).</summary>
    public class RootObject { public NFe NFe { get; set; } }
    public class NFe { public InfNFe<List<Det>> infNFe { get; set; } }
    public class Det : ItemNota { }
}

namespace BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_01.XML_NOVO
{
    using XML_Entrada_02.XML_NOVO;

    /// <summary>nfeProc with several det items.</summary>
    public class RootObject { public NfeProc nfeProc { get; set; } }
    public class NfeProc { public NFe NFe { get; set; } }
    public class NFe { public InfNFe<List<Det>> infNFe { get; set; } }
    public class Det : ItemNota { }
}

namespace BrasaTec.Forms.NotaFiscalEntrada.XML_Entrada_02
{
    using XML_NOVO;

    /// <summary>nfeProc with one det item.</summary>
    public class RootObject { public NfeProc nfeProc { get; set; } }
    public class NfeProc { public NFe NFe { get; set; } }
    public class NFe { public InfNFe<ItemNota> infNFe { get; set; } }
}
