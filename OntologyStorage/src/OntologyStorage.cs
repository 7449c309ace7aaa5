/*
 * Resolves ontology identifiers and searches ontology names against several sources (SBO, MIRIAM,
 * ChEBI, GO, KEGG, an ontology query web service and UniProt), and returns OntologyTerm objects.
 * The public Lookup, SimpleLookup and Search methods either target one source by name or try the
 * sources in the fixed order SBO, MIRIAM, ChEBI, GO, KEGG, OntologyQuery and stop at the first
 * hit. The per-source helpers first read a table on StorageType.Instance. The ChEBI, KEGG, UniProt
 * and query-service helpers otherwise call the remote service and store what they build. Callback
 * overloads run the same work on a BackgroundWorker, and the KEGG database list and the
 * query-service ontology names are fetched lazily under one shared lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using OntologyStorage.CHEBI;
using OntologyStorage.OntologyQuery;
using OntologyStorage.KEGG;



namespace OntologyStorage
{
    public static class OntologyStorage
    {
        /// <summary>
        /// Ontology names reported by the query service; null until OntologyQueryNames first fills
        /// it, and replaced as a whole rather than appended to.
        /// </summary>
        private static List<string> _OntologyQueryNames;
        /// <summary>
        /// Database ids reported by KEGG list_databases, filled lazily by KeggDatabases.
        /// </summary>
        private static List<string> _KeggDatabases;
        /// <summary>
        /// One lock guards the filling of both lazy lists, so a slow first fetch of one list holds
        /// up a first fetch of the other.
        /// </summary>
        private static readonly object _ListLock = new object();

        /// <summary>
        /// Each entry is the key of one mapItem from getOntologyNames, cast to string.
        /// GetOntologyQueryTerm(string) walks this list in order, so the service's order decides
        /// which ontology answers first. A failing service call throws out of the getter and leaves
        /// the field as it was.
        /// </summary>
        public static List<string> OntologyQueryNames
        {
            get
            {
                // The list is cached only once it holds entries, so an empty reply from the
                // service is fetched again on the next access. The count is checked again inside
                // the lock so that a second caller that got in does not fetch the names twice, and
                // the list is filled before it is stored, so no caller sees it half filled.
                if (_OntologyQueryNames==null || _OntologyQueryNames.Count==0)
                {
                    lock (_ListLock)
                    {
                        if (_OntologyQueryNames != null && _OntologyQueryNames.Count > 0)
                            return _OntologyQueryNames;
                        var list = new List<string>();
                        OntologyQuery.QueryService queryService = new OntologyQuery.QueryService();
                        mapItem[] names = queryService.getOntologyNames();
                        foreach (mapItem name in names)
                        {
                            // The key is cast directly, so a non-string key throws
                            // InvalidCastException before the local list is stored, and nothing is
                            // cached.
                            list.Add((string)name.key);
                        }
                        _OntologyQueryNames = list;
                    }
                }
                return _OntologyQueryNames;
            }
        }

        /// <summary>
        /// Uses the same lazy pattern as OntologyQueryNames: it holds the entry_id of every
        /// Definition returned by list_databases and is fetched again while empty. GetKeggTerm uses
        /// these ids as prefixes for bare ids, and SearchKEGG searches them in this order.
        /// </summary>
        public static List<string> KeggDatabases
        {
            get
            {
                if (_KeggDatabases==null || _KeggDatabases.Count==0)
                {
                    lock (_ListLock)
                    {
                        // Checked again under the lock, so a caller that waited while another
                        // thread filled the list returns that list instead of calling KEGG again.
                        if (_KeggDatabases != null && _KeggDatabases.Count > 0)
                            return _KeggDatabases;
                        var list = new List<string>();
                        KEGG.KEGG kegg = new KEGG.KEGG();
                        Definition[] dbs = kegg.list_databases();
                        foreach (Definition d in dbs)
                        {
                            list.Add(d.entry_id);
                        }
                        // Assigned only after the loop, so readers outside the lock never see a
                        // partly filled list.
                        _KeggDatabases = list;
                    }
                }
                return _KeggDatabases;
            }
        }

        #region Miriam data
        /// <summary>
        /// A term that has links to MIRIAM data.
        /// </summary>
        /// <param name="urn">The MIRIAM urn.</param>
        /// <returns></returns>
        public static OntologyTerm GetTermForMiriamUrn(string urn)
        {
            InformationStorage.GetMiriamDataForUrn(urn);

            // The id is the text after '#' when present, otherwise the text after the last ':'.
            // For example, urn:miriam:obo.go:GO%3A0005623 gives GO%3A0005623, and then GO:0005623
            // after decoding below. Decoding comes after splitting because a literal colon inside
            // the id would move the split point.
            string ontologyId = null;
            if (urn.Contains("#"))
            {
                ontologyId = urn.Substring(urn.IndexOf('#') + 1);
            }
            else if (urn.Contains(":"))
            {
                ontologyId = urn.Substring(urn.LastIndexOf(':') + 1);
            }
            if (ontologyId != null && ontologyId.Contains("%3A"))
            {
                ontologyId = ontologyId.Replace("%3A", ":");
            }
            // A urn with neither separator, or one that ends in the separator, yields no id and
            // therefore no term.
            if (string.IsNullOrEmpty(ontologyId))
                return null;

            // Sources are told apart by substring tests in this order, so the first matching
            // branch wins; a urn that matches none returns null.
            if (urn.Contains("urn:miriam:ec-code"))
            {
                return GetKeggTerm("ec:" + ontologyId);
            }
            else if (urn.Contains("urn:miriam:obo.go"))
            {
                return Lookup(ontologyId, "GO");
            }
            else if (urn.Contains("urn:miriam:kegg"))
            {
                // KEGG subtypes become the KEGG prefixes cpd:, path: and rn:. Any other KEGG urn
                // passes the bare id, which GetKeggTerm then tries against each KEGG database.
                if (urn.Contains("compound"))
                    return GetKeggTerm("cpd:" + ontologyId);
                else if (urn.Contains("pathway"))
                    return GetKeggTerm("path:" + ontologyId);
                else if (urn.Contains("reaction"))
                    return GetKeggTerm("rn:" + ontologyId);
                else
                    return GetKeggTerm(ontologyId);

            }
            else if (urn.Contains("urn:miriam:obo.sbo"))
            {
                return GetSBOTerm(ontologyId);
            }
            else if (urn.Contains("urn:miriam:obo.chebi"))
            {
                return GetChebiTerm(ontologyId);
            }
            else if (urn.Contains("urn:miriam:uniprot"))
            {
                return GetUniProtTerm(ontologyId);
            }
            return null;
        }

        public static List<string> GetUrlsForMiriamUrn(string urn)
        {
            return InformationStorage.GetUrlsForMiriamUrn(urn);
        }
        #endregion

        /// <summary>
        /// Searches the various storages for the 
        /// </summary>
        /// <param name="ontologyId"></param>
        /// <returns></returns>
        public static string SimpleLookup(string ontologyId)
        {
            // Each source is asked in turn and the first non-empty name wins, so an id known to
            // two sources resolves to the earlier one. Every step may make remote calls, and null
            // means no source produced a name.
            string result;
            result = SimpleLookup(ontologyId, "SBO");
            if (!string.IsNullOrEmpty(result))
                return result;
            result = SimpleLookup(ontologyId, "MIRIAM");
            if (!string.IsNullOrEmpty(result))
                return result;
            result = SimpleLookup(ontologyId, "ChEBI");
            if (!string.IsNullOrEmpty(result))
                return result;
            result = SimpleLookup(ontologyId, "GO");
            if (!string.IsNullOrEmpty(result))
                return result;
            result = SimpleLookup(ontologyId, "KEGG");
            if (!string.IsNullOrEmpty(result))
                return result;
            result = SimpleLookup(ontologyId, "OntologyQuery");
            if (!string.IsNullOrEmpty(result))
                return result;
            return null;

        }

        /// <summary>
        /// Copies the ChEBI id, ASCII name and definition. It then adds the chebiId of each
        /// ontology parent to Ancestors, each ontology child to Children, and each synonym's data
        /// to Synonyms. A null collection on the entity leaves the matching list empty rather than
        /// null, and the image source comes from InformationStorage for the same id.
        /// </summary>
        static OntologyTerm GetTermFromChebiEntity(Entity entity)
        {

            OntologyTerm term = new OntologyTerm();
            term.Id = entity.chebiId;
            term.Name = entity.chebiAsciiName;
            term.Definition = entity.definition;

            term.Ancestors = new List<string>();
            if (entity.OntologyParents != null)
            {
                foreach (OntologyDataItem item in entity.OntologyParents)
                {
                    term.Ancestors.Add(item.chebiId);
                }
            }
            term.Children = new List<string>();
            if (entity.OntologyChildren != null)
            {
                foreach (OntologyDataItem item in entity.OntologyChildren)
                {
                    term.Children.Add(item.chebiId);
                }
            }
            term.Synonyms = new List<string>();
            if (entity.Synonyms != null)
            {
                foreach (DataItem item in entity.Synonyms)
                {
                    term.Synonyms.Add(item.data);
                }
            }

            term.Image = InformationStorage.GetChebiImageSource(term.Id);

            return term;
        }
        /// <summary>
        /// Returns the cached UniProt term, or downloads the entry as XML from the configured
        /// UniProtURL followed by the id and .xml. Download and XML parse errors are not caught
        /// here and reach the caller.
        /// </summary>
        static OntologyTerm GetUniProtTerm(string ontologyId)
        {
            OntologyTerm result = null;
            if (StorageType.Instance.UniProtTable.ContainsKey(ontologyId) && StorageType.Instance.UniProtTable[ontologyId] is OntologyTerm)
            {
                result = (OntologyTerm)StorageType.Instance.UniProtTable[ontologyId];
            }
            if (result == null)
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                string asXml = webClient.DownloadString(global::OntologyStorage.Properties.Settings.Default.UniProtURL + ontologyId + ".xml");
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(asXml);


                result = new OntologyTerm();
                result.Id = ontologyId;
                // Name starts as the first name element; then every fullName is added as a synonym
                // and the first of those is swapped into Name. For an entry whose name is
                // ABC_HUMAN and whose first fullName is Some protein, Name ends as Some protein
                // and Synonyms[0] as ABC_HUMAN.
                result.Name = doc.GetElementsByTagName("name")[0].InnerText.Trim();

                XmlNodeList names = doc.GetElementsByTagName("fullName");
                foreach (XmlNode name in names)
                {
                    result.Synonyms.Add(name.InnerText);
                }
                string tmp = result.Name;
                result.Name = result.Synonyms[0];
                result.Synonyms[0] = tmp;
                
                StorageType.Instance.UniProtTable[ontologyId] = result;
            }
            // Set on both fresh and cached terms, so the label is UniProt however the term was
            // obtained.
            if (result != null)
                result.OntologyName = "UniProt";
            return result;
        }

        /// <summary>
        /// Returns the cached ChEBI term, or fetches the complete entity from the ChEBI web service
        /// and caches its conversion.
        /// </summary>
        static OntologyTerm GetChebiTerm(string ontologyId)
        {
            OntologyTerm result = null;
            if (StorageType.Instance.ChebiQueryTable.ContainsKey(ontologyId) && StorageType.Instance.ChebiQueryTable[ontologyId] is OntologyTerm)
            {
                result = (OntologyTerm)StorageType.Instance.ChebiQueryTable[ontologyId];
            }
            if (result == null)
            {
                // Any failure, from the network call or from the conversion, returns null without
                // caching, so a later call for the same id asks the service again.
                try
                {
                    ChebiWebServiceService service = new ChebiWebServiceService();
                    getCompleteEntityResponse response = service.getCompleteEntity(new getCompleteEntity() { chebiId = ontologyId });
                    result = GetTermFromChebiEntity(response.@return);
                    StorageType.Instance.ChebiQueryTable[ontologyId] = result;

                }
                catch (Exception)
                {
                    return null;
                }
            }
            if (result != null)
                result.OntologyName = "ChEBI";
            return result;
        }

        /// <summary>
        /// Looks an id up in one named ontology of the query service. The cache is keyed by
        /// ontologyId alone, so a term cached for one ontology is returned whatever ontologyName is
        /// passed, and its OntologyName keeps the value set when it was stored.
        /// </summary>
        static OntologyTerm GetOntologyQueryTerm(string ontologyId, string ontologyName)
        {
            OntologyTerm result = null;
            if (StorageType.Instance.OntologyQueryTable.ContainsKey(ontologyId) && StorageType.Instance.OntologyQueryTable[ontologyId] is OntologyTerm)
            {
                result = (OntologyTerm)StorageType.Instance.OntologyQueryTable[ontologyId];
            }
            if (result == null)
            {
                OntologyQuery.QueryService queryService = new QueryService();
                result = new OntologyTerm();
                // The service is queried with the upper-cased id while the cache key stays as
                // passed, so go:0005623 and GO:0005623 reach the service identically but are
                // cached under separate keys.
                result.Id = ontologyId.ToUpperInvariant();
                result.Name = queryService.getTermById(result.Id, ontologyName);
                // An empty name means the ontology does not know the id. Nothing is cached, so the
                // next call asks again.
                if (string.IsNullOrEmpty(result.Name))
                    return null;
                mapItem[] terms = queryService.getTermMetadata(result.Id, ontologyName);
                if (terms != null)
                {
                    // Metadata keys are matched as strings. A key of exactly definition sets
                    // Definition, any key containing synonym adds its value to Synonyms, and other
                    // keys and non-string keys are ignored.
                    foreach (mapItem item in terms)
                    {
                        if (item.key is string)
                        {
                            string key = (string)item.key;
                            if (key == "definition")
                                result.Definition = (string)item.value;
                            else if (key.Contains("synonym"))
                                result.Synonyms.Add((string)item.value);
                        }
                    }
                }
                // A reply that only echoes the upper-cased id as its name and lists no synonyms is
                // treated as not found.
                if (result.Name == result.Id && result.Synonyms.Count == 0)
                    return null;
                if (result != null)
                    result.OntologyName = ontologyName;
                StorageType.Instance.OntologyQueryTable[ontologyId] = result;
            }
            return result;
        }

        /// <summary>
        /// Looks an id up in every ontology known to the query service, in the order
        /// OntologyQueryNames returns them, and keeps the first term found. Reading
        /// OntologyQueryNames may itself call the service the first time.
        /// </summary>
        static OntologyTerm GetOntologyQueryTerm(string ontologyId)
        {
            OntologyTerm result = null;
            if (StorageType.Instance.OntologyQueryTable.ContainsKey(ontologyId) && StorageType.Instance.OntologyQueryTable[ontologyId] is OntologyTerm)
            {
                result = (OntologyTerm)StorageType.Instance.OntologyQueryTable[ontologyId];
            }
            if (result == null)
            {
                foreach (string ontologyName in OntologyQueryNames)
                {
                    result = GetOntologyQueryTerm(ontologyId, ontologyName);
                    if (result != null)
                        break;
                }
            }
            // A cached entry with an empty name is also reported as not found. A found term is
            // written back under the id as passed.
            if (result == null || string.IsNullOrEmpty(result.Name))
                return null;
            StorageType.Instance.OntologyQueryTable[ontologyId] = result;
            return result;
        }

        /// <summary>
        /// Returns the SBO term from SBOTable when it is stored there, otherwise builds one with
        /// the SBOTerm constructor; any exception from that constructor becomes null.
        /// </summary>
        static OntologyTerm GetSBOTerm(string ontologyId)
        {
            SBOTerm result = null;

            if (StorageType.Instance.SBOTable.ContainsKey(ontologyId) && StorageType.Instance.SBOTable[ontologyId] is SBOTerm)
            {
                result = (SBOTerm)StorageType.Instance.SBOTable[ontologyId];
            }

            if (result == null)
            {
                try
                {
                    result = new SBOTerm(ontologyId);
                }
                catch
                {
                    return null;
                }
            }
            return result;

        }

        /// <summary>
        /// Reads only the MIRIAM data already held in MiriamData and makes no remote call, so an id
        /// not loaded there yields null.
        /// </summary>
        static OntologyTerm GetMiriamTerm(string ontologyId)
        {
            MiriamDataType result = null;
            if (StorageType.Instance.MiriamData.ContainsKey(ontologyId) && StorageType.Instance.MiriamData[ontologyId] is MiriamDataType)
            {
                result = (MiriamDataType)StorageType.Instance.MiriamData[ontologyId];
            }
            if (result != null)
                result.OntologyName = "MIRIAM";
            return result;
        }

        /// <summary>
        /// Returns the cached KEGG term, or fetches the flat-file record with bget and parses its
        /// NAME and DEFINITION lines.
        /// </summary>
        static OntologyTerm GetKeggTerm(string ontologyId)
        {
            OntologyTerm result = null;
            if (StorageType.Instance.KeggQueryTable.ContainsKey(ontologyId) && StorageType.Instance.KeggQueryTable[ontologyId] is OntologyTerm)
            {
                result = (OntologyTerm)StorageType.Instance.KeggQueryTable[ontologyId];
            }
            if (result == null)
            {
                KEGG.KEGG kegg = new KEGG.KEGG();

                result = new OntologyTerm();
                // Id keeps the id as passed, even when a database prefix is added below for the
                // request.
                result.Id = ontologyId;

                // A bare id such as C00022 is tried as db:C00022 for each database, in
                // KeggDatabases order. The first reply that is non-empty and lacks No such fixes
                // the prefix; if none matches, the bare id is sent as is.
                if (!ontologyId.Contains(":"))
                {
                    foreach (string database in KeggDatabases)
                    {
                        string testOntology = database + ":" + ontologyId;
                        string test = kegg.bget(testOntology);
                        if (!string.IsNullOrEmpty(test) && !test.Contains("No such"))
                        {
                            ontologyId = testOntology;
                            break;
                        }
                    }
                }

                string resultString = kegg.bget(ontologyId);

                string[] lines = resultString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lines.Length; i++)
                {
                    // NAME lines hold the keyword at the start, so Substring(5) drops NAME and one
                    // space before trimming. A trailing ';' marks a further name on the next line,
                    // which becomes a synonym and is skipped by the loop. For NAME Pyruvate;
                    // followed by 2-Oxopropanoate, Name is Pyruvate and the synonym is
                    // 2-Oxopropanoate.
                    if (lines[i].StartsWith("NAME"))
                    {
                        string tmp = lines[i].Substring(5).Trim();
                        result.Name = tmp;
                        if (tmp.EndsWith(";"))
                        {
                            result.Name = result.Name.Substring(0, result.Name.Length - 1);
                            result.Synonyms.Add(lines[i + 1].Trim());
                            i++;
                        }

                    }
                    if (lines[i].StartsWith("DEFINITION"))
                    {
                        // The definition keeps its DEFINITION keyword, and a following line that
                        // starts with '+' is appended with no separator.
                        result.Definition = lines[i].Trim();
                        if (lines[i + 1].Trim().StartsWith("+"))
                        {
                            result.Definition += lines[i + 1].Trim();
                        }
                    }

                }
                // A record without a NAME line counts as not found and is not cached.
                if (string.IsNullOrEmpty(result.Name))
                    return null;
                // The cache key is the resolved id with its prefix, so a later call with the bare
                // id misses this entry and probes the databases again.
                StorageType.Instance.KeggQueryTable[ontologyId] = result;
            }
            return result;

        }




        /// <summary>
        /// Resolves an id to a display name from one source, matched case-insensitively. GO goes to
        /// the query service's GO ontology, OntologyQuery tries every query-service ontology, and
        /// an unknown source name gives null. A null ontologyName throws NullReferenceException
        /// from ToUpperInvariant.
        /// </summary>
        public static string SimpleLookup(string ontologyId, string ontologyName)
        {
            switch (ontologyName.ToUpperInvariant())
            {
                case "CHEBI":
                    {
                        OntologyTerm result = GetChebiTerm(ontologyId);
                        if (result == null)
                            return null;

                        return result.Name;

                    }
                case "KEGG":
                    {
                        OntologyTerm result = GetKeggTerm(ontologyId);
                        if (result == null)
                            return null;
                        return result.Name;

                    }
                case "SBO":
                    {
                        OntologyTerm result = GetSBOTerm(ontologyId);
                        if (result == null)
                            return null;
                        return result.Name;

                    }
                case "GO":
                    {
                        OntologyTerm result = GetOntologyQueryTerm(ontologyId, "GO");
                        if (result == null)
                            return null;
                        return result.Name;

                    }
                case "ONTOLOGYQUERY":
                    {
                        OntologyTerm result = GetOntologyQueryTerm(ontologyId);
                        if (result == null)
                            return null;
                        return result.Name;

                    }
                case "MIRIAM":
                    {
                        OntologyTerm result = GetMiriamTerm(ontologyId);
                        if (result == null)
                            return null;
                        return result.Name;
                    }
                default:
                    return null;
            }
        }





        /// <summary>
        /// Defaults to an exact match, with cacheOnly left at true.
        /// </summary>
        public static List<OntologyTerm> Search(string searchTerm)
        {
            return Search(searchTerm, true);
        }

        /// <summary>
        /// Leaves cacheOnly at true.
        /// </summary>
        public static List<OntologyTerm> Search(string searchTerm, bool exactMatch)
        {
            return Search(searchTerm, exactMatch, true);
        }

        /// <summary>
        /// Asks each source in the same order as SimpleLookup and returns the first non-empty list.
        /// When every source comes back empty the result is null, not an empty list, which differs
        /// from the single-source Search.
        /// </summary>
        public static List<OntologyTerm> Search(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> results;
            results = Search(searchTerm, "SBO", exactMatch, cacheOnly);
            if (results != null && results.Count > 0)
                return results;

            results = Search(searchTerm, "MIRIAM", exactMatch, cacheOnly);
            if (results != null && results.Count > 0)
                return results;

            results = Search(searchTerm, "ChEBI", exactMatch, cacheOnly);
            if (results != null && results.Count > 0)
                return results;
            results = Search(searchTerm, "GO", exactMatch, cacheOnly);
            if (results != null && results.Count > 0)
                return results;
            results = Search(searchTerm, "KEGG", exactMatch, cacheOnly);
            if (results != null && results.Count > 0)
                return results;
            results = Search(searchTerm, "OntologyQuery", exactMatch, cacheOnly);
            if (results != null && results.Count > 0)
                return results;
            return null;
            
        }

        /// <summary>
        /// Asynchronous search across all sources with exactMatch true; the overload below
        /// describes when the callback runs.
        /// </summary>
        public static void Search(string searchTerm, TermListDelegate callback)
        {
            Search(searchTerm, callback, true);

        }

        /// <summary>
        /// The search runs on a BackgroundWorker with cacheOnly left at true. The callback runs
        /// from RunWorkerCompleted, which is raised on the synchronization context captured when
        /// RunWorkerAsync is called. The callback is invoked only for a non-null list, so no match
        /// or an exception in the search (whose result is then not read) produces no call at all.
        /// </summary>
        public static void Search(string searchTerm, TermListDelegate callback, bool exactMatch)
        {
            // Returns without starting any work for a null callback or an empty term, so the
            // caller gets no notification in those cases.
            if (callback == null)
                return;
            if (string.IsNullOrEmpty(searchTerm))
                return;
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(delegate(object o, DoWorkEventArgs e)
            {
                e.Result = Search(searchTerm, exactMatch);
            });
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object o, RunWorkerCompletedEventArgs e)
            {
                object result = e.Error == null ? e.Result : null;
                if (result != null && result is List<OntologyTerm>)
                {
                    callback.Invoke((List<OntologyTerm>)result);

                }
            });
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Asynchronous single-source search with exactMatch true.
        /// </summary>
        public static void Search(string searchTerm, string ontologyName, TermListDelegate callback)
        {
            Search(searchTerm, ontologyName, callback, true);

        }

        /// <summary>
        /// Runs the single-source Search with cacheOnly true on a BackgroundWorker. As in the
        /// all-source overload, it calls back only with a non-null list from a run that did not
        /// throw.
        /// </summary>
        public static void Search(string searchTerm, string ontologyName, TermListDelegate callback, bool exactMatch)
        {
            if (callback == null)
                return;
            if (string.IsNullOrEmpty(searchTerm))
                return;
            // An empty ontology name is rejected here rather than passed on to the dispatcher,
            // which would return an empty list for it.
            if (string.IsNullOrEmpty(ontologyName))
                return;
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(delegate(object o, DoWorkEventArgs e)
            {
                e.Result = Search(searchTerm, ontologyName, exactMatch);
            });
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object o, RunWorkerCompletedEventArgs e)
            {
                object result = e.Error == null ? e.Result : null;
                if (result != null && result is List<OntologyTerm>)
                {
                    callback.Invoke((List<OntologyTerm>)result);

                }
            });
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Exact match, with cacheOnly left at true.
        /// </summary>
        public static List<OntologyTerm> Search(string searchTerm, string ontologyName)
        {
            return Search(searchTerm, ontologyName, true);
        }
        /// <summary>
        /// Delegates to InformationStorage: its exact search when exactMatch is set, otherwise its
        /// substring search.
        /// </summary>
        static List<OntologyTerm> SearchSBO(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> results = new List<OntologyTerm>();
            if (exactMatch)
            {
                results.AddRange(InformationStorage.SearchExactSBOTerms(searchTerm).ToArray());
            }
            else
            {
                results.AddRange(InformationStorage.SearchSBOTerms(searchTerm).ToArray());
            }
            return results;
        }


        /// <summary>
        /// Leaves cacheOnly at true.
        /// </summary>
        public static List<OntologyTerm> Search(string searchTerm, string ontologyName, bool exactMatch)
        {
            return Search(searchTerm, ontologyName, exactMatch, true);
        }

        /// <summary>
        /// Adds item to result when the search term matches its name or one of its synonyms, and
        /// reports whether it did. With exactMatch the whole strings are compared; otherwise the
        /// name or synonym must contain the term. Both tests are case-sensitive ordinal
        /// comparisons, so atp does not match ATP. The item is added at most once, and callers stop
        /// scanning on true, so a cache scan yields at most one term.
        /// </summary>
        static bool AddItemIfMatch(List<OntologyTerm> result, OntologyTerm item, string searchTerm, bool exactMatch)
        {
            if (exactMatch)
            {

                if (item.Name == searchTerm)
                {
                    result.Add(item);
                    return true;
                }
                foreach (string synonym in item.Synonyms)
                {
                    if (searchTerm == synonym)
                    {
                        result.Add(item);
                        return true;
                    }
                }
            }
            else
            {
                if (item.Name.Contains(searchTerm))
                {
                    result.Add(item);
                    return true;
                }

                foreach (string synonym in item.Synonyms)
                {
                    if (synonym.Contains(searchTerm))
                    {
                        result.Add(item);
                        return true;
                    }
                }
            }
            return false;
        }

        static List<OntologyTerm> SearchChEBI(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> result = new List<OntologyTerm>();
            // A non-exact term shorter than three characters returns an empty list, so ab finds
            // nothing by substring while an exact ab is still searched.
            if (string.IsNullOrEmpty(searchTerm) || (searchTerm.Length < 3 && !exactMatch))
                return result;
            // The cache scan stops at the first matching term.
            foreach (OntologyTerm item in StorageType.Instance.ChebiQueryTable.Values)
            {
                if (AddItemIfMatch(result, item, searchTerm, exactMatch))
                    break;
            }

            // The web service is asked only when cacheOnly is false and the cache gave nothing.
            // Each lite hit from a search over all categories is then fetched in full through
            // GetChebiTerm, which also caches it; a hit whose full fetch fails is added as null.
            if (!cacheOnly && result.Count == 0)
            {
                ChebiWebServiceService service = new ChebiWebServiceService();
                getLiteEntityResponse response = service.getLiteEntity(new getLiteEntity() { search = searchTerm, searchCategory = SearchCategory.ALL });
                foreach (LiteEntity entity in response.@return)
                {
                    result.Add(GetChebiTerm(entity.chebiId));
                }
            }
            return result;
        }

        /// <summary>
        /// Runs a KEGG bfind on the given database and turns each reply line into a term, which is
        /// neither cached nor labelled with an ontology name.
        /// </summary>
        static List<OntologyTerm> SearchKeggDatabase(string searchTerm, string database)
        {
            List<OntologyTerm> result = new List<OntologyTerm>();
            KEGG.KEGG queryObject = new KEGG.KEGG();
            string queryResult = queryObject.bfind(database + " " + searchTerm);

            string[] lines = queryResult.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                // Each line is the id, a space, then names separated by ';'. For cpd:C00022
                // Pyruvate; 2-Oxopropanoate, the Id is cpd:C00022, Name is Pyruvate, and the
                // synonym keeps its leading space as ' 2-Oxopropanoate'.
                string keggId = line.Substring(0, line.IndexOf(' '));
                string keggNames = line.Substring(keggId.Length + 1);
                string[] names = keggNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                OntologyTerm newTerm = new OntologyTerm() { Id = keggId };
                newTerm.Name = names[0];
                for (int i = 1; i < names.Length; i++)
                {
                    newTerm.Synonyms.Add(names[i]);
                }
                result.Add(newTerm);
            }
            return result;
        }

        /// <summary>
        /// Substring searches need at least three characters. Cached KEGG terms are scanned first,
        /// and the scan stops at the first match.
        /// </summary>
        static List<OntologyTerm> SearchKEGG(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> result = new List<OntologyTerm>();
            if (string.IsNullOrEmpty(searchTerm) || (searchTerm.Length < 3 && !exactMatch))
                return result;

            foreach (object item in StorageType.Instance.KeggQueryTable.Values)
            {
                if (item is OntologyTerm)
                {
                    OntologyTerm term = (OntologyTerm)item;
                    if (AddItemIfMatch(result, term, searchTerm, exactMatch))
                        break;
                }
            }

            // The remote search runs only when cacheOnly is false and the cache found nothing. The
            // compound database cpd is tried first and returned on any hit. Otherwise databases
            // are tried in KeggDatabases order, and only the hits of the first database that has
            // any are returned.
            if (!cacheOnly && result.Count == 0)
            {
                List<OntologyTerm> keggCompounds = SearchKeggDatabase(searchTerm, "cpd");
                if (keggCompounds.Count > 0)
                    return keggCompounds;
                foreach (string database in KeggDatabases)
                {
                    List<OntologyTerm> terms = SearchKeggDatabase(searchTerm, database);
                    if (terms.Count > 0)
                    {
                        result.AddRange(terms);
                        break;

                    }
                }


            }
            return result;
        }

        static List<OntologyTerm> SearchGO(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> result = new List<OntologyTerm>();


            foreach (object item in StorageType.Instance.KeggQueryTable.Values)
            {
                if (item is OntologyTerm)
                {
                    OntologyTerm term = (OntologyTerm)item;
                    if (AddItemIfMatch(result, term, searchTerm, exactMatch))
                        break;
                }
            }
            if (result.Count == 0)
            {
                result = SearchKeggDatabase(searchTerm, "go");
            }
            return result;
        }

        /// <summary>
        /// Substring searches need at least three characters. Cached query-service terms are
        /// scanned, and the scan stops at the first match.
        /// </summary>
        static List<OntologyTerm> SearchOntologyQuery(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> result = new List<OntologyTerm>();

            if (string.IsNullOrEmpty(searchTerm) || (searchTerm.Length < 3 && !exactMatch))
                return result;

            foreach (object item in StorageType.Instance.OntologyQueryTable.Values)
            {
                if (item is OntologyTerm)
                {
                    OntologyTerm term = (OntologyTerm)item;
                    if (AddItemIfMatch(result, term, searchTerm, exactMatch))
                        break;
                }
            }

            // The remote search queries only the CHEBI ontology of the query service, by exact
            // name or by name. Each returned key becomes an Id and each value a Name, labelled
            // CHEBI and not cached.
            if (!cacheOnly && result.Count == 0)
            {
                QueryService queryService = new OntologyQuery.QueryService();

                mapItem[] terms = null;
                if (exactMatch)
                {
                    terms = queryService.getTermsByExactName(searchTerm, "CHEBI");
                }
                else
                {
                    terms = queryService.getTermsByName(searchTerm, "CHEBI", false);
                }
                if (terms != null)
                {
                    foreach (mapItem item in terms)
                        result.Add(new OntologyTerm() { Id = item.key.ToString(), Name = item.value.ToString(), OntologyName = "CHEBI" });
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the search term with every MIRIAM name from InformationStorage and adds the
        /// data type for each match, so unlike the cache scans it can return several terms. There
        /// is no length minimum, and an empty term in substring mode matches every name, since
        /// every string contains the empty string.
        /// </summary>
        static List<OntologyTerm> SearchMiriam(string searchTerm, bool exactMatch, bool cacheOnly)
        {
            List<OntologyTerm> result = new List<OntologyTerm>();

            string[] allMiriamNames = InformationStorage.AllMiriamNames;
            if (exactMatch)
            {
                foreach (string miriamName in allMiriamNames)
                {
                    if (miriamName == searchTerm)
                        result.Add(InformationStorage.GetMiriamDataTypeForName(miriamName));
                }
            }
            else
            {
                foreach (string miriamName in allMiriamNames)
                {
                    if (miriamName.Contains(searchTerm))
                        result.Add(InformationStorage.GetMiriamDataTypeForName(miriamName));
                }
            }
            return result;
        }

        /// <summary>
        /// Dispatches to one source's search, matching ontologyName case-insensitively; an unknown
        /// name returns an empty list. A null ontologyName throws from ToUpperInvariant.
        /// </summary>
        public static List<OntologyTerm> Search(string searchTerm, string ontologyName, bool exactMatch, bool cacheOnly)
        {
            switch (ontologyName.ToUpperInvariant())
            {
                case "CHEBI":
                {
                    return SearchChEBI(searchTerm, exactMatch, cacheOnly);

                }
                case "KEGG":
                {
                    return SearchKEGG(searchTerm, exactMatch, cacheOnly);

                }
                case "SBO":
                {
                    return SearchSBO(searchTerm, exactMatch, cacheOnly);

                }
                case "GO":
                {
                    return SearchGO(searchTerm, exactMatch, cacheOnly);

                }
                case "ONTOLOGYQUERY":
                {
                    return SearchOntologyQuery(searchTerm, exactMatch, cacheOnly);
                }
                case "MIRIAM":
                {
                    return SearchMiriam(searchTerm, exactMatch, cacheOnly);
                }
                default:
                    return new List<OntologyTerm>();
            }
        }



        /// <summary>
        /// Tries the sources in the same order as SimpleLookup and returns the first term found, or
        /// null when none has it.
        /// </summary>
        public static OntologyTerm Lookup(string ontologyId)
        {
            OntologyTerm result = null;

            result = Lookup(ontologyId, "SBO");
            if (result != null)
                return result;
            result = Lookup(ontologyId, "MIRIAM");
            if (result != null)
                return result;
            result = Lookup(ontologyId, "ChEBI");
            if (result != null)
                return result;
            result = Lookup(ontologyId, "GO");
            if (result != null)
                return result;
            result = Lookup(ontologyId, "KEGG");
            if (result != null)
                return result;
            result = Lookup(ontologyId, "OntologyQuery");
            if (result != null)
                return result;
            return null;
        }

        /// <summary>
        /// Runs Lookup(ontologyId) on a BackgroundWorker. The callback runs from RunWorkerCompleted
        /// and only for a non-null term from a run that did not throw, so a miss or a failure
        /// produces no call.
        /// </summary>
        public static void Lookup(string ontologyId, TermDelegate callback)
        {
            if (callback == null)
                return;
            if (string.IsNullOrEmpty(ontologyId))
                return;
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(delegate(object o, DoWorkEventArgs e)
            {
                e.Result = Lookup(ontologyId);
            });
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object o, RunWorkerCompletedEventArgs e)
            {
                object result = e.Error == null ? e.Result : null;
                if (result != null && result is OntologyTerm)
                {
                    callback.Invoke((OntologyTerm)result);

                }
            });
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Looks an id up in one source, matched case-insensitively, and stamps OntologyName on the
        /// result. The stamp is written onto the object the helper returned, which for cached terms
        /// is the one held in the cache. For example, a KEGG pathway is labelled KEGG Compound and
        /// an OntologyQuery hit gets an empty name, and later readers of that cached term see the
        /// label last written.
        /// </summary>
        public static OntologyTerm Lookup(string ontologyId, string ontologyName)
        {
            switch (ontologyName.ToUpperInvariant())
            {
                case "CHEBI":
                    {
                        OntologyTerm result = GetChebiTerm(ontologyId);
                        if (result == null)
                            return null;
                        result.OntologyName = "ChEBI";
                        return result;

                    }
                case "KEGG":
                    {
                        OntologyTerm result = GetKeggTerm(ontologyId);
                        if (result == null)
                            return null;
                        result.OntologyName = "KEGG Compound";
                        return result;

                    }
                case "SBO":
                    {
                        OntologyTerm result = GetSBOTerm(ontologyId);
                        if (result == null)
                            return null;
                        result.OntologyName = "SBO";
                        return result;

                    }
                case "GO":
                    {
                        OntologyTerm result = GetOntologyQueryTerm(ontologyId, "GO");
                        if (result == null)
                            return null;
                        result.OntologyName = "GO";
                        return result;

                    }
                case "ONTOLOGYQUERY":
                    {
                        OntologyTerm result = GetOntologyQueryTerm(ontologyId);
                        if (result == null)
                            return null;
                        result.OntologyName = "";
                        return result;

                    }
                case "MIRIAM":
                    {
                        OntologyTerm result = GetMiriamTerm(ontologyId);
                        if (result == null)
                            return null;
                        result.OntologyName = "MIRIAM";
                        return result;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Rejects a null callback, an empty id or an empty ontology name without starting a
        /// worker. Otherwise it runs Lookup(ontologyId, ontologyName) in the background, with the
        /// same completion rule as the single-argument overload.
        /// </summary>
        public static void Lookup(string ontologyId, string ontologyName, TermDelegate callback)
        {
            if (callback == null)
                return;
            if (string.IsNullOrEmpty(ontologyId))
                return;
            if (string.IsNullOrEmpty(ontologyName))
                return;
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(delegate(object o, DoWorkEventArgs e)
            {
                e.Result = Lookup(ontologyId, ontologyName);
            });
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object o, RunWorkerCompletedEventArgs e)
            {
                object result = e.Error == null ? e.Result : null;
                if (result != null && result is OntologyTerm)
                {
                    callback.Invoke((OntologyTerm)result);

                }
            });
            backgroundWorker.RunWorkerAsync();
        }
    }
}
