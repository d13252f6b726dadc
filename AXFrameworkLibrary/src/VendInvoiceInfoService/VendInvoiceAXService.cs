// Service contract of the vendor-invoice document service and its request/response messages, in
// the style of the generated client in Reference.cs (XmlSerializer, AIF faults). The call context
// is a body part: Mono's WCF message formatters carry no header parts.
namespace AXFrameworkLibrary.VendInvoiceInfoService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", ConfigurationName="VendInvoiceInfoService.VendInvoiceAXService")]
    public interface VendInvoiceAXService {
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findRange", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findRangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findRangeAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeResponse findRange(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysRange", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysRangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysRangeAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeResponse findKeysRange(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/getChangedKeys", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/getChangedKeysResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/getChangedKeysAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysResponse getChangedKeys(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeys", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysResponse findKeys(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findAsOf", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findAsOfResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findAsOfAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfResponse findAsOf(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/getKeys", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/getKeysResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/getKeysAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysResponse getKeys(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readAsOf", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readAsOfResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readAsOfAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfResponse readAsOf(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/find", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindResponse find(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysAsOf", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysAsOfResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/findKeysAsOfAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfResponse findKeysAsOf(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readRange", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readRangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readRangeAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeResponse readRange(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/create", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/createResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/createAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateResponse create(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/read", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AXFrameworkLibrary.VendInvoiceInfoService.AifFault), Action="http://schemas.microsoft.com/dynamics/2008/01/services/VendInvoiceAXService/readAifFaultFault", Name="AifFault", Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Fault")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadResponse read(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRequest request);
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindRangeRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindRangeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=1)]
        public QueryCriteria QueryCriteria;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _validFrom;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=3)]
        public System.DateTime _validTo;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindRangeResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindRangeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=0)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindKeysRangeRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindKeysRangeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=1)]
        public QueryCriteria QueryCriteria;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _validFrom;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=3)]
        public System.DateTime _validTo;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindKeysRangeResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindKeysRangeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceGetChangedKeysRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceGetChangedKeysRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/DocumentPaging", Order=1)]
        public DocumentPaging DocumentPaging;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _changedDateTime;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceGetChangedKeysResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceGetChangedKeysResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/EntityKeyPage", Order=0)]
        public EntityKeyPage EntityKeyPage;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindKeysRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindKeysRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=1)]
        public QueryCriteria QueryCriteria;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindKeysResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindKeysResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindAsOfRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindAsOfRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=1)]
        public QueryCriteria QueryCriteria;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _validAsOf;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindAsOfResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindAsOfResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=0)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceGetKeysRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceGetKeysRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/DocumentPaging", Order=1)]
        public DocumentPaging DocumentPaging;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceGetKeysResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceGetKeysResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/EntityKeyPage", Order=0)]
        public EntityKeyPage EntityKeyPage;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceReadAsOfRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceReadAsOfRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _validAsOf;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceReadAsOfResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceReadAsOfResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=0)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=1)]
        public QueryCriteria QueryCriteria;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=0)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindKeysAsOfRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindKeysAsOfRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=1)]
        public QueryCriteria QueryCriteria;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _validAsOf;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceFindKeysAsOfResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceFindKeysAsOfResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceReadRangeRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceReadRangeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=2)]
        public System.DateTime _validFrom;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", Order=3)]
        public System.DateTime _validTo;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceReadRangeResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceReadRangeResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=0)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceCreateRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceCreateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=1)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceCreateResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceCreateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceReadRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceReadRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts", Order=0)]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="VendInvoiceAXServiceReadResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class VendInvoiceAXServiceReadResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX", Order=0)]
        public AxdVendInvoiceAX VendInvoiceAX;
    }
}
