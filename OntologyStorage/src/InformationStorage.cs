/*
 * Acts as a static front door to several remote services (KEGG, ChEBI, MIRIAM, SBO and an ontology
 * query service) and to the cache tables held by StorageType.Instance. Most lookups check a cache
 * table first, call the remote service only on a miss, and store what comes back so later calls
 * skip the network. MIRIAM and SBO reference data are filled lazily from embedded Resources
 * snapshots the first time a lookup finds their table empty; SBO can also be refilled from a
 * downloaded export. Search tries ChEBI, then KEGG, then the ontology query service, and falls
 * back to the input text.
 */
using System;
using System.Collections.Generic;
using OntologyStorage.KEGG;
using OntologyStorage.CHEBI;
using OntologyStorage.OntologyQuery;
using OntologyStorage.MIRIAM;
using System.Xml;
using OntologyStorage.SBO;
using System.IO;
using System.Net;
using OntologyStorage.Properties;

namespace OntologyStorage
{
    /// <summary>
    /// Instance exposes the single private-constructed object, but all the other members are
    /// static, so callers use the class name directly.
    /// </summary>
    public class InformationStorage
    {
        private InformationStorage() { }

        private static readonly InformationStorage instance = new InformationStorage();

        public static InformationStorage Instance { get { return instance; } }

        /// <summary>
        /// Built once when the type is first used, from the current user's ApplicationData folder;
        /// the field is public and writable, so callers can point it elsewhere.
        /// </summary>
        public static string StorageFile =string.Format("{0}/OntologyStorage/OntologyStorage.bin", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

        /// <summary>
        /// Kegg web service.
        /// </summary>
        private static KEGG.KEGG _Kegg;

        /// <summary>
        /// The client is created on first access and then reused; the setter lets callers
        /// substitute an instance, and setting it to null makes the next get create a fresh default
        /// client.
        /// </summary>
        public static KEGG.KEGG Kegg
        {
            get
            {
                if (_Kegg == null)
                {
                    _Kegg = new KEGG.KEGG();
                }
                return InformationStorage._Kegg;
            }
            set { InformationStorage._Kegg = value; }
        }

        /// <summary>
        /// Chebi web service.
        /// </summary>
        private static ChebiWebServiceService _Chebi;

        /// <summary>
        /// A new ChebiWebServiceService takes its endpoint URL from the application settings in its
        /// constructor.
        /// </summary>
        public static ChebiWebServiceService Chebi
        {
            get
            {
                if (_Chebi == null)
                {
                    _Chebi = new ChebiWebServiceService();
                }
                return InformationStorage._Chebi;
            }
            set { InformationStorage._Chebi = value; }
        }

        /// <summary>
        /// Miriam provider web service.
        /// </summary>
        private static MiriamProviderService _Miriam;

        public static MiriamProviderService Miriam
        {
            get
            {
                if (_Miriam == null)
                {
                    _Miriam = new MiriamProviderService();
                }
                return InformationStorage._Miriam;
            }
            set { InformationStorage._Miriam = value; }
        }

        private static SBOQuery _SBO;

        public static SBOQuery SBO
        {
            get
            {
                if (_SBO == null)
                {
                    _SBO = new SBOQuery();
                }
                return InformationStorage._SBO;
            }
            set { InformationStorage._SBO = value; }
        }

        private static QueryService _OntologyQuery;

        public static QueryService OntologyQuery
        {
            get
            {
                if (_OntologyQuery == null)
                {
                    _OntologyQuery = new QueryService();
                }
                return InformationStorage._OntologyQuery;
            }
            set { InformationStorage._OntologyQuery = value; }
        }

        /// <summary>
        /// Recomputed on every read, so each access walks the MIRIAM table and sorts the names
        /// again.
        /// </summary>
        public static string[] AllMiriamNames
        {
            get
            {
                return InformationStorage.GetAllMiriamNames();
            }
        }

        /// <summary>
        /// Simple search by id.
        /// </summary>
        /// <param name="termId"></param>
        /// <returns></returns>
        public static string Lookup(string termId)
        {
            // Delegates entirely to OntologyStorage.SimpleLookup; no cache table here is read or
            // written.
            return OntologyStorage.SimpleLookup(termId);
        }

        public static void StoreOntology(string ontology)

        {
            // Every term of the named ontology is copied into OntologyQueryTable, overwriting any
            // existing value for the same key; a null or empty result leaves the table unchanged.
            mapItem[] table = OntologyQuery.getAllTermsFromOntology(ontology);
            if (table != null && table.Length > 0)
                {
                    foreach (mapItem item in table)
                    {
                    StorageType.Instance.OntologyQueryTable[item.key] = item.value;
               
                }
            }
        }

        public static string MiriamLookup(string term)
        {
            string[] entries=null;
            // Whatever the service returned is stored under the term, even an empty array, so a
            // repeated lookup for the same term reuses it and never queries MIRIAM again.
            if (StorageType.Instance.MiriamQueryTable.ContainsKey(term))
            {
                entries = (string[])StorageType.Instance.MiriamQueryTable[term];
            }
            else
            {
                entries = Miriam.getDataEntries(term);
                StorageType.Instance.MiriamQueryTable[term] = entries;
            }
            // Only the first data entry is returned; an empty string signals that none was found.
            if (entries == null || entries.Length == 0)
            {
                return "";
            }
            return entries[0];
 
        }


        /// <summary>
        /// The image URL is the ChebiImageURL setting with imageUri appended as plain text, so
        /// imageUri must carry any separator the setting lacks.
        /// </summary>
        public static byte[] GetChebiImageSource(string imageUri)
        {
            try
            {
                byte[] imageSource =null;
                if (StorageType.Instance.ChebiImageTable.ContainsKey(imageUri))
                {
                    imageSource = (byte[])StorageType.Instance.ChebiImageTable[imageUri];
                }
                else
                {
                    using (WebClient _wc = new WebClient())
                    {
                        imageSource = _wc.DownloadData(new Uri(Settings.Default.ChebiImageURL + imageUri));
                    }
                    StorageType.Instance.ChebiImageTable[imageUri] = imageSource;
                }
                return imageSource;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses its own QueryService rather than the shared OntologyQuery client, and asks each
        /// ontology in the order the service lists them.
        /// </summary>
        public static List<KeyValuePair<string, string>> SearchOntologyQuery(string searchTerm)
        {
            List<KeyValuePair<string, string>> ret = new List<KeyValuePair<string, string>>();
            QueryService query = new QueryService();
            mapItem[] nodes = query.getOntologyNames();
            List<string> ontologies = new List<string>();
            for (int index = 0; index < nodes.Length; index++)
            {
                ontologies.Add(nodes[index].key.ToString());
            }
            foreach (string ontology in ontologies)
            {
                mapItem[] termsFound = query.getTermsByName(searchTerm, ontology, false);
                if (termsFound != null && termsFound.Length > 0)
                {
                    foreach (mapItem term in termsFound)
                    {
                        ret.Add(new KeyValuePair<string, string>(term.key.ToString(), term.value.ToString()));
                    }
                    // Stops at the first ontology with any hit, so results come from one ontology
                    // only; e.g. if the first ontology finds nothing and the second finds two
                    // terms, those two are returned and later ontologies are never queried.
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Tries sources in a fixed order and returns the first hit of the first source that has
        /// one: a ChEBI id, then a KEGG entry, then the Value of the first ontology match;
        /// exceptions from any service propagate to the caller.
        /// </summary>
        public static string Search(string sId)
        {
            LiteEntity[] result = GetChebiSearchResults(sId);

            if (result != null && result.Length > 0)
            {
                return result[0].chebiId;
            }

            string[] searchResult = Kegg.search_compounds_by_name(sId);
            if (searchResult != null && searchResult.Length > 0)
            {
                return searchResult[0];
            }

            List<KeyValuePair<string, string>> hitsResult =SearchOntologyQuery(sId);
            if (hitsResult != null && hitsResult.Count > 0)
            {
                return hitsResult[0].Value;
            }
            
            //Don't have any clue
            return sId;
        }

        private static LiteEntity[] GetChebiSearchResults(string sId)
        {
            getLiteEntity geLiteEntity = new getLiteEntity();
            geLiteEntity.search = sId;
            // ALL asks ChEBI to match the text against every search category rather than a single
            // one.
            geLiteEntity.searchCategory = SearchCategory.ALL;
            LiteEntity[] result = Chebi.getLiteEntity(geLiteEntity).@return;
            return result;
        }

        public static string GetSBOTerm(int id)
        {
            // The numeric id is zero-padded to seven digits, e.g. 5 becomes "SBO:0000005"; this
            // overload always asks the remote SBO service, unlike GetSBOTerm(string), which reads
            // the local table.
            string s = string.Format("SBO:{0:D7}", id);

            global::OntologyStorage.SBO.term term = SBO.getTerm(s);
            if (term == null)
            {
                return "";
            }
            return term.name;
        }


        public static void FillSBOTableFromSnapshot()
        {
            try
            {
                // The export is written to a fixed name in the temp folder and deleted after
                // parsing.
                string file = Path.Combine(Path.GetTempPath(), "SBO_XML.xml");
                using (WebClient client = new WebClient())
                    client.DownloadFile(Settings.Default.SBOExportURL, file);

                FillSBOTableFromSnapshot(file);
                File.Delete(file);

            }
            catch (Exception)
            {
            }
        }

        public static void FillMiriamDataFromSnapshotContent()
        {
            FillMiriamDataFromSnapshotContent(Resources.MIRIAM);
        }

        public static void FillMiriamDataFromSnapshotContent(string content)
        {
            List<MiriamDataType> list = MiriamDataType.GetDataTypesFromSnapshotXml(content);
            // The table is cleared before refilling, so if Add throws on a duplicate Id the table
            // is left cleared and only partly filled.
            StorageType.Instance.MiriamData.Clear();
            foreach (MiriamDataType type in list)
            {
                StorageType.Instance.MiriamData.Add(type.Id, type);
            }
        }

        /// <summary>
        /// Exact, case-sensitive name match over the cached table; unlike GetSBOTerm(string) this
        /// does not trigger loading, so an empty table gives an empty list.
        /// </summary>
        public static List<SBOTerm> SearchExactSBOTerms(string text)
        {
            List<SBOTerm> ret=new List<SBOTerm>();
            foreach (SBOTerm term in StorageType.Instance.SBOTable.Values)
            {
                if (term.Name == text)
                {
                    ret.Add(term);
                }
            }
            return ret;

        }
        public static List<SBOTerm> SearchSBOTerms(string text)
        {
            List<SBOTerm> ret = new List<SBOTerm>();
            foreach (SBOTerm term in StorageType.Instance.SBOTable.Values)
            {
                // Case-sensitive substring match; an empty search text matches every term.
                if (term.Name.Contains(text))
                {
                    ret.Add(term);
                }
            }
            return ret;

        }

        public static List<string> GetSBONames()
        {
            List<string> list = new List<string>();
            foreach (SBOTerm _sbo in StorageType.Instance.SBOTable.Values)
            {
                list.Add(_sbo.Name);
            }
            return list;
        }

        private static void FillSBOTableFromSnapshotContent(string content)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the XML are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(content);
            XmlNodeList nl = Util.getElement(doc.DocumentElement, "Term");
            if (nl != null && nl.Count > 0)
            {
                foreach (XmlNode node in nl)
                {
                    SBOTerm term = new SBOTerm((XmlElement)node);
                    // A term already present is replaced by the newly parsed one, so reloading a
                    // snapshot updates existing ids.
                    if (StorageType.Instance.SBOTable.ContainsKey(term.Id))
                    {
                        StorageType.Instance.SBOTable.Remove(term.Id);
                    }
                    StorageType.Instance.SBOTable.Add(term.Id, term);
                }

                // Builds each term's Children from the other terms' Ancestors; e.g. if term B
                // lists A among its Ancestors, B's id is added to A.Children. This compares every
                // pair, so the cost grows with the square of the table size.
                foreach (SBOTerm term in StorageType.Instance.SBOTable.Values)
                {
                    foreach (SBOTerm term2 in StorageType.Instance.SBOTable.Values)
                    {
                        if (term2.Ancestors.Contains(term.Id))
                        {
                            term.Children.Add(term2.Id);
                        }
                    }
                }
                // The table is saved only when at least one Term element was found.
                StorageType.Instance.Save();
            }

        }

        public static void FillSBOTableFromSnapshot(string snapShotFile)
        {
            string content = File.ReadAllText(snapShotFile);
            FillSBOTableFromSnapshotContent(content);
        }

        public static MiriamDataType GetMiriamDataType(string id)
        {

            //Check for emptiness and fill if empty
            if (StorageType.Instance.MiriamData.Count == 0)
            {
                FillMiriamDataFromSnapshotContent(Resources.MIRIAM);
            }

            if (!StorageType.Instance.MiriamData.ContainsKey(id))
            {
                // An unknown id throws rather than returning null, unlike the name and URN
                // lookups.
                throw new Exception("No Miriam datatype for given Id " + id + " was found");
            }

            return (MiriamDataType)StorageType.Instance.MiriamData[id];


        }

        public static MiriamDataType GetMiriamDataTypeForName(string name)
        {
            
                        //Check for emptiness and fill if empty
            if (StorageType.Instance.MiriamData.Count == 0)
            {
                FillMiriamDataFromSnapshotContent(Resources.MIRIAM);
            }

            // Matches the primary Name first, then each synonym, with exact case-sensitive
            // comparison; the first match in table order wins, and null means no match.
            foreach (MiriamDataType type in StorageType.Instance.MiriamData.Values)
            {
                if (type.Name == name)
                {
                    return type;
                }
                foreach (string syn in type.Synonyms)
                {
                    if (syn == name)
                    {
                        return type;
                    }
                }
            }
            return null;
        }

        public static string[] GetAllMiriamNamesForTag(string tag)
        {
            List<string> ret = new List<string>();
            //Check for emptiness and fill if empty
            if (StorageType.Instance.MiriamData.Count == 0)
            {
                FillMiriamDataFromSnapshotContent(Resources.MIRIAM);
            }

            foreach (MiriamDataType type in StorageType.Instance.MiriamData.Values)
            {
                if (type.Tags.Contains(tag))
                {
                    ret.Add(type.Name);
                }
            }
            // Names are sorted so callers get a stable order whatever order the table enumerates
            // in.
            ret.Sort();
            return ret.ToArray();

        }

        public static string[] GetAllMiriamNames()
        {
            List<string> ret=new List<string>();
            //Check for emptiness and fill if empty
            if (StorageType.Instance.MiriamData.Count == 0)
            {
                FillMiriamDataFromSnapshotContent(Resources.MIRIAM);
            }

            foreach (MiriamDataType type in StorageType.Instance.MiriamData.Values)
            {
                ret.Add(type.Name);
            }
            ret.Sort();
            return ret.ToArray();
        }

        public static MiriamDataType GetMiriamDataForUrn(string urn)
        {
            //Check for emptiness and fill if empty
            if (StorageType.Instance.MiriamData.Count == 0)
            {
                FillMiriamDataFromSnapshotContent(Resources.MIRIAM);
            }

            foreach (MiriamDataType data in StorageType.Instance.MiriamData.Values)
            {
                foreach (MiriamUrn u in data.URIs)
                {
                    // The match is decided by MiriamUrn.Equals against the raw string, and the
                    // first data type with a matching URI is returned.
                    if (u.Equals(urn))
                    {
                        return data;
                    }
                }
            }

            return null;

        }

        public static string GetUrlForMiriamUrn(string urn)
        {
            List<string> urls = InformationStorage.GetUrlsForMiriamUrn(urn);
            if (urls == null || urls.Count == 0)
            {
                return null;
            }
            return urls[0];
        }

        public static List<string> GetUrlsForMiriamUrn(string urn)
        {


            MiriamDataType data = InformationStorage.GetMiriamDataForUrn(urn);
            if (data == null || data.Resources.Count == 0)
            {
                return new List<string>();
            }

            string id = null;

            // The id is the text after the first '#', or else after the last ':'; e.g.
            // "urn:miriam:kegg.compound:C00001" yields "C00001". Text with neither separator
            // produces an empty list.
            if (urn.Contains("#"))
            {
                id = urn.Substring(urn.IndexOf('#') + 1);
            }
            else if (urn.Contains(":"))
            {
                id = urn.Substring(urn.LastIndexOf(':') + 1);

            }

            if (id == null)
            {
                return new List<string>();
            }


            List<string> ret = new List<string>();
            foreach (MiriamResource resource in data.Resources)
            {
                // Each resource's DataEntry is a template whose "$id" placeholder is replaced,
                // giving one URL per resource in resource order.
                ret.Add(resource.DataEntry.Replace("$id", id));
            }
            return ret;

        }

        public static SBOTerm GetSBOTerm(string id)
        {
            //Check for emptiness and fill if empty
            if (StorageType.Instance.SBOTable.Count == 0)
            {
                FillSBOTableFromSnapshotContent(Resources.SBO_XML);
            }

            if (!StorageType.Instance.SBOTable.ContainsKey(id))
            {
                // An unknown id throws, which also stops the ancestor walk in IsASBOTermOfType
                // when an ancestor id is missing from the table.
                throw new Exception("No SBO Term for given Id " + id + " was found");
            }
            return (SBOTerm)StorageType.Instance.SBOTable[id];

        }

        public static bool IsASBOTermOfType(string termId, string possibleAncestorId)
        {
            return InformationStorage.IsASBOTermOfType(InformationStorage.GetSBOTerm(termId), possibleAncestorId);

        }

        /// <summary>
        /// Returns true if the term is the target or any term reachable through Ancestors is; e.g.
        /// with C listing B and B listing A, checking C against A recurses C to B to A and returns
        /// true.
        /// </summary>
        public static bool IsASBOTermOfType(SBOTerm term, string possibleAncestorId)
        {

            if (term.Id == possibleAncestorId)
            {
                return true;
            }
            bool ret = false;

            foreach (string id in term.Ancestors)
            {
                // The results are OR-ed without stopping early, so every ancestor branch is
                // visited even after a match.
                ret |= InformationStorage.IsASBOTermOfType(InformationStorage.GetSBOTerm(id), possibleAncestorId);
            }

            return ret;
        }


        public static byte[] GetSBOMathImageSourceFor(int termIndex)
        {
            try
            {
           
                byte[] imageSource;
                if (StorageType.Instance.SBOMathImageTable.ContainsKey(termIndex))
                {
                    imageSource = (byte[])StorageType.Instance.SBOMathImageTable[termIndex];
                }
                else
                {
                    using (WebClient _wc = new WebClient())
                    {
                        // The URL is the SBOMathImageURL setting plus the seven-digit index and
                        // ".png", e.g. 42 gives "0000042.png".
                        imageSource = _wc.DownloadData(Settings.Default.SBOMathImageURL + termIndex.ToString("D7") + ".png");
                    }
                    StorageType.Instance.SBOMathImageTable[termIndex] = imageSource;
                }
                return imageSource;

            }
            catch
            {
                return null;
            }
        }
    }
}
