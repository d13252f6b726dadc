// Document, key, call-context and fault types of the vendor-invoice service that Reference.cs
// and ParkInvoiceQuery.cs use (XmlSerializer types like the generated entities beside them).
namespace AXFrameworkLibrary.VendInvoiceInfoService {

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
  public partial class CallContext {
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string Company { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey")]
  public partial class EntityKey {
    [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
    public KeyField[] KeyData { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey")]
  public partial class KeyField {
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string Field { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string Value { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/EntityKeyPage")]
  public enum EntityKeyPageStatus {
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/EntityKeyPage")]
  public partial class EntityKeyPageStatusDetails {
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/DocumentPaging")]
  public partial class DocumentPaging {
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria")]
  public partial class QueryCriteria {
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public partial class AxdVendInvoiceAX {
    [System.Xml.Serialization.XmlElementAttribute("VendInvoiceInfoTableAX", Order=0)]
    public AxdEntity_VendInvoiceInfoTableAX[] VendInvoiceInfoTableAX { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public partial class AxdEntity_VendInvoiceInfoLineAX {
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string Description { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
    public string InventTransId { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
    public string ItemId { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
    public decimal? LineAmount { get; set; }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool LineAmountSpecified { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
    public decimal? LineDisc { get; set; }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool LineDiscSpecified { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
    public decimal? LinePercent { get; set; }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool LinePercentSpecified { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
    public decimal? PurchPrice { get; set; }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PurchPriceSpecified { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
    public string PurchUnit { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(Order=8)]
    public decimal ReceiveNow { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public partial class AxdEntity_MarkupTransTableAX {
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public AxdExtType_MarkupCategoryType MarkupCategory { get; set; }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MarkupCategorySpecified { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string MarkupCode { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public decimal Value { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public partial class AxdEntity_MarkupTransSubAX {
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public AxdExtType_MarkupCategoryType MarkupCategory { get; set; }
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MarkupCategorySpecified { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string MarkupCode { get; set; }
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public decimal Value { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public partial class AxdEntity_TableDlvAddressAX {
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
  public enum AxdExtType_MarkupCategoryType {
    Fixed = 0,
    Percent = 2,
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
  public partial class AifFault {
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public FaultMessageList[] FaultMessageListArray { get; set; }
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
    public InfologMessage[] InfologMessageList { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
  public partial class FaultMessageList {
    [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
    public FaultMessage[] FaultMessageArray { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
  public partial class FaultMessage {
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string Message { get; set; }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
  public partial class InfologMessage {
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string Message { get; set; }
  }
}
