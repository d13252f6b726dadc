namespace AXFrameworkLibrary.VendInvoiceInfoService {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  public class VendInvoiceAXServiceClient : System.ServiceModel.ClientBase<AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService>, VendInvoiceAXService {
    public VendInvoiceAXServiceClient() {
    }
    public VendInvoiceAXServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) {
    }
    public VendInvoiceAXServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {
    }
    public VendInvoiceAXServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {
    }
    public VendInvoiceAXServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) {
    }
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeResponse VendInvoiceAXService.findRange(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeRequest request) {
      return base.Channel.findRange(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX findRange(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.QueryCriteria QueryCriteria, System.DateTime _validFrom, System.DateTime _validTo) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeRequest();
      inValue.CallContext = CallContext;
      inValue.QueryCriteria = QueryCriteria;
      inValue._validFrom = _validFrom;
      inValue._validTo = _validTo;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRangeResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).findRange(inValue);
      return retVal.VendInvoiceAX;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeResponse VendInvoiceAXService.findKeysRange(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeRequest request) {
      return base.Channel.findKeysRange(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] findKeysRange(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.QueryCriteria QueryCriteria, System.DateTime _validFrom, System.DateTime _validTo) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeRequest();
      inValue.CallContext = CallContext;
      inValue.QueryCriteria = QueryCriteria;
      inValue._validFrom = _validFrom;
      inValue._validTo = _validTo;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRangeResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).findKeysRange(inValue);
      return retVal.EntityKeyList;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysResponse VendInvoiceAXService.getChangedKeys(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysRequest request) {
      return base.Channel.getChangedKeys(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.EntityKeyPage getChangedKeys(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.DocumentPaging DocumentPaging, System.DateTime _changedDateTime) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysRequest();
      inValue.CallContext = CallContext;
      inValue.DocumentPaging = DocumentPaging;
      inValue._changedDateTime = _changedDateTime;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetChangedKeysResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).getChangedKeys(inValue);
      return retVal.EntityKeyPage;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysResponse VendInvoiceAXService.findKeys(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRequest request) {
      return base.Channel.findKeys(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] findKeys(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.QueryCriteria QueryCriteria) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysRequest();
      inValue.CallContext = CallContext;
      inValue.QueryCriteria = QueryCriteria;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).findKeys(inValue);
      return retVal.EntityKeyList;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfResponse VendInvoiceAXService.findAsOf(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfRequest request) {
      return base.Channel.findAsOf(request);
    }
    
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX findAsOf(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.QueryCriteria QueryCriteria, System.DateTime _validAsOf) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfRequest();
      inValue.CallContext = CallContext;
      inValue.QueryCriteria = QueryCriteria;
      inValue._validAsOf = _validAsOf;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindAsOfResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).findAsOf(inValue);
      return retVal.VendInvoiceAX;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysResponse VendInvoiceAXService.getKeys(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysRequest request) {
      return base.Channel.getKeys(request);
    }
    
    public AXFrameworkLibrary.VendInvoiceInfoService.EntityKeyPage getKeys(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.DocumentPaging DocumentPaging) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysRequest();
      inValue.CallContext = CallContext;
      inValue.DocumentPaging = DocumentPaging;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceGetKeysResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).getKeys(inValue);
      return retVal.EntityKeyPage;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfResponse VendInvoiceAXService.readAsOf(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfRequest request) {
      return base.Channel.readAsOf(request);
    }
    
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX readAsOf(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] EntityKeyList, System.DateTime _validAsOf) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfRequest();
      inValue.CallContext = CallContext;
      inValue.EntityKeyList = EntityKeyList;
      inValue._validAsOf = _validAsOf;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadAsOfResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).readAsOf(inValue);
      return retVal.VendInvoiceAX;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindResponse VendInvoiceAXService.find(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRequest request) {
      return base.Channel.find(request);
    }
    
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX find(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.QueryCriteria QueryCriteria) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindRequest();
      inValue.CallContext = CallContext;
      inValue.QueryCriteria = QueryCriteria;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).find(inValue);
      return retVal.VendInvoiceAX;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfResponse VendInvoiceAXService.findKeysAsOf(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfRequest request) {
      return base.Channel.findKeysAsOf(request);
    }
    
    public AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] findKeysAsOf(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.QueryCriteria QueryCriteria, System.DateTime _validAsOf) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfRequest();
      inValue.CallContext = CallContext;
      inValue.QueryCriteria = QueryCriteria;
      inValue._validAsOf = _validAsOf;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceFindKeysAsOfResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).findKeysAsOf(inValue);
      return retVal.EntityKeyList;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeResponse VendInvoiceAXService.readRange(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeRequest request) {
      return base.Channel.readRange(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX readRange(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] EntityKeyList, System.DateTime _validFrom, System.DateTime _validTo) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeRequest();
      inValue.CallContext = CallContext;
      inValue.EntityKeyList = EntityKeyList;
      inValue._validFrom = _validFrom;
      inValue._validTo = _validTo;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRangeResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).readRange(inValue);
      return retVal.VendInvoiceAX;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateResponse VendInvoiceAXService.create(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateRequest request) {
      return base.Channel.create(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] create(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX VendInvoiceAX) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateRequest();
      inValue.CallContext = CallContext;
      inValue.VendInvoiceAX = VendInvoiceAX;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceCreateResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).create(inValue);
      return retVal.EntityKeyList;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadResponse VendInvoiceAXService.read(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRequest request) {
      return base.Channel.read(request);
    }
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdVendInvoiceAX read(AXFrameworkLibrary.VendInvoiceInfoService.CallContext CallContext, AXFrameworkLibrary.VendInvoiceInfoService.EntityKey[] EntityKeyList) {
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRequest inValue = new AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadRequest();
      inValue.CallContext = CallContext;
      inValue.EntityKeyList = EntityKeyList;
      AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXServiceReadResponse retVal = ((AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService)(this)).read(inValue);
      return retVal.VendInvoiceAX;
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public class AxdEntity_VendInvoiceInfoTableAX : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string _DocumentHashField;
    
    private System.Nullable<decimal> cashDiscField;
    
    private bool cashDiscFieldSpecified;
    
    private System.Nullable<System.DateTime> cashDiscDateField;
    
    private bool cashDiscDateFieldSpecified;
    
    private string currencyCodeField;
    
    private string deliveryNameField;
    
    private string descriptionField;
    
    private System.Nullable<System.DateTime> documentDateField;
    
    private bool documentDateFieldSpecified;
    
    private System.Nullable<decimal> endDiscField;
    
    private bool endDiscFieldSpecified;
    
    private System.Nullable<System.DateTime> fixedDueDateField;
    
    private bool fixedDueDateFieldSpecified;
    
    private string invoiceAccountField;
    
    private string numField;
    
    private string orderAccountField;
    
    private string paymentField;
    
    private string paymIdField;
    
    private string paymModeField;
    
    private string paymSpecField;
    
    private string purchIdField;
    
    private string purchNameField;
    
    private string tableRefIdField;
    
    private System.Nullable<System.DateTime> transDateField;
    
    private bool transDateFieldSpecified;
    
    private string vATNumField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_TableDlvAddressAX[] tableDlvAddressAXField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_VendInvoiceInfoSubTableAX[] vendInvoiceInfoSubTableAXField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_MarkupTransTableAX[] markupTransTableAXField;
    
    private string classField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEnum_AxdEntityAction actionField;
    
    private bool actionFieldSpecified;
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    public AxdEntity_VendInvoiceInfoTableAX() {
      this.classField = "entity";
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string _DocumentHash {
      get {
        return this._DocumentHashField;
      }
      set {
        this._DocumentHashField = value;
        this.RaisePropertyChanged("_DocumentHash");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
    public System.Nullable<decimal> CashDisc {
      get {
        return this.cashDiscField;
      }
      set {
        this.cashDiscField = value;
        this.RaisePropertyChanged("CashDisc");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CashDiscSpecified {
      get {
        return this.cashDiscFieldSpecified;
      }
      set {
        this.cashDiscFieldSpecified = value;
        this.RaisePropertyChanged("CashDiscSpecified");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=2)]
    public System.Nullable<System.DateTime> CashDiscDate {
      get {
        return this.cashDiscDateField;
      }
      set {
        this.cashDiscDateField = value;
        this.RaisePropertyChanged("CashDiscDate");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CashDiscDateSpecified {
      get {
        return this.cashDiscDateFieldSpecified;
      }
      set {
        this.cashDiscDateFieldSpecified = value;
        this.RaisePropertyChanged("CashDiscDateSpecified");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string CurrencyCode {
      get {
        return this.currencyCodeField;
      }
      set {
        this.currencyCodeField = value;
        this.RaisePropertyChanged("CurrencyCode");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
    public string DeliveryName {
      get {
        return this.deliveryNameField;
      }
      set {
        this.deliveryNameField = value;
        this.RaisePropertyChanged("DeliveryName");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
    public string Description {
      get {
        return this.descriptionField;
      }
      set {
        this.descriptionField = value;
        this.RaisePropertyChanged("Description");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=6)]
    public System.Nullable<System.DateTime> DocumentDate {
      get {
        return this.documentDateField;
      }
      set {
        this.documentDateField = value;
        this.RaisePropertyChanged("DocumentDate");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DocumentDateSpecified {
      get {
        return this.documentDateFieldSpecified;
      }
      set {
        this.documentDateFieldSpecified = value;
        this.RaisePropertyChanged("DocumentDateSpecified");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
    public System.Nullable<decimal> EndDisc {
      get {
        return this.endDiscField;
      }
      set {
        this.endDiscField = value;
        this.RaisePropertyChanged("EndDisc");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EndDiscSpecified {
      get {
        return this.endDiscFieldSpecified;
      }
      set {
        this.endDiscFieldSpecified = value;
        this.RaisePropertyChanged("EndDiscSpecified");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=8)]
    public System.Nullable<System.DateTime> FixedDueDate {
      get {
        return this.fixedDueDateField;
      }
      set {
        this.fixedDueDateField = value;
        this.RaisePropertyChanged("FixedDueDate");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool FixedDueDateSpecified {
      get {
        return this.fixedDueDateFieldSpecified;
      }
      set {
        this.fixedDueDateFieldSpecified = value;
        this.RaisePropertyChanged("FixedDueDateSpecified");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=9)]
    public string InvoiceAccount {
      get {
        return this.invoiceAccountField;
      }
      set {
        this.invoiceAccountField = value;
        this.RaisePropertyChanged("InvoiceAccount");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=10)]
    public string Num {
      get {
        return this.numField;
      }
      set {
        this.numField = value;
        this.RaisePropertyChanged("Num");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
    public string OrderAccount {
      get {
        return this.orderAccountField;
      }
      set {
        this.orderAccountField = value;
        this.RaisePropertyChanged("OrderAccount");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
    public string Payment {
      get {
        return this.paymentField;
      }
      set {
        this.paymentField = value;
        this.RaisePropertyChanged("Payment");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
    public string PaymId {
      get {
        return this.paymIdField;
      }
      set {
        this.paymIdField = value;
        this.RaisePropertyChanged("PaymId");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
    public string PaymMode {
      get {
        return this.paymModeField;
      }
      set {
        this.paymModeField = value;
        this.RaisePropertyChanged("PaymMode");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
    public string PaymSpec {
      get {
        return this.paymSpecField;
      }
      set {
        this.paymSpecField = value;
        this.RaisePropertyChanged("PaymSpec");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
    public string PurchId {
      get {
        return this.purchIdField;
      }
      set {
        this.purchIdField = value;
        this.RaisePropertyChanged("PurchId");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
    public string PurchName {
      get {
        return this.purchNameField;
      }
      set {
        this.purchNameField = value;
        this.RaisePropertyChanged("PurchName");
      }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
    public string TableRefId {
      get {
        return this.tableRefIdField;
      }
      set {
        this.tableRefIdField = value;
        this.RaisePropertyChanged("TableRefId");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=19)]
    public System.Nullable<System.DateTime> TransDate {
      get {
        return this.transDateField;
      }
      set {
        this.transDateField = value;
        this.RaisePropertyChanged("TransDate");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TransDateSpecified {
      get {
        return this.transDateFieldSpecified;
      }
      set {
        this.transDateFieldSpecified = value;
        this.RaisePropertyChanged("TransDateSpecified");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
    public string VATNum {
      get {
        return this.vATNumField;
      }
      set {
        this.vATNumField = value;
        this.RaisePropertyChanged("VATNum");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("TableDlvAddressAX", Order=21)]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_TableDlvAddressAX[] TableDlvAddressAX {
      get {
        return this.tableDlvAddressAXField;
      }
      set {
        this.tableDlvAddressAXField = value;
        this.RaisePropertyChanged("TableDlvAddressAX");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("VendInvoiceInfoSubTableAX", Order=22)]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_VendInvoiceInfoSubTableAX[] VendInvoiceInfoSubTableAX {
      get {
        return this.vendInvoiceInfoSubTableAXField;
      }
      set {
        this.vendInvoiceInfoSubTableAXField = value;
        this.RaisePropertyChanged("VendInvoiceInfoSubTableAX");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("MarkupTransTableAX", Order=23)]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_MarkupTransTableAX[] MarkupTransTableAX {
      get {
        return this.markupTransTableAXField;
      }
      set {
        this.markupTransTableAXField = value;
        this.RaisePropertyChanged("MarkupTransTableAX");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string @class {
      get {
        return this.classField;
      }
      set {
        this.classField = value;
        this.RaisePropertyChanged("class");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEnum_AxdEntityAction action {
      get {
        return this.actionField;
      }
      set {
        this.actionField = value;
        this.RaisePropertyChanged("action");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool actionSpecified {
      get {
        return this.actionFieldSpecified;
      }
      set {
        this.actionFieldSpecified = value;
        this.RaisePropertyChanged("actionSpecified");
      }
    }

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
  [System.SerializableAttribute()]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/VendInvoiceAX")]
  public class AxdEntity_VendInvoiceInfoSubTableAX : object, System.ComponentModel.INotifyPropertyChanged {
    
    private string origPurchIdField;
    
    private string tableRefIdField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_VendInvoiceInfoLineAX[] vendInvoiceInfoLineAXField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_MarkupTransSubAX[] markupTransSubAXField;
    
    private string classField;
    
    private AXFrameworkLibrary.VendInvoiceInfoService.AxdEnum_AxdEntityAction actionField;
    
    private bool actionFieldSpecified;
    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    public AxdEntity_VendInvoiceInfoSubTableAX() {
      this.classField = "entity";
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
    public string OrigPurchId {
      get {
        return this.origPurchIdField;
      }
      set {
        this.origPurchIdField = value;
        this.RaisePropertyChanged("OrigPurchId");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
    public string TableRefId {
      get {
        return this.tableRefIdField;
      }
      set {
        this.tableRefIdField = value;
        this.RaisePropertyChanged("TableRefId");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("VendInvoiceInfoLineAX", Order=2)]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_VendInvoiceInfoLineAX[] VendInvoiceInfoLineAX {
      get {
        return this.vendInvoiceInfoLineAXField;
      }
      set {
        this.vendInvoiceInfoLineAXField = value;
        this.RaisePropertyChanged("VendInvoiceInfoLineAX");
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("MarkupTransSubAX", Order=3)]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEntity_MarkupTransSubAX[] MarkupTransSubAX {
      get {
        return this.markupTransSubAXField;
      }
      set {
        this.markupTransSubAXField = value;
        this.RaisePropertyChanged("MarkupTransSubAX");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string @class {
      get {
        return this.classField;
      }
      set {
        this.classField = value;
        this.RaisePropertyChanged("class");
      }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public AXFrameworkLibrary.VendInvoiceInfoService.AxdEnum_AxdEntityAction action {
      get {
        return this.actionField;
      }
      set {
        this.actionField = value;
        this.RaisePropertyChanged("action");
      }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool actionSpecified {
      get {
        return this.actionFieldSpecified;
      }
      set {
        this.actionFieldSpecified = value;
        this.RaisePropertyChanged("actionSpecified");
      }
    }

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
  }
}
