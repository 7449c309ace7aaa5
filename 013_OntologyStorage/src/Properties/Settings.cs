namespace OntologyStorage.Properties {
    
    
    // The addresses of the services the first settings file names no address for. They default to
    // the local stand-in server (stubs/WebServices); an application's config file may point them
    // elsewhere.
    internal sealed partial class Settings {
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8390/chebi")]
        public string OntologyStorage_CHEBI_ChebiWebServiceService {
            get {
                return ((string)(this["OntologyStorage_CHEBI_ChebiWebServiceService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8390/miriam")]
        public string OntologyStorage_MIRIAM_MiriamProviderService {
            get {
                return ((string)(this["OntologyStorage_MIRIAM_MiriamProviderService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8390/kegg")]
        public string OntologyStorage_KEGG_KEGG {
            get {
                return ((string)(this["OntologyStorage_KEGG_KEGG"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8390/ontologyquery")]
        public string OntologyStorage_OntologyQuery_QueryService {
            get {
                return ((string)(this["OntologyStorage_OntologyQuery_QueryService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8390/sbo")]
        public string OntologyStorage_SBO_SBOQuery {
            get {
                return ((string)(this["OntologyStorage_SBO_SBOQuery"]));
            }
        }
    }
}
