using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SimDriverNET.Utils;
using SimulationToolAPI.Controls;
using SimulationToolAPI.SimControl;
using SimulationToolAPI.Utils;
using ZedGraph;

namespace SimDriverNET
{
    /// <summary>
    /// Main window of the host: the plugins found by MEF listed by category, the chosen plugin
    /// beside the graph they all draw on, and one simulator holding the loaded model.
    /// </summary>
    public class MainForm : Form, IFormProvider, IControlProvider
    {
        /// <summary>
        /// One simulator is shared by every plugin and holds the loaded model.
        /// </summary>
        private readonly RoadRunner _simulator = new RoadRunner();
        private readonly ZedGraphControl _graph = new ZedGraphControl { Dock = DockStyle.Fill };
        private readonly ControlFixAxes _fixAxes = new ControlFixAxes { Dock = DockStyle.Bottom };
        private readonly TabControl _categories = new TabControl { Dock = DockStyle.Top, Height = 130 };
        private readonly System.Windows.Forms.Label _caption = new System.Windows.Forms.Label { Dock = DockStyle.Top, Height = 36, ImageAlign = System.Drawing.ContentAlignment.MiddleLeft, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        private readonly Panel _pluginPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private string _sbml;

        [ImportMany]
        public IEnumerable<SimDriverUserControl> Plugins { get; set; }

        /// <summary>
        /// The plugins with a title, by category.
        /// </summary>
        public Dictionary<string, List<SimDriverUserControl>> Categories { get; private set; }

        public SimDriverUserControl CurrentPlugin { get; private set; }

        public ZedGraphControl Graph
        {
            get { return _graph; }
        }

        public MainForm(string[] args)
        {
            Text = "SimDriverNET";
            Width = 1100;
            Height = 750;

            // Starts empty so that Plugins is not null before composition fills it.
            Plugins = new List<SimDriverUserControl>();
            Util.Compose(this);
            // Only plugins placed in Categories are wired, shown, told of loads and asked to save
            // settings.
            Categories = Util.CategorizePlugins(Plugins);

            var menu = new MenuStrip();
            var file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Open SBML...", null, (s, e) => OpenModel());
            file.DropDownItems.Add("&Save result as CSV...", null, (s, e) => SaveResult());
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());
            menu.Items.Add(file);
            menu.Items.Add(new ToolStripMenuItem("&Run", null, (s, e) => Run(), Keys.F5));
            menu.Items.Add(new ToolStripMenuItem("&Legend", null, (s, e) => new FormLegend(_graph).Show(this)));

            _fixAxes.Graph = _graph;
            foreach (var category in Categories)
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.List, MultiSelect = false, HideSelection = false, ShowItemToolTips = true, SmallImageList = new ImageList() };
                foreach (SimDriverUserControl plugin in category.Value)
                {
                    // Wiring comes before ReadSettings, so all references are set when it runs.
                    plugin.Graph = _graph;
                    plugin.SBWSimulator = _simulator;
                    plugin.FormProvider = this;
                    plugin.ControlProvider = this;
                    plugin.GraphProvider = _fixAxes;
                    plugin.ReadSettings();
                    if (plugin.SmallIcon != null) list.SmallImageList.Images.Add(plugin.SmallIcon);
                    // The index is that of the icon just added; -1 means no image.
                    list.Items.Add(new ListViewItem(plugin.Title, plugin.SmallIcon != null ? list.SmallImageList.Images.Count - 1 : -1)
                                   { ToolTipText = plugin.Description, Tag = plugin });
                }
                EventHandler show = (s, e) =>
                {
                    if (list.SelectedItems.Count > 0) ShowPlugin((SimDriverUserControl)list.SelectedItems[0].Tag);
                };
                list.SelectedIndexChanged += show;
                // a click shows the plugin also when it is already selected in its list
                list.Click += show;
                var page = new TabPage(category.Key);
                page.Controls.Add(list);
                _categories.TabPages.Add(page);
            }

            // The last control added docks first. So the tabs sit at the top, the caption below
            // them, and the Fill panel takes the rest. Changing the order of these lines moves
            // them.
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_pluginPanel);
            split.Panel1.Controls.Add(_caption);
            split.Panel1.Controls.Add(_categories);
            split.Panel2.Controls.Add(_graph);
            split.Panel2.Controls.Add(_fixAxes);
            Controls.Add(split);
            Controls.Add(menu);
            split.SplitterDistance = 380;
            MainMenuStrip = menu;

            if (Categories.Count > 0) ShowPlugin(Categories.Values.First()[0]);
            // Loaded after every plugin is wired, so LoadFinished reaches them all.
            if (args.Length > 0) LoadModelFile(args[0]);
        }

        public void ShowPlugin(SimDriverUserControl plugin)
        {
            // Clear does not dispose the previous plugin, so it keeps its state and can be shown
            // again.
            _pluginPanel.Controls.Clear();
            plugin.Dock = DockStyle.Fill;
            _pluginPanel.Controls.Add(plugin);
            _caption.Text = plugin.Title;
            _caption.Image = plugin.Icon;
            CurrentPlugin = plugin;
        }

        public void LoadModelFile(string fileName)
        {
            try
            {
                // Only IOException is caught here. Other failures, such as
                // UnauthorizedAccessException, reach the caller. LoadModel reports its own errors.
                LoadModel(File.ReadAllText(fileName));
            }
            catch (IOException ex)
            {
                ErrorDialog.Show("The model could not be loaded", ex.Message, ex);
            }
        }

        /// <summary>
        /// Makes the SBML the current model and tells every plugin.
        /// </summary>
        public void LoadModel(string sbml)
        {
            try
            {
                // read on a new simulator first, so that a model that fails leaves the loaded one as it was
                new RoadRunner().loadSBML(sbml);
                _simulator.loadSBML(sbml);
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("The model could not be loaded", ex.Message, ex);
                return;
            }
            // The model text and the plugin notices change only after a successful load. Every
            // categorized plugin is told, not only the one shown.
            _sbml = sbml;
            foreach (SimDriverUserControl plugin in Categories.Values.SelectMany(list => list))
            {
                plugin.LoadFinished();
            }
        }

        private void OpenModel()
        {
            using (var dialog = new OpenFileDialog { Filter = "SBML files (*.xml;*.sbml)|*.xml;*.sbml|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) LoadModelFile(dialog.FileName);
            }
        }

        public void Run()
        {
            try
            {
                if (CurrentPlugin != null) CurrentPlugin.RunTask();
            }
            catch (Exception ex)
            {
                ErrorDialog.Show("The plugin could not run", ex.Message, ex);
            }
        }

        /// <summary>
        /// F5 runs the current plugin; Mono does not fire the shortcut of a top-level menu item.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true without the base call keeps F5 from also reaching the menu item, so
            // Run is called once.
            if (keyData != Keys.F5) return base.ProcessCmdKey(ref msg, keyData);
            Run();
            return true;
        }

        public void SaveResult(string fileName)
        {
            // This overload checks nothing. Callers must first make sure a plugin and its result
            // exist, as the private overload does.
            File.WriteAllText(fileName, Util.GenerateCSV(CurrentPlugin.CurrentResult, CurrentPlugin.CurrentHeaders, ","));
        }

        private void SaveResult()
        {
            if (CurrentPlugin == null || CurrentPlugin.CurrentResult == null)
            {
                MessageBox.Show(this, "There is no result to save yet.", Text);
                return;
            }
            using (var dialog = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) SaveResult(dialog.FileName);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // This runs before the FormClosing handlers in the base call, so settings are written
            // even if a handler cancels the close.
            foreach (SimDriverUserControl plugin in Categories.Values.SelectMany(list => list))
            {
                plugin.WriteSettings();
            }
            base.OnFormClosing(e);
        }

        #region IFormProvider

        public void SetMasterPane(GraphPane pane, string title)
        {
            Util.SetMasterPane(_graph, pane, title);
        }

        /// <summary>
        /// Loads a model handed in by a plugin, also from another thread.
        /// </summary>
        public void doAnalysis(string sbml)
        {
            // Invoke blocks the calling thread until the load has finished on the UI thread.
            if (InvokeRequired)
                Invoke(new voidDelegateString(LoadModel), sbml);
            else
                LoadModel(sbml);
        }

        #endregion

        #region IControlProvider

        private IEnumerable<string> Symbols()
        {
            // Drops the first five characters and the last one of each name. A name shorter than
            // six characters throws ArgumentOutOfRangeException.
            return _simulator.getFloatingSpeciesInitialConditionNames().Cast<string>().Select(name => name.Substring(5, name.Length - 6))
                .Concat(_simulator.getBoundarySpeciesNames().Cast<string>())
                .Concat(_simulator.getGlobalParameterNames().Cast<string>());
        }

        public bool GetSelectionList(ref ArrayList selectionList)
        {
            // Only the time course offers "time", and always first.
            return SelectSymbols("Time course output", new[] { "time" }.Concat(Symbols()), ref selectionList);
        }

        public bool GetSteadySelectionList(ref ArrayList selectionList)
        {
            return SelectSymbols("Steady state output", Symbols(), ref selectionList);
        }

        /// <summary>
        /// Lets the user check the symbols to output; the list changes only on OK.
        /// </summary>
        private bool SelectSymbols(string title, IEnumerable<string> symbols, ref ArrayList selectionList)
        {
            using (var dialog = new Form { Text = title, Width = 300, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (string symbol in symbols)
                {
                    // Earlier choices stay checked. Earlier choices not among these symbols are
                    // dropped on OK.
                    list.Items.Add(symbol, selectionList.Contains(symbol));
                }
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Controls.Add(list);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                if (dialog.ShowDialog(this) != DialogResult.OK) return false;
                selectionList = new ArrayList(list.CheckedItems);
                return true;
            }
        }

        public string GetChangedSBML()
        {
            // Returns the text of the last successful load, not changes made in the simulator. It
            // is null before any load.
            return _sbml;
        }

        #endregion
    }
}
