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
        
        private get_reactions_by_compoundCompletedEventHandler cn;
        
        private get_enzymes_by_glycanCompletedEventHandler co;
        
        private get_enzymes_by_compoundCompletedEventHandler cp;
        
        private get_pathways_by_compoundsCompletedEventHandler cq;
        
        private get_pathways_by_glycansCompletedEventHandler cr;
        
        private get_compounds_by_pathwayCompletedEventHandler cs;
        
        private get_glycans_by_pathwayCompletedEventHandler ct;
        
        private get_compounds_by_reactionCompletedEventHandler cu;
        
        private get_glycans_by_reactionCompletedEventHandler cv;
        
        private get_compounds_by_enzymeCompletedEventHandler cw;
        
        private get_glycans_by_enzymeCompletedEventHandler cx;
        
        private convert_mol_to_kcfCompletedEventHandler cy;
        
        private get_kos_by_pathwayCompletedEventHandler cz;
        
        private get_pathways_by_kosCompletedEventHandler da;
        
        private search_compounds_by_nameCompletedEventHandler dc;
        
        private search_glycans_by_nameCompletedEventHandler dd;
        
        private search_compounds_by_compositionCompletedEventHandler de;
        
        private search_compounds_by_massCompletedEventHandler df;
        
        private search_glycans_by_massCompletedEventHandler dg;
        
        private search_glycans_by_compositionCompletedEventHandler dh;
        
        private search_compounds_by_subcompCompletedEventHandler di;
        
        private search_glycans_by_kcamCompletedEventHandler dj;
        
        private get_linkdb_between_databasesCompletedEventHandler dk;
        
        private search_drugs_by_nameCompletedEventHandler dl;
        
        private search_drugs_by_compositionCompletedEventHandler dm;
        
        private search_drugs_by_massCompletedEventHandler dn;
        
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
