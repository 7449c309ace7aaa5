/*
 * Helpers for a simulation tool: they find plugin folders and compose MEF parts from them, turn
 * numeric tables into ZedGraph curves and panes, export panes or arrays as pgfplots LaTeX, CSV or
 * tab-separated text, run actions after a delay, and parse strings with fallbacks. The static
 * constructor derives the ignore-file paths and the per-user plugin folder from the entry
 * assembly. Compose reads those paths together with PluginFolder, which callers assign, and stores
 * the resulting container in CompContainter. For graphing, data goes through GetCurveListsForData,
 * where column or row 0 is x and each later one is a curve. AddNewCurve then gives each curve a
 * color from a ColorSymbolRotator, SetMasterPane places the pane, and AxisChange and Refresh
 * redraw it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Drawing;
using ZedGraph;
using SimulationToolAPI.SimControl;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Globalization;



namespace SimulationToolAPI.Utils
{
    public static class Util
    {
        static Util()
        {
            // Runs once, before the first use of any member. If there is no entry assembly, or its
            // directory is empty, it returns early and every path property stays null; GetLines
            // then yields empty lists and Compose skips the per-user folder.
            Assembly ea = Assembly.GetEntryAssembly();
            if (ea == null || ea.Location == null) return;

            string directory;
            // location of the application's assembly
            // if the assembly location is not found then do nothing
            directory = new FileInfo(ea.Location).DirectoryName;
            if (string.IsNullOrEmpty(directory)) { return; }

            // The shared ignore list lives beside the executable; the per-user list, and the
            // rename and delete lists, live in the folder created below.
            IgnoreFile = Path.Combine(directory, "ignorePlugins.txt");

            PersonalPluginFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SimulationTool");
            // Creating the folder here means Compose finds it in place unless something removes it
            // later.
            if (!Directory.Exists(PersonalPluginFolder))
            {
                Directory.CreateDirectory(PersonalPluginFolder);
            }

            // Of these three files, this class reads only the ignore file; the rename and delete
            // paths are just exposed for other code.
            PersonalIgnoreFile = Path.Combine(PersonalPluginFolder, "ignorePlugins.txt");
            PersonalRenameFile = Path.Combine(PersonalPluginFolder, "renamePlugins.txt");
            PersonalDeleteFile = Path.Combine(PersonalPluginFolder, "deletePlugins.txt");
        }

        /* -------------------------------------
            Properties
           ------------------------------------- */
        public static string PluginFolder
        {
            // Never assigned in this class, so until a caller sets it Directory.Exists returns
            // false for null and Compose skips this folder.
            get;
            set;
        }

        public static string PersonalPluginFolder
        {
            get;
            set;
        }

        public static string IgnoreFile
        {
            get;
            set;
        }

        public static string PersonalIgnoreFile
        {
            get;
            set;
        }

        public static string PersonalDeleteFile
        {
            get;
            set;
        }

        public static string PersonalRenameFile
        {
            get;
            set;
        }

        public static CompositionContainer CompContainter
        {
            // Overwritten by every Compose call, so it holds the container built for the most
            // recently composed element.
            get;
            set;
        }


        /* -------------------------------------
            Methods
           ------------------------------------- */


        /// <summary>
        /// Create a dictionary of categories of ISim plugins within a list
        /// </summary>
        /// <param name="plugins"></param>
        /// <returns></returns>
        public static Dictionary<string, List<SimDriverUserControl>> CategorizePlugins(IEnumerable<SimDriverUserControl> plugins)
        {
            // Groups plugins by their Category, keeping input order within each group; plugins
            // with a null or empty Title are left out. A null Category makes the dictionary lookup
            // throw ArgumentNullException.
            var possibleCategories = new Dictionary<string, List<SimDriverUserControl>>();
            foreach (var modeler in plugins)
            {
                if (!string.IsNullOrEmpty(modeler.Title))
                {
                    if (!possibleCategories.ContainsKey(modeler.Category))
                    {
                        possibleCategories[modeler.Category] = new List<SimDriverUserControl>();
                    }
                    possibleCategories[modeler.Category].Add(modeler);
                }
            }
            return possibleCategories;
        }


        /// <summary>
        /// Graph data
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="data"></param>
        public static void Graph(ZedGraphControl graph, IEnumerable<List<double>> data)
        {
            // Each List<double> here is a whole series with the x values first, so one name is
            // generated per series. With three series the names are C0, C1, C2; the downstream
            // overload skips the first, and the two curves are labelled C1 and C2. The data is
            // enumerated twice, once here and once for plotting.
            List<string> headerNames = new List<string>();
            foreach (List<double> row in data)
            {
                //Insert a generated name
                headerNames.Add("C" + headerNames.Count);
            }
            Graph(graph, data, headerNames);
        }

        /// <summary>
        /// Graphs data, clearing the old graph panes
        /// </summary>
        /// <param name="control"></param>
        /// <param name="data"></param>
        public static void Graph(ZedGraphControl control, IEnumerable<double[]> data, List<string> header)
        {
            // Clears every existing pane and repaints immediately.
            Graph(control, data, header, true, true);
        }

        public static void AddDataToPane(GraphPane pane, IEnumerable<double[]> data, List<string> header)
        {
            // A fresh rotator makes the colors start from the beginning of its sequence for this
            // pane.
            AddDataToPane(pane, data, header, new ColorSymbolRotator());
        }

        public static void AddDataToPane(GraphPane pane, IEnumerable<double[]> data, List<string> header, ColorSymbolRotator rotator)
        {
            // Here each double[] is one sample row: element 0 is x (time) and element k is the
            // value of curve k-1. With rows of length 4 there are 3 curves. A 3-name header labels
            // them header[0..2]; a 4-name header, which includes the time name, labels them
            // header[1..3].
            PointPairList[] dataLists = GetCurveListsForData(data);

            for (int i = 0; i < dataLists.Length; i++)
            {
                //Make sure the length of the header is long enough to reference
                //The header has '[time]' as the first element, but the data 
                //all have time accessed at index 0
                if (header.Count == dataLists.Length)
                {
                    AddNewCurve(pane, header[i], dataLists[i], rotator);
                }
                else
                {
                    AddNewCurve(pane, header[i + 1], dataLists[i], rotator);
                }
            }
        }

        public static GraphPane GetPaneForData(IEnumerable<double[]> data, List<string> header, ColorSymbolRotator rotator)
        {
            // The pane starts with zero MaxGrace, from NewGraphPane, before the curves are added.
            GraphPane pane = NewGraphPane();
            AddDataToPane(pane, data, header, rotator);

            return pane;
        }
        public static GraphPane GetPaneForData(IEnumerable<double[]> data, List<string> header)
        {
            // Each pane built through this overload gets its own rotator, so its colors restart.
            return GetPaneForData(data, header, new ColorSymbolRotator());
        }

        public static void Graph(ZedGraphControl control, IEnumerable<double[]> data, List<string> header, bool clearPanes)
        {
            Graph(control, data, header, clearPanes, true);
        }

        public static void Graph(ZedGraphControl control, IEnumerable<double[]> data, List<string> header, bool clearPanes, bool refresh)
        {
            // With clearPanes true, the pane list is emptied before the new pane is built.
            if (clearPanes)
            {
                control.MasterPane.PaneList.Clear();
            }
            // With clearPanes true the new pane is the control's only one; with clearPanes false it
            // is laid out beside the control's panes.
            var item = GetPaneForData(data, header);

            if (clearPanes)
            {
                // SetMasterPane keeps the control's current master title and leaves the new pane
                // as the only one in the list.
                SetMasterPane(control, item, control.MasterPane.Title.Text);
            }
            else
            {
                // The pane is appended and the layout is recomputed so all panes share the
                // control's area in a square grid.
                control.MasterPane.PaneList.Add(item);
                using (Graphics g = control.CreateGraphics())
                    control.MasterPane.SetLayout(g, PaneLayout.ForceSquare);
            }

            // AxisChange recomputes axis scales from the new data, and Refresh repaints; callers
            // doing several updates can pass false and refresh once at the end.
            if (refresh)
            {
                control.AxisChange();
                control.Refresh();
            }
        }

        /// <summary>
        /// Graph data, with the 1st item being the 'x-axis'
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="headerNames"> Title for data</param>
        /// <param name="data"> </param>
        public static void Graph(ZedGraphControl graph, IEnumerable<List<double>> data, List<string> header)
        {
            Graph(graph, data, header, true);
        }


        /// <summary>
        /// Graph data, with the 1st item being the 'x-axis'
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="headerNames"> Title for data</param>
        /// <param name="data"> </param>
        public static void Graph(ZedGraphControl graph, IEnumerable<List<double>> data, List<string> header, bool refresh)
        {
            // Unlike the double[] overloads, data here is column-major: each List<double> is a
            // full series and the first is the shared x values. The pane list is always cleared;
            // refresh only controls whether the control is redrawn now.
            var datalists = GetCurveListsForData(header, data);
            ColorSymbolRotator rotator = new ColorSymbolRotator();

            graph.MasterPane.PaneList.Clear();

            GraphPane pane = NewGraphPane();
            // The header names every row, the x row first, so curve i takes header[i + 1].
            for (int i = 0; i < datalists.Length; i++)
            {
                // The first data list is the x series, so the data lists hold one fewer entry than
                // the header.
                AddNewCurve(pane, header[i + 1], datalists[i], rotator);
            }

            SetMasterPane(graph, pane, graph.MasterPane.Title.Text);

            if (refresh)
            {
                graph.AxisChange();
                graph.Refresh();
            }
        }


        /// <summary>
        /// Graph a 2-D array
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="data"></param>
        public static void Graph(ZedGraphControl graph, double[,] data)
        {
            // Delegates with refresh set, so the control is redrawn at once.
            Graph(graph, data, true);
        }


        /// <summary>
        /// Graph data with auto-generated name for headers
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="headerNames"></param>
        /// <param name="data"></param>
        public static void Graph(ZedGraphControl graph, double[,] data, bool refresh)
        {
            // One name is generated per column, the x column included. The 2-D overload labels
            // curve i with header[i], so with 3 columns the two curves are named C0 and C1, and C2
            // is unused. The char 'C' concatenated with a string yields a string, so names read
            // "C0", "C1".
            List<string> header = new List<string>();

            //Populate an empty list of string for headers
            for (int i = 0; i < data.GetLength(1); i++)
            {
                header.Add('C' + i.ToString());
            }
            // Always clears the graph, unlike the four-argument overload below, which passes
            // clearGraph through.
            Graph(graph, data, header, true, refresh);
        }

        public static void Graph(ZedGraphControl graph, double[,] data, bool clearGraph, bool refresh)
        {
            List<string> header = new List<string>();

            //Populate an empty list of string for headers
            for (int i = 0; i < data.GetLength(1); i++)
            {
                header.Add('C' + i.ToString());
            }
            Graph(graph, data, header, clearGraph, refresh);
        }

        public static void Graph(ZedGraphControl graph, double[,] data, List<string> header, bool clearGraph)
        {
            Graph(graph, data, header, clearGraph, true);
        }

        public static void Graph(ZedGraphControl graph, double[,] data, List<string> header)
        {
            Graph(graph, data, header, true);
        }

        /// <summary>
        /// Graph a double [ , ] array with the given headers
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="headerNames"></param>
        /// <param name="data"></param>
        public static void Graph(ZedGraphControl graph, double[,] data, List<string> header, bool cleanGraph, bool refresh)
        {
            // Each row of the 2-D array is one sample, with column 0 as x. With cleanGraph false,
            // the first existing pane is reused so the new curves join its curves. SetMasterPane
            // then leaves only that pane, so any other panes are dropped. A new rotator restarts
            // the color sequence for these curves.
            PointPairList[] datalists = GetCurveListsForData(data);
            ColorSymbolRotator rotator = new ColorSymbolRotator();
            GraphPane pane;

            if (cleanGraph)
            {
                graph.MasterPane.PaneList.Clear();
                pane = NewGraphPane();
            }
            else
            {
                //What if we should not clean the graph??
                if (graph.MasterPane.PaneList.Count > 0)
                {
                    //now this could be dangerous as we might get the wrong pane or even worse nullref
                    pane = graph.MasterPane.PaneList[0];
                }
                else
                {
                    pane = NewGraphPane();
                }
            }

            for (int i = 0; i < datalists.Length; i++)
            {
                // The header is indexed from 0 here, so its first name labels the curve from
                // column 1.
                AddNewCurve(pane, header[i], datalists[i], rotator);
            }

            SetMasterPane(graph, pane, graph.MasterPane.Title.Text);

            if (refresh)
            {
                graph.AxisChange();
                graph.Refresh();
            }
        }
       
        /// <summary>
        /// Properly set master pane for plot
        /// </summary>
        /// <returns></returns>
        public static void SetMasterPane(ZedGraphControl control, GraphPane pane, string title)
        {
            // Replaces the whole pane list with the given pane and hides the pane and master
            // borders. AxisChange runs before SetLayout so the scales are computed before the
            // layout is sized. Reading control.Handle creates the window handle if it does not
            // exist yet.
            control.MasterPane.Title.Text = title;
            control.MasterPane.Title.IsVisible = true;
            pane.Border.IsVisible = false;

            control.MasterPane.PaneList.Clear();
            control.MasterPane.PaneList.Add(pane);

            //So we do not show the border around the empty parts of the Master Pane
            control.MasterPane.Border.IsVisible = false;
            control.MasterPane.Margin.All = 5.0f;

            control.MasterPane.AxisChange();
            using (Graphics g = Graphics.FromHwnd(control.Handle))
                control.MasterPane.SetLayout(g, PaneLayout.ForceSquare);
        }

        public static LineItem AddNewCurve(GraphPane graphPane, string label, PointPairList pointlist, Color nextColor)
        {
            // The curve is drawn with no symbol, and the line width is doubled from whatever
            // default the library assigns.
            var MyCurve = graphPane.AddCurve(label, pointlist, nextColor, SymbolType.None);

            //Make data appear more significant and show no symbol
            MyCurve.Line.Width *= 2.0f;
            MyCurve.Line.IsSmooth = true;

            //Necessary for smoothing to appear visible
            MyCurve.Line.SmoothTension = 0.0f;
            return MyCurve;
        }

        public static LineItem AddNewCurve(GraphPane graphPane, string label, PointPairList pointlist, ColorSymbolRotator rotator)
        {
            // NextColor advances the rotator on every call, so successive curves sharing one
            // rotator get successive colors.
            return AddNewCurve(graphPane, label, pointlist, rotator.NextColor);
        }

        /// <summary>
        /// Get a pair list for the given header names and data
        /// Data should already be set with the proper "headers," rows of a column for header
        /// should be placed in the data list
        /// </summary>
        /// <param name="headerNames"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static PointPairList[] GetCurveListsForData(IList<string> headerNames, IEnumerable<List<double>> data)
        {
            //Create pointlists for all except first row (assumed to be time)
            PointPairList[] dataLists = new PointPairList[headerNames.Count - 1];
            // Each List<double> is a whole series, and the first list supplies the x values for
            // every other series. One point list is made for each header name after the first.
            var newData = new List<double[]>();
            for (int i = 0; i < headerNames.Count - 1; i++)
            {
                dataLists[i] = new PointPairList();
            }
            foreach (var row in data)
            {
                newData.Add(row.ToArray());
            }

            // Pairs x and y values by index. Headers [t, a, b] with data
            // [[0,1,2],[5,6,7],[8,9,10]] give curve a the points (0,5),(1,6),(2,7) and curve b the
            // points (0,8),(1,9),(2,10). Lists with no matching series stay empty.
            for (int i = 1; i < newData.Count; i++)
            {
                dataLists[i - 1] = new PointPairList(newData[0], newData[i]);
            }

            return dataLists;
        }


        /// <summary>
        ///  This function is a method to get the actual length in a certain dimension of a number ande any type of iEnumerables.  
        ///  The dimension can be specified by the argument given to dimension which is 0 based.  So dimension = 0 will return the 
        ///  outermost dimension and dimension = 1 will return the first level list contained in the outermost list.
        ///
        ///  Passing in a dimension that is specified higher than the max number of dimensions will return a value of zero.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dimension"></param>
        /// <returns></returns>
        public static int GetLength(IEnumerable<IList<double>> data, int dimension)
        {
            // Explicit type arguments exclude non-generic overloads, so this resolves to
            // GetLength<T>(IEnumerable<IList<T>>), an identity match.
            return GetLength<double>(data, dimension);
        }

        public static int GetLength(IEnumerable<IEnumerable<double>> data, int dimension)
        {
            // Resolves to the GetLength<T>(IEnumerable<IEnumerable<T>>) overload.
            return GetLength<double>(data, dimension);
        }

        public static int GetLength<T>(IEnumerable<List<T>> data, int dimension)
        {
            // Dimension 0 counts the outer items by enumerating them. Dimension 1 returns the
            // count of the first inner item only, so for ragged data other lengths are ignored. An
            // empty outer sequence, or any other dimension, gives 0.
            if (dimension == 0)
            {
                return data.Count();
            }
            else if (dimension == 1)
            {
                foreach (var item in data)
                {
                    return item.Count;
                }
                return 0;
            }
            return 0;
        }

        public static int GetLength<T>(IEnumerable<IList<T>> data, int dimension)
        {
            // Same rules as the List<T> overload, for IList<T> items.
            if (dimension == 0)
            {
                return data.Count();
            }
            else if (dimension == 1)
            {
                foreach (var item in data)
                {
                    return item.Count;
                }
                return 0;
            }
            return 0;
        }

        public static int GetLength<T>(IEnumerable<IEnumerable<T>> data, int dimension)
        {
            // Same rules again; the inner Count() may enumerate the first inner sequence to count
            // it.
            if (dimension == 0)
            {
                return data.Count();
            }
            else if (dimension == 1)
            {
                foreach (var item in data)
                {
                    return item.Count();
                }
                return 0;
            }
            return 0;
        }



        public static PointPairList[] GetCurveListsForData(IEnumerable<double[]> data)
        {
            // The first row fixes the number of curves at its length minus one, and an empty or
            // missing first row gives no curves. The data is enumerated twice: once for the first
            // row and once for all rows.
            double[] header = data.FirstOrDefault();
            if (header == null || header.Length == 0)
            {
                return new PointPairList[0];
            }
            //Create pointlists for all except first row (assumed to be time)
            PointPairList[] dataLists = new PointPairList[header.Length - 1];
            for (int i = 0; i < header.Length - 1; i++)
            {
                dataLists[i] = new PointPairList();
            }

            // Each row contributes (row[0], row[k]) to curve k-1. Rows [0,1,2] and [1,3,4] give
            // curve 0 the points (0,1),(1,3) and curve 1 the points (0,2),(1,4). A row shorter
            // than the first leaves its later curves without a point at that x.
            foreach (var row in data)
            {
                for (int i = 0; i < row.Length - 1; i++)
                {
                    dataLists[i].Add(row[0], row[i + 1]);
                }
            }

            return dataLists;
        }

        /// <summary>
        /// Return a pointpair array of the data (used for graphing)
        /// </summary>
        public static PointPairList[] GetCurveListsForData(double[,] data)
        {
            // Column 0 is x and every other column becomes one curve. A 3x3 array
            // [[0,1,2],[1,3,4],[2,5,6]] gives curve 0 the points (0,1),(1,3),(2,5) and curve 1 the
            // points (0,2),(1,4),(2,6).
            PointPairList[] dataLists = new PointPairList[data.GetLength(1) - 1];

            for (int i = 0; i < data.GetLength(1) - 1; i++)
            {
                dataLists[i] = new PointPairList();
            }

            //Start with 1 column 
            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data.GetLength(1) - 1; j++)
                {
                    dataLists[j].Add(data[i, 0], data[i, j + 1]);
                }
            }

            return dataLists;
        }



        /// <summary>
        /// Returns a list of a file's lines
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static List<string> GetLines(string fileName)
        {
            // A null or empty name, or a missing file, yields an empty list. Lines are returned as
            // read, without trimming, and blank lines are kept.
            var ignoreList = new List<string>();
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                ignoreList.AddRange(File.ReadAllLines(fileName));
            }
            return ignoreList;
        }


        /// <summary>
        /// This function determines how to load different plugin modules from the plugin folders
        /// </summary>
        /// <param name="element"></param>
        public static void Compose(object element)
        {
            // The shared and per-user lists are simply concatenated, so a name in both appears
            // twice.
            var ignoreList = GetLines(IgnoreFile);
            //Merge in the ignore list from the 'personal' folder
            ignoreList.AddRange(GetLines(PersonalIgnoreFile));

            Compose(element, ignoreList);
        }

        public static void Compose(object element, List<string> ignoreList)
        {
            // Each source is added in its own try block, so a failure in one, such as an
            // unreadable folder or an assembly that fails to load, is written to standard error
            // and composition goes on with the others.
            var catalog = new AggregateCatalog();

            //Add the plugin folder to the catalog
            try
            {
                if (Directory.Exists(PluginFolder))
                {
                    // Only *.dll files are taken from the folder, and the ignore list is passed to
                    // the catalog with them.
                    catalog.Catalogs.Add(new DirectoryCatalog(PluginFolder, @"*.dll", ignoreList));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error composing from PluginFolder: {0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }

            //Also add the plugin folder placed in the 'LocalApplicationData' which is in the user profile path under AppData/Local
            try
            {
                if (Directory.Exists(PersonalPluginFolder))
                {
                    catalog.Catalogs.Add(new DirectoryCatalog(PersonalPluginFolder, @"*.dll", ignoreList));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error composing from personal PluginFolder: {0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }

            try
            {
                // The assemblies are collected without duplicates: this library, its caller, the
                // element's own assembly and the entry assembly. The Contains checks keep the same
                // parts from being offered twice by two catalogs.
                var assemblySet = new List<Assembly>();

                //Always add the executing assembly
                assemblySet.Add(Assembly.GetExecutingAssembly());

                if (!assemblySet.Contains(Assembly.GetCallingAssembly()))
                {
                    assemblySet.Add(Assembly.GetCallingAssembly());
                }

                if (!assemblySet.Contains(Assembly.GetAssembly(element.GetType())))
                {
                    assemblySet.Add(Assembly.GetAssembly(element.GetType()));
                }

                if (!assemblySet.Contains(Assembly.GetEntryAssembly()))
                {
                    assemblySet.Add(Assembly.GetEntryAssembly());
                }

                foreach (var assembly in assemblySet)
                {
                    catalog.Catalogs.Add(new AssemblyCatalog(assembly));
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error composing from assemblies: {0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }

            try
            {
                // The container is stored before composing, so CompContainter is set even if
                // Compose below throws.
                CompContainter = new CompositionContainer(catalog);
                var batch = new CompositionBatch();
                // Exporting the container as ICompositionService and the catalog itself lets
                // composed parts import them, for example to compose further parts or add catalogs
                // later.
                AttributedModelServices.AddExportedValue<ICompositionService>(batch, CompContainter);
                AttributedModelServices.AddExportedValue<AggregateCatalog>(batch, catalog);
                // Adding the element as a part is what gets its imports filled when the batch is
                // composed.
                AttributedModelServices.AddPart(batch, element);

                // Failing imports throw here; the exception is only logged, so the element may be
                // left partly or wholly unfilled.
                CompContainter.Compose(batch);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error composing from catalog: {0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace);
            }
        }


        /// <summary>
        /// Plot the frequency response on a master pane
        /// </summary>
        /// <param name="masterPane"></param>
        /// <param name="result"></param>
        /// <param name="UseDb"></param>
        /// <param name="UseHz"></param>
        public static void PlotFrequencyResponse(MasterPane masterPane, double[,] result, bool UseDb, bool UseHz)
        {
            // Each row of result is expected as frequency, gain, phase, in columns 0, 1 and 2.
            // Existing panes are removed, and the gain and phase panes are stacked in a single
            // column. UseHz changes only the axis title; the frequency values are plotted as
            // given.
            masterPane.PaneList.Clear();

            var gainList = new PointPairList();
            var phaseList = new PointPairList();
            for (int i = 0; i < result.GetLength(0); i++)
            {
                gainList.Add(result[i, 0], result[i, 1]);
                phaseList.Add(result[i, 0], result[i, 2]);
            }


            //Add a pane that shows the gain
            var myPane = NewGraphPane();
            var myCurve = myPane.AddCurve("Gain", gainList, Color.Black);
            myCurve.Line.Width = 3f;
            myCurve.Symbol.IsVisible = false;
            myCurve.Line.IsSmooth = true;
            myCurve.Line.SmoothTension = 0f;

            //As tradition convention in frequency plot, place on semilog
            myPane.XAxis.Type = AxisType.Log;
            // Gain gets a log y axis unless it is in dB.
            if (!UseDb)
            {
                // Gain in dB is already logarithmic and can be zero or negative, which a log axis
                // cannot show, so only linear gain gets a log y axis.
                myPane.YAxis.Type = AxisType.Log;
            }

            myPane.XAxis.Title.Text = UseHz ? "Frequency (Hertz)" : "Frequency (rad/sec)";
            myPane.Border.IsVisible = false;
            // Zero grace ends the frequency axis at the last frequency, while 0.1 leaves headroom
            // of a tenth of the y range above the highest value.
            myPane.XAxis.Scale.MaxGrace = 0.0;
            myPane.YAxis.Scale.MaxGrace = 0.1;
            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;

            //Add a pane that shows the phase
            var myPane2 = NewGraphPane();
            var myCurve2 = myPane2.AddCurve("Phase", phaseList, Color.Black);
            myCurve2.Line.Width = 3f;
            myCurve2.Symbol.IsVisible = false;
            myCurve2.Line.IsSmooth = true;
            myCurve2.Line.SmoothTension = 0f;

            myPane2.XAxis.Type = AxisType.Log;

            myPane2.XAxis.Title.Text = UseHz ? "Frequency (Hertz)" : "Frequency (rad/sec)";

            myPane2.Border.IsVisible = false;
            myPane2.XAxis.Scale.MaxGrace = 0.0;
            myPane2.YAxis.Scale.MaxGrace = 0.1;

            myPane2.XAxis.MajorGrid.IsVisible = true;
            myPane2.YAxis.MajorGrid.IsVisible = true;

            // The gain pane is added first, so it sits above the phase pane in the single-column
            // layout.
            masterPane.PaneList.Add(myPane);
            masterPane.PaneList.Add(myPane2);
            masterPane.Title.Text = "Frequency Response";
            masterPane.Title.IsVisible = true;
            masterPane.Border.IsVisible = false;
            // The layout needs a Graphics object; since no control is given, one is taken from a
            // bitmap the size of the master pane's rectangle.
            masterPane.Margin.All = 5.0f;
            // Layout the GraphPanes using a default Pane Layout
            using (var bitmap = new Bitmap((int)masterPane.Rect.Width, (int)masterPane.Rect.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
                masterPane.SetLayout(g, PaneLayout.SingleColumn);
        }

        public static GraphPane NewGraphPane()
        {
            // ZedGraph normally pads axes beyond the data; zero MaxGrace ends each axis exactly at
            // the largest data value.
            GraphPane gp = new GraphPane();
            gp.XAxis.Scale.MaxGrace = 0;
            gp.YAxis.Scale.MaxGrace = 0;
            return gp;
        }

        private static string GetGraphType(GraphPane item)
        {
            // Maps the pane's axis types to the pgfplots environment name; any pairing not listed,
            // including date or text axes, falls back to a plain axis.
            string graphType;
            if (item.XAxis.Type == AxisType.Log && item.YAxis.Type == AxisType.Linear)
            {
                graphType = "semilogxaxis";
            }
            else if (item.XAxis.Type == AxisType.Linear && item.YAxis.Type == AxisType.Log)
            {
                graphType = "semilogyaxis";
            }
            else if (item.XAxis.Type == AxisType.Log && item.YAxis.Type == AxisType.Log)
            {
                graphType = "loglogaxis";
            }
            else
            {
                graphType = "axis";
            }
            return graphType;
        }

        private static string GetMarker(LineItem line)
        {
            // Each mark option ends with a comma so it can be appended directly into the \addplot
            // option list; SymbolType.None and any unmapped symbol give an empty string.
            string mark;
            switch (line.Symbol.Type)
            {
                case SymbolType.Circle: { mark = "mark=o,"; break; }
                case SymbolType.Diamond: { mark = "mark=diamond,"; break; }
                case SymbolType.HDash: { mark = "mark=-,"; break; }
                case SymbolType.Plus: { mark = "mark=+,"; break; }
                case SymbolType.Square: { mark = "mark=square,"; break; }
                case SymbolType.Star: { mark = "mark=star,"; break; }
                case SymbolType.Triangle: { mark = "mark=triangle,"; break; }
                case SymbolType.VDash: { mark = "mark=|,"; break; }
                case SymbolType.XCross: { mark = "mark=x,"; break; }
                case SymbolType.None:
                default: { mark = ""; break; }
            }
            return mark;
        }

        private static string GetLineStyle(LineItem line)
        {
            string lineStyle;
            switch (line.Line.Style)
            {
                // DashDot is drawn as dashed and DashDotDot as dotted, since only those two
                // patterns are emitted; Solid and any other style, such as Custom, add no option.
                case System.Drawing.Drawing2D.DashStyle.Dash:
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    {
                        lineStyle = "dashed,";
                        break;
                    }
                case System.Drawing.Drawing2D.DashStyle.Dot:
                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
                    {
                        lineStyle = "dotted,";
                        break;
                    }
                case System.Drawing.Drawing2D.DashStyle.Solid:
                default:
                    {
                        lineStyle = "";
                        break;
                    }
            }
            return lineStyle;
        }

        /// <summary>
        /// Generate a standalone LaTeX document from a masterpane
        /// </summary>
        public static string GenerateTex(MasterPane masterPane)
        {
            // The document preamble lines are written behind the LaTeX comment sign %, so the
            // output can be pasted into an existing document, or compiled on its own once they are
            // uncommented.
            var builder = new StringBuilder();

            builder.AppendLine(@"%\documentclass{article}");
            builder.AppendLine(@"%\usepackage{tikz}");
            builder.AppendLine(@"%\usepackage{pgf}");
            builder.AppendLine(@"%\usepackage{pgfplots}");
            builder.AppendLine(@"%\usetikzlibrary{shapes,snakes,arrows}");
            builder.AppendLine(@"%\begin{document}");
            builder.AppendLine(@"%\begin{center}");

            // Every pane becomes its own tikzpicture, with the axis environment chosen by
            // GetGraphType.
            foreach (var item in masterPane.PaneList)
            {
                builder.AppendLine(@"\begin{tikzpicture}");


                string graphType = GetGraphType(item);

                //Start the axis rendering
                builder.AppendLine(@"\begin{" + graphType + "}[");
                builder.AppendLine(@"grid=major,");
                // A pane's own title wins; failing that, the master title is used, but only on the
                // first pane (index 0), so it is not repeated.
                if (!string.IsNullOrEmpty(item.Title.Text))
                {
                    builder.AppendLine(@"title=" + item.Title.Text + ", ");
                }
                else if (!string.IsNullOrEmpty(masterPane.Title.Text) && masterPane.PaneList.IndexOf(item) < 1)
                {
                    builder.AppendLine(@"title=" + masterPane.Title.Text + ", ");
                }
                // The current scale limits are copied so the export shows the same range as the
                // screen. InvariantCulture keeps the decimal point a '.' whatever the local
                // culture, as LaTeX expects.
                builder.AppendLine(String.Format(CultureInfo.InvariantCulture, "ymin={0},ymax={1},xmin={2},xmax={3},", item.YAxis.Scale.Min, item.YAxis.Scale.Max, item.XAxis.Scale.Min, item.XAxis.Scale.Max));
                if (!string.IsNullOrEmpty(item.XAxis.Title.Text))
                {
                    builder.AppendLine(@"xlabel=" + item.XAxis.Title.Text + ", ");
                }
                if (!string.IsNullOrEmpty(item.YAxis.Title.Text))
                {
                    builder.AppendLine(@"ylabel=" + item.YAxis.Title.Text + ", ");
                }

                // Every plot gets a fixed size, and its legend is centered below the axes in up to
                // five columns.
                builder.AppendLine(@"width=10cm, height=8cm,");
                builder.AppendLine(@"legend style={at={(0.5,-0.15)},anchor=north,legend columns=5},");

                builder.AppendLine(@"]");

                //Now start rendering the content by cycling through each curve
                foreach (var curve in item.CurveList)
                {
                    // Defines a color named currentcolorN for curve N, with 0–255 components
                    // scaled to 0–1; red 255 becomes 1 and 51 becomes 0.2. The index restarts for
                    // each pane, so names repeat across panes.
                    builder.AppendLine(string.Format(CultureInfo.InvariantCulture, @"\definecolor{{currentcolor{0}}}{{rgb}}{{ {1}, {2}, {3}}}", item.CurveList.IndexOf(curve), curve.Color.R / 255.0, curve.Color.G / 255.0, curve.Color.B / 255.0));
                    // Curves that are not LineItem objects get a color definition but no \addplot.
                    LineItem line = curve as LineItem;
                    if (line != null)
                    {
                        //Magic for converting to latex
                        //See http://zedgraph.org/wiki/index.php/Drawing_Symbols
                        //From Zedgraph to GNUplot: http://zedgraph.org/wiki/index.php?title=GNUPlot
                        string mark = GetMarker(line);

                        string lineStyle = GetLineStyle(line);

                        // The smooth option is always emitted, and the line width is the curve's
                        // width in points, so a width doubled by AddNewCurve shows up doubled
                        // here.
                        builder.Append(String.Format(CultureInfo.InvariantCulture, @"\addplot[currentcolor{0}, smooth, line width={1}pt,{2}{3}]", item.CurveList.IndexOf(curve), line.Line.Width, lineStyle, mark));
                        builder.AppendLine(@" coordinates {");
                        // Every point is written out as an explicit coordinate pair.
                        for (int i = 0; i < curve.NPts; i++)
                        {
                            builder.AppendLine(String.Format(CultureInfo.InvariantCulture, @"({0}, {1})", curve.Points[i].X, curve.Points[i].Y));
                        }
                        builder.AppendLine(@"};");
                        // The label is set in math mode, with underscores escaped so "x_1" stays
                        // literal text instead of becoming a subscript.
                        builder.AppendLine(@"\addlegendentry{$" + curve.Label.Text.Replace("_", @"\_") + "$}");
                    }
                }

                builder.AppendLine(@"\end{" + graphType + "}");
                builder.AppendLine(@"\end{tikzpicture}");
            }
            // The closing lines are commented out like the opening ones, to match.
            builder.AppendLine(@"%\end{center}");
            builder.AppendLine(@"%\end{document}");
            return builder.ToString();

        }

        public static string GenerateTex(double[,] data, List<string> headers)
        {
            // A minimal export: one axis with default pgfplots styles and no axis limits or
            // labels. Column 0 of data is x, and headers[i] names column i, so headers[0] is never
            // printed. The number of curves follows headers.Count, not the array's width.
            var builder = new StringBuilder();

            builder.AppendLine(@"\begin{tikzpicture}");

            builder.AppendLine(@"\begin{axis}[");
            builder.AppendLine(@"grid=major,");
            builder.AppendLine(@"]");
            //Now start rendering the content by cycling through each curve
            for (int i = 1; i < headers.Count; i++)
            {
                builder.AppendLine(@"\addplot coordinates {");
                // One coordinate is written per row of the array.
                for (int j = 0; j < data.GetLength(0); j++)
                {
                    builder.AppendLine(String.Format(CultureInfo.InvariantCulture, @"({0}, {1})", data[j, 0], data[j, i]));
                }
                builder.AppendLine(@"};");
                builder.AppendLine(@"\addlegendentry{$" + headers[i].Replace("_", @"\_") + "$}");
            }

            builder.AppendLine(@"\end{axis}");
            builder.AppendLine(@"\end{tikzpicture}");

            return builder.ToString();
        }

        public static string GenerateCSV(double[,] data, List<string> headers, string separator)
        {
            // The header row is joined with the separator and ended with the platform newline; the
            // names are written as given, without quoting.
            var builder = new StringBuilder();

            for (int i = 0; i < headers.Count; i++)
            {
                builder.Append(headers[i]);
                if (i < headers.Count - 1)
                {
                    builder.Append(separator);
                }
            }
            builder.AppendLine();

            // Rows use the "G17" format, which keeps enough digits for a double to read back to
            // the same value. Numbers are formatted with the current culture, and each row ends
            // with "\n".
            WriteDataToBuilder(builder, data, separator);

            return builder.ToString();
        }

        public static string ToString(double[,] data)
        {
            // Tab-separated with three decimals ("F3"), so 1.23456 prints as 1.235.
            var builder = new StringBuilder();

            WriteDataToBuilder(builder, data, "\t", "F3");

            return builder.ToString();
        }

        public static string ToString(double[][] data)
        {
            // Same format for a jagged array; each row prints however many values it holds.
            var builder = new StringBuilder();

            WriteDataToBuilder(builder, data, "\t", "F3");

            return builder.ToString();
        }

        public static double[,] CreateArray(int numRows, int numCols)
        {
            return new double[numRows, numCols];
        }

        private static void WriteDataToBuilder(StringBuilder builder, double[,] data, string separator)
        {
            // Supplies "G17" as the format for CSV output.
            WriteDataToBuilder(builder, data, separator, "G17");
        }

        private static void WriteDataToBuilder(StringBuilder builder, double[][] data, string separator, string format)
        {
            // A null builder or data, an empty array or an empty separator writes nothing, leaving
            // the builder as the caller passed it.
            if (builder == null || data == null || data.Length == 0 || string.IsNullOrEmpty(separator)) { return; }

            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    builder.Append(data[i][j].ToString(format));
                    if (j + 1 < data[i].Length)
                    {
                        builder.Append(separator);
                    }
                }
                builder.Append("\n");
            }
        }

        private static void WriteDataToBuilder(StringBuilder builder, double[,] data, string separator, string format)
        {
            // Same guard as the jagged version; for GenerateCSV this leaves only the header row in
            // the output.
            if (builder == null || data == null || data.Length == 0 || string.IsNullOrEmpty(separator)) { return; }

            for (int i = 0; i < data.GetLength(0); i++)
            {
                for (int j = 0; j < data.GetLength(1); j++)
                {
                    builder.Append(data[i, j].ToString(format));
                    if (j + 1 < data.GetLength(1))
                    {
                        builder.Append(separator);
                    }
                }
                builder.Append("\n");
            }
        }

        /// <summary>
        /// Run a task after a short pause without locking up the UI.
        /// </summary>
        /// <param name="task">The actionnamed delegate to call delayed.</param>
        public static void InvokeLater(Action task)
        {
            // Uses a 50 ms pause by default.
            InvokeLater(50, task);
        }

        public static void InvokeLater(int milliseconds, Action task)
        {
            // Wraps the parameterless action; the empty-string user data is passed through but the
            // wrapper ignores it.
            InvokeLater(milliseconds, o => task(), "");
        }
        /// <summary>
        /// Run a task after a certain amount of time without locking up the UI.
        /// </summary>
        /// <param name="milliseconds">How long to pause before doing the action.</param>
        /// <param name="task">The actionnamed delegate to call delayed.</param>
        public static void InvokeLater(int milliseconds, Action<object> task, object userData)
        {
            // Any exception while setting up the worker is swallowed, so the caller gets no sign
            // that the task was never scheduled.
            try
            {
                BackgroundWorker bw = new BackgroundWorker();

                // The pause runs on a thread-pool thread, so the calling thread is not blocked.
                bw.DoWork += delegate(object s, DoWorkEventArgs args)
                {
                    Thread.Sleep(milliseconds);
                };

                // BackgroundWorker raises RunWorkerCompleted through the synchronization context
                // captured by RunWorkerAsync. When started from the UI thread, the task therefore
                // runs on the UI thread and may touch controls.
                bw.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
                {
                    try
                    {
                        // Exceptions thrown by the task are caught and discarded.
                        task.Invoke(userData);
                    }
                    catch (Exception)
                    { }
                };

                bw.RunWorkerAsync();
            }
            catch { }
        }


        //Safe parse methods
        #region "Safe Parese"
        public static double SafeToDouble(string s, double dDefault)
        {
            // Parses with the current culture and the default number style, which allows thousands
            // separators: in an en-US culture, "1,5" parses as 15. A null or unparsable string
            // returns dDefault.
            double dValue;
            if (double.TryParse(s, out dValue))
            {
                return dValue;
            }
            else
            {
                return dDefault;
            }
        }

        public static int SafeToInt(string s)
        {
            // Falls back to 0 when the string is not an integer.
            return SafeToInt(s, 0);
        }

        public static int SafeToInt(string s, int value)
        {
            // Uses the integer number style, so "12.0", "abc", null or an out-of-range value such
            // as "3000000000" all return the fallback value.
            int result;
            if (int.TryParse(s, out result))
            {
                return result;
            }
            else
            {
                return value;
            }
        }

        public static double SafeToDouble(string s)
        {
            // Falls back to 0 when the string does not parse.
            return SafeToDouble(s, 0);
        }



        public static bool SafeToBool(string s, bool value)
        {
            // Accepts only "true" or "false", ignoring case and surrounding whitespace; strings
            // such as "1" or "yes" return the fallback value.
            bool result;
            if (bool.TryParse(s, out result))
            {
                return result;
            }
            return value;
        }

        public static bool SafeToBool(string s)
        {
            // Falls back to false when the string is not a recognized Boolean.
            return SafeToBool(s, false);
        }

        #endregion
    }


}
