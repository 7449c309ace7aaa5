/*
 * Exposes web-service and download addresses as read-only string properties of the application
 * settings class. QueryService and SBOQuery set their Url from here in their constructors, so an
 * address set in the config file reaches them without code changes. Each getter looks its value up
 * by key through the settings indexer. When the config file has no entry for that key, the
 * DefaultSettingValue attribute supplies the address.
 */
namespace OntologyStorage.Properties {
    
    
    // The addresses of the services that Settings.Designer.cs gives no address for, which default to
    // the local stand-in server (stubs/WebServices), and of the downloads, which default to the
    // addresses the code used. An application's config file may point them elsewhere.
    internal sealed partial class Settings {
        
        /// <summary>
        /// Application scope gives the property no setter, so this address can be changed only in
        /// the config file, not at run time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8390/chebi")]
        public string OntologyStorage_CHEBI_ChebiWebServiceService {
            get {
                // The indexer key must equal the property name exactly, because
                // ApplicationSettingsBase finds settings by that name and throws
                // SettingsPropertyNotFoundException for any other key; the cast holds because the
                // setting is declared as a string.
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
                // The key follows the namespace and class of its client: QueryService, in
                // OntologyStorage.OntologyQuery, reads OntologyStorage_OntologyQuery_QueryService,
                // and SBOQuery reads OntologyStorage_SBO_SBOQuery the same way.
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
        
        /// <summary>
        /// Unlike the service addresses above, this default points at a remote host rather than the
        /// local machine.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.ebi.ac.uk/sbo/exports/Main/SBO_XML.xml")]
        public string SBOExportURL {
            get {
                return ((string)(this["SBOExportURL"]));
            }
        }
        
        /// <summary>
        /// The default ends with '/', so a file name appended to it resolves inside that folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.ebi.ac.uk/sbo/MathmlConverted/Main/")]
        public string SBOMathImageURL {
            get {
                return ((string)(this["SBOMathImageURL"]));
            }
        }
        
        /// <summary>
        /// The default also ends with '/', so an accession appended to it forms a path below that
        /// folder.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.uniprot.org/uniprot/")]
        public string UniProtURL {
            get {
                return ((string)(this["UniProtURL"]));
            }
        }
        
        /// <summary>
        /// The default ends with "chebiId=", so any text appended to it becomes the value of the
        /// chebiId query parameter, while the other parameters stay fixed.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.ebi.ac.uk/chebi/displayImage.do?defaultImage=true&imageIndex=0&chebiId=")]
        public string ChebiImageURL {
            get {
                return ((string)(this["ChebiImageURL"]));
            }
        }
    }
}
