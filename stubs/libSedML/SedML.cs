// Stand-in for the outside library libSedML (SED-ML reader), which cannot be had here.
// Reads SED-ML files (.sedml, .xml, .miase) and SED-ML archives (.sedx, .omex: zip files, the SED-ML
// entry found through manifest.xml where present), with the members that libSedMLRunner and the
// SED-ML plug-in use: models (their text with the changes applied), uniform time courses, tasks and
// repeated tasks with ranges and setValue changes, data generators, and plots and reports.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using libSBRML.NuML;
using libSedMLRunner.Simulator;

namespace libSedML
{
    public class SedMLInfo
    {
        // reads a model source given relative to the SED-ML document (file or archive entry)
        readonly Func<string, string> readSource;

        /// <summary>Reads the file; throws when it is neither a SED-ML document nor an archive holding one.</summary>
        public SedMLInfo(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            string text;
            if (bytes.Length > 4 && bytes[0] == 'P' && bytes[1] == 'K' && bytes[2] == 3 && bytes[3] == 4)
            {
                var entries = new Dictionary<string, string>();
                using (var zip = new ZipArchive(new MemoryStream(bytes)))
                    foreach (var entry in zip.Entries.Where(e => e.Name != ""))
                        using (var reader = new StreamReader(entry.Open()))
                            entries[Normalize(entry.FullName)] = reader.ReadToEnd();
                string sedml = null;
                if (entries.ContainsKey("manifest.xml"))
                {
                    var manifest = new XmlDocument();
                    manifest.LoadXml(entries["manifest.xml"]);
                    sedml = manifest.DocumentElement.ChildNodes.OfType<XmlElement>()
                        .Where(c => c.GetAttribute("format").ToLowerInvariant().Contains("sed-ml"))
                        .Select(c => Normalize(c.GetAttribute("location"))).FirstOrDefault();
                }
                sedml = sedml ?? entries.Keys.FirstOrDefault(k => k.EndsWith(".sedml", StringComparison.OrdinalIgnoreCase));
                if (sedml == null || !entries.ContainsKey(sedml))
                    throw new FormatException("The archive holds no SED-ML document.");
                text = entries[sedml];
                string folder = sedml.Contains("/") ? sedml.Substring(0, sedml.LastIndexOf('/') + 1) : "";
                readSource = source =>
                {
                    string name = Normalize(folder + source);
                    if (!entries.ContainsKey(name))
                        throw new FileNotFoundException("The archive has no entry " + name);
                    return entries[name];
                };
            }
            else
            {
                text = File.ReadAllText(fileName);
                string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
                readSource = source => File.ReadAllText(Path.Combine(folder, source));
            }

            var doc = new XmlDocument();
            doc.LoadXml(text);
            XmlElement root = doc.DocumentElement;
            if (root.LocalName != "sedML")
                throw new FormatException("The document is not SED-ML: its root is <" + root.Name + ">.");

            ListOfModels = Children(root, "listOfModels").Select(e => new Model(this, e)).ToList();
            // Only uniformTimeCourse elements become simulations here. SED-ML also defines oneStep
            // and steadyState simulations; those are dropped, so a task that names one fails in
            // Link with the unknown-simulation error.
            ListOfSimulations = Children(root, "listOfSimulations").Where(e => e.LocalName == "uniformTimeCourse")
                .Select(e => (Simulation)new UniformTimeCourse(e)).ToList();
            var taskElements = Children(root, "listOfTasks").ToList();
            ListOfTasks = taskElements.Select(e => e.LocalName == "repeatedTask" ? new RepeatedTask(e) : (Task)new SingleTask(e)).ToList();
            for (int i = 0; i < ListOfTasks.Count; i++)
                ListOfTasks[i].Link(taskElements[i], this);
            ListOfTasks.ForEach(t => t.LinkModel());
            ListOfDataGenerators = Children(root, "listOfDataGenerators").Select(e => new DataGenerator(e)).ToList();
            ListOfOutputs = Children(root, "listOfOutputs").Select(Output.Read).Where(o => o != null).ToList();
        }

        public List<Model> ListOfModels { get; private set; }
        public List<Simulation> ListOfSimulations { get; private set; }
        public List<Task> ListOfTasks { get; private set; }
        public List<DataGenerator> ListOfDataGenerators { get; private set; }
        public List<Output> ListOfOutputs { get; private set; }

        /// <summary>Text of a model source: another model of this file, an http(s) address, a file:// address or a path relative to the SED-ML document.</summary>
        internal string ReadSource(string source)
        {
            Model other = ListOfModels.FirstOrDefault(m => m.Id == source.TrimStart('#'));
            if (other != null)
                return other.ModelContent;
            if (Util.IsHttpSource(source))
                using (var client = new WebClient())
                    return client.DownloadString(source);
            if (source.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                return File.ReadAllText(new Uri(source).LocalPath);
            return readSource(source);
        }

        static string Normalize(string entryName)
        {
            return Path.GetFullPath("/" + entryName.Replace('\\', '/')).Replace('\\', '/').TrimStart('/');
        }

        internal static IEnumerable<XmlElement> Children(XmlElement parent, string listName)
        {
            return Elements(parent).Where(e => e.LocalName == listName).SelectMany(Elements);
        }

        internal static IEnumerable<XmlElement> Elements(XmlElement parent)
        {
            return parent.ChildNodes.OfType<XmlElement>();
        }

        internal static string Attribute(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        internal static double Number(XmlElement e, string name)
        {
            return double.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture);
        }

        internal static string MathOf(XmlElement e)
        {
            XmlElement math = Elements(e).FirstOrDefault(c => c.LocalName == "math");
            return math == null ? null : math.OuterXml;
        }

        internal static List<Variable> VariablesOf(XmlElement e)
        {
            return Children(e, "listOfVariables").Select(v => new Variable
            {
                Id = Attribute(v, "id"),
                Target = Attribute(v, "target"),
                Symbol = Attribute(v, "symbol"),
                TaskReference = Attribute(v, "taskReference")
            }).ToList();
        }

        internal static Dictionary<string, double> ParametersOf(XmlElement e)
        {
            return Children(e, "listOfParameters").ToDictionary(p => p.GetAttribute("id"), p => Number(p, "value"));
        }
    }

    public class Model
    {
        readonly SedMLInfo info;

        internal Model(SedMLInfo info, XmlElement e)
        {
            this.info = info;
            Id = SedMLInfo.Attribute(e, "id");
            Name = SedMLInfo.Attribute(e, "name");
            Language = SedMLInfo.Attribute(e, "language");
            Source = SedMLInfo.Attribute(e, "source");
            ListOfChanges = SedMLInfo.Children(e, "listOfChanges").ToList();
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        /// <summary>The language URN, e.g. urn:sedml:language:sbml; null when the file gives none.</summary>
        public string Language { get; private set; }
        public string Source { get; private set; }
        public List<XmlElement> ListOfChanges { get; private set; }

        /// <summary>The model's text with its changes (changeAttribute, addXML, removeXML, changeXML) applied.</summary>
        public string ModelContent
        {
            get
            {
                string text = info.ReadSource(Source);
                if (ListOfChanges.Count == 0)
                    return text;
                var doc = new XmlDocument();
                doc.LoadXml(text);
                foreach (XmlElement change in ListOfChanges)
                {
                    var ns = new XmlNamespaceManager(doc.NameTable);
                    foreach (var pair in change.CreateNavigator().GetNamespacesInScope(XmlNamespaceScope.ExcludeXml))
                        ns.AddNamespace(pair.Key, pair.Value);
                    var nodes = doc.SelectNodes(change.GetAttribute("target"), ns).Cast<XmlNode>().ToList();
                    if (nodes.Count == 0)
                        throw new InvalidOperationException("The target of the change is not in the model: " + change.GetAttribute("target"));
                    XmlElement newXml = SedMLInfo.Elements(change).FirstOrDefault(c => c.LocalName == "newXML");
                    foreach (XmlNode node in nodes)
                    {
                        // computeChange, a model change that SED-ML also defines, matches none of
                        // these branches and throws NotSupportedException.
                        if (change.LocalName == "changeAttribute")
                            node.Value = change.GetAttribute("newValue");
                        else if (change.LocalName == "addXML")
                            foreach (XmlNode add in newXml.ChildNodes.OfType<XmlElement>())
                                node.AppendChild(doc.ImportNode(add, true));
                        else if (change.LocalName == "changeXML" || change.LocalName == "removeXML")
                        {
                            if (newXml != null)
                                foreach (XmlNode add in newXml.ChildNodes.OfType<XmlElement>())
                                    node.ParentNode.InsertBefore(doc.ImportNode(add, true), node);
                            if (node is XmlAttribute)
                                ((XmlAttribute)node).OwnerElement.Attributes.Remove((XmlAttribute)node);
                            else
                                node.ParentNode.RemoveChild(node);
                        }
                        else
                            throw new NotSupportedException("Change not supported: " + change.LocalName);
                    }
                }
                return doc.OuterXml;
            }
        }
    }

    public abstract class Simulation
    {
        public string Id { get; protected set; }

        /// <summary>Runs the simulation on sim, writes its data into the last result component of numl and returns numl.</summary>
        public abstract Numl Simulate(IBasicSimulator sim, Numl numl);
    }

    public class UniformTimeCourse : Simulation
    {
        internal UniformTimeCourse(XmlElement e)
        {
            Id = SedMLInfo.Attribute(e, "id");
            // The initialTime attribute that SED-ML gives a uniform time course is never read.
            // Simulate passes only the output start and end, so the simulator's own start time
            // applies.
            OutputStartTime = SedMLInfo.Number(e, "outputStartTime");
            OutputEndTime = SedMLInfo.Number(e, "outputEndTime");
            NumberOfPoints = (int)SedMLInfo.Number(e, "numberOfPoints");
        }

        public double OutputStartTime { get; private set; }
        public double OutputEndTime { get; private set; }
        /// <summary>The number of intervals: the time course has NumberOfPoints + 1 points.</summary>
        public int NumberOfPoints { get; private set; }

        public override Numl Simulate(IBasicSimulator sim, Numl numl)
        {
            numl.ResultComponents.Last().Dimensions.Add(sim.simulateEx(OutputStartTime, OutputEndTime, NumberOfPoints + 1));
            return numl;
        }
    }

    /// <summary>A task: a model run with a simulation, or (repeated task) subtasks run over ranges.</summary>
    public class Task
    {
        internal Task(XmlElement e)
        {
            Id = SedMLInfo.Attribute(e, "id");
            ModelReference = SedMLInfo.Attribute(e, "modelReference");
            ResetModel = SedMLInfo.Attribute(e, "resetModel") == "true";
            Changes = SedMLInfo.Children(e, "listOfChanges").Where(c => c.LocalName == "setValue").Select(c => new SetValue(c)).ToList();
            OrderedSubTasks = new List<Task>();
        }

        public string Id { get; private set; }
        public Model Model { get; private set; }
        public string ModelReference { get; private set; }
        public Simulation Simulation { get; private set; }
        public List<SetValue> Changes { get; private set; }
        public List<Task> OrderedSubTasks { get; private set; }
        public bool ResetModel { get; private set; }

        internal virtual void Link(XmlElement e, SedMLInfo info)
        {
            string simulation = SedMLInfo.Attribute(e, "simulationReference");
            Simulation = info.ListOfSimulations.FirstOrDefault(s => s.Id == simulation);
            if (simulation != null && Simulation == null)
                throw new FormatException("Task '" + Id + "' refers to an unknown simulation: " + simulation);
            OrderedSubTasks.AddRange(SedMLInfo.Children(e, "listOfSubTasks")
                .OrderBy(s => int.Parse(SedMLInfo.Attribute(s, "order") ?? "0", CultureInfo.InvariantCulture))
                .Select(s => info.ListOfTasks.First(t => t.Id == s.GetAttribute("task"))));
            if (ModelReference != null)
                Model = info.ListOfModels.FirstOrDefault(m => m.Id == ModelReference);
            if (ModelReference != null && Model == null)
                throw new FormatException("Task '" + Id + "' refers to an unknown model: " + ModelReference);
        }

        /// <summary>A task without a model of its own (a repeated task) runs the model of its first subtask.</summary>
        internal void LinkModel()
        {
            if (Model != null || OrderedSubTasks.Count == 0)
                return;
            OrderedSubTasks[0].LinkModel();
            Model = OrderedSubTasks[0].Model;
            ModelReference = OrderedSubTasks[0].ModelReference;
        }
    }

    public class SingleTask : Task
    {
        internal SingleTask(XmlElement e) : base(e) { }
    }

    public class RepeatedTask : Task
    {
        internal RepeatedTask(XmlElement e) : base(e)
        {
            Ranges = SedMLInfo.Children(e, "listOfRanges").Select(Range.Read).ToList();
            NestedRange = Ranges.FirstOrDefault(r => r.Id == SedMLInfo.Attribute(e, "range"));
        }

        public List<Range> Ranges { get; private set; }
        /// <summary>The range that sets the number of iterations.</summary>
        public Range NestedRange { get; private set; }
    }

    public abstract class Range
    {
        public string Id { get; protected set; }
        public abstract int NumElements { get; }
        public abstract double GetValue(int n);

        internal static Range Read(XmlElement e)
        {
            if (e.LocalName == "uniformRange")
                return new UniformRange(e);
            if (e.LocalName == "vectorRange")
                return new VectorRange(e);
            // functionalRange, which SED-ML defines beside uniformRange and vectorRange, is not
            // supported and throws here when the repeated task is constructed.
            throw new NotSupportedException("Range not supported: " + e.LocalName);
        }
    }

    public class UniformRange : Range
    {
        readonly double start, end;
        readonly int numberOfPoints;
        readonly bool log;

        internal UniformRange(XmlElement e)
        {
            Id = SedMLInfo.Attribute(e, "id");
            start = SedMLInfo.Number(e, "start");
            end = SedMLInfo.Number(e, "end");
            numberOfPoints = (int)SedMLInfo.Number(e, "numberOfPoints");
            log = SedMLInfo.Attribute(e, "type") == "log";
        }

        /// <summary>numberOfPoints counts the intervals, as in a uniform time course.</summary>
        public override int NumElements { get { return numberOfPoints + 1; } }

        public override double GetValue(int n)
        {
            double fraction = numberOfPoints == 0 ? 0 : n / (double)numberOfPoints;
            return log ? start * Math.Pow(end / start, fraction) : start + (end - start) * fraction;
        }
    }

    public class VectorRange : Range
    {
        readonly List<double> values;

        internal VectorRange(XmlElement e)
        {
            Id = SedMLInfo.Attribute(e, "id");
            values = SedMLInfo.Elements(e).Where(v => v.LocalName == "value")
                .Select(v => double.Parse(v.InnerText, CultureInfo.InvariantCulture)).ToList();
        }

        public override int NumElements { get { return values.Count; } }
        public override double GetValue(int n) { return values[n]; }
    }

    /// <summary>A setValue change of a repeated task.</summary>
    public class SetValue
    {
        readonly string target, range, math;
        readonly List<Variable> variables;
        readonly Dictionary<string, double> parameters;

        internal SetValue(XmlElement e)
        {
            ModelReference = SedMLInfo.Attribute(e, "modelReference");
            target = e.GetAttribute("target");
            range = SedMLInfo.Attribute(e, "range");
            math = SedMLInfo.MathOf(e);
            variables = SedMLInfo.VariablesOf(e);
            parameters = SedMLInfo.ParametersOf(e);
        }

        public string ModelReference { get; set; }

        /// <summary>
        /// Sets the target to its value for iteration index: the math, where range ids take their
        /// index-th value and variables are read from sim, or else the range's index-th value.
        /// </summary>
        public void ApplyNthChange(int index, List<Range> ranges, IBasicSimulator sim)
        {
            Func<string, double> lookup = name =>
            {
                Range r = ranges.FirstOrDefault(x => x.Id == name);
                if (r != null)
                    return r.GetValue(index);
                if (parameters.ContainsKey(name))
                    return parameters[name];
                Variable v = variables.FirstOrDefault(x => x.Id == name);
                if (v == null)
                    throw new KeyNotFoundException("Unknown name in setValue: " + name);
                return sim.getValue(Util.GetIdFromTarget(v.Target));
            };
            double value = math != null ? MathML.Evaluate(MathML.Read(math), lookup) : lookup(range);
            sim.setValue(Util.GetIdFromTarget(target), value);
        }
    }

    public class Variable
    {
        public string Id { get; set; }
        public string Target { get; set; }
        /// <summary>A symbol such as urn:sedml:symbol:time, instead of a target.</summary>
        public string Symbol { get; set; }
        public string TaskReference { get; set; }
    }

    public class DataGenerator
    {
        readonly Dictionary<string, double> parameters;
        readonly libsbmlcs.ASTNode math;

        internal DataGenerator(XmlElement e)
        {
            Id = SedMLInfo.Attribute(e, "id");
            Variables = SedMLInfo.VariablesOf(e);
            parameters = SedMLInfo.ParametersOf(e);
            math = MathML.Read(SedMLInfo.MathOf(e));
        }

        public string Id { get; private set; }
        public List<Variable> Variables { get; private set; }

        /// <summary>The value of the math, where variables take their value from variableValue.</summary>
        public double Evaluate(Func<string, double> variableValue)
        {
            return MathML.Evaluate(math, name => parameters.ContainsKey(name) ? parameters[name] : variableValue(name));
        }
    }

    public abstract class Output
    {
        public string Id { get; protected set; }
        public string Name { get; protected set; }

        internal static Output Read(XmlElement e)
        {
            if (e.LocalName == "plot2D")
                return new Plot2D(e);
            if (e.LocalName == "plot3D")
                return new Plot3D(e);
            if (e.LocalName == "report")
                return new Report(e);
            return null;
        }

        protected void ReadIds(XmlElement e)
        {
            Id = SedMLInfo.Attribute(e, "id");
            Name = SedMLInfo.Attribute(e, "name");
        }
    }

    public class Plot2D : Output
    {
        internal Plot2D(XmlElement e)
        {
            ReadIds(e);
            Curves = SedMLInfo.Children(e, "listOfCurves").Select(c => new Curve
            {
                Id = SedMLInfo.Attribute(c, "id"),
                Name = SedMLInfo.Attribute(c, "name"),
                XDataReference = SedMLInfo.Attribute(c, "xDataReference"),
                YDataReference = SedMLInfo.Attribute(c, "yDataReference")
            }).ToList();
        }

        public List<Curve> Curves { get; private set; }
    }

    public class Curve
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string XDataReference { get; set; }
        public string YDataReference { get; set; }
    }

    public class Plot3D : Output
    {
        internal Plot3D(XmlElement e)
        {
            ReadIds(e);
            Surfaces = SedMLInfo.Children(e, "listOfSurfaces").Select(c => new Surface
            {
                Id = SedMLInfo.Attribute(c, "id"),
                Name = SedMLInfo.Attribute(c, "name"),
                XDataReference = SedMLInfo.Attribute(c, "xDataReference"),
                YDataReference = SedMLInfo.Attribute(c, "yDataReference"),
                ZDataReference = SedMLInfo.Attribute(c, "zDataReference")
            }).ToList();
        }

        public List<Surface> Surfaces { get; private set; }
    }

    public class Surface : Curve
    {
        public string ZDataReference { get; set; }
    }

    public class Report : Output
    {
        internal Report(XmlElement e)
        {
            ReadIds(e);
            DataSets = SedMLInfo.Children(e, "listOfDataSets").Select(c => new DataSet
            {
                Id = SedMLInfo.Attribute(c, "id"),
                Label = SedMLInfo.Attribute(c, "label"),
                DataReference = SedMLInfo.Attribute(c, "dataReference")
            }).ToList();
        }

        public List<DataSet> DataSets { get; private set; }
    }

    public class DataSet
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string DataReference { get; set; }
    }

    public static class Util
    {
        /// <summary>Full path of a local file (a path or file:// address) that exists; else null.</summary>
        public static string GetLocalFileName(string source)
        {
            if (string.IsNullOrEmpty(source) || IsHttpSource(source))
                return null;
            string path = source.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(source).LocalPath : source;
            return File.Exists(path) ? Path.GetFullPath(path) : null;
        }

        public static bool IsHttpSource(string source)
        {
            return source != null && Regex.IsMatch(source, "^https?://", RegexOptions.IgnoreCase);
        }

        /// <summary>The id a target XPath points at: its last [@id='..'] or [@name='..'] predicate.</summary>
        public static string GetIdFromTarget(string target)
        {
            MatchCollection matches = Regex.Matches(target ?? "", @"\[@(?:\w+:)?(?:id|name)\s*=\s*['""]([^'""]*)['""]\]");
            return matches.Count == 0 ? target : matches[matches.Count - 1].Groups[1].Value;
        }
    }
}
