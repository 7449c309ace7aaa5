namespace OntologyStorage.CHEBI {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getLiteEntityCompletedEventHandler(object sender, getLiteEntityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLiteEntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getLiteEntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public getLiteEntityResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((getLiteEntityResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getCompleteEntityCompletedEventHandler(object sender, getCompleteEntityCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getCompleteEntityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getCompleteEntityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public getCompleteEntityResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((getCompleteEntityResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getOntologyParentsCompletedEventHandler(object sender, getOntologyParentsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getOntologyParentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getOntologyParentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public getOntologyParentsResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((getOntologyParentsResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void getOntologyChildrenCompletedEventHandler(object sender, getOntologyChildrenCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getOntologyChildrenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getOntologyChildrenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public getOntologyChildrenResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((getOntologyChildrenResponse)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getLiteEntityResponse {
        
        private LiteEntity[] returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ListElement", IsNullable=false)]
        public LiteEntity[] @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getCompleteEntity {
        
        private string chebiIdField;
        
        /// <remarks/>
        public string chebiId {
            get {
                return this.chebiIdField;
            }
            set {
                this.chebiIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getCompleteEntityResponse {
        
        private Entity returnField;
        
        /// <remarks/>
        public Entity @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getOntologyParents {
        
        private string chebiIdField;
        
        /// <remarks/>
        public string chebiId {
            get {
                return this.chebiIdField;
            }
            set {
                this.chebiIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getOntologyParentsResponse {
        
        private OntologyDataItem[] returnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ListElement", IsNullable=false)]
        public OntologyDataItem[] @return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getOntologyChildren {
        
        private string chebiIdField;
        
        /// <remarks/>
        public string chebiId {
            get {
                return this.chebiIdField;
            }
            set {
                this.chebiIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public enum SearchCategory {
        
        /// <remarks/>
        ALL,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class CommentDataItem {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class LiteEntity {
        
        private string chebiIdField;
        
        /// <remarks/>
        public string chebiId {
            get {
                return this.chebiIdField;
            }
            set {
                this.chebiIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class Entity {
        
        private string chebiIdField;
        
        private string chebiAsciiNameField;
        
        private string definitionField;
        
        private DataItem[] SynonymsField;
        
        private OntologyDataItem[] OntologyParentsField;
        
        private OntologyDataItem[] OntologyChildrenField;
        
        /// <remarks/>
        public string chebiId {
            get {
                return this.chebiIdField;
            }
            set {
                this.chebiIdField = value;
            }
        }
        
        /// <remarks/>
        public string chebiAsciiName {
            get {
                return this.chebiAsciiNameField;
            }
            set {
                this.chebiAsciiNameField = value;
            }
        }
        
        /// <remarks/>
        public string definition {
            get {
                return this.definitionField;
            }
            set {
                this.definitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Synonyms")]
        public DataItem[] Synonyms {
            get {
                return this.SynonymsField;
            }
            set {
                this.SynonymsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OntologyParents")]
        public OntologyDataItem[] OntologyParents {
            get {
                return this.OntologyParentsField;
            }
            set {
                this.OntologyParentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OntologyChildren")]
        public OntologyDataItem[] OntologyChildren {
            get {
                return this.OntologyChildrenField;
            }
            set {
                this.OntologyChildrenField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class DataItem {
        
        private string dataField;
        
        /// <remarks/>
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

}