namespace AXFrameworkLibrary.QueryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryRelationMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryRelationMetadata : AXFrameworkLibrary.QueryService.MetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ExpansionType ExpansionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JoinDataSourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string JoinRelationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelatedFieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RelatedFieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelatedTableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RelatedTableIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TableIdField;
        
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
        public string Field {
            get {
                return this.FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldField, value) != true)) {
                    this.FieldField = value;
                    this.RaisePropertyChanged("Field");
                }
            }
        }
        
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
        public string JoinDataSource {
            get {
                return this.JoinDataSourceField;
            }
            set {
                if ((object.ReferenceEquals(this.JoinDataSourceField, value) != true)) {
                    this.JoinDataSourceField = value;
                    this.RaisePropertyChanged("JoinDataSource");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JoinRelation {
            get {
                return this.JoinRelationField;
            }
            set {
                if ((object.ReferenceEquals(this.JoinRelationField, value) != true)) {
                    this.JoinRelationField = value;
                    this.RaisePropertyChanged("JoinRelation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RelatedField {
            get {
                return this.RelatedFieldField;
            }
            set {
                if ((object.ReferenceEquals(this.RelatedFieldField, value) != true)) {
                    this.RelatedFieldField = value;
                    this.RaisePropertyChanged("RelatedField");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RelatedFieldId {
            get {
                return this.RelatedFieldIdField;
            }
            set {
                if ((this.RelatedFieldIdField.Equals(value) != true)) {
                    this.RelatedFieldIdField = value;
                    this.RaisePropertyChanged("RelatedFieldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RelatedTable {
            get {
                return this.RelatedTableField;
            }
            set {
                if ((object.ReferenceEquals(this.RelatedTableField, value) != true)) {
                    this.RelatedTableField = value;
                    this.RaisePropertyChanged("RelatedTable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RelatedTableId {
            get {
                return this.RelatedTableIdField;
            }
            set {
                if ((this.RelatedTableIdField.Equals(value) != true)) {
                    this.RelatedTableIdField = value;
                    this.RaisePropertyChanged("RelatedTableId");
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAccountStructureFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeValueDescriptionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAccountStructureDescriptionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedFieldMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionFieldMetadata : AXFrameworkLibrary.QueryService.QueryFieldMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DimensionFieldNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DimensionFieldName {
            get {
                return this.DimensionFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DimensionFieldNameField, value) != true)) {
                    this.DimensionFieldNameField = value;
                    this.RaisePropertyChanged("DimensionFieldName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionDenormalizedFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionDenormalizedFieldMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFieldMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAccountStructureFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionAccountStructureFieldMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFieldMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAttributeValueDescriptionFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionAttributeValueDescriptionFieldMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFieldMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttributeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeName {
            get {
                return this.AttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNameField, value) != true)) {
                    this.AttributeNameField = value;
                    this.RaisePropertyChanged("AttributeName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAccountStructureDescriptionFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionAccountStructureDescriptionFieldMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFieldMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAttributeFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionAttributeFieldMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFieldMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttributeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeName {
            get {
                return this.AttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNameField, value) != true)) {
                    this.AttributeNameField = value;
                    this.RaisePropertyChanged("AttributeName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryCalculatedFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryCalculatedFieldMetadata : AXFrameworkLibrary.QueryService.QueryFieldMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MethodNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MethodName {
            get {
                return this.MethodNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MethodNameField, value) != true)) {
                    this.MethodNameField = value;
                    this.RaisePropertyChanged("MethodName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryEnumSymbolFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryEnumLabelFieldMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryEnumAttributeFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryEnumAttributeFieldMetadata : AXFrameworkLibrary.QueryService.QueryFieldMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EnumFieldNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EnumFieldName {
            get {
                return this.EnumFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EnumFieldNameField, value) != true)) {
                    this.EnumFieldNameField = value;
                    this.RaisePropertyChanged("EnumFieldName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryEnumLabelFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryEnumLabelFieldMetadata : AXFrameworkLibrary.QueryService.QueryEnumAttributeFieldMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryEnumSymbolFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryEnumSymbolFieldMetadata : AXFrameworkLibrary.QueryService.QueryEnumAttributeFieldMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryArrayFieldMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryArrayFieldMetadata : AXFrameworkLibrary.QueryService.QueryDataFieldMetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrayFieldIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrayFieldIndex {
            get {
                return this.ArrayFieldIndexField;
            }
            set {
                if ((this.ArrayFieldIndexField.Equals(value) != true)) {
                    this.ArrayFieldIndexField = value;
                    this.RaisePropertyChanged("ArrayFieldIndex");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryArrayFieldRangeMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryArrayFieldRangeMetadata : AXFrameworkLibrary.QueryService.QueryDataRangeMetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrayFieldIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrayFieldIndex {
            get {
                return this.ArrayFieldIndexField;
            }
            set {
                if ((this.ArrayFieldIndexField.Equals(value) != true)) {
                    this.ArrayFieldIndexField = value;
                    this.RaisePropertyChanged("ArrayFieldIndex");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedRangeMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionRangeMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionRangeMetadata : AXFrameworkLibrary.QueryService.QueryRangeMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DimensionFieldNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DimensionFieldName {
            get {
                return this.DimensionFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DimensionFieldNameField, value) != true)) {
                    this.DimensionFieldNameField = value;
                    this.RaisePropertyChanged("DimensionFieldName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionDenormalizedRangeMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionDenormalizedRangeMetadata : AXFrameworkLibrary.QueryService.QueryDimensionRangeMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAttributeRangeMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionAttributeRangeMetadata : AXFrameworkLibrary.QueryService.QueryDimensionRangeMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttributeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeName {
            get {
                return this.AttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNameField, value) != true)) {
                    this.AttributeNameField = value;
                    this.RaisePropertyChanged("AttributeName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataFilterMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldFilterMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryFilterMetadata : AXFrameworkLibrary.QueryService.MetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataSourceNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RangeStatus StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private QueryRangeType TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSourceName {
            get {
                return this.DataSourceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSourceNameField, value) != true)) {
                    this.DataSourceNameField = value;
                    this.RaisePropertyChanged("DataSourceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RangeStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public QueryRangeType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldFilterMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataFilterMetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDataFilterMetadataBase : AXFrameworkLibrary.QueryService.QueryFilterMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldNameField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDataFilterMetadata : AXFrameworkLibrary.QueryService.QueryDataFilterMetadataBase {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryArrayFieldFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryArrayFieldFilterMetadata : AXFrameworkLibrary.QueryService.QueryDataFilterMetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrayFieldIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrayFieldIndex {
            get {
                return this.ArrayFieldIndexField;
            }
            set {
                if ((this.ArrayFieldIndexField.Equals(value) != true)) {
                    this.ArrayFieldIndexField = value;
                    this.RaisePropertyChanged("ArrayFieldIndex");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedFilterMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionFilterMetadata : AXFrameworkLibrary.QueryService.QueryFilterMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DimensionFieldNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DimensionFieldName {
            get {
                return this.DimensionFieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DimensionFieldNameField, value) != true)) {
                    this.DimensionFieldNameField = value;
                    this.RaisePropertyChanged("DimensionFieldName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionDenormalizedFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionDenormalizedFilterMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFilterMetadata {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAttributeFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDimensionAttributeFilterMetadata : AXFrameworkLibrary.QueryService.QueryDimensionFilterMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AttributeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttributeName {
            get {
                return this.AttributeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AttributeNameField, value) != true)) {
                    this.AttributeNameField = value;
                    this.RaisePropertyChanged("AttributeName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataGroupByMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldGroupByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataGroupByMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryGroupByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryGroupByMetadata : AXFrameworkLibrary.QueryService.MetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataSourceNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSourceName {
            get {
                return this.DataSourceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DataSourceNameField, value) != true)) {
                    this.DataSourceNameField = value;
                    this.RaisePropertyChanged("DataSourceName");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataGroupByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldGroupByMetadata))]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataGroupByMetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDataGroupByMetadataBase : AXFrameworkLibrary.QueryService.QueryGroupByMetadata {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FieldIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FieldNameField;
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryArrayFieldGroupByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryArrayFieldGroupByMetadata : AXFrameworkLibrary.QueryService.QueryDataGroupByMetadataBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ArrayFieldIndexField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ArrayFieldIndex {
            get {
                return this.ArrayFieldIndexField;
            }
            set {
                if ((this.ArrayFieldIndexField.Equals(value) != true)) {
                    this.ArrayFieldIndexField = value;
                    this.RaisePropertyChanged("ArrayFieldIndex");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataGroupByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metad" +
        "ata.Contracts")]
    public partial class QueryDataGroupByMetadata : AXFrameworkLibrary.QueryService.QueryDataGroupByMetadataBase {
    }
}
