namespace AXFrameworkLibrary.QueryService {
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryRangeMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Contracts")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataRangeMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionDenormalizedRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionRangeMetadata))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class QueryRangeMetadata : MetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RangeStatus RangeStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get {
                return this.EnabledField;
            }
            set {
                if ((this.EnabledField.Equals(value) != true)) {
                    this.EnabledField = value;
                    this.RaisePropertyChanged("Enabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LabelId {
            get {
                return this.LabelIdField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelIdField, value) != true)) {
                    this.LabelIdField = value;
                    this.RaisePropertyChanged("LabelId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RangeStatus RangeStatus {
            get {
                return this.RangeStatusField;
            }
            set {
                if ((this.RangeStatusField.Equals(value) != true)) {
                    this.RangeStatusField = value;
                    this.RaisePropertyChanged("RangeStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
    }
}
namespace AXFrameworkLibrary {
    public class BlanketOrderQuery : AXFrameworkLibrary.Query
    {
        private AXFrameworkLibrary.BlanketOrderFilter boFilter;
        public void SetBoFilter(AXFrameworkLibrary.BlanketOrderFilter _boFilter)
        {
            boFilter = _boFilter;
        }
        internal override AXFrameworkLibrary.Response Execute(AXFrameworkLibrary.QueryService.QueryServiceClient _client)
        {
            AXFrameworkLibrary.BlanketOrderResponse response = new AXFrameworkLibrary.BlanketOrderResponse();
            response.blanketOrderList = new System.Collections.Generic.List<AXFrameworkLibrary.BlanketOrder>();
            try
            {
                AXFrameworkLibrary.QueryService.QueryServiceClient client = _client;
                System.Data.DataSet ds;
                AXFrameworkLibrary.QueryService.Paging paging = (this.GetMaxReturned() != 0) ? new AXFrameworkLibrary.QueryService.TopLevelValueBasedPaging() { RecordLimit = this.GetMaxReturned(), LimitTopLevelDataSourcesOnly = true } : null;
                AXFrameworkLibrary.QueryService.QueryMetadata queryMetaData = new AXFrameworkLibrary.QueryService.QueryMetadata();
                queryMetaData.QueryType = AXFrameworkLibrary.QueryService.QueryType.Join;
                queryMetaData.AllowCrossCompany = true;
                //datasources
                AXFrameworkLibrary.QueryService.QueryDataSourceMetadata boDS = createInitializedDS("BOrders", "PurchAgreementHeader", false, false, AXFrameworkLibrary.QueryService.FetchMode.OneToOne, AXFrameworkLibrary.QueryService.JoinMode.InnerJoin, true, true);
                AXFrameworkLibrary.QueryService.QueryDataSourceMetadata vendorDS = createInitializedDS("VendorNameDS", "DirPartyTable", false, false, AXFrameworkLibrary.QueryService.FetchMode.OneToOne, AXFrameworkLibrary.QueryService.JoinMode.InnerJoin, true, true);
                AXFrameworkLibrary.QueryService.QueryDataSourceMetadata link = createInitializedDS("VendorRelation", "VendTable", false, false, AXFrameworkLibrary.QueryService.FetchMode.OneToOne, AXFrameworkLibrary.QueryService.JoinMode.InnerJoin, true, true);

                queryMetaData.DataSources = new AXFrameworkLibrary.QueryService.QueryDataSourceMetadata[1];
                queryMetaData.DataSources[0] = boDS;
                queryMetaData.DataSources[0].DataSources = new AXFrameworkLibrary.QueryService.QueryDataSourceMetadata[1];
                queryMetaData.DataSources[0].DataSources[0] = link;
                queryMetaData.DataSources[0].DataSources[0].DataSources = new AXFrameworkLibrary.QueryService.QueryDataSourceMetadata[1];
                queryMetaData.DataSources[0].DataSources[0].DataSources[0] = vendorDS;

                boDS.Fields = new AXFrameworkLibrary.QueryService.QueryFieldMetadata[3];
                link.Fields = new AXFrameworkLibrary.QueryService.QueryFieldMetadata[2];
                vendorDS.Fields = new AXFrameworkLibrary.QueryService.QueryFieldMetadata[2];

                //create minimal selection fields
                boDS = addField(boDS, "PurchNumberSequence", 0, AXFrameworkLibrary.QueryService.SelectionField.Database);
                boDS = addField(boDS, "VendAccount", 1, AXFrameworkLibrary.QueryService.SelectionField.Database);
                boDS = addField(boDS, "Currency", 2, AXFrameworkLibrary.QueryService.SelectionField.Database);

                link = addField(link, "AccountNum", 0, AXFrameworkLibrary.QueryService.SelectionField.Database);
                link = addField(link, "Party", 1, AXFrameworkLibrary.QueryService.SelectionField.Database);

                vendorDS = addField(vendorDS, "Name", 0, AXFrameworkLibrary.QueryService.SelectionField.Database);
                vendorDS = addField(vendorDS, "RecId", 1, AXFrameworkLibrary.QueryService.SelectionField.Database);

                if (boFilter != null)
                {
                    boDS.Ranges = new AXFrameworkLibrary.QueryService.QueryRangeMetadata[2];
                    vendorDS.Ranges = new AXFrameworkLibrary.QueryService.QueryRangeMetadata[1];

                    if (boFilter.GetCompanyCode() != string.Empty)
                    {
                        //add company range
                        queryMetaData.CompanyRanges = new string[1];
                        queryMetaData.CompanyRanges[0] = boFilter.GetCompanyCode();
                    }

                    boDS = addRange(boDS, 0, "PurchAgreementHeader", "PurchNumberSequence", this.NameFilterRead(boFilter.GetRefNumFilter()), true);
                    boDS = addRange(boDS, 1, "PurchAgreementHeader", "createdDateTime", this.DateRangeFilterRead(boFilter.GetDateRangeFilter()), true);
                    vendorDS = addRange(vendorDS, 0, "DirPartyTable", "Name", this.NameFilterRead(boFilter.GetVendorFilter()), true);
                }
                ds = client.ExecuteQuery(queryMetaData, ref paging);
                AXFrameworkLibrary.BlanketOrder blanketOrder;
                int boDSIndex = ds.Tables.IndexOf(boDS.Name);
                if (boDSIndex < 0) boDSIndex = ds.Tables.IndexOf(boDS.Name + "." + boDS.Table);
                int vendorDSIndex = ds.Tables.IndexOf(vendorDS.Name);
                if (vendorDSIndex < 0) vendorDSIndex = ds.Tables.IndexOf(vendorDS.Name + "." + vendorDS.Table);
                int linkIndex = ds.Tables.IndexOf(link.Name);
                if (linkIndex < 0) linkIndex = ds.Tables.IndexOf(link.Name + "." + link.Table);
                foreach (System.Data.DataRow dr in ds.Tables[boDSIndex].Rows)
                {
                    blanketOrder = new BlanketOrder()
                    {
                        //direct relations
                        boNumber = string.Format("{0}", dr[0]),
                        vendorCode = string.Format("{0}", dr[1])
                    };
                    //linked relations

                    foreach (System.Data.DataRow innerDr in ds.Tables[linkIndex].Rows)
                    {
                        if (blanketOrder.vendorCode.Equals(innerDr[0].ToString()))
                        {
                            foreach (System.Data.DataRow vendRow in ds.Tables[vendorDSIndex].Rows)
                            {
                                if (vendRow[1].ToString().Equals(innerDr[1].ToString()))
                                {
                                    blanketOrder.vendorName = vendRow[0].ToString();
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    response.blanketOrderList.Add(blanketOrder);
                }
                response.StatusCode = AXFrameworkLibrary.Response.StatusCodeEnum.Success;
            }
            catch (System.Exception e)
            {
                response.StatusCode = AXFrameworkLibrary.Response.StatusCodeEnum.Error;
                response.statusMessage = e.Message.ToString();
            }
            return response;
        }
    }
}
namespace AXFrameworkLibrary.QueryService {
    [System.Runtime.Serialization.DataContractAttribute(Name="Paging", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TopLevelValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValueBasedPagingBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PositionBasedPaging))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class Paging : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Gets or sets structure that contains extra data.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        /// <summary>
        /// PropertyChanged event that is raised when a property of this object is changed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event for the supplied propertyName.  Only raises the event
        /// when there are subscribed event handlers.
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed.</param>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace AXFrameworkLibrary.QueryService {
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Contracts")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class QueryMetadata : MetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowCheckField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowCrossCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] CompanyRangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryDataSourceMetadata[] DataSourcesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnableOnlyModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryFilterMetadata[] FiltersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryGroupByMetadata[] GroupByFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryHavingFilterMetadata[] HavingFiltersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool JoinPolymorphicTablesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Literals LiteralsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ModifiedTimeStampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryOrderByMetadata[] OrderByFieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginalAotQueryNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryType QueryTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnFlatDataSetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnOnlyVisibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SearchableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private TimeZonePreference TimeZonePreferenceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleLabelIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UserUpdateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ValidTimeStateAsOfDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValidTimeStateQueryType ValidTimeStateQueryTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ValidTimeStateValidFromDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ValidTimeStateValidToDateTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowCheck {
            get {
                return this.AllowCheckField;
            }
            set {
                if ((this.AllowCheckField.Equals(value) != true)) {
                    this.AllowCheckField = value;
                    this.RaisePropertyChanged("AllowCheck");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowCrossCompany {
            get {
                return this.AllowCrossCompanyField;
            }
            set {
                if ((this.AllowCrossCompanyField.Equals(value) != true)) {
                    this.AllowCrossCompanyField = value;
                    this.RaisePropertyChanged("AllowCrossCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] CompanyRanges {
            get {
                return this.CompanyRangesField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyRangesField, value) != true)) {
                    this.CompanyRangesField = value;
                    this.RaisePropertyChanged("CompanyRanges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryDataSourceMetadata[] DataSources {
            get {
                return this.DataSourcesField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSourcesField, value) != true)) {
                    this.DataSourcesField = value;
                    this.RaisePropertyChanged("DataSources");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableOnlyModified {
            get {
                return this.EnableOnlyModifiedField;
            }
            set {
                if ((this.EnableOnlyModifiedField.Equals(value) != true)) {
                    this.EnableOnlyModifiedField = value;
                    this.RaisePropertyChanged("EnableOnlyModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryFilterMetadata[] Filters {
            get {
                return this.FiltersField;
            }
            set {
                if ((object.ReferenceEquals(this.FiltersField, value) != true)) {
                    this.FiltersField = value;
                    this.RaisePropertyChanged("Filters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryGroupByMetadata[] GroupByFields {
            get {
                return this.GroupByFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupByFieldsField, value) != true)) {
                    this.GroupByFieldsField = value;
                    this.RaisePropertyChanged("GroupByFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryHavingFilterMetadata[] HavingFilters {
            get {
                return this.HavingFiltersField;
            }
            set {
                if ((object.ReferenceEquals(this.HavingFiltersField, value) != true)) {
                    this.HavingFiltersField = value;
                    this.RaisePropertyChanged("HavingFilters");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool JoinPolymorphicTables {
            get {
                return this.JoinPolymorphicTablesField;
            }
            set {
                if ((this.JoinPolymorphicTablesField.Equals(value) != true)) {
                    this.JoinPolymorphicTablesField = value;
                    this.RaisePropertyChanged("JoinPolymorphicTables");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Literals Literals {
            get {
                return this.LiteralsField;
            }
            set {
                if ((this.LiteralsField.Equals(value) != true)) {
                    this.LiteralsField = value;
                    this.RaisePropertyChanged("Literals");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ModifiedTimeStamp {
            get {
                return this.ModifiedTimeStampField;
            }
            set {
                if ((this.ModifiedTimeStampField.Equals(value) != true)) {
                    this.ModifiedTimeStampField = value;
                    this.RaisePropertyChanged("ModifiedTimeStamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryOrderByMetadata[] OrderByFields {
            get {
                return this.OrderByFieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderByFieldsField, value) != true)) {
                    this.OrderByFieldsField = value;
                    this.RaisePropertyChanged("OrderByFields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalAotQueryName {
            get {
                return this.OriginalAotQueryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginalAotQueryNameField, value) != true)) {
                    this.OriginalAotQueryNameField = value;
                    this.RaisePropertyChanged("OriginalAotQueryName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryType QueryType {
            get {
                return this.QueryTypeField;
            }
            set {
                if ((this.QueryTypeField.Equals(value) != true)) {
                    this.QueryTypeField = value;
                    this.RaisePropertyChanged("QueryType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReturnFlatDataSet {
            get {
                return this.ReturnFlatDataSetField;
            }
            set {
                if ((this.ReturnFlatDataSetField.Equals(value) != true)) {
                    this.ReturnFlatDataSetField = value;
                    this.RaisePropertyChanged("ReturnFlatDataSet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReturnOnlyVisible {
            get {
                return this.ReturnOnlyVisibleField;
            }
            set {
                if ((this.ReturnOnlyVisibleField.Equals(value) != true)) {
                    this.ReturnOnlyVisibleField = value;
                    this.RaisePropertyChanged("ReturnOnlyVisible");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Searchable {
            get {
                return this.SearchableField;
            }
            set {
                if ((this.SearchableField.Equals(value) != true)) {
                    this.SearchableField = value;
                    this.RaisePropertyChanged("Searchable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TimeZonePreference TimeZonePreference {
            get {
                return this.TimeZonePreferenceField;
            }
            set {
                if ((this.TimeZonePreferenceField.Equals(value) != true)) {
                    this.TimeZonePreferenceField = value;
                    this.RaisePropertyChanged("TimeZonePreference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TitleLabelId {
            get {
                return this.TitleLabelIdField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleLabelIdField, value) != true)) {
                    this.TitleLabelIdField = value;
                    this.RaisePropertyChanged("TitleLabelId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UserUpdate {
            get {
                return this.UserUpdateField;
            }
            set {
                if ((this.UserUpdateField.Equals(value) != true)) {
                    this.UserUpdateField = value;
                    this.RaisePropertyChanged("UserUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ValidTimeStateAsOfDateTime {
            get {
                return this.ValidTimeStateAsOfDateTimeField;
            }
            set {
                if ((this.ValidTimeStateAsOfDateTimeField.Equals(value) != true)) {
                    this.ValidTimeStateAsOfDateTimeField = value;
                    this.RaisePropertyChanged("ValidTimeStateAsOfDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ValidTimeStateQueryType ValidTimeStateQueryType {
            get {
                return this.ValidTimeStateQueryTypeField;
            }
            set {
                if ((this.ValidTimeStateQueryTypeField.Equals(value) != true)) {
                    this.ValidTimeStateQueryTypeField = value;
                    this.RaisePropertyChanged("ValidTimeStateQueryType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ValidTimeStateValidFromDateTime {
            get {
                return this.ValidTimeStateValidFromDateTimeField;
            }
            set {
                if ((this.ValidTimeStateValidFromDateTimeField.Equals(value) != true)) {
                    this.ValidTimeStateValidFromDateTimeField = value;
                    this.RaisePropertyChanged("ValidTimeStateValidFromDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ValidTimeStateValidToDateTime {
            get {
                return this.ValidTimeStateValidToDateTimeField;
            }
            set {
                if ((this.ValidTimeStateValidToDateTimeField.Equals(value) != true)) {
                    this.ValidTimeStateValidToDateTimeField = value;
                    this.RaisePropertyChanged("ValidTimeStateValidToDateTime");
                }
            }
        }
    }
}
namespace AXFrameworkLibrary.QueryService {
    [System.Runtime.Serialization.DataContractAttribute(Name="TopLevelValueBasedPaging", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class TopLevelValueBasedPaging : AXFrameworkLibrary.QueryService.ValueBasedPaging {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LimitTopLevelDataSourcesOnlyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LimitTopLevelDataSourcesOnly {
            get {
                return this.LimitTopLevelDataSourcesOnlyField;
            }
            set {
                if ((this.LimitTopLevelDataSourcesOnlyField.Equals(value) != true)) {
                    this.LimitTopLevelDataSourcesOnlyField = value;
                    this.RaisePropertyChanged("LimitTopLevelDataSourcesOnly");
                }
            }
        }
    }
}
namespace AXFrameworkLibrary.QueryService {
    [System.Runtime.Serialization.DataContractAttribute(Name="ValueBasedPaging", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.TopLevelValueBasedPaging))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ValueBasedPaging : AXFrameworkLibrary.QueryService.ValueBasedPagingBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long RecordLimitField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RecordLimit {
            get {
                return this.RecordLimitField;
            }
            set {
                if ((this.RecordLimitField.Equals(value) != true)) {
                    this.RecordLimitField = value;
                    this.RaisePropertyChanged("RecordLimit");
                }
            }
        }
    }
}
