// Data contracts of the query service that the generated files beside this one name (base class,
// order-by and having-filter kinds, paging kinds, enums); members only where the code uses them.
namespace AXFrameworkLibrary.QueryService {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class MetadataBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryOrderByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataOrderByMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeOrderByMetadata))]
    [System.SerializableAttribute()]
    public partial class QueryOrderByMetadata : AXFrameworkLibrary.QueryService.MetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataOrderByMetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldOrderByMetadata))]
    [System.SerializableAttribute()]
    public partial class QueryDataOrderByMetadataBase : AXFrameworkLibrary.QueryService.QueryOrderByMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataOrderByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryDataOrderByMetadata : AXFrameworkLibrary.QueryService.QueryDataOrderByMetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryArrayFieldOrderByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryArrayFieldOrderByMetadata : AXFrameworkLibrary.QueryService.QueryDataOrderByMetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionOrderByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedOrderByMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeOrderByMetadata))]
    [System.SerializableAttribute()]
    public partial class QueryDimensionOrderByMetadata : AXFrameworkLibrary.QueryService.QueryOrderByMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionDenormalizedOrderByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryDimensionDenormalizedOrderByMetadata : AXFrameworkLibrary.QueryService.QueryDimensionOrderByMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAttributeOrderByMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryDimensionAttributeOrderByMetadata : AXFrameworkLibrary.QueryService.QueryDimensionOrderByMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryHavingFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataHavingFilterMetadataBase))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeHavingFilterMetadata))]
    [System.SerializableAttribute()]
    public partial class QueryHavingFilterMetadata : AXFrameworkLibrary.QueryService.MetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataHavingFilterMetadataBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDataHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryArrayFieldHavingFilterMetadata))]
    [System.SerializableAttribute()]
    public partial class QueryDataHavingFilterMetadataBase : AXFrameworkLibrary.QueryService.QueryHavingFilterMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDataHavingFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryDataHavingFilterMetadata : AXFrameworkLibrary.QueryService.QueryDataHavingFilterMetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryArrayFieldHavingFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryArrayFieldHavingFilterMetadata : AXFrameworkLibrary.QueryService.QueryDataHavingFilterMetadataBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionHavingFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionDenormalizedHavingFilterMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.QueryDimensionAttributeHavingFilterMetadata))]
    [System.SerializableAttribute()]
    public partial class QueryDimensionHavingFilterMetadata : AXFrameworkLibrary.QueryService.QueryHavingFilterMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionDenormalizedHavingFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryDimensionDenormalizedHavingFilterMetadata : AXFrameworkLibrary.QueryService.QueryDimensionHavingFilterMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryDimensionAttributeHavingFilterMetadata", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Metadata.Con" +
        "tracts")]
    [System.SerializableAttribute()]
    public partial class QueryDimensionAttributeHavingFilterMetadata : AXFrameworkLibrary.QueryService.QueryDimensionHavingFilterMetadata {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PositionBasedPaging", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    public partial class PositionBasedPaging : AXFrameworkLibrary.QueryService.Paging {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValueBasedPagingBase", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.ValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.TopLevelValueBasedPaging))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.AdvancedValueBasedPaging))]
    [System.SerializableAttribute()]
    public partial class ValueBasedPagingBase : AXFrameworkLibrary.QueryService.Paging {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvancedValueBasedPaging", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    public partial class AdvancedValueBasedPaging : AXFrameworkLibrary.QueryService.ValueBasedPagingBase {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataSourceRecordLimit", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    public partial class DataSourceRecordLimit : object, System.Runtime.Serialization.IExtensibleDataObject {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ExternalContext", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.SerializableAttribute()]
    public partial class ExternalContext : object, System.Runtime.Serialization.IExtensibleDataObject {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
    }

    /// <summary>
    /// How the rows of a data source are fetched against its parent.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="FetchMode", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum FetchMode : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OneToOne = 0,
    }

    /// <summary>
    /// Whether a data source orders or groups its rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OrderMode", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum OrderMode : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OrderBy = 0,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SortOrder", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SortOrder : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ascending = 0,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="QueryRangeType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum QueryRangeType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Value = 0,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NoYes", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum NoYes : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        No = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yes = 1,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LeanKanbanJobType", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum LeanKanbanJobType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Process = 0,
    }
}
