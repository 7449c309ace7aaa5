// Stand-in for the outside library libCellMLSimCS (CellML simulation engine), which cannot be had here.
// One static engine, as libSedMLRunner's CellMLSimulator calls it. It reads CellML 1.0/1.1 models whose
// equations are ODEs (diff of a variable by the bound variable) and assignments in MathML: components,
// variables with initial values, connections. The MathML is read by libSBML and the ODEs are integrated
// by a fixed-step Runge-Kutta (4th order) method.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml;
using libsbmlcs;

namespace libCellMLSimCS
{
    public static class CellMLSim
    {
        class Equation
        {
            public int Target;
            public bool IsRate;
            public ASTNode Rhs;
            public Dictionary<string, int> Names;  // names of the equation's component -> value index
        }

        static List<string> names = new List<string>();      // one per connected variable set; [0] is time
        static double[] initial = new double[0], values = new double[0];
        static List<Equation> equations = new List<Equation>();
        static Dictionary<string, double> overrides = new Dictionary<string, double>();
        const int StepsPerInterval = 50;

        /// <summary>Back to the model's initial values; values set since the last reset are dropped.</summary>
        public static void Reset()
        {
            overrides.Clear();
            values = (double[])initial.Clone();
            Assign();
        }

        public static void LoadCellMLFromUrl(string pathOrUrl)
        {
            if (pathOrUrl.StartsWith("http://") || pathOrUrl.StartsWith("https://"))
                using (var client = new WebClient())
                    LoadCellMLFromString(client.DownloadString(pathOrUrl));
            else
                LoadCellMLFromString(System.IO.File.ReadAllText(pathOrUrl));
        }

        /// <summary>Loads a model; values set since the last reset stay set.</summary>
        public static void LoadCellMLFromString(string cellml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(cellml);
            if (doc.DocumentElement.LocalName != "model")
                throw new FormatException("not a CellML model");
            // Only the components written in this document are read. CellML 1.1 import elements
            // and CellML 1.0 reaction elements are skipped, so their variables and equations are
            // not part of the model.
            var components = Children(doc.DocumentElement, "component").ToList();

            // connected variables ("component.variable") share one value: union-find over the connections
            var parent = new Dictionary<string, string>();
            Func<string, string> find = null;
            find = v => parent[v] == v ? v : find(parent[v]);
            var declared = new Dictionary<string, XmlElement>();
            foreach (var c in components)
                foreach (var v in Children(c, "variable"))
                {
                    string key = Attr(c, "name") + "." + Attr(v, "name");
                    parent[key] = key;
                    declared[key] = v;
                }
            foreach (var connection in Children(doc.DocumentElement, "connection"))
            {
                var map = Children(connection, "map_components").First();
                foreach (var pair in Children(connection, "map_variables"))
                {
                    string a = find(Attr(map, "component_1") + "." + Attr(pair, "variable_1"));
                    string b = find(Attr(map, "component_2") + "." + Attr(pair, "variable_2"));
                    // the variable that is not imported ("in") names the set
                    if (IsImported(declared[a])) parent[a] = b; else parent[b] = a;
                }
            }

            var equationList = new List<Equation>();
            var index = new Dictionary<string, int>();
            var newNames = new List<string>();
            var newInitial = new List<double>();
            Func<string, int> indexOf = key =>
            {
                string root = find(key);
                if (!index.ContainsKey(root))
                {
                    string name = root.Substring(root.IndexOf('.') + 1);
                    index[root] = newNames.Count;
                    newNames.Add(newNames.Contains(name) ? root : name);
                    string init = Attr(declared[root], "initial_value");
                    newInitial.Add(init == null ? 0 : double.Parse(init, CultureInfo.InvariantCulture));
                }
                return index[root];
            };
            // the bound variable (time) comes first, then every variable in document order
            XmlElement firstBvar = components.Select(c => (XmlElement)c.SelectSingleNode(".//*[local-name()='bvar']/*[local-name()='ci']")).FirstOrDefault(b => b != null);
            if (firstBvar == null)
                throw new NotSupportedException("the model has no ODE");
            indexOf(Attr(Ancestor(firstBvar, "component"), "name") + "." + firstBvar.InnerText.Trim());
            foreach (var c in components)
            {
                string component = Attr(c, "name");
                var local = Children(c, "variable").ToDictionary(v => Attr(v, "name"), v => indexOf(component + "." + Attr(v, "name")));
                foreach (var math in Children(c, "math"))
                    foreach (var eq in Children(math, "apply").Where(a => a.FirstChild is XmlElement && a.FirstChild.LocalName == "eq"))
                    {
                        var parts = eq.ChildNodes.OfType<XmlElement>().ToList();
                        var equation = new Equation { Rhs = ReadMath(parts[2]), Names = local };
                        if (parts[1].LocalName == "ci")
                            equation.Target = local[parts[1].InnerText.Trim()];
                        else
                        {
                            // <apply><diff/><bvar><ci>time</ci></bvar><ci>x</ci></apply>
                            var diff = parts[1].ChildNodes.OfType<XmlElement>().ToList();
                            if (diff[0].LocalName != "diff" || local[diff[1].InnerText.Trim()] != 0)
                                throw new NotSupportedException("only ODEs in one bound variable and assignments are supported");
                            equation.Target = local[diff[2].InnerText.Trim()];
                            equation.IsRate = true;
                        }
                        equationList.Add(equation);
                    }
            }

            names = newNames;
            initial = newInitial.ToArray();
            equations = equationList;
            values = (double[])initial.Clone();
            foreach (var pair in overrides.Where(p => names.Contains(p.Key)))
                values[names.IndexOf(pair.Key)] = pair.Value;
            Assign();
        }

        public static List<string> GetVariables()
        {
            return new List<string>(names);
        }

        public static void SetValue(string id, double value)
        {
            int i = names.IndexOf(id);
            if (i < 0)
                throw new ArgumentException("The model has no variable " + id, "id");
            values[i] = value;
            overrides[id] = value;
            Assign();
        }

        public static void OneStep(double step)
        {
            for (int i = 0; i < StepsPerInterval; i++)
                RungeKutta(step / StepsPerInterval);
        }

        public static double[] GetValues()
        {
            return (double[])values.Clone();
        }

        /// <summary>Integrates until the rates vanish.</summary>
        public static void SteadyState()
        {
            for (int i = 0; i < 100000 && Rates(values).Select(Math.Abs).Max() > 1e-12; i++)
                RungeKutta(0.1);
        }

        public static void SetTolerances(double aTol, double rTol, int maxSteps)
        {
            // the fixed-step integrator takes no tolerances
        }

        /// <summary>Starts at initialTime from the current values; rows = numPoints points from outputStart to endTime, columns = GetVariables.</summary>
        public static double[][] Simulate(double initialTime, double outputStart, double endTime, int numPoints)
        {
            values[0] = initialTime;
            Assign();
            if (outputStart > initialTime)
                OneStep(outputStart - initialTime);
            var rows = new double[numPoints][];
            for (int point = 0; point < numPoints; point++)
            {
                if (point > 0)
                    OneStep((endTime - outputStart) / (numPoints - 1));
                rows[point] = GetValues();
            }
            return rows;
        }

        static void RungeKutta(double h)
        {
            double[] y = values;
            double[] k1 = Rates(y);
            double[] k2 = Rates(Add(y, k1, h / 2));
            double[] k3 = Rates(Add(y, k2, h / 2));
            double[] k4 = Rates(Add(y, k3, h));
            double[] next = Add(y, k1, h / 6);
            for (int i = 0; i < y.Length; i++)
                next[i] += h / 6 * (2 * k2[i] + 2 * k3[i] + k4[i]);
            values = next;
            Assign();
        }

        // rates of change of the values: time grows at rate 1, states at their ODE, all else stays
        static double[] Rates(double[] state)
        {
            double[] saved = values;
            values = (double[])state.Clone();
            Assign();
            var rates = new double[values.Length];
            rates[0] = 1;
            foreach (var e in equations.Where(e => e.IsRate))
                rates[e.Target] = Evaluate(e);
            values = saved;
            return rates;
        }

        static double[] Add(double[] y, double[] rates, double h)
        {
            return y.Select((v, i) => v + h * rates[i]).ToArray();
        }

        // evaluates the assignments as often as there are, so that chains of them settle in any order
        static void Assign()
        {
            var assignments = equations.Where(e => !e.IsRate).ToList();
            for (int pass = 0; pass < assignments.Count; pass++)
                foreach (var e in assignments)
                    values[e.Target] = Evaluate(e);
        }

        static double Evaluate(Equation e)
        {
            return MathML.Evaluate(e.Rhs, name => values[e.Names[name]]);
        }

        static ASTNode ReadMath(XmlElement rhs)
        {
            var copy = (XmlElement)rhs.CloneNode(true);
            // CellML's units attributes on <cn> are not MathML
            foreach (XmlElement cn in copy.SelectNodes("descendant-or-self::*").OfType<XmlElement>())
                foreach (var attribute in cn.Attributes.OfType<XmlAttribute>().Where(a => a.LocalName == "units").ToList())
                    cn.Attributes.Remove(attribute);
            return MathML.Read(copy.OuterXml);
        }

        static bool IsImported(XmlElement variable)
        {
            return Attr(variable, "public_interface") == "in" || Attr(variable, "private_interface") == "in";
        }

        static XmlElement Ancestor(XmlNode node, string name)
        {
            while (node.LocalName != name)
                node = node.ParentNode;
            return (XmlElement)node;
        }

        static IEnumerable<XmlElement> Children(XmlElement parent, string name)
        {
            return parent.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name);
        }

        static string Attr(XmlElement e, string name)
        {
            XmlAttribute a = e.Attributes.OfType<XmlAttribute>().FirstOrDefault(x => x.LocalName == name);
            return a == null ? null : a.Value;
        }
    }
}
