namespace OntologyStorage.SBO {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SBOQuerySoapBinding", Namespace="http://www.ebi.ac.uk/sbo/SBOQuery")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(term))]
    public class SBOQuery : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SBOQuery() {
            this.Url = global::OntologyStorage.Properties.Settings.Default.OntologyStorage_SBO_SBOQuery;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/sbo/SBOQuery", ResponseNamespace="http://www.ebi.ac.uk/sbo/SBOQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTermReturn")]
        public term getTerm(string accession) {
            object[] results = this.Invoke("getTerm", new object[] {
                        accession});
            return ((term)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.ebi.ac.uk/sbo/SBOQuery")]
    public partial class term {
        
        private string nameField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
