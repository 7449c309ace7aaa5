namespace OntologyStorage.CHEBI {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ChebiWebServiceBinding", Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class ChebiWebServiceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getLiteEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCompleteEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOntologyParentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getOntologyChildrenOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ChebiWebServiceService() {
            this.Url = global::OntologyStorage.Properties.Settings.Default.OntologyStorage_CHEBI_ChebiWebServiceService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event getLiteEntityCompletedEventHandler getLiteEntityCompleted;
        
        /// <remarks/>
        public event getCompleteEntityCompletedEventHandler getCompleteEntityCompleted;
        
        /// <remarks/>
        public event getOntologyParentsCompletedEventHandler getOntologyParentsCompleted;
        
        /// <remarks/>
        public event getOntologyChildrenCompletedEventHandler getOntologyChildrenCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getLiteEntityResponse", Namespace="http://www.ebi.ac.uk/webservices/chebi")]
        public getLiteEntityResponse getLiteEntity([System.Xml.Serialization.XmlElementAttribute("getLiteEntity", Namespace="http://www.ebi.ac.uk/webservices/chebi")] getLiteEntity getLiteEntity1) {
            object[] results = this.Invoke("getLiteEntity", new object[] {
                        getLiteEntity1});
            return ((getLiteEntityResponse)(results[0]));
        }
        
        /// <remarks/>
        public void getLiteEntityAsync(getLiteEntity getLiteEntity1) {
            this.getLiteEntityAsync(getLiteEntity1, null);
        }
        
        /// <remarks/>
        public void getLiteEntityAsync(getLiteEntity getLiteEntity1, object userState) {
            if ((this.getLiteEntityOperationCompleted == null)) {
                this.getLiteEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLiteEntityOperationCompleted);
            }
            this.InvokeAsync("getLiteEntity", new object[] {
                        getLiteEntity1}, this.getLiteEntityOperationCompleted, userState);
        }
        
        private void OngetLiteEntityOperationCompleted(object arg) {
            if ((this.getLiteEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLiteEntityCompleted(this, new getLiteEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getCompleteEntityResponse", Namespace="http://www.ebi.ac.uk/webservices/chebi")]
        public getCompleteEntityResponse getCompleteEntity([System.Xml.Serialization.XmlElementAttribute("getCompleteEntity", Namespace="http://www.ebi.ac.uk/webservices/chebi")] getCompleteEntity getCompleteEntity1) {
            object[] results = this.Invoke("getCompleteEntity", new object[] {
                        getCompleteEntity1});
            return ((getCompleteEntityResponse)(results[0]));
        }
        
        /// <remarks/>
        public void getCompleteEntityAsync(getCompleteEntity getCompleteEntity1) {
            this.getCompleteEntityAsync(getCompleteEntity1, null);
        }
        
        /// <remarks/>
        public void getCompleteEntityAsync(getCompleteEntity getCompleteEntity1, object userState) {
            if ((this.getCompleteEntityOperationCompleted == null)) {
                this.getCompleteEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCompleteEntityOperationCompleted);
            }
            this.InvokeAsync("getCompleteEntity", new object[] {
                        getCompleteEntity1}, this.getCompleteEntityOperationCompleted, userState);
        }
        
        private void OngetCompleteEntityOperationCompleted(object arg) {
            if ((this.getCompleteEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCompleteEntityCompleted(this, new getCompleteEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getOntologyParentsResponse", Namespace="http://www.ebi.ac.uk/webservices/chebi")]
        public getOntologyParentsResponse getOntologyParents([System.Xml.Serialization.XmlElementAttribute("getOntologyParents", Namespace="http://www.ebi.ac.uk/webservices/chebi")] getOntologyParents getOntologyParents1) {
            object[] results = this.Invoke("getOntologyParents", new object[] {
                        getOntologyParents1});
            return ((getOntologyParentsResponse)(results[0]));
        }
        
        /// <remarks/>
        public void getOntologyParentsAsync(getOntologyParents getOntologyParents1) {
            this.getOntologyParentsAsync(getOntologyParents1, null);
        }
        
        /// <remarks/>
        public void getOntologyParentsAsync(getOntologyParents getOntologyParents1, object userState) {
            if ((this.getOntologyParentsOperationCompleted == null)) {
                this.getOntologyParentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOntologyParentsOperationCompleted);
            }
            this.InvokeAsync("getOntologyParents", new object[] {
                        getOntologyParents1}, this.getOntologyParentsOperationCompleted, userState);
        }
        
        private void OngetOntologyParentsOperationCompleted(object arg) {
            if ((this.getOntologyParentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOntologyParentsCompleted(this, new getOntologyParentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getOntologyChildrenResponse", Namespace="http://www.ebi.ac.uk/webservices/chebi")]
        public getOntologyChildrenResponse getOntologyChildren([System.Xml.Serialization.XmlElementAttribute("getOntologyChildren", Namespace="http://www.ebi.ac.uk/webservices/chebi")] getOntologyChildren getOntologyChildren1) {
            object[] results = this.Invoke("getOntologyChildren", new object[] {
                        getOntologyChildren1});
            return ((getOntologyChildrenResponse)(results[0]));
        }
        
        /// <remarks/>
        public void getOntologyChildrenAsync(getOntologyChildren getOntologyChildren1) {
            this.getOntologyChildrenAsync(getOntologyChildren1, null);
        }
        
        /// <remarks/>
        public void getOntologyChildrenAsync(getOntologyChildren getOntologyChildren1, object userState) {
            if ((this.getOntologyChildrenOperationCompleted == null)) {
                this.getOntologyChildrenOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOntologyChildrenOperationCompleted);
            }
            this.InvokeAsync("getOntologyChildren", new object[] {
                        getOntologyChildren1}, this.getOntologyChildrenOperationCompleted, userState);
        }
        
        private void OngetOntologyChildrenOperationCompleted(object arg) {
            if ((this.getOntologyChildrenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getOntologyChildrenCompleted(this, new getOntologyChildrenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getLiteEntity {
        private string searchField;
        
        private SearchCategory searchCategoryField;
        
        /// <remarks/>
        public string search {
            get {
                return this.searchField;
            }
            set {
                this.searchField = value;
            }
        }
        
        /// <remarks/>
        public SearchCategory searchCategory {
            get {
                return this.searchCategoryField;
            }
            set {
                this.searchCategoryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebi.ac.uk/webservices/chebi")]
    public class getOntologyChildrenResponse {
        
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
    public class OntologyDataItem {
        private string chebiNameField;

        private string chebiIdField;

        private string typeField;

        private string statusField;

        private bool cyclicRelationshipField;

        private CommentDataItem[] commentsField;
    
        /// <remarks/>
        public string chebiName {
            get {
                return this.chebiNameField;
            }
            set {
                this.chebiNameField = value;
            }
        }
        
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
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public bool cyclicRelationship {
            get {
                return this.cyclicRelationshipField;
            }
            set {
                this.cyclicRelationshipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Comments")]
        public CommentDataItem[] Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
    }
}
