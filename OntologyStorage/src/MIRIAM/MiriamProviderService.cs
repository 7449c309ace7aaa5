namespace OntologyStorage.MIRIAM {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Web.Services.WebServiceBinding(Name = "MiriamWebServicesSoapBinding", Namespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public class MiriamProviderService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback getNameOperationCompleted;
        private System.Threading.SendOrPostCallback getLocationOperationCompleted;
        private System.Threading.SendOrPostCallback getURLOperationCompleted;
        private System.Threading.SendOrPostCallback getURIOperationCompleted;
        private System.Threading.SendOrPostCallback getURI1OperationCompleted;
        private System.Threading.SendOrPostCallback getURNOperationCompleted;
        private System.Threading.SendOrPostCallback getDataResourcesOperationCompleted;
        private System.Threading.SendOrPostCallback getServicesInfoOperationCompleted;
        private System.Threading.SendOrPostCallback getServicesVersionOperationCompleted;
        private System.Threading.SendOrPostCallback getJavaLibraryVersionOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURNOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURNsOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURLOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURLsOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURIOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURI1OperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURIsOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeURIs1OperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeAllURIsOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeDefOperationCompleted;
        private System.Threading.SendOrPostCallback getDataEntriesOperationCompleted;
        private System.Threading.SendOrPostCallback getDataEntries1OperationCompleted;
        private System.Threading.SendOrPostCallback getLocationsOperationCompleted;
        private System.Threading.SendOrPostCallback getLocations1OperationCompleted;
        private System.Threading.SendOrPostCallback getDataEntryOperationCompleted;
        private System.Threading.SendOrPostCallback isDeprecatedOperationCompleted;
        private System.Threading.SendOrPostCallback getOfficialURIOperationCompleted;
        private System.Threading.SendOrPostCallback getOfficialDataTypeURIOperationCompleted;
        private System.Threading.SendOrPostCallback getMiriamURIOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypePatternOperationCompleted;
        private System.Threading.SendOrPostCallback getResourceInfoOperationCompleted;
        private System.Threading.SendOrPostCallback getResourceInstitutionOperationCompleted;
        private System.Threading.SendOrPostCallback getResourceLocationOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypeSynonymsOperationCompleted;
        private System.Threading.SendOrPostCallback getNamesOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypesNameOperationCompleted;
        private System.Threading.SendOrPostCallback getDataTypesIdOperationCompleted;
        private System.Threading.SendOrPostCallback checkRegExpOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        public MiriamProviderService() {
            this.Url = global::OntologyStorage.Properties.Settings.Default.OntologyStorage_MIRIAM_MiriamProviderService;
            if (this.IsLocalFileSystemWebService(this.Url)) {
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
                if (this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly && !this.IsLocalFileSystemWebService(value)) {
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

        public event getNameCompletedEventHandler getNameCompleted;
        public event getLocationCompletedEventHandler getLocationCompleted;
        public event getURLCompletedEventHandler getURLCompleted;
        public event getURICompletedEventHandler getURICompleted;
        public event getURI1CompletedEventHandler getURI1Completed;
        public event getURNCompletedEventHandler getURNCompleted;
        public event getDataResourcesCompletedEventHandler getDataResourcesCompleted;
        public event getServicesInfoCompletedEventHandler getServicesInfoCompleted;
        public event getServicesVersionCompletedEventHandler getServicesVersionCompleted;
        public event getJavaLibraryVersionCompletedEventHandler getJavaLibraryVersionCompleted;
        public event getDataTypeURNCompletedEventHandler getDataTypeURNCompleted;
        public event getDataTypeURNsCompletedEventHandler getDataTypeURNsCompleted;
        public event getDataTypeURLCompletedEventHandler getDataTypeURLCompleted;
        public event getDataTypeURLsCompletedEventHandler getDataTypeURLsCompleted;
        public event getDataTypeURICompletedEventHandler getDataTypeURICompleted;
        public event getDataTypeURI1CompletedEventHandler getDataTypeURI1Completed;
        public event getDataTypeURIsCompletedEventHandler getDataTypeURIsCompleted;
        public event getDataTypeURIs1CompletedEventHandler getDataTypeURIs1Completed;
        public event getDataTypeAllURIsCompletedEventHandler getDataTypeAllURIsCompleted;
        public event getDataTypeDefCompletedEventHandler getDataTypeDefCompleted;
        public event getDataEntriesCompletedEventHandler getDataEntriesCompleted;
        public event getDataEntries1CompletedEventHandler getDataEntries1Completed;
        public event getLocationsCompletedEventHandler getLocationsCompleted;
        public event getLocations1CompletedEventHandler getLocations1Completed;
        public event getDataEntryCompletedEventHandler getDataEntryCompleted;
        public event isDeprecatedCompletedEventHandler isDeprecatedCompleted;
        public event getOfficialURICompletedEventHandler getOfficialURICompleted;
        public event getOfficialDataTypeURICompletedEventHandler getOfficialDataTypeURICompleted;
        public event getMiriamURICompletedEventHandler getMiriamURICompleted;
        public event getDataTypePatternCompletedEventHandler getDataTypePatternCompleted;
        public event getResourceInfoCompletedEventHandler getResourceInfoCompleted;
        public event getResourceInstitutionCompletedEventHandler getResourceInstitutionCompleted;
        public event getResourceLocationCompletedEventHandler getResourceLocationCompleted;
        public event getDataTypeSynonymsCompletedEventHandler getDataTypeSynonymsCompleted;
        public event getNamesCompletedEventHandler getNamesCompleted;
        public event getDataTypesNameCompletedEventHandler getDataTypesNameCompleted;
        public event getDataTypesIdCompletedEventHandler getDataTypesIdCompleted;
        public event checkRegExpCompletedEventHandler checkRegExpCompleted;

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getNameReturn")]
        public string getName(string uri) {
            object[] results = this.Invoke("getName", new object[] { uri });
            return (string)results[0];
        }
        public void getNameAsync(string uri) {
            this.getNameAsync(uri, null);
        }
        public void getNameAsync(string uri, object userState) {
            if (this.getNameOperationCompleted == null) {
                this.getNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNameOperationCompleted);
            }
            this.InvokeAsync("getName", new object[] { uri }, this.getNameOperationCompleted, userState);
        }
        private void OngetNameOperationCompleted(object arg) {
            if (this.getNameCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getNameCompleted(this, new getNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getLocationReturn")]
        public string getLocation(string uri, string resource) {
            object[] results = this.Invoke("getLocation", new object[] { uri, resource });
            return (string)results[0];
        }
        public void getLocationAsync(string uri, string resource) {
            this.getLocationAsync(uri, resource, null);
        }
        public void getLocationAsync(string uri, string resource, object userState) {
            if (this.getLocationOperationCompleted == null) {
                this.getLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLocationOperationCompleted);
            }
            this.InvokeAsync("getLocation", new object[] { uri, resource }, this.getLocationOperationCompleted, userState);
        }
        private void OngetLocationOperationCompleted(object arg) {
            if (this.getLocationCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getLocationCompleted(this, new getLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getURLReturn")]
        public string getURL(string name, string id) {
            object[] results = this.Invoke("getURL", new object[] { name, id });
            return (string)results[0];
        }
        public void getURLAsync(string name, string id) {
            this.getURLAsync(name, id, null);
        }
        public void getURLAsync(string name, string id, object userState) {
            if (this.getURLOperationCompleted == null) {
                this.getURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetURLOperationCompleted);
            }
            this.InvokeAsync("getURL", new object[] { name, id }, this.getURLOperationCompleted, userState);
        }
        private void OngetURLOperationCompleted(object arg) {
            if (this.getURLCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getURLCompleted(this, new getURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getURIReturn")]
        public string getURI(string name, string id, string type) {
            object[] results = this.Invoke("getURI", new object[] { name, id, type });
            return (string)results[0];
        }
        public void getURIAsync(string name, string id, string type) {
            this.getURIAsync(name, id, type, null);
        }
        public void getURIAsync(string name, string id, string type, object userState) {
            if (this.getURIOperationCompleted == null) {
                this.getURIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetURIOperationCompleted);
            }
            this.InvokeAsync("getURI", new object[] { name, id, type }, this.getURIOperationCompleted, userState);
        }
        private void OngetURIOperationCompleted(object arg) {
            if (this.getURICompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getURICompleted(this, new getURICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.WebMethod(MessageName = "getURI1")]
        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getURIReturn")]
        public string getURI(string name, string id) {
            object[] results = this.Invoke("getURI1", new object[] { name, id });
            return (string)results[0];
        }
        public void getURI1Async(string name, string id) {
            this.getURI1Async(name, id, null);
        }
        public void getURI1Async(string name, string id, object userState) {
            if (this.getURI1OperationCompleted == null) {
                this.getURI1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetURI1OperationCompleted);
            }
            this.InvokeAsync("getURI1", new object[] { name, id }, this.getURI1OperationCompleted, userState);
        }
        private void OngetURI1OperationCompleted(object arg) {
            if (this.getURI1Completed != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getURI1Completed(this, new getURI1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getURNReturn")]
        public string getURN(string name, string id) {
            object[] results = this.Invoke("getURN", new object[] { name, id });
            return (string)results[0];
        }
        public void getURNAsync(string name, string id) {
            this.getURNAsync(name, id, null);
        }
        public void getURNAsync(string name, string id, object userState) {
            if (this.getURNOperationCompleted == null) {
                this.getURNOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetURNOperationCompleted);
            }
            this.InvokeAsync("getURN", new object[] { name, id }, this.getURNOperationCompleted, userState);
        }
        private void OngetURNOperationCompleted(object arg) {
            if (this.getURNCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getURNCompleted(this, new getURNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataResourcesReturn")]
        public string[] getDataResources(string nickname) {
            object[] results = this.Invoke("getDataResources", new object[] { nickname });
            return (string[])results[0];
        }
        public void getDataResourcesAsync(string nickname) {
            this.getDataResourcesAsync(nickname, null);
        }
        public void getDataResourcesAsync(string nickname, object userState) {
            if (this.getDataResourcesOperationCompleted == null) {
                this.getDataResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataResourcesOperationCompleted);
            }
            this.InvokeAsync("getDataResources", new object[] { nickname }, this.getDataResourcesOperationCompleted, userState);
        }
        private void OngetDataResourcesOperationCompleted(object arg) {
            if (this.getDataResourcesCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataResourcesCompleted(this, new getDataResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getServicesInfoReturn")]
        public string getServicesInfo() {
            object[] results = this.Invoke("getServicesInfo", new object[0]);
            return (string)results[0];
        }
        public void getServicesInfoAsync() {
            this.getServicesInfoAsync(null);
        }
        public void getServicesInfoAsync(object userState) {
            if (this.getServicesInfoOperationCompleted == null) {
                this.getServicesInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetServicesInfoOperationCompleted);
            }
            this.InvokeAsync("getServicesInfo", new object[0], this.getServicesInfoOperationCompleted, userState);
        }
        private void OngetServicesInfoOperationCompleted(object arg) {
            if (this.getServicesInfoCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getServicesInfoCompleted(this, new getServicesInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getServicesVersionReturn")]
        public string getServicesVersion() {
            object[] results = this.Invoke("getServicesVersion", new object[0]);
            return (string)results[0];
        }
        public void getServicesVersionAsync() {
            this.getServicesVersionAsync(null);
        }
        public void getServicesVersionAsync(object userState) {
            if (this.getServicesVersionOperationCompleted == null) {
                this.getServicesVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetServicesVersionOperationCompleted);
            }
            this.InvokeAsync("getServicesVersion", new object[0], this.getServicesVersionOperationCompleted, userState);
        }
        private void OngetServicesVersionOperationCompleted(object arg) {
            if (this.getServicesVersionCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getServicesVersionCompleted(this, new getServicesVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getJavaLibraryVersionReturn")]
        public string getJavaLibraryVersion() {
            object[] results = this.Invoke("getJavaLibraryVersion", new object[0]);
            return (string)results[0];
        }
        public void getJavaLibraryVersionAsync() {
            this.getJavaLibraryVersionAsync(null);
        }
        public void getJavaLibraryVersionAsync(object userState) {
            if (this.getJavaLibraryVersionOperationCompleted == null) {
                this.getJavaLibraryVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetJavaLibraryVersionOperationCompleted);
            }
            this.InvokeAsync("getJavaLibraryVersion", new object[0], this.getJavaLibraryVersionOperationCompleted, userState);
        }
        private void OngetJavaLibraryVersionOperationCompleted(object arg) {
            if (this.getJavaLibraryVersionCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getJavaLibraryVersionCompleted(this, new getJavaLibraryVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURNReturn")]
        public string getDataTypeURN(string name) {
            object[] results = this.Invoke("getDataTypeURN", new object[] { name });
            return (string)results[0];
        }
        public void getDataTypeURNAsync(string name) {
            this.getDataTypeURNAsync(name, null);
        }
        public void getDataTypeURNAsync(string name, object userState) {
            if (this.getDataTypeURNOperationCompleted == null) {
                this.getDataTypeURNOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURNOperationCompleted);
            }
            this.InvokeAsync("getDataTypeURN", new object[] { name }, this.getDataTypeURNOperationCompleted, userState);
        }
        private void OngetDataTypeURNOperationCompleted(object arg) {
            if (this.getDataTypeURNCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURNCompleted(this, new getDataTypeURNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURNsReturn")]
        public string[] getDataTypeURNs(string name) {
            object[] results = this.Invoke("getDataTypeURNs", new object[] { name });
            return (string[])results[0];
        }
        public void getDataTypeURNsAsync(string name) {
            this.getDataTypeURNsAsync(name, null);
        }
        public void getDataTypeURNsAsync(string name, object userState) {
            if (this.getDataTypeURNsOperationCompleted == null) {
                this.getDataTypeURNsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURNsOperationCompleted);
            }
            this.InvokeAsync("getDataTypeURNs", new object[] { name }, this.getDataTypeURNsOperationCompleted, userState);
        }
        private void OngetDataTypeURNsOperationCompleted(object arg) {
            if (this.getDataTypeURNsCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURNsCompleted(this, new getDataTypeURNsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURLReturn")]
        public string getDataTypeURL(string name) {
            object[] results = this.Invoke("getDataTypeURL", new object[] { name });
            return (string)results[0];
        }
        public void getDataTypeURLAsync(string name) {
            this.getDataTypeURLAsync(name, null);
        }
        public void getDataTypeURLAsync(string name, object userState) {
            if (this.getDataTypeURLOperationCompleted == null) {
                this.getDataTypeURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURLOperationCompleted);
            }
            this.InvokeAsync("getDataTypeURL", new object[] { name }, this.getDataTypeURLOperationCompleted, userState);
        }
        private void OngetDataTypeURLOperationCompleted(object arg) {
            if (this.getDataTypeURLCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURLCompleted(this, new getDataTypeURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURLsReturn")]
        public string[] getDataTypeURLs(string name) {
            object[] results = this.Invoke("getDataTypeURLs", new object[] { name });
            return (string[])results[0];
        }
        public void getDataTypeURLsAsync(string name) {
            this.getDataTypeURLsAsync(name, null);
        }
        public void getDataTypeURLsAsync(string name, object userState) {
            if (this.getDataTypeURLsOperationCompleted == null) {
                this.getDataTypeURLsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURLsOperationCompleted);
            }
            this.InvokeAsync("getDataTypeURLs", new object[] { name }, this.getDataTypeURLsOperationCompleted, userState);
        }
        private void OngetDataTypeURLsOperationCompleted(object arg) {
            if (this.getDataTypeURLsCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURLsCompleted(this, new getDataTypeURLsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURIReturn")]
        public string getDataTypeURI(string name, string type) {
            object[] results = this.Invoke("getDataTypeURI", new object[] { name, type });
            return (string)results[0];
        }
        public void getDataTypeURIAsync(string name, string type) {
            this.getDataTypeURIAsync(name, type, null);
        }
        public void getDataTypeURIAsync(string name, string type, object userState) {
            if (this.getDataTypeURIOperationCompleted == null) {
                this.getDataTypeURIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURIOperationCompleted);
            }
            this.InvokeAsync("getDataTypeURI", new object[] { name, type }, this.getDataTypeURIOperationCompleted, userState);
        }
        private void OngetDataTypeURIOperationCompleted(object arg) {
            if (this.getDataTypeURICompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURICompleted(this, new getDataTypeURICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [System.Web.Services.WebMethod(MessageName = "getDataTypeURI1")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURIReturn")]
        public string getDataTypeURI(string name) {
            object[] results = this.Invoke("getDataTypeURI1", new object[] { name });
            return (string)results[0];
        }
        public void getDataTypeURI1Async(string name) {
            this.getDataTypeURI1Async(name, null);
        }
        public void getDataTypeURI1Async(string name, object userState) {
            if (this.getDataTypeURI1OperationCompleted == null) {
                this.getDataTypeURI1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURI1OperationCompleted);
            }
            this.InvokeAsync("getDataTypeURI1", new object[] { name }, this.getDataTypeURI1OperationCompleted, userState);
        }
        private void OngetDataTypeURI1OperationCompleted(object arg) {
            if (this.getDataTypeURI1Completed != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURI1Completed(this, new getDataTypeURI1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURIsReturn")]
        public string[] getDataTypeURIs(string name, string type) {
            object[] results = this.Invoke("getDataTypeURIs", new object[] { name, type });
            return (string[])results[0];
        }
        public void getDataTypeURIsAsync(string name, string type) {
            this.getDataTypeURIsAsync(name, type, null);
        }
        public void getDataTypeURIsAsync(string name, string type, object userState) {
            if (this.getDataTypeURIsOperationCompleted == null) {
                this.getDataTypeURIsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURIsOperationCompleted);
            }
            this.InvokeAsync("getDataTypeURIs", new object[] { name, type }, this.getDataTypeURIsOperationCompleted, userState);
        }
        private void OngetDataTypeURIsOperationCompleted(object arg) {
            if (this.getDataTypeURIsCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURIsCompleted(this, new getDataTypeURIsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.WebMethod(MessageName = "getDataTypeURIs1")]
        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeURIsReturn")]
        public string[] getDataTypeURIs(string name) {
            object[] results = this.Invoke("getDataTypeURIs1", new object[] { name });
            return (string[])results[0];
        }
        public void getDataTypeURIs1Async(string name) {
            this.getDataTypeURIs1Async(name, null);
        }
        public void getDataTypeURIs1Async(string name, object userState) {
            if (this.getDataTypeURIs1OperationCompleted == null) {
                this.getDataTypeURIs1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeURIs1OperationCompleted);
            }
            this.InvokeAsync("getDataTypeURIs1", new object[] { name }, this.getDataTypeURIs1OperationCompleted, userState);
        }
        private void OngetDataTypeURIs1OperationCompleted(object arg) {
            if (this.getDataTypeURIs1Completed != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeURIs1Completed(this, new getDataTypeURIs1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeAllURIsReturn")]
        public string[] getDataTypeAllURIs(string name) {
            object[] results = this.Invoke("getDataTypeAllURIs", new object[] { name });
            return (string[])results[0];
        }
        public void getDataTypeAllURIsAsync(string name) {
            this.getDataTypeAllURIsAsync(name, null);
        }
        public void getDataTypeAllURIsAsync(string name, object userState) {
            if (this.getDataTypeAllURIsOperationCompleted == null) {
                this.getDataTypeAllURIsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeAllURIsOperationCompleted);
            }
            this.InvokeAsync("getDataTypeAllURIs", new object[] { name }, this.getDataTypeAllURIsOperationCompleted, userState);
        }
        private void OngetDataTypeAllURIsOperationCompleted(object arg) {
            if (this.getDataTypeAllURIsCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeAllURIsCompleted(this, new getDataTypeAllURIsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeDefReturn")]
        public string getDataTypeDef(string nickname) {
            object[] results = this.Invoke("getDataTypeDef", new object[] { nickname });
            return (string)results[0];
        }
        public void getDataTypeDefAsync(string nickname) {
            this.getDataTypeDefAsync(nickname, null);
        }
        public void getDataTypeDefAsync(string nickname, object userState) {
            if (this.getDataTypeDefOperationCompleted == null) {
                this.getDataTypeDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeDefOperationCompleted);
            }
            this.InvokeAsync("getDataTypeDef", new object[] { nickname }, this.getDataTypeDefOperationCompleted, userState);
        }
        private void OngetDataTypeDefOperationCompleted(object arg) {
            if (this.getDataTypeDefCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeDefCompleted(this, new getDataTypeDefCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataEntriesReturn")]
        public string[] getDataEntries(string nickname, string id) {
            object[] results = this.Invoke("getDataEntries", new object[] { nickname, id });
            return (string[])results[0];
        }
        public void getDataEntriesAsync(string nickname, string id) {
            this.getDataEntriesAsync(nickname, id, null);
        }
        public void getDataEntriesAsync(string nickname, string id, object userState) {
            if (this.getDataEntriesOperationCompleted == null) {
                this.getDataEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataEntriesOperationCompleted);
            }
            this.InvokeAsync("getDataEntries", new object[] { nickname, id }, this.getDataEntriesOperationCompleted, userState);
        }
        private void OngetDataEntriesOperationCompleted(object arg) {
            if (this.getDataEntriesCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataEntriesCompleted(this, new getDataEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [System.Web.Services.WebMethod(MessageName = "getDataEntries1")]
        [return: System.Xml.Serialization.SoapElement("getDataEntriesReturn")]
        public string[] getDataEntries(string uri) {
            object[] results = this.Invoke("getDataEntries1", new object[] { uri });
            return (string[])results[0];
        }
        public void getDataEntries1Async(string uri) {
            this.getDataEntries1Async(uri, null);
        }
        public void getDataEntries1Async(string uri, object userState) {
            if (this.getDataEntries1OperationCompleted == null) {
                this.getDataEntries1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataEntries1OperationCompleted);
            }
            this.InvokeAsync("getDataEntries1", new object[] { uri }, this.getDataEntries1OperationCompleted, userState);
        }
        private void OngetDataEntries1OperationCompleted(object arg) {
            if (this.getDataEntries1Completed != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataEntries1Completed(this, new getDataEntries1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getLocationsReturn")]
        public string[] getLocations(string nickname, string id) {
            object[] results = this.Invoke("getLocations", new object[] { nickname, id });
            return (string[])results[0];
        }
        public void getLocationsAsync(string nickname, string id) {
            this.getLocationsAsync(nickname, id, null);
        }
        public void getLocationsAsync(string nickname, string id, object userState) {
            if (this.getLocationsOperationCompleted == null) {
                this.getLocationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLocationsOperationCompleted);
            }
            this.InvokeAsync("getLocations", new object[] { nickname, id }, this.getLocationsOperationCompleted, userState);
        }
        private void OngetLocationsOperationCompleted(object arg) {
            if (this.getLocationsCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getLocationsCompleted(this, new getLocationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.WebMethod(MessageName = "getLocations1")]
        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getLocationsReturn")]
        public string[] getLocations(string uri) {
            object[] results = this.Invoke("getLocations1", new object[] { uri });
            return (string[])results[0];
        }
        public void getLocations1Async(string uri) {
            this.getLocations1Async(uri, null);
        }
        public void getLocations1Async(string uri, object userState) {
            if (this.getLocations1OperationCompleted == null) {
                this.getLocations1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLocations1OperationCompleted);
            }
            this.InvokeAsync("getLocations1", new object[] { uri }, this.getLocations1OperationCompleted, userState);
        }
        private void OngetLocations1OperationCompleted(object arg) {
            if (this.getLocations1Completed != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getLocations1Completed(this, new getLocations1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataEntryReturn")]
        public string getDataEntry(string uri, string resource) {
            object[] results = this.Invoke("getDataEntry", new object[] { uri, resource });
            return (string)results[0];
        }
        public void getDataEntryAsync(string uri, string resource) {
            this.getDataEntryAsync(uri, resource, null);
        }
        public void getDataEntryAsync(string uri, string resource, object userState) {
            if (this.getDataEntryOperationCompleted == null) {
                this.getDataEntryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataEntryOperationCompleted);
            }
            this.InvokeAsync("getDataEntry", new object[] { uri, resource }, this.getDataEntryOperationCompleted, userState);
        }
        private void OngetDataEntryOperationCompleted(object arg) {
            if (this.getDataEntryCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataEntryCompleted(this, new getDataEntryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("isDeprecatedReturn")]
        public string isDeprecated(string uri) {
            object[] results = this.Invoke("isDeprecated", new object[] { uri });
            return (string)results[0];
        }
        public void isDeprecatedAsync(string uri) {
            this.isDeprecatedAsync(uri, null);
        }
        public void isDeprecatedAsync(string uri, object userState) {
            if (this.isDeprecatedOperationCompleted == null) {
                this.isDeprecatedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnisDeprecatedOperationCompleted);
            }
            this.InvokeAsync("isDeprecated", new object[] { uri }, this.isDeprecatedOperationCompleted, userState);
        }
        private void OnisDeprecatedOperationCompleted(object arg) {
            if (this.isDeprecatedCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.isDeprecatedCompleted(this, new isDeprecatedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getOfficialURIReturn")]
        public string getOfficialURI(string uri) {
            object[] results = this.Invoke("getOfficialURI", new object[] { uri });
            return (string)results[0];
        }
        public void getOfficialURIAsync(string uri) {
            this.getOfficialURIAsync(uri, null);
        }
        public void getOfficialURIAsync(string uri, object userState) {
            if (this.getOfficialURIOperationCompleted == null) {
                this.getOfficialURIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOfficialURIOperationCompleted);
            }
            this.InvokeAsync("getOfficialURI", new object[] { uri }, this.getOfficialURIOperationCompleted, userState);
        }
        private void OngetOfficialURIOperationCompleted(object arg) {
            if (this.getOfficialURICompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getOfficialURICompleted(this, new getOfficialURICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getOfficialDataTypeURIReturn")]
        public string getOfficialDataTypeURI(string uri) {
            object[] results = this.Invoke("getOfficialDataTypeURI", new object[] { uri });
            return (string)results[0];
        }
        public void getOfficialDataTypeURIAsync(string uri) {
            this.getOfficialDataTypeURIAsync(uri, null);
        }
        public void getOfficialDataTypeURIAsync(string uri, object userState) {
            if (this.getOfficialDataTypeURIOperationCompleted == null) {
                this.getOfficialDataTypeURIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetOfficialDataTypeURIOperationCompleted);
            }
            this.InvokeAsync("getOfficialDataTypeURI", new object[] { uri }, this.getOfficialDataTypeURIOperationCompleted, userState);
        }
        private void OngetOfficialDataTypeURIOperationCompleted(object arg) {
            if (this.getOfficialDataTypeURICompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getOfficialDataTypeURICompleted(this, new getOfficialDataTypeURICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getMiriamURIReturn")]
        public string getMiriamURI(string uri) {
            object[] results = this.Invoke("getMiriamURI", new object[] { uri });
            return (string)results[0];
        }
        public void getMiriamURIAsync(string uri) {
            this.getMiriamURIAsync(uri, null);
        }
        public void getMiriamURIAsync(string uri, object userState) {
            if (this.getMiriamURIOperationCompleted == null) {
                this.getMiriamURIOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMiriamURIOperationCompleted);
            }
            this.InvokeAsync("getMiriamURI", new object[] { uri }, this.getMiriamURIOperationCompleted, userState);
        }
        private void OngetMiriamURIOperationCompleted(object arg) {
            if (this.getMiriamURICompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getMiriamURICompleted(this, new getMiriamURICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypePatternReturn")]
        public string getDataTypePattern(string nickname) {
            object[] results = this.Invoke("getDataTypePattern", new object[] { nickname });
            return (string)results[0];
        }
        public void getDataTypePatternAsync(string nickname) {
            this.getDataTypePatternAsync(nickname, null);
        }
        public void getDataTypePatternAsync(string nickname, object userState) {
            if (this.getDataTypePatternOperationCompleted == null) {
                this.getDataTypePatternOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypePatternOperationCompleted);
            }
            this.InvokeAsync("getDataTypePattern", new object[] { nickname }, this.getDataTypePatternOperationCompleted, userState);
        }
        private void OngetDataTypePatternOperationCompleted(object arg) {
            if (this.getDataTypePatternCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypePatternCompleted(this, new getDataTypePatternCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getResourceInfoReturn")]
        public string getResourceInfo(string id) {
            object[] results = this.Invoke("getResourceInfo", new object[] { id });
            return (string)results[0];
        }
        public void getResourceInfoAsync(string id) {
            this.getResourceInfoAsync(id, null);
        }
        public void getResourceInfoAsync(string id, object userState) {
            if (this.getResourceInfoOperationCompleted == null) {
                this.getResourceInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetResourceInfoOperationCompleted);
            }
            this.InvokeAsync("getResourceInfo", new object[] { id }, this.getResourceInfoOperationCompleted, userState);
        }
        private void OngetResourceInfoOperationCompleted(object arg) {
            if (this.getResourceInfoCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getResourceInfoCompleted(this, new getResourceInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getResourceInstitutionReturn")]
        public string getResourceInstitution(string id) {
            object[] results = this.Invoke("getResourceInstitution", new object[] { id });
            return (string)results[0];
        }
        public void getResourceInstitutionAsync(string id) {
            this.getResourceInstitutionAsync(id, null);
        }
        public void getResourceInstitutionAsync(string id, object userState) {
            if (this.getResourceInstitutionOperationCompleted == null) {
                this.getResourceInstitutionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetResourceInstitutionOperationCompleted);
            }
            this.InvokeAsync("getResourceInstitution", new object[] { id }, this.getResourceInstitutionOperationCompleted, userState);
        }
        private void OngetResourceInstitutionOperationCompleted(object arg) {
            if (this.getResourceInstitutionCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getResourceInstitutionCompleted(this, new getResourceInstitutionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getResourceLocationReturn")]
        public string getResourceLocation(string id) {
            object[] results = this.Invoke("getResourceLocation", new object[] { id });
            return (string)results[0];
        }
        public void getResourceLocationAsync(string id) {
            this.getResourceLocationAsync(id, null);
        }
        public void getResourceLocationAsync(string id, object userState) {
            if (this.getResourceLocationOperationCompleted == null) {
                this.getResourceLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetResourceLocationOperationCompleted);
            }
            this.InvokeAsync("getResourceLocation", new object[] { id }, this.getResourceLocationOperationCompleted, userState);
        }
        private void OngetResourceLocationOperationCompleted(object arg) {
            if (this.getResourceLocationCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getResourceLocationCompleted(this, new getResourceLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypeSynonymsReturn")]
        public string[] getDataTypeSynonyms(string name) {
            object[] results = this.Invoke("getDataTypeSynonyms", new object[] { name });
            return (string[])results[0];
        }
        public void getDataTypeSynonymsAsync(string name) {
            this.getDataTypeSynonymsAsync(name, null);
        }
        public void getDataTypeSynonymsAsync(string name, object userState) {
            if (this.getDataTypeSynonymsOperationCompleted == null) {
                this.getDataTypeSynonymsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypeSynonymsOperationCompleted);
            }
            this.InvokeAsync("getDataTypeSynonyms", new object[] { name }, this.getDataTypeSynonymsOperationCompleted, userState);
        }
        private void OngetDataTypeSynonymsOperationCompleted(object arg) {
            if (this.getDataTypeSynonymsCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypeSynonymsCompleted(this, new getDataTypeSynonymsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getNamesReturn")]
        public string[] getNames(string uri) {
            object[] results = this.Invoke("getNames", new object[] { uri });
            return (string[])results[0];
        }
        public void getNamesAsync(string uri) {
            this.getNamesAsync(uri, null);
        }
        public void getNamesAsync(string uri, object userState) {
            if (this.getNamesOperationCompleted == null) {
                this.getNamesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNamesOperationCompleted);
            }
            this.InvokeAsync("getNames", new object[] { uri }, this.getNamesOperationCompleted, userState);
        }
        private void OngetNamesOperationCompleted(object arg) {
            if (this.getNamesCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getNamesCompleted(this, new getNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypesNameReturn")]
        public string[] getDataTypesName() {
            object[] results = this.Invoke("getDataTypesName", new object[0]);
            return (string[])results[0];
        }
        public void getDataTypesNameAsync() {
            this.getDataTypesNameAsync(null);
        }
        public void getDataTypesNameAsync(object userState) {
            if (this.getDataTypesNameOperationCompleted == null) {
                this.getDataTypesNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypesNameOperationCompleted);
            }
            this.InvokeAsync("getDataTypesName", new object[0], this.getDataTypesNameOperationCompleted, userState);
        }
        private void OngetDataTypesNameOperationCompleted(object arg) {
            if (this.getDataTypesNameCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypesNameCompleted(this, new getDataTypesNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("getDataTypesIdReturn")]
        public string[] getDataTypesId() {
            object[] results = this.Invoke("getDataTypesId", new object[0]);
            return (string[])results[0];
        }
        public void getDataTypesIdAsync() {
            this.getDataTypesIdAsync(null);
        }
        public void getDataTypesIdAsync(object userState) {
            if (this.getDataTypesIdOperationCompleted == null) {
                this.getDataTypesIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDataTypesIdOperationCompleted);
            }
            this.InvokeAsync("getDataTypesId", new object[0], this.getDataTypesIdOperationCompleted, userState);
        }
        private void OngetDataTypesIdOperationCompleted(object arg) {
            if (this.getDataTypesIdCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.getDataTypesIdCompleted(this, new getDataTypesIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapRpcMethod("", RequestNamespace = "http://ws.miriam.ebi.ac.uk", ResponseNamespace = "http://www.ebi.ac.uk/compneur-srv/miriamws-main/MiriamWebServices")]
        [return: System.Xml.Serialization.SoapElement("checkRegExpReturn")]
        public string checkRegExp(string identifier, string datatype) {
            object[] results = this.Invoke("checkRegExp", new object[] { identifier, datatype });
            return (string)results[0];
        }
        public void checkRegExpAsync(string identifier, string datatype) {
            this.checkRegExpAsync(identifier, datatype, null);
        }
        public void checkRegExpAsync(string identifier, string datatype, object userState) {
            if (this.checkRegExpOperationCompleted == null) {
                this.checkRegExpOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckRegExpOperationCompleted);
            }
            this.InvokeAsync("checkRegExp", new object[] { identifier, datatype }, this.checkRegExpOperationCompleted, userState);
        }
        private void OncheckRegExpOperationCompleted(object arg) {
            if (this.checkRegExpCompleted != null) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
                this.checkRegExpCompleted(this, new checkRegExpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (url == null || url == string.Empty) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0) {
                return true;
            }
            return false;
        }
    }
}
