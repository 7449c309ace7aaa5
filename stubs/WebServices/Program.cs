// Stand-in for the remote web services that OntologyStorage (013) and the BioModels importer (001)
// call, which cannot be reached from here: one local HTTP server that answers their SOAP
// operations from the files of its data folder (models/*.xml: SBML models with their MIRIAM
// annotations; terms.xml: ontology terms).
// Usage: mono WebServices.exe <port> [dataFolder]; it listens on http://127.0.0.1:<port>/ and
// serves the BioModels services under /biomodels.
using System;
using System.Collections.Generic;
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

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            foreach (var file in Directory.GetFiles(Path.Combine(data, "models"), "*.xml").OrderBy(f => f))
                Models.Add(Model.Read(file));
            var terms = new XmlDocument();
            terms.Load(Path.Combine(data, "terms.xml"));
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
                var request = new XmlDocument();
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request.LoadXml(reader.ReadToEnd());
                var operation = (XmlElement)request.GetElementsByTagName("Body", Soap)[0].ChildNodes.OfType<XmlElement>().First();
                var parameters = operation.ChildNodes.OfType<XmlElement>().ToDictionary(e => e.LocalName, e => e.InnerText);
                string result;
                switch (service)
                {
                    case "biomodels": result = BioModels(operation.LocalName, parameters); break;
                    default: throw new Exception("No service " + service);
                }
                body = Encoding.UTF8.GetBytes(Envelope(result));
            }
            catch (Exception e)
            {
                status = 500;
                body = Encoding.UTF8.GetBytes(Envelope("<soapenv:Fault><faultcode>soapenv:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soapenv:Fault>"));
            }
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
    }
}
