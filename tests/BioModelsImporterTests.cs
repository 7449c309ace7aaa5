/*
 * UI tests drive the BioModels importer's MainForm against the WebServicesServer fixture, setting
 * and clicking controls found by name as a user would. Search picks the search type, types the
 * text, clicks the button and returns the sorted ids of the SimpleModel items listed. The tests
 * share the static BioModels.Instance, whose cache keeps models fetched by earlier searches, so
 * the name search must come after searches that fetched its model. The cache test closes the
 * window and then builds a new BioModels that reads the cache file. The last test also starts the
 * built executable as a separate process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BioModelsImporter;
using OntologyStorage;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, and these need that because they
    /// share BioModels.Instance, its client and its cache file.
    /// </summary>
    [Collection("WebServices")]
    public class BioModelsImporterTests
    {
        /// <summary>
        /// Gives the folder for the files the tests write and, through DataFile, the served files
        /// to compare against.
        /// </summary>
        readonly WebServicesServer server;

        public BioModelsImporterTests(WebServicesServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The search goes through all nested controls, and Single throws when no control or more
        /// than one has the name, so a renamed control fails the test at once.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Searches as a user does and gives the ids of the listed models.
        /// </summary>
        static string[] Search(MainForm form, string type, string text)
        {
            Find<ComboBox>(form, "cmbSearchType").SelectedItem = type;
            Find<TextBox>(form, "txtSearch").Text = text;
            // The list is read right after the click, so the test relies on the search filling it
            // before PerformClick returns.
            Find<Button>(form, "btnSearch").PerformClick();
            // Sorting makes the expected arrays independent of the order in which the service
            // lists the models.
            return Find<ListBox>(form, "lstModels").Items.Cast<SimpleModel>().Select(m => m.Id).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void SearchListsTheMatchingModelsOfEachSearchType()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Assert.Equal(new[] { "BIOMD0000000001", "BIOMD0000000002" }, Search(form, "Person", "smith"));
                Assert.Equal(new[] { "BIOMD0000000001" }, Search(form, "Taxonomy", "Homo sapiens"));
                Assert.Equal(new[] { "BIOMD0000000001", "MODEL0000000003" }, Search(form, "ChEBI", "glucose"));
                Assert.Equal(new[] { "BIOMD0000000002" }, Search(form, "GO", "calcium"));
                Assert.Equal(new[] { "BIOMD0000000002" }, Search(form, "UniProt", "Calmodulin"));
                Assert.Equal(new[] { "MODEL0000000003" }, Search(form, "Publication", "yeast"));
                Assert.Equal(new[] { "BIOMD0000000001" }, Search(form, "Publication", "15084284"));
                // No term is named like an id, so these fall back to the *Id operations.
                Assert.Equal(new[] { "MODEL0000000003" }, Search(form, "Taxonomy", "4932"));
                Assert.Equal(new[] { "BIOMD0000000002" }, Search(form, "ChEBI", "CHEBI:29108"));
                Assert.Equal(new[] { "BIOMD0000000001", "MODEL0000000003" }, Search(form, "GO", "GO:0006096"));
                Assert.Equal(new[] { "BIOMD0000000001" }, Search(form, "UniProt", "P19367"));
                Assert.Equal(new[] { "BIOMD0000000002" }, Search(form, "Id/Name", "BIOMD0000000002"));
                // Names are searched among the cached models only: the searches above cached them.
                Assert.Equal(new[] { "BIOMD0000000002" }, Search(form, "Id/Name", "calciumoscillation"));
                // The status label reports only the last search, which listed one model.
                Assert.Equal("1 model(s) found.", Find<Label>(form, "lblStatus").Text);
            }
        }

        [Fact]
        public void SelectingAModelShowsItsDetailsAndRenderedSbmlAndSavesIt()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Search(form, "Id/Name", "BIOMD0000000001");
                // Selecting the only model that the id search listed is what fills the details box
                // and the rendered page read below.
                Find<ListBox>(form, "lstModels").SelectedIndex = 0;

                string details = Find<RichTextBox>(form, "richTextBox1").Text;
                Assert.Contains("Smith2004_Hexokinase", details);
                Assert.Contains("Publication: 15084284", details);
                string page = Find<TextBox>(form, "txtSBML").Text;
                Assert.Contains("<h1>Smith2004_Hexokinase</h1>", page);
                Assert.Contains("<td>glucose</td>", page);
                // The arrow must come out HTML-escaped as -&gt; in the rendered page.
                Assert.Contains("glc + atp -&gt; g6p + adp", page);

                string file = Path.Combine(server.Folder, "saved.xml");
                form.SaveSBML(file);
                // The saved file must match the served SBML text exactly.
                Assert.Equal(File.ReadAllText(server.DataFile("models/BIOMD0000000001.xml")), File.ReadAllText(file));
            }
        }

        [Fact]
        public void FetchedModelsAreServedFromTheCacheFileAndUpdatedWhenNewer()
        {
            using (var form = new MainForm())
            {
                form.Show();
                Search(form, "Person", "Brown");
                Search(form, "Person", "Jones");
                form.Close();
            }
            // The next start reads the cache file the closing window saved.
            var restarted = new BioModels();
            Assert.Equal("Brown2010_YeastGlycolysis", restarted.Cache["MODEL0000000003"].Name);

            // The shared instance's cache is edited in place, so the update below works on these
            // changed entries.
            var cache = BioModels.Instance.Cache;
            // The entry dated far in the past must take the service's date, the one dated far in
            // the future keeps its own, and the removed entry must be fetched again.
            cache["MODEL0000000003"].LastModificationDateString = "2000-01-01T00:00:00";
            cache["BIOMD0000000002"].LastModificationDateString = "2100-01-01T00:00:00";
            cache.Cache.Remove("BIOMD0000000001");
            BioModels.Instance.UpdateCacheFromService(true);
            Assert.Equal("2013-03-01T14:00:00Z", cache["MODEL0000000003"].LastModificationDateString);
            Assert.Equal("2100-01-01T00:00:00", cache["BIOMD0000000002"].LastModificationDateString);
            Assert.Equal("Smith2004_Hexokinase", cache["BIOMD0000000001"].Name);
        }

        [Fact]
        public void ANewAccountWritesItsCacheIntoAFolderThatDidNotExist()
        {
            // CacheFileName is static, so it is kept here and restored in finally, which leaves
            // later tests on the usual file.
            string cacheFile = BioModels.CacheFileName;
            // None of the folders on this path exist yet, so Save has to create them.
            BioModels.CacheFileName = Path.Combine(server.Folder, "new-account", ".local", "share", "biomodelscache.dat");
            try
            {
                // The lookup must yield the model so that Save has an entry to write.
                Assert.NotNull(BioModels.Instance["BIOMD0000000002"]);
                BioModels.Instance.Save();
                // A fresh BioModels reads the file at the changed path, which proves that Save
                // wrote it there.
                Assert.Equal("Jones1999_CalciumOscillation", new BioModels().Cache["BIOMD0000000002"].Name);
            }
            finally
            {
                BioModels.CacheFileName = cacheFile;
            }
        }

        [Fact]
        public void EmptySearchesAndAStoppedServerListNothingAndRegistrationExits()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // A search with no match lists nothing and still reports a count of zero.
                Assert.Empty(Search(form, "Person", "Nobody"));
                Assert.Equal("0 model(s) found.", Find<Label>(form, "lblStatus").Text);

                var client = BioModels.Instance.Client;
                string url = client.Url;
                // The shared client is pointed at a local port that the test expects to refuse, so
                // the next search fails.
                client.Url = "http://127.0.0.1:1/biomodels";
                try
                {
                    Assert.Empty(Search(form, "Person", "Smith"));
                }
                finally
                {
                    // Restored in finally because the client belongs to the shared instance that
                    // the other tests use.
                    client.Url = url;
                }
                // The failure shows in the status label instead of leaving the click handler as an
                // exception.
                Assert.StartsWith("The search failed: ", Find<Label>(form, "lblStatus").Text);
            }

            // The executable is looked for in the folder of the loaded MainForm assembly.
            string exe = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "BioModelsImporter.exe");
            // The path is quoted so that a folder with spaces stays one argument, and with
            // UseShellExecute false mono is started directly.
            using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" -sbwregister") { UseShellExecute = false }))
            {
                // WaitForExit returns false after 30 seconds, so a hanging process fails the test
                // instead of blocking it, and exit code 0 counts as success.
                Assert.True(process.WaitForExit(30000));
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
