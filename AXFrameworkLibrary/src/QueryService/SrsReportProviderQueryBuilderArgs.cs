namespace AXFrameworkLibrary.QueryService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SrsReportProviderQueryBuilderArgs", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    public class SrsReportProviderQueryBuilderArgs : QueryBuilderArgs {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long dynamicFilterRecIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string dynamicFilterXmlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isPreviewModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reportProviderArgsXmlField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reportProviderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool schemaOnlyField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long dynamicFilterRecId {
            get {
                return this.dynamicFilterRecIdField;
            }
            set {
                if ((this.dynamicFilterRecIdField.Equals(value) != true)) {
                    this.dynamicFilterRecIdField = value;
                    this.RaisePropertyChanged("dynamicFilterRecId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dynamicFilterXml {
            get {
                return this.dynamicFilterXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.dynamicFilterXmlField, value) != true)) {
                    this.dynamicFilterXmlField = value;
                    this.RaisePropertyChanged("dynamicFilterXml");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isPreviewMode {
            get {
                return this.isPreviewModeField;
            }
            set {
                if ((this.isPreviewModeField.Equals(value) != true)) {
                    this.isPreviewModeField = value;
                    this.RaisePropertyChanged("isPreviewMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string reportProviderArgsXml {
            get {
                return this.reportProviderArgsXmlField;
            }
            set {
                if ((object.ReferenceEquals(this.reportProviderArgsXmlField, value) != true)) {
                    this.reportProviderArgsXmlField = value;
                    this.RaisePropertyChanged("reportProviderArgsXml");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string reportProviderName {
            get {
                return this.reportProviderNameField;
            }
            set {
                if ((object.ReferenceEquals(this.reportProviderNameField, value) != true)) {
                    this.reportProviderNameField = value;
                    this.RaisePropertyChanged("reportProviderName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool schemaOnly {
            get {
                return this.schemaOnlyField;
            }
            set {
                if ((this.schemaOnlyField.Equals(value) != true)) {
                    this.schemaOnlyField = value;
                    this.RaisePropertyChanged("schemaOnly");
                }
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SysWorkflowModelWorkflowQueryArgs", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    public class SysWorkflowModelWorkflowQueryArgs : QueryBuilderArgs {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string parmModuleNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private NoYes parmShowAllModuleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private XppList parmWorkflowTypesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string parmModuleName {
            get {
                return this.parmModuleNameField;
            }
            set {
                if ((object.ReferenceEquals(this.parmModuleNameField, value) != true)) {
                    this.parmModuleNameField = value;
                    this.RaisePropertyChanged("parmModuleName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NoYes parmShowAllModule {
            get {
                return this.parmShowAllModuleField;
            }
            set {
                if ((this.parmShowAllModuleField.Equals(value) != true)) {
                    this.parmShowAllModuleField = value;
                    this.RaisePropertyChanged("parmShowAllModule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public XppList parmWorkflowTypes {
            get {
                return this.parmWorkflowTypesField;
            }
            set {
                if ((object.ReferenceEquals(this.parmWorkflowTypesField, value) != true)) {
                    this.parmWorkflowTypesField = value;
                    this.RaisePropertyChanged("parmWorkflowTypes");
                }
            }
        }
    }
}
