// Stand-in for the remote web services that OntologyStorage (013) and the BioModels importer (001)
// call, which cannot be reached from here: one local HTTP server that answers their SOAP
// operations from the files of its data folder (models/*.xml: SBML models with their MIRIAM
// annotations; terms.xml: ontology terms; miriam.xml: MIRIAM data types; SBO_XML.xml: SBO terms).
// Usage: mono WebServices.exe <port> [dataFolder]; it listens on http://127.0.0.1:<port>/ and
// serves the SOAP services under /biomodels, /miriam, /chebi, /kegg, /ontologyquery and /sbo, and
// the downloads .../SBO_XML.xml, /sbo/MathmlConverted/Main/<7 digits>.png,
// /chebi/displayImage.do?...chebiId=<id> and /uniprot/<id>.xml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace WebServices
{
    /// <summary>
    /// One entry of terms.xml.
    /// </summary>
    class Term
    {
        public string Source, Id, Name, Definition, Entry;
        public List<string> Synonyms = new List<string>();
        public List<string> Parents = new List<string>();

        public bool NameContains(string text)
        {
            return Contains(Name, text) || Synonyms.Any(s => Contains(s, text));
        }

        public static bool Contains(string value, string text)
        {
            return value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }

    /// <summary>
    /// One SBML model with what its annotation says about it.
    /// </summary>
    class Model
    {
        public string Id, Name, Sbml, PublicationId, Modified;
        public List<string> Creators = new List<string>();
        public List<string> Resources = new List<string>();

        public static Model Read(string file)
        {
            var model = new Model { Sbml = File.ReadAllText(file) };
            var doc = new XmlDocument();
            doc.LoadXml(model.Sbml);
            var element = (XmlElement)doc.GetElementsByTagName("model")[0];
            model.Id = element.GetAttribute("id");
            model.Name = element.GetAttribute("name");
            foreach (XmlElement n in doc.GetElementsByTagName("N", Program.VCard))
                model.Creators.Add(Text(n, "Given") + " " + Text(n, "Family"));
            foreach (XmlElement li in doc.GetElementsByTagName("li", Program.Rdf))
            {
                string resource = li.GetAttribute("resource", Program.Rdf);
                if (resource.Length > 0)
                    model.Resources.Add(Uri.UnescapeDataString(resource));
            }
            var publication = model.Resources.FirstOrDefault(r => r.StartsWith("urn:miriam:pubmed:"));
            model.PublicationId = publication == null ? "" : publication.Substring("urn:miriam:pubmed:".Length);
            var modified = doc.GetElementsByTagName("modified", "http://purl.org/dc/terms/");
            model.Modified = modified.Count > 0 ? modified[0].InnerText.Trim() : "";
            return model;
        }

        static string Text(XmlElement parent, string name)
        {
            var list = parent.GetElementsByTagName(name, Program.VCard);
            return list.Count > 0 ? list[0].InnerText : "";
        }

        public bool Annotates(string urnPrefix, string id)
        {
            return Resources.Any(r => string.Equals(r, urnPrefix + id, StringComparison.OrdinalIgnoreCase));
        }
    }

    static class Program
    {
        public const string Rdf = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
        public const string VCard = "http://www.w3.org/2001/vcard-rdf/3.0#";
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        static List<Model> Models = new List<Model>();
        static List<Term> Terms = new List<Term>();
        static string Data;
        static XmlDocument Miriam = new XmlDocument();
        static XmlDocument Sbo = new XmlDocument();

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            Data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (var file in Directory.GetFiles(Path.Combine(Data, "models"), "*.xml").OrderBy(f => f))
                Models.Add(Model.Read(file));
            var terms = new XmlDocument();
            terms.Load(Path.Combine(Data, "terms.xml"));
            foreach (XmlElement e in terms.GetElementsByTagName("term"))
            {
                var term = new Term { Source = e.GetAttribute("source"), Id = e.GetAttribute("id"), Name = e.GetAttribute("name"), Entry = e.GetAttribute("entry") };
                foreach (XmlElement child in e.ChildNodes.OfType<XmlElement>())
                {
                    if (child.Name == "definition") term.Definition = child.InnerText;
                    else if (child.Name == "synonym") term.Synonyms.Add(child.InnerText);
                    else if (child.Name == "parent") term.Parents.Add(child.InnerText);
                }
                Terms.Add(term);
            }
            Miriam.Load(Path.Combine(Data, "miriam.xml"));
            Sbo.Load(Path.Combine(Data, "SBO_XML.xml"));

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        static void Handle(HttpListenerContext context)
        {
            int status = 200;
            string contentType = "text/xml; charset=utf-8";
            byte[] body;
            try
            {
                string service = context.Request.Url.AbsolutePath.Trim('/').Split('/')[0];
                if (context.Request.HttpMethod == "GET")
                {
                    Download(context);
                    return;
                }
                var request = new XmlDocument();
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request.LoadXml(reader.ReadToEnd());
                var operation = (XmlElement)request.GetElementsByTagName("Body", Soap)[0].ChildNodes.OfType<XmlElement>().First();
                var parameters = operation.ChildNodes.OfType<XmlElement>().ToDictionary(e => e.LocalName, e => e.InnerText);
                string result;
                switch (service)
                {
                    case "biomodels": result = BioModels(operation.LocalName, parameters); break;
                    case "miriam": result = MiriamService(operation.LocalName, parameters); break;
                    case "chebi": result = Chebi(operation.LocalName, parameters); break;
                    case "kegg": result = Kegg(operation.LocalName, parameters); break;
                    case "ontologyquery": result = OntologyQuery(operation.LocalName, parameters); break;
                    case "sbo": result = SboQuery(operation.LocalName, parameters); break;
                    default: throw new Exception("No service " + service);
                }
                body = Encoding.UTF8.GetBytes(Envelope(result));
            }
            catch (Exception e)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(Envelope("<soapenv:Fault><faultcode>soapenv:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soapenv:Fault>"));
            }
            Reply(context, status, contentType, body);
        }

        static void Reply(HttpListenerContext context, int status, string contentType, byte[] body)
        {
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        static string Envelope(string content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soapenv:Envelope xmlns:soapenv=\"" + Soap + "\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\"><soapenv:Body>" + content + "</soapenv:Body></soapenv:Envelope>";
        }

        /// <summary>
        /// An RPC/encoded response whose return value is the given (already encoded) element content
        /// and attributes.
        /// </summary>
        static string Rpc(string operation, string attributes, string content)
        {
            return "<ns1:" + operation + "Response xmlns:ns1=\"urn:" + operation + "\" soapenv:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><" + operation + "Return " + attributes + ">" + content + "</" + operation + "Return></ns1:" + operation + "Response>";
        }

        static string RpcString(string operation, string value)
        {
            return Rpc(operation, "xsi:type=\"xsd:string\"", SecurityElement.Escape(value));
        }

        static string RpcStrings(string operation, IEnumerable<string> values)
        {
            var list = values.Distinct().ToList();
            return Rpc(operation, "xsi:type=\"soapenc:Array\" soapenc:arrayType=\"xsd:string[" + list.Count + "]\"",
                string.Concat(list.Select(v => "<item xsi:type=\"xsd:string\">" + SecurityElement.Escape(v) + "</item>")));
        }

        static Model FindModel(string id)
        {
            var model = Models.FirstOrDefault(m => m.Id == id);
            if (model == null)
                throw new Exception("There is no model " + id);
            return model;
        }

        /// <summary>
        /// The ids of the models annotated with one of the given entries of a MIRIAM data type.
        /// </summary>
        static IEnumerable<string> Annotated(string urnPrefix, IEnumerable<string> ids)
        {
            var list = ids.ToList();
            return Models.Where(m => list.Any(id => m.Annotates(urnPrefix, id))).Select(m => m.Id);
        }

        /// <summary>
        /// The ids of the terms of a source whose name or synonym contains the text.
        /// </summary>
        static IEnumerable<string> Named(string source, string text)
        {
            return Terms.Where(t => t.Source == source && t.NameContains(text)).Select(t => t.Id);
        }

        static string BioModels(string operation, Dictionary<string, string> p)
        {
            switch (operation)
            {
                case "getAllModelsId":
                    return RpcStrings(operation, Models.Select(m => m.Id));
                case "getAllCuratedModelsId":
                    return RpcStrings(operation, Models.Where(m => m.Id.StartsWith("BIOMD")).Select(m => m.Id));
                case "getModelSBMLById":
                    return RpcString(operation, FindModel(p["id"]).Sbml);
                case "getSimpleModelById":
                    {
                        var m = FindModel(p["id"]);
                        var e = new Func<string, string, string>((n, v) => "<" + n + ">" + SecurityElement.Escape(v) + "</" + n + ">");
                        return RpcString(operation, "<simpleModels><simpleModel>" + e("referenceId", "_" + m.Id) + e("modelId", m.Id) + e("modelName", m.Name)
                            + e("publicationId", m.PublicationId) + e("lastModificationDate", m.Modified) + "</simpleModel></simpleModels>");
                    }
                case "getModelsIdByPerson":
                    return RpcStrings(operation, Models.Where(m => m.Creators.Any(c => Term.Contains(c, p["personName"]))).Select(m => m.Id));
                case "getModelsIdByPublication":
                    {
                        string text = p["publicationIdOrText"];
                        return RpcStrings(operation, Models.Where(m => m.PublicationId == text).Select(m => m.Id).Concat(Annotated("urn:miriam:pubmed:", Named("PubMed", text))));
                    }
                case "getModelsIdByTaxonomyId":
                    return RpcStrings(operation, Annotated("urn:miriam:taxonomy:", new[] { p["taxonomyId"] }));
                case "getModelsIdByTaxonomy":
                    return RpcStrings(operation, Annotated("urn:miriam:taxonomy:", Named("Taxonomy", p["text"])));
                case "getModelsIdByChEBIId":
                    return RpcStrings(operation, Annotated("urn:miriam:obo.chebi:", new[] { p["ChEBIId"] }));
                case "getModelsIdByChEBI":
                    return RpcStrings(operation, Annotated("urn:miriam:obo.chebi:", Named("ChEBI", p["text"])));
                case "getModelsIdByGOId":
                    return RpcStrings(operation, Annotated("urn:miriam:obo.go:", new[] { p["GOId"] }));
                case "getModelsIdByGO":
                    return RpcStrings(operation, Annotated("urn:miriam:obo.go:", Named("GO", p["text"])));
                case "getModelsIdByUniprotId":
                    return RpcStrings(operation, Annotated("urn:miriam:uniprot:", new[] { p["uniprotId"] }));
                case "getModelsIdByUniprot":
                    return RpcStrings(operation, Annotated("urn:miriam:uniprot:", Named("UniProt", p["text"])));
                default:
                    throw new Exception("No operation " + operation);
            }
        }
        /// <summary>
        /// An RPC/encoded array of structs: each item holds the given fields as strings.
        /// </summary>
        static string RpcStructs(string operation, string ns, string type, IEnumerable<string[]> items)
        {
            var list = items.ToList();
            return Rpc(operation, "xmlns:ns2=\"" + ns + "\" xsi:type=\"soapenc:Array\" soapenc:arrayType=\"ns2:" + type + "[" + list.Count + "]\"",
                string.Concat(list.Select(fields => "<item xsi:type=\"ns2:" + type + "\">" + StructFields(fields) + "</item>")));
        }

        /// <summary>
        /// Fields given as name, value, name, value...
        /// </summary>
        static string StructFields(string[] fields)
        {
            var result = new StringBuilder();
            for (int i = 0; i < fields.Length; i += 2)
                result.Append("<" + fields[i] + " xsi:type=\"xsd:string\">" + SecurityElement.Escape(fields[i + 1]) + "</" + fields[i] + ">");
            return result.ToString();
        }

        static Term FindTerm(string source, string id)
        {
            return Terms.FirstOrDefault(t => t.Source == source && string.Equals(t.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        static IEnumerable<Term> Children(Term term)
        {
            return Terms.Where(t => t.Source == term.Source && t.Parents.Contains(term.Id));
        }

        /// <summary>
        /// MIRIAM: the addresses of one entry (a URN such as urn:miriam:obo.go:GO%3A0006096), one
        /// per resource of its data type.
        /// </summary>
        static string MiriamService(string operation, Dictionary<string, string> p)
        {
            if (operation != "getDataEntries" || !p.ContainsKey("uri"))
                throw new Exception("No operation " + operation);
            string uri = p["uri"];
            var entries = new List<string>();
            foreach (XmlElement datatype in Miriam.GetElementsByTagName("datatype"))
            {
                foreach (XmlElement urn in datatype.GetElementsByTagName("uri"))
                {
                    string prefix = urn.InnerText.Trim() + ":";
                    if (urn.GetAttribute("type") == "URN" && uri.StartsWith(prefix))
                    {
                        string id = Uri.UnescapeDataString(uri.Substring(prefix.Length));
                        foreach (XmlElement entry in datatype.GetElementsByTagName("dataEntry"))
                            entries.Add(entry.InnerText.Trim().Replace("$id", id));
                    }
                }
            }
            return RpcStrings(operation, entries);
        }

        /// <summary>
        /// ChEBI (document/literal): the search by name or id and the complete entity.
        /// </summary>
        static string Chebi(string operation, Dictionary<string, string> p)
        {
            const string ns = "http://www.ebi.ac.uk/webservices/chebi";
            Func<string, string, string> e = (n, v) => "<" + n + ">" + SecurityElement.Escape(v ?? "") + "</" + n + ">";
            // Every parent and child is given the fixed relation type "is a", status "C" and
            // cyclicRelationship "false". The real ChEBI service reports each relation's own type,
            // such as "has part", so a caller sees only "is a" links here.
            Func<string, Term, string> item = (n, t) => "<" + n + ">" + e("chebiName", t.Name) + e("chebiId", t.Id) + e("type", "is a") + e("status", "C") + e("cyclicRelationship", "false") + "</" + n + ">";
            switch (operation)
            {
                case "getLiteEntity":
                    {
                        string search = p["search"];
                        // Only the search text is used, matched against the id or as a substring
                        // of the name or a synonym. The real getLiteEntity also takes a search
                        // category and a maximum result count, which this code ignores. It also
                        // gives each hit only chebiId and chebiAsciiName, without the score and
                        // star fields of the real response.
                        var found = Terms.Where(t => t.Source == "ChEBI" && (string.Equals(t.Id, search, StringComparison.OrdinalIgnoreCase) || t.NameContains(search)));
                        return "<getLiteEntityResponse xmlns=\"" + ns + "\"><return>"
                            + string.Concat(found.Select(t => "<ListElement>" + e("chebiId", t.Id) + e("chebiAsciiName", t.Name) + "</ListElement>"))
                            + "</return></getLiteEntityResponse>";
                    }
                case "getCompleteEntity":
                    {
                        var term = FindTerm("ChEBI", p["chebiId"]);
                        if (term == null)
                            throw new Exception("Invalid ChEBI identifier: " + p["chebiId"]);
                        return "<getCompleteEntityResponse xmlns=\"" + ns + "\"><return>" + e("chebiId", term.Id) + e("chebiAsciiName", term.Name) + e("definition", term.Definition)
                            + string.Concat(term.Synonyms.Select(s => "<Synonyms>" + e("data", s) + e("type", "SYNONYM") + "</Synonyms>"))
                            + string.Concat(term.Parents.Select(id => FindTerm("ChEBI", id)).Where(t => t != null).Select(t => item("OntologyParents", t)))
                            + string.Concat(Children(term).Select(t => item("OntologyChildren", t)))
                            + "</return></getCompleteEntityResponse>";
                    }
                default:
                    throw new Exception("No operation " + operation);
            }
        }

        /// <summary>
        /// The KEGG databases, with the terms of each: KEGG entries by their id's prefix, and GO.
        /// </summary>
        static readonly string[] KeggDatabases = { "cpd", "rn", "ec", "path", "go" };

        static IEnumerable<Term> KeggEntries(string database)
        {
            if (database == "go")
                return Terms.Where(t => t.Source == "GO");
            return Terms.Where(t => t.Source == "KEGG" && t.Id.StartsWith(database + ":"));
        }

        static string KeggId(Term term)
        {
            return term.Source == "GO" ? "go:" + term.Id.Substring(3) : term.Id;
        }

        /// <summary>
        /// One entry in KEGG's flat-file format: ENTRY, NAME (one name a line, all but the last
        /// ending in ';'), DEFINITION, then "///".
        /// </summary>
        static string KeggFlatFile(Term term)
        {
            var names = new[] { term.Name }.Concat(term.Synonyms).ToList();
            var text = new StringBuilder();
            // Only ENTRY, NAME and DEFINITION are written. Real KEGG flat files carry further
            // fields, such as FORMULA for compounds, so a parser expecting them finds none here.
            text.AppendLine("ENTRY       " + KeggId(term).Substring(KeggId(term).IndexOf(':') + 1));
            for (int i = 0; i < names.Count; i++)
                text.AppendLine((i == 0 ? "NAME        " : "            ") + names[i] + (i < names.Count - 1 ? ";" : ""));
            if (term.Definition != null)
                text.AppendLine("DEFINITION  " + term.Definition);
            text.AppendLine("///");
            return text.ToString();
        }

        static string Kegg(string operation, Dictionary<string, string> p)
        {
            switch (operation)
            {
                case "list_databases":
                    // Each database struct holds only entry_id. The real KEGG Definition also has
                    // a definition field, which a caller will find missing.
                    return RpcStructs(operation, "SOAP/KEGG", "Definition", KeggDatabases.Select(d => new[] { "entry_id", d }));
                case "bget":
                    {
                        var text = new StringBuilder();
                        foreach (string id in p["string"].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            string database = id.Contains(":") ? id.Substring(0, id.IndexOf(':')) : "";
                            var term = KeggEntries(database).FirstOrDefault(t => string.Equals(KeggId(t), id, StringComparison.OrdinalIgnoreCase));
                            if (term != null)
                                text.Append(KeggFlatFile(term));
                        }
                        return RpcString(operation, text.Length > 0 ? text.ToString() : "No such data was found.\n");
                    }
                case "bfind":
                    {
                        string query = p["string"].Trim();
                        int space = query.IndexOf(' ');
                        string text = space < 0 ? "" : query.Substring(space + 1).Trim();
                        var found = space < 0 ? Enumerable.Empty<Term>() : KeggEntries(query.Substring(0, space)).Where(t => t.NameContains(text));
                        return RpcString(operation, string.Concat(found.Select(t => KeggId(t) + " " + string.Join("; ", new[] { t.Name }.Concat(t.Synonyms)) + "\n")));
                    }
                case "search_compounds_by_name":
                    return RpcStrings(operation, KeggEntries("cpd").Where(t => t.NameContains(p["name"])).Select(t => t.Id));
                default:
                    throw new Exception("No operation " + operation);
            }
        }

        /// <summary>
        /// The Ontology Lookup Service: the ChEBI and GO terms, by short ontology name.
        /// </summary>
        static IEnumerable<Term> Ontology(string name)
        {
            string source = string.Equals(name, "GO", StringComparison.OrdinalIgnoreCase) ? "GO" : string.Equals(name, "CHEBI", StringComparison.OrdinalIgnoreCase) ? "ChEBI" : null;
            return Terms.Where(t => t.Source == source);
        }

        static string OntologyQuery(string operation, Dictionary<string, string> p)
        {
            const string ns = "http://xml.apache.org/xml-soap";
            Func<IEnumerable<Term>, string> map = terms => RpcStructs(operation, ns, "mapItem", terms.Select(t => new[] { "key", t.Id, "value", t.Name }));
            switch (operation)
            {
                case "getOntologyNames":
                    return RpcStructs(operation, ns, "mapItem", new[] { new[] { "key", "GO", "value", "Gene Ontology" }, new[] { "key", "CHEBI", "value", "Chemical Entities of Biological Interest" } });
                case "getAllTermsFromOntology":
                    return map(Ontology(p["ontologyName"]));
                case "getTermsByName":
                    {
                        var terms = Ontology(p["ontologyName"]).Where(t => t.NameContains(p["partialName"]));
                        if (p["reverseKeyOrder"] == "true")
                            return RpcStructs(operation, ns, "mapItem", terms.Select(t => new[] { "key", t.Name, "value", t.Id }));
                        return map(terms);
                    }
                case "getTermsByExactName":
                    return map(Ontology(p["ontologyName"]).Where(t => t.Name == p["exactName"] || t.Synonyms.Contains(p["exactName"])));
                case "getTermById":
                    {
                        // An unknown id is given back as its own name.
                        var term = Ontology(p["ontologyName"]).FirstOrDefault(t => string.Equals(t.Id, p["termId"], StringComparison.OrdinalIgnoreCase));
                        return RpcString(operation, term == null ? p["termId"] : term.Name);
                    }
                case "getTermMetadata":
                    {
                        var term = Ontology(p["ontologyName"]).FirstOrDefault(t => string.Equals(t.Id, p["termId"], StringComparison.OrdinalIgnoreCase));
                        var items = new List<string[]>();
                        if (term != null && term.Definition != null)
                            items.Add(new[] { "key", "definition", "value", term.Definition });
                        if (term != null)
                            items.AddRange(term.Synonyms.Select(s => new[] { "key", "exact_synonym", "value", s }));
                        return RpcStructs(operation, ns, "mapItem", items);
                    }
                default:
                    throw new Exception("No operation " + operation);
            }
        }

        static XmlElement SboTerm(string id)
        {
            return Sbo.GetElementsByTagName("Term").OfType<XmlElement>().FirstOrDefault(t => t["id"].InnerText == id);
        }

        /// <summary>
        /// SBO: a term's name, or nil for an unknown accession.
        /// </summary>
        static string SboQuery(string operation, Dictionary<string, string> p)
        {
            if (operation != "getTerm")
                throw new Exception("No operation " + operation);
            var term = SboTerm(p["accession"]);
            if (term == null)
                return Rpc(operation, "xsi:nil=\"true\"", "");
            // The returned term struct holds only its name. The real SBO query's term also carries
            // fields such as the definition and math, which are absent here.
            return Rpc(operation, "xmlns:ns2=\"http://www.ebi.ac.uk/sbo/SBOQuery\" xsi:type=\"ns2:term\"", StructFields(new[] { "name", term["name"].InnerText }));
        }

        /// <summary>
        /// The plain downloads: the SBO export, a term's math and a ChEBI entity as PNG images
        /// showing their text, and a UniProt entry.
        /// </summary>
        static void Download(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] body = null;
            string type = "image/png";
            if (path.EndsWith("/SBO_XML.xml"))
            {
                body = File.ReadAllBytes(Path.Combine(Data, "SBO_XML.xml"));
                type = "text/xml";
            }
            else if (path.StartsWith("/sbo/MathmlConverted/Main/") && path.EndsWith(".png"))
            {
                var term = SboTerm("SBO:" + Path.GetFileNameWithoutExtension(path));
                if (term != null && term["math"] != null)
                    body = Png(term["id"].InnerText + ": " + string.Join(" ", term["math"].GetElementsByTagName("*").OfType<XmlElement>().Where(e => !e.HasChildNodes || e.FirstChild is XmlText).Select(e => e.HasChildNodes ? e.InnerText : e.LocalName)));
            }
            else if (path.StartsWith("/chebi/"))
            {
                // The real ChEBI image is a drawing of the chemical structure. Here the picture is
                // only the term's id and name rendered as text, and an unknown id gives 404 rather
                // than an image.
                var term = FindTerm("ChEBI", context.Request.QueryString["chebiId"] ?? "");
                if (term != null)
                    body = Png(term.Id + " " + term.Name);
            }
            else if (path.StartsWith("/uniprot/") && path.EndsWith(".xml"))
            {
                var term = FindTerm("UniProt", Path.GetFileNameWithoutExtension(path));
                if (term != null)
                {
                    Func<string, string> full = n => "<fullName>" + SecurityElement.Escape(n) + "</fullName>";
                    body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><uniprot xmlns=\"http://uniprot.org/uniprot\"><entry dataset=\"Swiss-Prot\"><accession>" + term.Id
                        + "</accession><name>" + term.Entry + "</name><protein><recommendedName>" + full(term.Name) + "</recommendedName>"
                        + string.Concat(term.Synonyms.Select(s => "<alternativeName>" + full(s) + "</alternativeName>")) + "</protein></entry></uniprot>");
                    type = "text/xml";
                }
            }
            if (body == null)
                Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("Not found: " + path));
            else
                Reply(context, 200, type, body);
        }

        static byte[] Png(string text)
        {
            // The width grows by 8 pixels per character plus a 20-pixel margin, and the height is
            // fixed at 24, so a long text still fits on one line (about 8 pixels per glyph at size
            // 10). For example, a 30-character text gives a bitmap of 20 + 240 = 260 by 24 pixels.
            using (var font = new Font(FontFamily.GenericSansSerif, 10))
            using (var bitmap = new Bitmap(20 + 8 * text.Length, 24))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                graphics.Clear(Color.White);
                graphics.DrawString(text, font, Brushes.Black, 4, 4);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
