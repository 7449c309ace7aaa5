/*
 * Runs the ontology lookup library against a local web services server, started once for the whole
 * test collection. All service URLs and cache files are redirected to that server and to a fresh
 * temp folder. Before each test the shared in-memory lookup tables are emptied, so results come
 * from the server unless a test relies on what it cached itself. The tests cover lookup by id
 * across SBO, ChEBI, GO, KEGG and MIRIAM, free-text search, MIRIAM URN routing, SBO table loading
 * and image downloads, concurrent first use of name lists, background lookups through a
 * synchronization context, and the null or empty results from unknown ids or an unreachable
 * server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OntologyStorage;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the web services' stand-in server (stubs/WebServices) on a free loopback port, as a
    /// user does, and points OntologyStorage's services and caches at it and at a temp folder.
    /// </summary>
    public sealed class WebServicesServer : IDisposable
    {
        /// <summary>
        /// Base address of the server. Every service setting below is this address plus a path.
        /// </summary>
        public readonly string Url;
        /// <summary>
        /// A new GUID makes the folder unique to each run, so runs never share cache files. Dispose
        /// deletes it with all its contents.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "webservices-" + Guid.NewGuid().ToString("N"));
        readonly Process process;

        public WebServicesServer()
        {
            // Binding to port 0 lets the operating system choose a free loopback port. The
            // listener is stopped at once so the server process can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The server executable is found four folders above the test assembly's folder. It is
            // run under mono with the port as its only argument.
            string exe = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(WebServicesServer).Assembly.Location),
                "../../../../stubs/WebServices/bin/Debug/net48/WebServices.exe"));
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            // Waits for the server's first line of output before the URL is handed to any test.
            process.StandardOutput.ReadLine();
            Url = "http://127.0.0.1:" + port;

            // Points the BioModels cache file and the ontology storage file into the temp folder.
            Directory.CreateDirectory(Folder);
            BioModels.CacheFileName = Path.Combine(Folder, "biomodelscache.dat");
            InformationStorage.StorageFile = Path.Combine(Folder, "OntologyStorage", "OntologyStorage.bin");
            // Each web service address and download URL setting is replaced with a path on the
            // local server.
            var settings = global::OntologyStorage.Properties.Settings.Default;
            settings["OntologyStorage_BioModelsWebService_BioModelsWebServicesService"] = Url + "/biomodels";
            settings["OntologyStorage_CHEBI_ChebiWebServiceService"] = Url + "/chebi";
            settings["OntologyStorage_MIRIAM_MiriamProviderService"] = Url + "/miriam";
            settings["OntologyStorage_KEGG_KEGG"] = Url + "/kegg";
            settings["OntologyStorage_OntologyQuery_QueryService"] = Url + "/ontologyquery";
            settings["OntologyStorage_SBO_SBOQuery"] = Url + "/sbo";
            settings["SBOExportURL"] = Url + "/sbo/exports/Main/SBO_XML.xml";
            settings["SBOMathImageURL"] = Url + "/sbo/MathmlConverted/Main/";
            settings["UniProtURL"] = Url + "/uniprot/";
            settings["ChebiImageURL"] = Url + "/chebi/displayImage.do?defaultImage=true&imageIndex=0&chebiId=";
            // The BioModels singleton's client gets the address set directly as well.
            BioModels.Instance.Client.Url = Url + "/biomodels";
        }

        /// <summary>
        /// Resolves a file in the server's data folder, using the same relative base as the
        /// executable.
        /// </summary>
        public string DataFile(string name)
        {
            return Path.Combine(Path.GetDirectoryName(typeof(WebServicesServer).Assembly.Location), "../../../../stubs/WebServices/data", name);
        }

        /// <summary>
        /// Kills the server and waits for it to exit before deleting the temp folder and everything
        /// in it.
        /// </summary>
        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// xunit builds one WebServicesServer for every class in the WebServices collection and
    /// disposes it after the last test. Tests in one collection do not run in parallel, which
    /// matters because they share settings and singletons.
    /// </summary>
    [CollectionDefinition("WebServices")]
    public class WebServicesCollection : ICollectionFixture<WebServicesServer>
    {
    }

    [Collection("WebServices")]
    public class OntologyStorageTests
    {
        readonly WebServicesServer server;

        /// <summary>
        /// xunit creates a new instance for every test, so this runs before each one: it keeps the
        /// injected server and clears the storage singleton's nine lookup tables.
        /// </summary>
        public OntologyStorageTests(WebServicesServer server)
        {
            this.server = server;
            var storage = StorageType.Instance;
            foreach (Hashtable table in new[] { storage.ChebiImageTable, storage.ChebiQueryTable, storage.KeggQueryTable, storage.MiriamData, storage.MiriamQueryTable,
                storage.OntologyQueryTable, storage.SBOMathImageTable, storage.SBOTable, storage.UniProtTable })
                table.Clear();
        }

        static bool IsPng(byte[] data)
        {
            // Requires more than 8 bytes and checks bytes 1 to 3 for the letters PNG of the PNG
            // signature. Null fails.
            return data != null && data.Length > 8 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
        }

        [Fact]
        public void LookupFindsTermsOfEachSourceAndTheSecondComesFromTheCache()
        {
            InformationStorage.GetAllMiriamNames();
            InformationStorage.GetSBOTerm("SBO:0000000");

            // Lookup accepts a bare number for SBO and returns the term with its full id
            // SBO:0000019, its ancestors and its children.
            var sbo = OntologyStorage.OntologyStorage.Lookup("19");
            Assert.Equal(new object[] { "SBO:0000019", "modifier", "SBO" }, new object[] { sbo.Id, sbo.Name, sbo.OntologyName });
            Assert.Equal(new[] { "SBO:0000003" }, sbo.Ancestors);
            Assert.Equal(new[] { "SBO:0000013" }, sbo.Children);
            Assert.Equal("catalyst", OntologyStorage.OntologyStorage.SimpleLookup("SBO:0000013"));
            Assert.Equal("Gene Ontology", OntologyStorage.OntologyStorage.SimpleLookup("MIR:00000022"));

            var chebi = OntologyStorage.OntologyStorage.Lookup("CHEBI:17234");
            Assert.Equal(new object[] { "glucose", "ChEBI" }, new object[] { chebi.Name, chebi.OntologyName });
            Assert.StartsWith("An aldohexose", chebi.Definition);
            Assert.Equal(new[] { "Glc", "Glucose" }, chebi.Synonyms);
            Assert.Equal(new[] { "CHEBI:33917" }, chebi.Ancestors);
            Assert.True(IsPng(chebi.Image));
            Assert.Equal(new[] { "CHEBI:17234" }, OntologyStorage.OntologyStorage.Lookup("CHEBI:33917").Children);
            // Assert.Same shows that a second lookup of the same id returns the cached object, not
            // a new one.
            Assert.Same(chebi, OntologyStorage.OntologyStorage.Lookup("CHEBI:17234"));

            var go = OntologyStorage.OntologyStorage.Lookup("GO:0006096");
            Assert.Equal(new object[] { "glycolytic process", "GO" }, new object[] { go.Name, go.OntologyName });
            Assert.StartsWith("The chemical reactions", go.Definition);
            Assert.Equal(new[] { "glycolysis" }, go.Synonyms);
            // Naming the ontology still returns the same cached GO object as the lookup without
            // it.
            Assert.Same(go, OntologyStorage.OntologyStorage.Lookup("GO:0006096", "GO"));

            // SimpleLookup finds the bare KEGG compound id, while Lookup takes the prefixed form
            // with KEGG named.
            Assert.Equal("D-Glucose", OntologyStorage.OntologyStorage.SimpleLookup("C00031"));
            var kegg = OntologyStorage.OntologyStorage.Lookup("cpd:C00031", "KEGG");
            Assert.Equal(new object[] { "D-Glucose", "KEGG Compound" }, new object[] { kegg.Name, kegg.OntologyName });
            Assert.Single(kegg.Synonyms);
            Assert.Same(kegg, OntologyStorage.OntologyStorage.Lookup("cpd:C00031", "KEGG"));
            // The KEGG reaction's definition keeps the record's DEFINITION label at its start.
            Assert.Equal("DEFINITION  ATP + D-Glucose <=> ADP + D-Glucose 6-phosphate", OntologyStorage.OntologyStorage.Lookup("rn:R01786", "KEGG").Definition);

            OntologyTerm found = null;
            using (var done = new ManualResetEvent(false))
            {
                // The callback form reports its term asynchronously. The test waits up to 30
                // seconds on the event before reading found, so a missing callback fails instead
                // of hanging.
                OntologyStorage.OntologyStorage.Lookup("GO:0019722", "GO", term => { found = term; done.Set(); });
                Assert.True(done.WaitOne(30000));
            }
            Assert.Equal("calcium-mediated signaling", found.Name);
        }

        static string[] Ids(List<OntologyTerm> terms)
        {
            // Sorting makes the comparisons independent of the order each service returns its
            // matches.
            return terms.Select(t => t.Id).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void SearchFindsTheMatchingTermsOfEachSource()
        {
            InformationStorage.GetSBOTerm("SBO:0000000");
            Assert.Equal(new[] { "CHEBI:17234", "CHEBI:4170" }, Ids(OntologyStorage.OntologyStorage.Search("glucose", "ChEBI", false, false)));
            Assert.Equal(new[] { "cpd:C00031", "cpd:C00092" }, Ids(OntologyStorage.OntologyStorage.Search("Glucose", "KEGG", false, false)));
            // GO search ids come back in lower case, go:0006096, unlike the GO: ids Lookup
            // returns.
            Assert.Equal(new[] { "go:0006096" }, Ids(OntologyStorage.OntologyStorage.Search("glycoly", "GO")));
            Assert.Equal(new[] { "CHEBI:15422", "CHEBI:16761" }, Ids(OntologyStorage.OntologyStorage.Search("adenosine", "OntologyQuery", false, false)));
            Assert.Equal(new[] { "CHEBI:29108" }, Ids(OntologyStorage.OntologyStorage.Search("calcium(2+)", "OntologyQuery", true, false)));
            Assert.Equal(new[] { "SBO:0000001", "SBO:0000028" }, Ids(OntologyStorage.OntologyStorage.Search("rate law", "SBO", false)));
            Assert.Equal(new[] { "SBO:0000010" }, Ids(OntologyStorage.OntologyStorage.Search("reactant", "SBO")));
            Assert.Equal(new[] { "MIR:00000022" }, Ids(OntologyStorage.OntologyStorage.Search("Gene Ontology", "MIRIAM")));
            // Gene alone finds no MIRIAM entry when the third argument is true, though Gene
            // Ontology matched above.
            Assert.Empty(OntologyStorage.OntologyStorage.Search("Gene", "MIRIAM", true));

            // The default search is exact and looks in the cache only: the ChEBI search above cached glucose.
            Assert.Equal(new[] { "CHEBI:17234" }, Ids(OntologyStorage.OntologyStorage.Search("Glc")));
            // Nothing cached matches Qq. The result is null, not the empty list the source
            // searches give.
            Assert.Null(OntologyStorage.OntologyStorage.Search("Qq"));
            List<OntologyTerm> found = null;
            using (var done = new ManualResetEvent(false))
            {
                // The callback form of Search is awaited like the lookup test above and also
                // yields only CHEBI:17234.
                OntologyStorage.OntologyStorage.Search("glucose", terms => { found = terms; done.Set(); });
                Assert.True(done.WaitOne(30000));
            }
            Assert.Equal(new[] { "CHEBI:17234" }, Ids(found));

            // InformationStorage.Search maps a synonym to one id: Ca2+ to a ChEBI id and Dextrose
            // to a KEGG compound id.
            Assert.Equal("CHEBI:29108", InformationStorage.Search("Ca2+"));
            Assert.Equal("cpd:C00031", InformationStorage.Search("Dextrose"));
            Assert.Equal(new[] { new KeyValuePair<string, string>("GO:0006096", "glycolytic process") }, InformationStorage.SearchOntologyQuery("glycolysis"));
            // StoreOntology fills OntologyQueryTable with GO terms, including one this test never
            // looked up.
            InformationStorage.StoreOntology("GO");
            Assert.Equal("calcium-mediated signaling", StorageType.Instance.OntologyQueryTable["GO:0019722"]);
        }

        [Fact]
        public void MiriamUrnsAreRoutedToTheirSourceAndGiveTheirUrls()
        {
            InformationStorage.GetSBOTerm("SBO:0000000");
            // Each URN data type is routed to its own source, and the percent-encoded colon in an
            // id such as GO%3A0019722 still resolves. The taxonomy type has no source and gives
            // null.
            Assert.Equal("D-Glucose", OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:kegg.compound:C00031").Name);
            Assert.Equal("hexokinase", OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:ec-code:2.7.1.1").Name);
            Assert.Equal("calcium-mediated signaling", OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:obo.go:GO%3A0019722").Name);
            Assert.Equal("simple chemical", OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:obo.sbo:SBO%3A0000247").Name);
            Assert.Equal("calcium(2+)", OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:obo.chebi:CHEBI%3A29108").Name);
            var protein = OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:uniprot:P19367");
            Assert.Equal(new object[] { "Hexokinase-1", "UniProt" }, new object[] { protein.Name, protein.OntologyName });
            Assert.Equal(new[] { "HXK1_HUMAN", "Brain form hexokinase" }, protein.Synonyms);
            Assert.Null(OntologyStorage.OntologyStorage.GetTermForMiriamUrn("urn:miriam:taxonomy:9606"));

            // GetUrlsForMiriamUrn keeps the id percent-encoded in each resource URL, while
            // MiriamLookup gives one URL with the colon decoded. An unknown data type gives an
            // empty result.
            Assert.Equal(new[] { "http://www.ebi.ac.uk/chebi/searchId.do?chebiId=CHEBI%3A17234", "http://www.ebi.ac.uk/ontology-lookup/?termId=CHEBI%3A17234" },
                OntologyStorage.OntologyStorage.GetUrlsForMiriamUrn("urn:miriam:obo.chebi:CHEBI%3A17234"));
            Assert.Empty(OntologyStorage.OntologyStorage.GetUrlsForMiriamUrn("urn:miriam:unknown:1"));
            Assert.Equal("http://www.ebi.ac.uk/QuickGO/GTerm?id=GO:0006096", InformationStorage.MiriamLookup("urn:miriam:obo.go:GO%3A0006096"));
        }

        [Fact]
        public void SboTermsAreLoadedSearchedAndTheirImagesDownloaded()
        {
            // Without a path, the SBO table loads from the server's export URL. After loading the
            // written file, names from both the file and the server are listed.
            InformationStorage.FillSBOTableFromSnapshot();
            Assert.True(StorageType.Instance.SBOTable.ContainsKey("SBO:0000290"));
            string file = Path.Combine(server.Folder, "sbo.xml");
            File.WriteAllText(file, "<sbo><Term><id>SBO:0000167</id><name>biochemical or transport reaction</name><is_a>SBO:0000000</is_a></Term></sbo>");
            InformationStorage.FillSBOTableFromSnapshot(file);
            Assert.Contains("biochemical or transport reaction", InformationStorage.GetSBONames());
            Assert.Contains("physical compartment", InformationStorage.GetSBONames());

            Assert.Equal(new[] { "SBO:0000001", "SBO:0000028" }, InformationStorage.SearchSBOTerms("rate law").Select(t => t.Id).OrderBy(id => id));
            Assert.Equal(new[] { "SBO:0000013" }, InformationStorage.SearchExactSBOTerms("catalyst").Select(t => t.Id));
            Assert.Empty(InformationStorage.SearchExactSBOTerms("rate"));
            // IsASBOTermOfType is true for a term's parent and for a more distant root, and false
            // for an unrelated term.
            Assert.True(InformationStorage.IsASBOTermOfType("SBO:0000013", "SBO:0000003"));
            Assert.True(InformationStorage.IsASBOTermOfType("SBO:0000028", "SBO:0000000"));
            Assert.False(InformationStorage.IsASBOTermOfType("SBO:0000013", "SBO:0000064"));

            // These overloads take the bare SBO number instead of the SBO: id.
            Assert.Equal("catalyst", InformationStorage.GetSBOTerm(13));
            byte[] math = InformationStorage.GetSBOMathImageSourceFor(28);
            Assert.True(IsPng(math));
            // A second request returns the same byte array, so math images are cached per term.
            Assert.Same(math, InformationStorage.GetSBOMathImageSourceFor(28));
            Assert.True(IsPng(InformationStorage.GetChebiImageSource("CHEBI:17234")));
        }

        // Callers that find the names not yet fetched each get the whole list.
        [Fact]
        public void ConcurrentCallersGetTheWholeListsOfNames()
        {
            // Clearing the two private static name lists by reflection makes every thread find
            // them empty, so all eight race to fill them.
            foreach (var field in new[] { "_OntologyQueryNames", "_KeggDatabases" })
                typeof(OntologyStorage.OntologyStorage).GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            // The barrier releases all eight threads together. Even-numbered threads read the
            // ontology query names, odd ones the KEGG databases.
            var start = new Barrier(8);
            var lists = new string[8][];
            var threads = Enumerable.Range(0, 8).Select(i => new Thread(() =>
            {
                start.SignalAndWait();
                lists[i] = (i % 2 == 0 ? OntologyStorage.OntologyStorage.OntologyQueryNames : OntologyStorage.OntologyStorage.KeggDatabases).ToArray();
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            // Every thread must get the full list in server order, never an empty or partly filled
            // one.
            for (int i = 0; i < 8; i++)
                Assert.Equal(i % 2 == 0 ? new[] { "GO", "CHEBI" } : new[] { "cpd", "rn", "ec", "path", "go" }, lists[i]);
        }

        /// <summary>
        /// Collects each Post instead of running it, so the test decides when each completion runs
        /// and can count the callbacks.
        /// </summary>
        sealed class Completions : SynchronizationContext
        {
            /// <summary>
            /// A BlockingCollection lets the test wait, with a time limit, for completions posted
            /// from worker threads.
            /// </summary>
            public readonly System.Collections.Concurrent.BlockingCollection<Action> Posted = new System.Collections.Concurrent.BlockingCollection<Action>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                Posted.Add(() => callback(state));
            }
        }

        [Fact]
        public void ABackgroundLookupThatFailsCallsNothingBack()
        {
            var settings = global::OntologyStorage.Properties.Settings.Default;
            // The query service address is saved first so finally can restore it for the tests
            // that follow.
            var saved = settings["OntologyStorage_OntologyQuery_QueryService"];
            var context = new Completions();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                // An address with nothing listening makes the query service fail.
                settings["OntologyStorage_OntologyQuery_QueryService"] = "http://127.0.0.1:1/stopped";
                int calls = 0;
                // Both the GO-scoped and the unscoped callback lookups are started, and each posts
                // one completion to the context.
                OntologyStorage.OntologyStorage.Lookup("GO:0019722", "GO", term => calls++);
                OntologyStorage.OntologyStorage.Lookup("GO:0019722", term => calls++);
                // Runs the two posted completions on this thread, each awaited for up to 30
                // seconds. A failed lookup still posts its completion but does not call the
                // callback, so calls stays 0.
                for (int i = 0; i < 2; i++)
                {
                    Action completed;
                    Assert.True(context.Posted.TryTake(out completed, 30000));
                    completed();
                }
                Assert.Equal(0, calls);
            }
            finally
            {
                // Clears the context and restores the address, so later tests on this thread and
                // on the shared settings are unaffected.
                SynchronizationContext.SetSynchronizationContext(null);
                settings["OntologyStorage_OntologyQuery_QueryService"] = saved;
            }
        }

        [Fact]
        public void UnknownIdsAndAStoppedServerGiveNullOrEmptyResults()
        {
            // Ids the server does not know give null from lookups and image downloads, an empty
            // list from Search, and an empty string from GetSBOTerm. The math image request for
            // SBO term 13 gives null too.
            Assert.Null(OntologyStorage.OntologyStorage.SimpleLookup("XYZ:0000001"));
            Assert.Null(OntologyStorage.OntologyStorage.Lookup("CHEBI:0"));
            Assert.Empty(OntologyStorage.OntologyStorage.Search("zzzz", "ChEBI", false, false));
            Assert.Equal("", InformationStorage.GetSBOTerm(9999));
            Assert.Null(InformationStorage.GetChebiImageSource("CHEBI:0"));
            Assert.Null(InformationStorage.GetSBOMathImageSourceFor(13));

            var settings = global::OntologyStorage.Properties.Settings.Default;
            // Four settings are redirected to an unreachable address and restored in finally,
            // because Settings.Default is shared with the other tests.
            var names = new[] { "OntologyStorage_CHEBI_ChebiWebServiceService", "SBOExportURL", "SBOMathImageURL", "ChebiImageURL" };
            var saved = names.Select(n => settings[n]).ToArray();
            try
            {
                foreach (var name in names)
                    settings[name] = "http://127.0.0.1:1/stopped";
                // With these services unreachable, errors surface as null results. Loading the SBO
                // table leaves it empty, since the constructor cleared it.
                Assert.Null(OntologyStorage.OntologyStorage.Lookup("CHEBI:15422", "ChEBI"));
                Assert.Null(InformationStorage.GetChebiImageSource("CHEBI:15422"));
                Assert.Null(InformationStorage.GetSBOMathImageSourceFor(28));
                InformationStorage.FillSBOTableFromSnapshot();
                Assert.Empty(StorageType.Instance.SBOTable);
            }
            finally
            {
                for (int i = 0; i < names.Length; i++)
                    settings[names[i]] = saved[i];
            }
        }
    }
}
