namespace AXFrameworkLibrary.QueryService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryBuilderArgs", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Qu" +
        "eryService")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.SRSQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.KanbanOverviewQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.SysWorkflowModelWorkflowQueryArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.SrsReportProviderQueryBuilderArgs))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AXFrameworkLibrary.QueryService.KanbanOverviewJobsQueryBuilderArgs))]
    [System.Serializable()]
    public partial class QueryBuilderArgs : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool JoinPolymorphicTablesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnFlatDataSetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReturnOnlyVisibleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AXFrameworkLibrary.QueryService.TimeZonePreference TimeZonePreferenceField;
        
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
        public AXFrameworkLibrary.QueryService.TimeZonePreference TimeZonePreference {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
