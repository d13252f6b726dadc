namespace AXFrameworkLibrary.QueryService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataSourceMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public class QueryDataSourceMetadata : MetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ConcurrencyModel ConcurrencyModelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AXFrameworkLibrary.QueryService.QueryDataSourceMetadata[] DataSourcesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DynamicFieldListField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExpansionType ExpansionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FetchMode FetchModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AXFrameworkLibrary.QueryService.QueryFieldMetadata[] FieldsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FirstFastField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FirstOnlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasRelationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private JoinMode JoinModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LabelIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OrderMode OrderModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AXFrameworkLibrary.QueryService.QueryRangeMetadata[] RangesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AXFrameworkLibrary.QueryService.QueryRelationMetadata[] RelationsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SelectWithRepeatableReadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TableIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private UnionType UnionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UpdateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ConcurrencyModel ConcurrencyModel {
            get {
                return this.ConcurrencyModelField;
            }
            set {
                if ((this.ConcurrencyModelField.Equals(value) != true)) {
                    this.ConcurrencyModelField = value;
                    this.RaisePropertyChanged("ConcurrencyModel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AXFrameworkLibrary.QueryService.QueryDataSourceMetadata[] DataSources {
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
        public bool DynamicFieldList {
            get {
                return this.DynamicFieldListField;
            }
            set {
                if ((this.DynamicFieldListField.Equals(value) != true)) {
                    this.DynamicFieldListField = value;
                    this.RaisePropertyChanged("DynamicFieldList");
                }
            }
        }
        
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
        public ExpansionType ExpansionType {
            get {
                return this.ExpansionTypeField;
            }
            set {
                if ((this.ExpansionTypeField.Equals(value) != true)) {
                    this.ExpansionTypeField = value;
                    this.RaisePropertyChanged("ExpansionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FetchMode FetchMode {
            get {
                return this.FetchModeField;
            }
            set {
                if ((this.FetchModeField.Equals(value) != true)) {
                    this.FetchModeField = value;
                    this.RaisePropertyChanged("FetchMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AXFrameworkLibrary.QueryService.QueryFieldMetadata[] Fields {
            get {
                return this.FieldsField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldsField, value) != true)) {
                    this.FieldsField = value;
                    this.RaisePropertyChanged("Fields");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirstFast {
            get {
                return this.FirstFastField;
            }
            set {
                if ((this.FirstFastField.Equals(value) != true)) {
                    this.FirstFastField = value;
                    this.RaisePropertyChanged("FirstFast");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FirstOnly {
            get {
                return this.FirstOnlyField;
            }
            set {
                if ((this.FirstOnlyField.Equals(value) != true)) {
                    this.FirstOnlyField = value;
                    this.RaisePropertyChanged("FirstOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasRelations {
            get {
                return this.HasRelationsField;
            }
            set {
                if ((this.HasRelationsField.Equals(value) != true)) {
                    this.HasRelationsField = value;
                    this.RaisePropertyChanged("HasRelations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JoinMode JoinMode {
            get {
                return this.JoinModeField;
            }
            set {
                if ((this.JoinModeField.Equals(value) != true)) {
                    this.JoinModeField = value;
                    this.RaisePropertyChanged("JoinMode");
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
        public OrderMode OrderMode {
            get {
                return this.OrderModeField;
            }
            set {
                if ((this.OrderModeField.Equals(value) != true)) {
                    this.OrderModeField = value;
                    this.RaisePropertyChanged("OrderMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AXFrameworkLibrary.QueryService.QueryRangeMetadata[] Ranges {
            get {
                return this.RangesField;
            }
            set {
                if ((object.ReferenceEquals(this.RangesField, value) != true)) {
                    this.RangesField = value;
                    this.RaisePropertyChanged("Ranges");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AXFrameworkLibrary.QueryService.QueryRelationMetadata[] Relations {
            get {
                return this.RelationsField;
            }
            set {
                if ((object.ReferenceEquals(this.RelationsField, value) != true)) {
                    this.RelationsField = value;
                    this.RaisePropertyChanged("Relations");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SelectWithRepeatableRead {
            get {
                return this.SelectWithRepeatableReadField;
            }
            set {
                if ((this.SelectWithRepeatableReadField.Equals(value) != true)) {
                    this.SelectWithRepeatableReadField = value;
                    this.RaisePropertyChanged("SelectWithRepeatableRead");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Table {
            get {
                return this.TableField;
            }
            set {
                if ((object.ReferenceEquals(this.TableField, value) != true)) {
                    this.TableField = value;
                    this.RaisePropertyChanged("Table");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TableId {
            get {
                return this.TableIdField;
            }
            set {
                if ((this.TableIdField.Equals(value) != true)) {
                    this.TableIdField = value;
                    this.RaisePropertyChanged("TableId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnionType UnionType {
            get {
                return this.UnionTypeField;
            }
            set {
                if ((this.UnionTypeField.Equals(value) != true)) {
                    this.UnionTypeField = value;
                    this.RaisePropertyChanged("UnionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Update {
            get {
                return this.UpdateField;
            }
            set {
                if ((this.UpdateField.Equals(value) != true)) {
                    this.UpdateField = value;
                    this.RaisePropertyChanged("Update");
                }
            }
        }
    }
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public class QueryDataFieldMetadata : QueryDataFieldMetadataBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataFieldMetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldMetadata))]
    [System.SerializableAttribute()]
    public class QueryDataFieldMetadataBase : QueryFieldMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private SelectionField SelectionFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TableIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldId {
            get {
                return this.FieldIdField;
            }
            set {
                if ((this.FieldIdField.Equals(value) != true)) {
                    this.FieldIdField = value;
                    this.RaisePropertyChanged("FieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true)) {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SelectionField SelectionField {
            get {
                return this.SelectionFieldField;
            }
            set {
                if ((this.SelectionFieldField.Equals(value) != true)) {
                    this.SelectionFieldField = value;
                    this.RaisePropertyChanged("SelectionField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TableId {
            get {
                return this.TableIdField;
            }
            set {
                if ((this.TableIdField.Equals(value) != true)) {
                    this.TableIdField = value;
                    this.RaisePropertyChanged("TableId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName {
            get {
                return this.TableNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TableNameField, value) != true)) {
                    this.TableNameField = value;
                    this.RaisePropertyChanged("TableName");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryEnumSymbolFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAccountStructureFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryEnumLabelFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryEnumAttributeFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataFieldMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryCalculatedFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeValueDescriptionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAccountStructureDescriptionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldMetadata))]
    [System.SerializableAttribute()]
    public class QueryFieldMetadata : MetadataBase {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataRangeMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public class QueryDataRangeMetadata : QueryDataRangeMetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataRangeMetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldRangeMetadata))]
    [System.SerializableAttribute()]
    public class QueryDataRangeMetadataBase : QueryRangeMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TableIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FieldId {
            get {
                return this.FieldIdField;
            }
            set {
                if ((this.FieldIdField.Equals(value) != true)) {
                    this.FieldIdField = value;
                    this.RaisePropertyChanged("FieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true)) {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TableId {
            get {
                return this.TableIdField;
            }
            set {
                if ((this.TableIdField.Equals(value) != true)) {
                    this.TableIdField = value;
                    this.RaisePropertyChanged("TableId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName {
            get {
                return this.TableNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TableNameField, value) != true)) {
                    this.TableNameField = value;
                    this.RaisePropertyChanged("TableName");
                }
            }
        }
    }
}
