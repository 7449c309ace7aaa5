namespace OntologyStorage.MIRIAM {
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getNameCompletedEventHandler(object sender, getNameCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getLocationCompletedEventHandler(object sender, getLocationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getLocationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getLocationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getURLCompletedEventHandler(object sender, getURLCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getURLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getURLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getURICompletedEventHandler(object sender, getURICompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getURICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getURICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getURI1CompletedEventHandler(object sender, getURI1CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getURI1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getURI1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getURNCompletedEventHandler(object sender, getURNCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getURNCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getURNCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataResourcesCompletedEventHandler(object sender, getDataResourcesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataResourcesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataResourcesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getServicesInfoCompletedEventHandler(object sender, getServicesInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getServicesInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getServicesInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getServicesVersionCompletedEventHandler(object sender, getServicesVersionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getServicesVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getServicesVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getJavaLibraryVersionCompletedEventHandler(object sender, getJavaLibraryVersionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getJavaLibraryVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getJavaLibraryVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURNCompletedEventHandler(object sender, getDataTypeURNCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURNCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURNCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURNsCompletedEventHandler(object sender, getDataTypeURNsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURNsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURNsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURLCompletedEventHandler(object sender, getDataTypeURLCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURLsCompletedEventHandler(object sender, getDataTypeURLsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURLsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURLsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURICompletedEventHandler(object sender, getDataTypeURICompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURI1CompletedEventHandler(object sender, getDataTypeURI1CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURI1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURI1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURIsCompletedEventHandler(object sender, getDataTypeURIsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURIsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURIsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeURIs1CompletedEventHandler(object sender, getDataTypeURIs1CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeURIs1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeURIs1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeAllURIsCompletedEventHandler(object sender, getDataTypeAllURIsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeAllURIsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeAllURIsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeDefCompletedEventHandler(object sender, getDataTypeDefCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeDefCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeDefCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataEntriesCompletedEventHandler(object sender, getDataEntriesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataEntriesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataEntriesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataEntries1CompletedEventHandler(object sender, getDataEntries1CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataEntries1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataEntries1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getLocationsCompletedEventHandler(object sender, getLocationsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getLocationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getLocationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getLocations1CompletedEventHandler(object sender, getLocations1CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getLocations1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getLocations1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataEntryCompletedEventHandler(object sender, getDataEntryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataEntryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataEntryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void isDeprecatedCompletedEventHandler(object sender, isDeprecatedCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class isDeprecatedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal isDeprecatedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getOfficialURICompletedEventHandler(object sender, getOfficialURICompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getOfficialURICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getOfficialURICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getOfficialDataTypeURICompletedEventHandler(object sender, getOfficialDataTypeURICompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getOfficialDataTypeURICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getOfficialDataTypeURICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getMiriamURICompletedEventHandler(object sender, getMiriamURICompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getMiriamURICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getMiriamURICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypePatternCompletedEventHandler(object sender, getDataTypePatternCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypePatternCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypePatternCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getResourceInfoCompletedEventHandler(object sender, getResourceInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getResourceInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getResourceInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getResourceInstitutionCompletedEventHandler(object sender, getResourceInstitutionCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getResourceInstitutionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getResourceInstitutionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getResourceLocationCompletedEventHandler(object sender, getResourceLocationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getResourceLocationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getResourceLocationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypeSynonymsCompletedEventHandler(object sender, getDataTypeSynonymsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypeSynonymsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypeSynonymsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getNamesCompletedEventHandler(object sender, getNamesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getNamesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getNamesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypesNameCompletedEventHandler(object sender, getDataTypesNameCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypesNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypesNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getDataTypesIdCompletedEventHandler(object sender, getDataTypesIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class getDataTypesIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getDataTypesIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void checkRegExpCompletedEventHandler(object sender, checkRegExpCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    public partial class checkRegExpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal checkRegExpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

}