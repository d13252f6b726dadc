namespace AXFrameworkLibrary.VendInvoiceInfoService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/sharedtypes")]
    public enum AxdEnum_NoYes {
        
        /// <remarks/>
        No,
        
        /// <remarks/>
        Yes,
    }
}
