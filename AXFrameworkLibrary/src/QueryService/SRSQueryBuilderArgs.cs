namespace AXFrameworkLibrary.QueryService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SRSQueryBuilderArgs", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    [System.Serializable()]
    public partial class SRSQueryBuilderArgs : AXFrameworkLibrary.QueryService.QueryBuilderArgs {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long parmReportQueryIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long parmReportQueryId {
            get {
                return this.parmReportQueryIdField;
            }
            set {
                if ((this.parmReportQueryIdField.Equals(value) != true)) {
                    this.parmReportQueryIdField = value;
                    this.RaisePropertyChanged("parmReportQueryId");
                }
            }
        }
    }
}
