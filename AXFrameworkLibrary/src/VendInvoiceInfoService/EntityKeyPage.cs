namespace AXFrameworkLibrary.VendInvoiceInfoService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/EntityKeyPage")]
    public class EntityKeyPage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private EntityKey[] entityKeyListField;
        
        private DocumentPaging documentPagingField;
        
        private EntityKeyPageStatus pageStatusField;
        
        private EntityKeyPageStatusDetails pageStatusDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList {
            get {
                return this.entityKeyListField;
            }
            set {
                this.entityKeyListField = value;
                this.RaisePropertyChanged("EntityKeyList");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://schemas.microsoft.com/dynamics/2011/02/documents/DocumentPaging", Order=1)]
        public DocumentPaging DocumentPaging {
            get {
                return this.documentPagingField;
            }
            set {
                this.documentPagingField = value;
                this.RaisePropertyChanged("DocumentPaging");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public EntityKeyPageStatus PageStatus {
            get {
                return this.pageStatusField;
            }
            set {
                this.pageStatusField = value;
                this.RaisePropertyChanged("PageStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public EntityKeyPageStatusDetails PageStatusDetails {
            get {
                return this.pageStatusDetailsField;
            }
            set {
                this.pageStatusDetailsField = value;
                this.RaisePropertyChanged("PageStatusDetails");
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
