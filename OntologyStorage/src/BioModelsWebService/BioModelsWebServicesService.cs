namespace OntologyStorage.BioModelsWebService {

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4927")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="BioModelsWebServicesSoapBinding", Namespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
public class BioModelsWebServicesService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback getSimpleModelsByReactomeIdsOperationCompleted;
    
    private System.Threading.SendOrPostCallback getSimpleModelsRelatedWithChEBIOperationCompleted;
    
    private System.Threading.SendOrPostCallback getSimpleModelsByChEBIIdsOperationCompleted;
    
    private System.Threading.SendOrPostCallback helloBioModelsOperationCompleted;
    
    private System.Threading.SendOrPostCallback getAllModelsOperationCompleted;
    
    private System.Threading.SendOrPostCallback getAllModelsIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getAllCuratedModelsIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getAllNonCuratedModelsIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelByIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelSBMLByIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getSimpleModelByIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelNameByIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByNameOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByPublicationOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByPersonOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByChEBIIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByChEBIOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByUniprotIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByUniprotIdsOperationCompleted;
    
    private System.Threading.SendOrPostCallback getSimpleModelsByUniprotIdsOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByUniprotOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByGOIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByGOOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByTaxonomyIdOperationCompleted;
    
    private System.Threading.SendOrPostCallback getModelsIdByTaxonomyOperationCompleted;
    
    private System.Threading.SendOrPostCallback getSubModelSBMLOperationCompleted;
    
    private bool useDefaultCredentialsSetExplicitly;
    
    /// <remarks/>
    public BioModelsWebServicesService() {
        this.Url = global::OntologyStorage.Properties.Settings.Default.OntologyStorage_BioModelsWebService_BioModelsWebServicesService;
        if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
            this.UseDefaultCredentials = true;
            this.useDefaultCredentialsSetExplicitly = false;
        }
        else {
            this.useDefaultCredentialsSetExplicitly = true;
        }
    }
    
    /// <remarks/>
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
    
    /// <remarks/>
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
    public event getSimpleModelsByReactomeIdsCompletedEventHandler getSimpleModelsByReactomeIdsCompleted;
    
    /// <remarks/>
    public event getSimpleModelsRelatedWithChEBICompletedEventHandler getSimpleModelsRelatedWithChEBICompleted;
    
    /// <remarks/>
    public event getSimpleModelsByChEBIIdsCompletedEventHandler getSimpleModelsByChEBIIdsCompleted;
    
    /// <remarks/>
    public event helloBioModelsCompletedEventHandler helloBioModelsCompleted;
    
    /// <remarks/>
    public event getAllModelsCompletedEventHandler getAllModelsCompleted;
    
    /// <remarks/>
    public event getAllModelsIdCompletedEventHandler getAllModelsIdCompleted;
    
    /// <remarks/>
    public event getAllCuratedModelsIdCompletedEventHandler getAllCuratedModelsIdCompleted;
    
    /// <remarks/>
    public event getAllNonCuratedModelsIdCompletedEventHandler getAllNonCuratedModelsIdCompleted;
    
    /// <remarks/>
    public event getModelByIdCompletedEventHandler getModelByIdCompleted;
    
    /// <remarks/>
    public event getModelSBMLByIdCompletedEventHandler getModelSBMLByIdCompleted;
    
    /// <remarks/>
    public event getSimpleModelByIdCompletedEventHandler getSimpleModelByIdCompleted;
    
    /// <remarks/>
    public event getModelNameByIdCompletedEventHandler getModelNameByIdCompleted;
    
    /// <remarks/>
    public event getModelsIdByNameCompletedEventHandler getModelsIdByNameCompleted;
    
    /// <remarks/>
    public event getModelsIdByPublicationCompletedEventHandler getModelsIdByPublicationCompleted;
    
    /// <remarks/>
    public event getModelsIdByPersonCompletedEventHandler getModelsIdByPersonCompleted;
    
    /// <remarks/>
    public event getModelsIdByChEBIIdCompletedEventHandler getModelsIdByChEBIIdCompleted;
    
    /// <remarks/>
    public event getModelsIdByChEBICompletedEventHandler getModelsIdByChEBICompleted;
    
    /// <remarks/>
    public event getModelsIdByUniprotIdCompletedEventHandler getModelsIdByUniprotIdCompleted;
    
    /// <remarks/>
    public event getModelsIdByUniprotIdsCompletedEventHandler getModelsIdByUniprotIdsCompleted;
    
    /// <remarks/>
    public event getSimpleModelsByUniprotIdsCompletedEventHandler getSimpleModelsByUniprotIdsCompleted;
    
    /// <remarks/>
    public event getModelsIdByUniprotCompletedEventHandler getModelsIdByUniprotCompleted;
    
    /// <remarks/>
    public event getModelsIdByGOIdCompletedEventHandler getModelsIdByGOIdCompleted;
    
    /// <remarks/>
    public event getModelsIdByGOCompletedEventHandler getModelsIdByGOCompleted;
    
    /// <remarks/>
    public event getModelsIdByTaxonomyIdCompletedEventHandler getModelsIdByTaxonomyIdCompleted;
    
    /// <remarks/>
    public event getModelsIdByTaxonomyCompletedEventHandler getModelsIdByTaxonomyCompleted;
    
    /// <remarks/>
    public event getSubModelSBMLCompletedEventHandler getSubModelSBMLCompleted;
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getSimpleModelsByReactomeIdsReturn")]
    public string getSimpleModelsByReactomeIds(string[] ReactomeIds) {
        object[] results = this.Invoke("getSimpleModelsByReactomeIds", new object[] {
                    ReactomeIds});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getSimpleModelsByReactomeIdsAsync(string[] ReactomeIds) {
        this.getSimpleModelsByReactomeIdsAsync(ReactomeIds, null);
    }
    
    /// <remarks/>
    public void getSimpleModelsByReactomeIdsAsync(string[] ReactomeIds, object userState) {
        if ((this.getSimpleModelsByReactomeIdsOperationCompleted == null)) {
            this.getSimpleModelsByReactomeIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSimpleModelsByReactomeIdsOperationCompleted);
        }
        this.InvokeAsync("getSimpleModelsByReactomeIds", new object[] {
                    ReactomeIds}, this.getSimpleModelsByReactomeIdsOperationCompleted, userState);
    }
    
    private void OngetSimpleModelsByReactomeIdsOperationCompleted(object arg) {
        if ((this.getSimpleModelsByReactomeIdsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSimpleModelsByReactomeIdsCompleted(this, new getSimpleModelsByReactomeIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getSimpleModelsRelatedWithChEBIReturn")]
    public string getSimpleModelsRelatedWithChEBI() {
        object[] results = this.Invoke("getSimpleModelsRelatedWithChEBI", new object[0]);
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getSimpleModelsRelatedWithChEBIAsync() {
        this.getSimpleModelsRelatedWithChEBIAsync(null);
    }
    
    /// <remarks/>
    public void getSimpleModelsRelatedWithChEBIAsync(object userState) {
        if ((this.getSimpleModelsRelatedWithChEBIOperationCompleted == null)) {
            this.getSimpleModelsRelatedWithChEBIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSimpleModelsRelatedWithChEBIOperationCompleted);
        }
        this.InvokeAsync("getSimpleModelsRelatedWithChEBI", new object[0], this.getSimpleModelsRelatedWithChEBIOperationCompleted, userState);
    }
    
    private void OngetSimpleModelsRelatedWithChEBIOperationCompleted(object arg) {
        if ((this.getSimpleModelsRelatedWithChEBICompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSimpleModelsRelatedWithChEBICompleted(this, new getSimpleModelsRelatedWithChEBICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getSimpleModelsByChEBIIdsReturn")]
    public string getSimpleModelsByChEBIIds(string[] ChEBIIds) {
        object[] results = this.Invoke("getSimpleModelsByChEBIIds", new object[] {
                    ChEBIIds});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getSimpleModelsByChEBIIdsAsync(string[] ChEBIIds) {
        this.getSimpleModelsByChEBIIdsAsync(ChEBIIds, null);
    }
    
    /// <remarks/>
    public void getSimpleModelsByChEBIIdsAsync(string[] ChEBIIds, object userState) {
        if ((this.getSimpleModelsByChEBIIdsOperationCompleted == null)) {
            this.getSimpleModelsByChEBIIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSimpleModelsByChEBIIdsOperationCompleted);
        }
        this.InvokeAsync("getSimpleModelsByChEBIIds", new object[] {
                    ChEBIIds}, this.getSimpleModelsByChEBIIdsOperationCompleted, userState);
    }
    
    private void OngetSimpleModelsByChEBIIdsOperationCompleted(object arg) {
        if ((this.getSimpleModelsByChEBIIdsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSimpleModelsByChEBIIdsCompleted(this, new getSimpleModelsByChEBIIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("helloBioModelsReturn")]
    public string helloBioModels() {
        object[] results = this.Invoke("helloBioModels", new object[0]);
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void helloBioModelsAsync() {
        this.helloBioModelsAsync(null);
    }
    
    /// <remarks/>
    public void helloBioModelsAsync(object userState) {
        if ((this.helloBioModelsOperationCompleted == null)) {
            this.helloBioModelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnhelloBioModelsOperationCompleted);
        }
        this.InvokeAsync("helloBioModels", new object[0], this.helloBioModelsOperationCompleted, userState);
    }
    
    private void OnhelloBioModelsOperationCompleted(object arg) {
        if ((this.helloBioModelsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.helloBioModelsCompleted(this, new helloBioModelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getAllModelsReturn")]
    public Map getAllModels(string category) {
        object[] results = this.Invoke("getAllModels", new object[] {
                    category});
        return ((Map)(results[0]));
    }
    
    /// <remarks/>
    public void getAllModelsAsync(string category) {
        this.getAllModelsAsync(category, null);
    }
    
    /// <remarks/>
    public void getAllModelsAsync(string category, object userState) {
        if ((this.getAllModelsOperationCompleted == null)) {
            this.getAllModelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllModelsOperationCompleted);
        }
        this.InvokeAsync("getAllModels", new object[] {
                    category}, this.getAllModelsOperationCompleted, userState);
    }
    
    private void OngetAllModelsOperationCompleted(object arg) {
        if ((this.getAllModelsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getAllModelsCompleted(this, new getAllModelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getAllModelsIdReturn")]
    public string[] getAllModelsId() {
        object[] results = this.Invoke("getAllModelsId", new object[0]);
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getAllModelsIdAsync() {
        this.getAllModelsIdAsync(null);
    }
    
    /// <remarks/>
    public void getAllModelsIdAsync(object userState) {
        if ((this.getAllModelsIdOperationCompleted == null)) {
            this.getAllModelsIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllModelsIdOperationCompleted);
        }
        this.InvokeAsync("getAllModelsId", new object[0], this.getAllModelsIdOperationCompleted, userState);
    }
    
    private void OngetAllModelsIdOperationCompleted(object arg) {
        if ((this.getAllModelsIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getAllModelsIdCompleted(this, new getAllModelsIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getAllCuratedModelsIdReturn")]
    public string[] getAllCuratedModelsId() {
        object[] results = this.Invoke("getAllCuratedModelsId", new object[0]);
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getAllCuratedModelsIdAsync() {
        this.getAllCuratedModelsIdAsync(null);
    }
    
    /// <remarks/>
    public void getAllCuratedModelsIdAsync(object userState) {
        if ((this.getAllCuratedModelsIdOperationCompleted == null)) {
            this.getAllCuratedModelsIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllCuratedModelsIdOperationCompleted);
        }
        this.InvokeAsync("getAllCuratedModelsId", new object[0], this.getAllCuratedModelsIdOperationCompleted, userState);
    }
    
    private void OngetAllCuratedModelsIdOperationCompleted(object arg) {
        if ((this.getAllCuratedModelsIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getAllCuratedModelsIdCompleted(this, new getAllCuratedModelsIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getAllNonCuratedModelsIdReturn")]
    public string[] getAllNonCuratedModelsId() {
        object[] results = this.Invoke("getAllNonCuratedModelsId", new object[0]);
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getAllNonCuratedModelsIdAsync() {
        this.getAllNonCuratedModelsIdAsync(null);
    }
    
    /// <remarks/>
    public void getAllNonCuratedModelsIdAsync(object userState) {
        if ((this.getAllNonCuratedModelsIdOperationCompleted == null)) {
            this.getAllNonCuratedModelsIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAllNonCuratedModelsIdOperationCompleted);
        }
        this.InvokeAsync("getAllNonCuratedModelsId", new object[0], this.getAllNonCuratedModelsIdOperationCompleted, userState);
    }
    
    private void OngetAllNonCuratedModelsIdOperationCompleted(object arg) {
        if ((this.getAllNonCuratedModelsIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getAllNonCuratedModelsIdCompleted(this, new getAllNonCuratedModelsIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelByIdReturn")]
    public string getModelById(string id) {
        object[] results = this.Invoke("getModelById", new object[] {
                    id});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getModelByIdAsync(string id) {
        this.getModelByIdAsync(id, null);
    }
    
    /// <remarks/>
    public void getModelByIdAsync(string id, object userState) {
        if ((this.getModelByIdOperationCompleted == null)) {
            this.getModelByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelByIdOperationCompleted);
        }
        this.InvokeAsync("getModelById", new object[] {
                    id}, this.getModelByIdOperationCompleted, userState);
    }
    
    private void OngetModelByIdOperationCompleted(object arg) {
        if ((this.getModelByIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelByIdCompleted(this, new getModelByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelSBMLByIdReturn")]
    public string getModelSBMLById(string id) {
        object[] results = this.Invoke("getModelSBMLById", new object[] {
                    id});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getModelSBMLByIdAsync(string id) {
        this.getModelSBMLByIdAsync(id, null);
    }
    
    /// <remarks/>
    public void getModelSBMLByIdAsync(string id, object userState) {
        if ((this.getModelSBMLByIdOperationCompleted == null)) {
            this.getModelSBMLByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelSBMLByIdOperationCompleted);
        }
        this.InvokeAsync("getModelSBMLById", new object[] {
                    id}, this.getModelSBMLByIdOperationCompleted, userState);
    }
    
    private void OngetModelSBMLByIdOperationCompleted(object arg) {
        if ((this.getModelSBMLByIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelSBMLByIdCompleted(this, new getModelSBMLByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getSimpleModelByIdReturn")]
    public string getSimpleModelById(string id) {
        object[] results = this.Invoke("getSimpleModelById", new object[] {
                    id});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getSimpleModelByIdAsync(string id) {
        this.getSimpleModelByIdAsync(id, null);
    }
    
    /// <remarks/>
    public void getSimpleModelByIdAsync(string id, object userState) {
        if ((this.getSimpleModelByIdOperationCompleted == null)) {
            this.getSimpleModelByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSimpleModelByIdOperationCompleted);
        }
        this.InvokeAsync("getSimpleModelById", new object[] {
                    id}, this.getSimpleModelByIdOperationCompleted, userState);
    }
    
    private void OngetSimpleModelByIdOperationCompleted(object arg) {
        if ((this.getSimpleModelByIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSimpleModelByIdCompleted(this, new getSimpleModelByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelNameByIdReturn")]
    public string getModelNameById(string id) {
        object[] results = this.Invoke("getModelNameById", new object[] {
                    id});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getModelNameByIdAsync(string id) {
        this.getModelNameByIdAsync(id, null);
    }
    
    /// <remarks/>
    public void getModelNameByIdAsync(string id, object userState) {
        if ((this.getModelNameByIdOperationCompleted == null)) {
            this.getModelNameByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelNameByIdOperationCompleted);
        }
        this.InvokeAsync("getModelNameById", new object[] {
                    id}, this.getModelNameByIdOperationCompleted, userState);
    }
    
    private void OngetModelNameByIdOperationCompleted(object arg) {
        if ((this.getModelNameByIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelNameByIdCompleted(this, new getModelNameByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByNameReturn")]
    public string[] getModelsIdByName(string modelName) {
        object[] results = this.Invoke("getModelsIdByName", new object[] {
                    modelName});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByNameAsync(string modelName) {
        this.getModelsIdByNameAsync(modelName, null);
    }
    
    /// <remarks/>
    public void getModelsIdByNameAsync(string modelName, object userState) {
        if ((this.getModelsIdByNameOperationCompleted == null)) {
            this.getModelsIdByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByNameOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByName", new object[] {
                    modelName}, this.getModelsIdByNameOperationCompleted, userState);
    }
    
    private void OngetModelsIdByNameOperationCompleted(object arg) {
        if ((this.getModelsIdByNameCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByNameCompleted(this, new getModelsIdByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByPublicationReturn")]
    public string[] getModelsIdByPublication(string publicationIdOrText) {
        object[] results = this.Invoke("getModelsIdByPublication", new object[] {
                    publicationIdOrText});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByPublicationAsync(string publicationIdOrText) {
        this.getModelsIdByPublicationAsync(publicationIdOrText, null);
    }
    
    /// <remarks/>
    public void getModelsIdByPublicationAsync(string publicationIdOrText, object userState) {
        if ((this.getModelsIdByPublicationOperationCompleted == null)) {
            this.getModelsIdByPublicationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByPublicationOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByPublication", new object[] {
                    publicationIdOrText}, this.getModelsIdByPublicationOperationCompleted, userState);
    }
    
    private void OngetModelsIdByPublicationOperationCompleted(object arg) {
        if ((this.getModelsIdByPublicationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByPublicationCompleted(this, new getModelsIdByPublicationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByPersonReturn")]
    public string[] getModelsIdByPerson(string personName) {
        object[] results = this.Invoke("getModelsIdByPerson", new object[] {
                    personName});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByPersonAsync(string personName) {
        this.getModelsIdByPersonAsync(personName, null);
    }
    
    /// <remarks/>
    public void getModelsIdByPersonAsync(string personName, object userState) {
        if ((this.getModelsIdByPersonOperationCompleted == null)) {
            this.getModelsIdByPersonOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByPersonOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByPerson", new object[] {
                    personName}, this.getModelsIdByPersonOperationCompleted, userState);
    }
    
    private void OngetModelsIdByPersonOperationCompleted(object arg) {
        if ((this.getModelsIdByPersonCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByPersonCompleted(this, new getModelsIdByPersonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByChEBIIdReturn")]
    public string[] getModelsIdByChEBIId(string ChEBIId) {
        object[] results = this.Invoke("getModelsIdByChEBIId", new object[] {
                    ChEBIId});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByChEBIIdAsync(string ChEBIId) {
        this.getModelsIdByChEBIIdAsync(ChEBIId, null);
    }
    
    /// <remarks/>
    public void getModelsIdByChEBIIdAsync(string ChEBIId, object userState) {
        if ((this.getModelsIdByChEBIIdOperationCompleted == null)) {
            this.getModelsIdByChEBIIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByChEBIIdOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByChEBIId", new object[] {
                    ChEBIId}, this.getModelsIdByChEBIIdOperationCompleted, userState);
    }
    
    private void OngetModelsIdByChEBIIdOperationCompleted(object arg) {
        if ((this.getModelsIdByChEBIIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByChEBIIdCompleted(this, new getModelsIdByChEBIIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByChEBIReturn")]
    public string[] getModelsIdByChEBI(string text) {
        object[] results = this.Invoke("getModelsIdByChEBI", new object[] {
                    text});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByChEBIAsync(string text) {
        this.getModelsIdByChEBIAsync(text, null);
    }
    
    /// <remarks/>
    public void getModelsIdByChEBIAsync(string text, object userState) {
        if ((this.getModelsIdByChEBIOperationCompleted == null)) {
            this.getModelsIdByChEBIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByChEBIOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByChEBI", new object[] {
                    text}, this.getModelsIdByChEBIOperationCompleted, userState);
    }
    
    private void OngetModelsIdByChEBIOperationCompleted(object arg) {
        if ((this.getModelsIdByChEBICompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByChEBICompleted(this, new getModelsIdByChEBICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByUniprotIdReturn")]
    public string[] getModelsIdByUniprotId(string uniprotId) {
        object[] results = this.Invoke("getModelsIdByUniprotId", new object[] {
                    uniprotId});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByUniprotIdAsync(string uniprotId) {
        this.getModelsIdByUniprotIdAsync(uniprotId, null);
    }
    
    /// <remarks/>
    public void getModelsIdByUniprotIdAsync(string uniprotId, object userState) {
        if ((this.getModelsIdByUniprotIdOperationCompleted == null)) {
            this.getModelsIdByUniprotIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByUniprotIdOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByUniprotId", new object[] {
                    uniprotId}, this.getModelsIdByUniprotIdOperationCompleted, userState);
    }
    
    private void OngetModelsIdByUniprotIdOperationCompleted(object arg) {
        if ((this.getModelsIdByUniprotIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByUniprotIdCompleted(this, new getModelsIdByUniprotIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByUniprotIdsReturn")]
    public string[] getModelsIdByUniprotIds(string[] uniprotIds) {
        object[] results = this.Invoke("getModelsIdByUniprotIds", new object[] {
                    uniprotIds});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByUniprotIdsAsync(string[] uniprotIds) {
        this.getModelsIdByUniprotIdsAsync(uniprotIds, null);
    }
    
    /// <remarks/>
    public void getModelsIdByUniprotIdsAsync(string[] uniprotIds, object userState) {
        if ((this.getModelsIdByUniprotIdsOperationCompleted == null)) {
            this.getModelsIdByUniprotIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByUniprotIdsOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByUniprotIds", new object[] {
                    uniprotIds}, this.getModelsIdByUniprotIdsOperationCompleted, userState);
    }
    
    private void OngetModelsIdByUniprotIdsOperationCompleted(object arg) {
        if ((this.getModelsIdByUniprotIdsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByUniprotIdsCompleted(this, new getModelsIdByUniprotIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getSimpleModelsByUniprotIdsReturn")]
    public string getSimpleModelsByUniprotIds(string[] UniProtIds) {
        object[] results = this.Invoke("getSimpleModelsByUniprotIds", new object[] {
                    UniProtIds});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getSimpleModelsByUniprotIdsAsync(string[] UniProtIds) {
        this.getSimpleModelsByUniprotIdsAsync(UniProtIds, null);
    }
    
    /// <remarks/>
    public void getSimpleModelsByUniprotIdsAsync(string[] UniProtIds, object userState) {
        if ((this.getSimpleModelsByUniprotIdsOperationCompleted == null)) {
            this.getSimpleModelsByUniprotIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSimpleModelsByUniprotIdsOperationCompleted);
        }
        this.InvokeAsync("getSimpleModelsByUniprotIds", new object[] {
                    UniProtIds}, this.getSimpleModelsByUniprotIdsOperationCompleted, userState);
    }
    
    private void OngetSimpleModelsByUniprotIdsOperationCompleted(object arg) {
        if ((this.getSimpleModelsByUniprotIdsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSimpleModelsByUniprotIdsCompleted(this, new getSimpleModelsByUniprotIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByUniprotReturn")]
    public string[] getModelsIdByUniprot(string text) {
        object[] results = this.Invoke("getModelsIdByUniprot", new object[] {
                    text});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByUniprotAsync(string text) {
        this.getModelsIdByUniprotAsync(text, null);
    }
    
    /// <remarks/>
    public void getModelsIdByUniprotAsync(string text, object userState) {
        if ((this.getModelsIdByUniprotOperationCompleted == null)) {
            this.getModelsIdByUniprotOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByUniprotOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByUniprot", new object[] {
                    text}, this.getModelsIdByUniprotOperationCompleted, userState);
    }
    
    private void OngetModelsIdByUniprotOperationCompleted(object arg) {
        if ((this.getModelsIdByUniprotCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByUniprotCompleted(this, new getModelsIdByUniprotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByGOIdReturn")]
    public string[] getModelsIdByGOId(string GOId) {
        object[] results = this.Invoke("getModelsIdByGOId", new object[] {
                    GOId});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByGOIdAsync(string GOId) {
        this.getModelsIdByGOIdAsync(GOId, null);
    }
    
    /// <remarks/>
    public void getModelsIdByGOIdAsync(string GOId, object userState) {
        if ((this.getModelsIdByGOIdOperationCompleted == null)) {
            this.getModelsIdByGOIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByGOIdOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByGOId", new object[] {
                    GOId}, this.getModelsIdByGOIdOperationCompleted, userState);
    }
    
    private void OngetModelsIdByGOIdOperationCompleted(object arg) {
        if ((this.getModelsIdByGOIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByGOIdCompleted(this, new getModelsIdByGOIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByGOReturn")]
    public string[] getModelsIdByGO(string text) {
        object[] results = this.Invoke("getModelsIdByGO", new object[] {
                    text});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByGOAsync(string text) {
        this.getModelsIdByGOAsync(text, null);
    }
    
    /// <remarks/>
    public void getModelsIdByGOAsync(string text, object userState) {
        if ((this.getModelsIdByGOOperationCompleted == null)) {
            this.getModelsIdByGOOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByGOOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByGO", new object[] {
                    text}, this.getModelsIdByGOOperationCompleted, userState);
    }
    
    private void OngetModelsIdByGOOperationCompleted(object arg) {
        if ((this.getModelsIdByGOCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByGOCompleted(this, new getModelsIdByGOCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByTaxonomyIdReturn")]
    public string[] getModelsIdByTaxonomyId(string taxonomyId) {
        object[] results = this.Invoke("getModelsIdByTaxonomyId", new object[] {
                    taxonomyId});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByTaxonomyIdAsync(string taxonomyId) {
        this.getModelsIdByTaxonomyIdAsync(taxonomyId, null);
    }
    
    /// <remarks/>
    public void getModelsIdByTaxonomyIdAsync(string taxonomyId, object userState) {
        if ((this.getModelsIdByTaxonomyIdOperationCompleted == null)) {
            this.getModelsIdByTaxonomyIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByTaxonomyIdOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByTaxonomyId", new object[] {
                    taxonomyId}, this.getModelsIdByTaxonomyIdOperationCompleted, userState);
    }
    
    private void OngetModelsIdByTaxonomyIdOperationCompleted(object arg) {
        if ((this.getModelsIdByTaxonomyIdCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByTaxonomyIdCompleted(this, new getModelsIdByTaxonomyIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getModelsIdByTaxonomyReturn")]
    public string[] getModelsIdByTaxonomy(string text) {
        object[] results = this.Invoke("getModelsIdByTaxonomy", new object[] {
                    text});
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void getModelsIdByTaxonomyAsync(string text) {
        this.getModelsIdByTaxonomyAsync(text, null);
    }
    
    /// <remarks/>
    public void getModelsIdByTaxonomyAsync(string text, object userState) {
        if ((this.getModelsIdByTaxonomyOperationCompleted == null)) {
            this.getModelsIdByTaxonomyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetModelsIdByTaxonomyOperationCompleted);
        }
        this.InvokeAsync("getModelsIdByTaxonomy", new object[] {
                    text}, this.getModelsIdByTaxonomyOperationCompleted, userState);
    }
    
    private void OngetModelsIdByTaxonomyOperationCompleted(object arg) {
        if ((this.getModelsIdByTaxonomyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getModelsIdByTaxonomyCompleted(this, new getModelsIdByTaxonomyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://biomodels.ebi.ac.uk", ResponseNamespace="http://www.ebi.ac.uk/biomodels-main/services/BioModelsWebServices")]
    [return: System.Xml.Serialization.SoapElementAttribute("getSubModelSBMLReturn")]
    public string getSubModelSBML(string modelId, string[] elementsIds) {
        object[] results = this.Invoke("getSubModelSBML", new object[] {
                    modelId,
                    elementsIds});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void getSubModelSBMLAsync(string modelId, string[] elementsIds) {
        this.getSubModelSBMLAsync(modelId, elementsIds, null);
    }
    
    /// <remarks/>
    public void getSubModelSBMLAsync(string modelId, string[] elementsIds, object userState) {
        if ((this.getSubModelSBMLOperationCompleted == null)) {
            this.getSubModelSBMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSubModelSBMLOperationCompleted);
        }
        this.InvokeAsync("getSubModelSBML", new object[] {
                    modelId,
                    elementsIds}, this.getSubModelSBMLOperationCompleted, userState);
    }
    
    private void OngetSubModelSBMLOperationCompleted(object arg) {
        if ((this.getSubModelSBMLCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.getSubModelSBMLCompleted(this, new getSubModelSBMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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

}
