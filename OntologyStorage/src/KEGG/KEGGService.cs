namespace OntologyStorage.KEGG {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="KEGGBinding", Namespace="SOAP/KEGG")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Definition))]
    public partial class KEGG : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private get_reactions_by_compoundCompletedEventHandler get_reactions_by_compoundCompletedField;
        
        private get_enzymes_by_glycanCompletedEventHandler get_enzymes_by_glycanCompletedField;
        
        private get_enzymes_by_compoundCompletedEventHandler get_enzymes_by_compoundCompletedField;
        
        private get_pathways_by_compoundsCompletedEventHandler get_pathways_by_compoundsCompletedField;
        
        private get_pathways_by_glycansCompletedEventHandler get_pathways_by_glycansCompletedField;
        
        private get_compounds_by_pathwayCompletedEventHandler get_compounds_by_pathwayCompletedField;
        
        private get_glycans_by_pathwayCompletedEventHandler get_glycans_by_pathwayCompletedField;
        
        private get_compounds_by_reactionCompletedEventHandler get_compounds_by_reactionCompletedField;
        
        private get_glycans_by_reactionCompletedEventHandler get_glycans_by_reactionCompletedField;
        
        private get_compounds_by_enzymeCompletedEventHandler get_compounds_by_enzymeCompletedField;
        
        private get_glycans_by_enzymeCompletedEventHandler get_glycans_by_enzymeCompletedField;
        
        private convert_mol_to_kcfCompletedEventHandler convert_mol_to_kcfCompletedField;
        
        private get_kos_by_pathwayCompletedEventHandler get_kos_by_pathwayCompletedField;
        
        private get_pathways_by_kosCompletedEventHandler get_pathways_by_kosCompletedField;
        
        private search_compounds_by_nameCompletedEventHandler search_compounds_by_nameCompletedField;
        
        private search_glycans_by_nameCompletedEventHandler search_glycans_by_nameCompletedField;
        
        private search_compounds_by_compositionCompletedEventHandler search_compounds_by_compositionCompletedField;
        
        private search_compounds_by_massCompletedEventHandler search_compounds_by_massCompletedField;
        
        private search_glycans_by_massCompletedEventHandler search_glycans_by_massCompletedField;
        
        private search_glycans_by_compositionCompletedEventHandler search_glycans_by_compositionCompletedField;
        
        private search_compounds_by_subcompCompletedEventHandler search_compounds_by_subcompCompletedField;
        
        private search_glycans_by_kcamCompletedEventHandler search_glycans_by_kcamCompletedField;
        
        private get_linkdb_between_databasesCompletedEventHandler get_linkdb_between_databasesCompletedField;
        
        private search_drugs_by_nameCompletedEventHandler search_drugs_by_nameCompletedField;
        
        private search_drugs_by_compositionCompletedEventHandler search_drugs_by_compositionCompletedField;
        
        private search_drugs_by_massCompletedEventHandler search_drugs_by_massCompletedField;
        
        /// <remarks/>
        public KEGG() {
            this.Url = global::OntologyStorage.Properties.Settings.Default.OntologyStorage_KEGG_KEGG;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("SOAP/KEGG#list_databases", RequestNamespace="SOAP/KEGG", ResponseNamespace="SOAP/KEGG")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public Definition[] list_databases() {
            object[] results = this.Invoke("list_databases", new object[0]);
            return ((Definition[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("SOAP/KEGG#bfind", RequestNamespace="SOAP/KEGG", ResponseNamespace="SOAP/KEGG")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string bfind(string @string) {
            object[] results = this.Invoke("bfind", new object[] {
                        @string});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("SOAP/KEGG#bget", RequestNamespace="SOAP/KEGG", ResponseNamespace="SOAP/KEGG")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string bget(string @string) {
            object[] results = this.Invoke("bget", new object[] {
                        @string});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("SOAP/KEGG#search_compounds_by_name", RequestNamespace="SOAP/KEGG", ResponseNamespace="SOAP/KEGG")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string[] search_compounds_by_name(string name) {
            object[] results = this.Invoke("search_compounds_by_name", new object[] {
                        name});
            return ((string[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="SOAP/KEGG")]
    public partial class Definition {
        
        private string entry_idField;
        
        /// <remarks/>
        public string entry_id {
            get {
                return this.entry_idField;
            }
            set {
                this.entry_idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_reactions_by_compoundCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_enzymes_by_glycanCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_enzymes_by_compoundCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_pathways_by_compoundsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_pathways_by_glycansCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_compounds_by_pathwayCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_glycans_by_pathwayCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_compounds_by_reactionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_glycans_by_reactionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_compounds_by_enzymeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_glycans_by_enzymeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void convert_mol_to_kcfCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_kos_by_pathwayCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_pathways_by_kosCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_compounds_by_nameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_glycans_by_nameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_compounds_by_compositionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_compounds_by_massCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_glycans_by_massCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_glycans_by_compositionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_compounds_by_subcompCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_glycans_by_kcamCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void get_linkdb_between_databasesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_drugs_by_nameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_drugs_by_compositionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void search_drugs_by_massCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
