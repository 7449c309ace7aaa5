namespace OntologyStorage.OntologyQuery {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="OntologyQuerySoapBinding", Namespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(mapItem))]
    public class QueryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public QueryService() {
            this.Url = global::OntologyStorage.Properties.Settings.Default.OntologyStorage_OntologyQuery_QueryService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery", ResponseNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getOntologyNamesReturn")]
        public mapItem[] getOntologyNames() {
            object[] results = this.Invoke("getOntologyNames", new object[0]);
            return ((mapItem[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery", ResponseNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTermsByNameReturn")]
        public mapItem[] getTermsByName(string partialName, string ontologyName, bool reverseKeyOrder) {
            object[] results = this.Invoke("getTermsByName", new object[] {
                        partialName, ontologyName, reverseKeyOrder});
            return ((mapItem[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery", ResponseNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTermsByExactNameReturn")]
        public mapItem[] getTermsByExactName(string exactName, string ontologyName) {
            object[] results = this.Invoke("getTermsByExactName", new object[] {
                        exactName, ontologyName});
            return ((mapItem[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery", ResponseNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTermByIdReturn")]
        public string getTermById(string termId, string ontologyName) {
            object[] results = this.Invoke("getTermById", new object[] {
                        termId, ontologyName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery", ResponseNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTermMetadataReturn")]
        public mapItem[] getTermMetadata(string termId, string ontologyName) {
            object[] results = this.Invoke("getTermMetadata", new object[] {
                        termId, ontologyName});
            return ((mapItem[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery", ResponseNamespace="http://www.ebi.ac.uk/ontology-lookup/OntologyQuery")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAllTermsFromOntologyReturn")]
        public mapItem[] getAllTermsFromOntology(string ontologyName) {
            object[] results = this.Invoke("getAllTermsFromOntology", new object[] {
                        ontologyName});
            return ((mapItem[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://xml.apache.org/xml-soap")]
    public partial class mapItem {
        
        private object keyField;
        
        private object valueField;
        
        /// <remarks/>
        public object key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public object value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
