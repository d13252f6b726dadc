namespace AXFrameworkLibrary.QueryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SortOrder))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryOrderByMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGroupByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionDenormalizedFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValidTimeStateQueryType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="XppList", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExternalContext))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Paging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PositionBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ValueBasedPagingBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdvancedValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataSourceRecordLimit[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(DataSourceRecordLimit))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TopLevelValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataSourceMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataSourceMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryFieldMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionDenormalizedFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAccountStructureFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeValueDescriptionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryCalculatedFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryEnumLabelFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryEnumAttributeFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryEnumSymbolFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAccountStructureDescriptionFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataFieldMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeFieldMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRangeMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataRangeMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionDenormalizedRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeRangeMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRelationMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRelationMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryFilterMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataFilterMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldGroupByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataGroupByMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataGroupByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryHavingFilterMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataHavingFilterMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NoYes))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionDenormalizedHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryGroupByMetadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionDenormalizedOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDataOrderByMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryDimensionAttributeOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(KanbanOverviewQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SRSQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(KanbanOverviewJobsQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LeanKanbanJobStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LeanKanbanJobType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SrsReportProviderQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SysWorkflowModelWorkflowQueryArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryArrayFieldHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Types))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(object[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ConcurrencyModel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ExpansionType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FetchMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SelectionField))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(JoinMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(OrderMode))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RangeStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UnionType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(QueryRangeType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AggregateFunction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Literals))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(TimeZonePreference))]
    public class XppList : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerialized()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Types ValueTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object[] ValuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private object workaroundField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Types ValueType {
            get {
                return this.ValueTypeField;
            }
            set {
                if ((this.ValueTypeField.Equals(value) != true)) {
                    this.ValueTypeField = value;
                    this.RaisePropertyChanged("ValueType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object[] Values {
            get {
                return this.ValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object workaround {
            get {
                return this.workaroundField;
            }
            set {
                if ((object.ReferenceEquals(this.workaroundField, value) != true)) {
                    this.workaroundField = value;
                    this.RaisePropertyChanged("workaround");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
