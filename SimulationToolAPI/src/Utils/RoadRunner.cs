/*
 * Holds every compartment, global parameter and species of a loaded model in one value array
 * indexed by symbol, and compiles each kinetic law and rule into a closure that reads that array,
 * so a change made through setValue is seen by every closure. loadSBML must run first: it fills
 * the symbol table, the rule lists and the state list, then keeps a copy of the start values for
 * reset and for init(X) names. Derivatives is the one place that writes a candidate state into the
 * array and reads rates out, and both Integrate and steadyState drive it, leaving the array at the
 * last point they evaluated. simulate and steadyState continue from the current values and time
 * rather than from the initial values, so callers use reset to start over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using libsbmlcs;

namespace SimulationToolAPI.Utils
{
    /// <summary>
    /// In-process SBML simulator. Reads a model with libSBML (compartments, species, global and
    /// local parameters, reactions with kinetic laws, assignment and rate rules), integrates it
    /// with an adaptive Runge-Kutta method and finds steady states with Newton's method.
    /// Species values are concentrations unless a species has only substance units.
    /// </summary>
    public class RoadRunner : ISimulator
    {
        /// <summary>
        /// One compiled reaction: on each call Derivatives evaluates Rate once and adds
        /// stoichiometry times rate to each listed state position, divided by the compartment size
        /// unless the third item is -1.
        /// </summary>
        class Reaction
        {
            /// <summary>
            /// Closure over the shared value array, so it reads whatever state Derivatives has just
            /// written.
            /// </summary>
            public Func<double> Rate;
            // position in the state vector, stoichiometry, compartment symbol (-1: amount)
            public List<Tuple<int, double, int>> Changes = new List<Tuple<int, double, int>>();
        }

        /// <summary>
        /// _names and _index map between symbol ids and positions in _values; AddSymbol appends to
        /// both, so _names[i] is the id of _values[i].
        /// </summary>
        readonly List<string> _names = new List<string>();
        readonly Dictionary<string, int> _index = new Dictionary<string, int>();
        /// <summary>
        /// Current values in symbol order: compartments, then global parameters, then species, as
        /// loadSBML adds them.
        /// </summary>
        double[] _values = new double[0];
        /// <summary>
        /// Copy taken at the end of loadSBML; reset restores state symbols from it, and init(X)
        /// names read and write it.
        /// </summary>
        double[] _initialValues = new double[0];
        /// <summary>
        /// Model time, read by time symbols in math; Derivatives overwrites it with each evaluation
        /// time.
        /// </summary>
        double _time;

        /// <summary>
        /// Species ids in model order; floating ones form the default selections, and boundary ones
        /// are never integrated.
        /// </summary>
        readonly List<string> _floating = new List<string>();
        readonly List<string> _boundary = new List<string>();
        readonly List<string> _parameters = new List<string>();
        // symbols integrated as ODEs: floating species without a rule, then rate rule targets
        readonly List<int> _state = new List<int>();
        readonly List<Reaction> _reactions = new List<Reaction>();
        /// <summary>
        /// Each pair is a target index and its compiled expression, applied in model order, so a
        /// rule reading another rule's target sees the new value only if that rule comes earlier.
        /// </summary>
        readonly List<Tuple<int, Func<double>>> _assignmentRules = new List<Tuple<int, Func<double>>>();
        /// <summary>
        /// Rate rule targets are the last _rateRules.Count entries of _state, in the same order as
        /// this list, and Derivatives relies on that.
        /// </summary>
        readonly List<Tuple<int, Func<double>>> _rateRules = new List<Tuple<int, Func<double>>>();

        /// <summary>
        /// Names read by simulate columns and computeSteadyStateValues; each is resolved through
        /// Getter, so an unknown name throws when used, not when set.
        /// </summary>
        ArrayList _selection = new ArrayList();
        ArrayList _steadyStateSelection = new ArrayList();
        /// <summary>
        /// With no setter calls, simulate gives 100 rows from time 0 to 10.
        /// </summary>
        double _timeStart = 0, _timeEnd = 10;
        int _numPoints = 100;
        /// <summary>
        /// Current trial step size, kept between Integrate calls so a later run starts from the
        /// last accepted or shrunk size.
        /// </summary>
        double _step = 1e-3;

        public bool HasModel { get; private set; }

        public void loadSBML(string sbml)
        {
            // Set false first and true only at the very end, so a load that throws leaves HasModel
            // false.
            HasModel = false;
            SBMLDocument doc = libsbml.readSBMLFromString(sbml);
            Model model = doc.getModel();
            // Only errors of error severity reject the document, so warnings pass; the message
            // shown is the first recorded problem, whatever its severity.
            if (doc.getNumErrors(libsbml.LIBSBML_SEV_ERROR) > 0 || model == null)
            {
                string message = doc.getNumErrors() > 0 ? doc.getError(0).getMessage() : "the document holds no model";
                throw new ArgumentException("The SBML model could not be read: " + message);
            }

            // Everything from an earlier model is cleared, so a second loadSBML replaces the model
            // rather than merging into it.
            _names.Clear(); _index.Clear(); _floating.Clear(); _boundary.Clear(); _parameters.Clear();
            _state.Clear(); _reactions.Clear(); _assignmentRules.Clear(); _rateRules.Clear();
            var values = new List<double>();
            // compartmentOf maps a species id to the value index of its compartment; amounts holds
            // species with only substance units, whose values stay amounts.
            var compartmentOf = new Dictionary<string, int>();
            var amounts = new HashSet<string>();

            for (int i = 0; i < model.getNumCompartments(); i++)
            {
                Compartment c = model.getCompartment(i);
                // Compartments come first so the species below can look up their size; an unset
                // size counts as 1.
                AddSymbol(c.getId(), values, c.isSetSize() ? c.getSize() : 1);
            }
            for (int i = 0; i < model.getNumParameters(); i++)
            {
                Parameter p = model.getParameter(i);
                // An unset parameter value counts as 0.
                AddSymbol(p.getId(), values, p.isSetValue() ? p.getValue() : 0);
                _parameters.Add(p.getId());
            }
            for (int i = 0; i < model.getNumSpecies(); i++)
            {
                Species s = model.getSpecies(i);
                // Throws KeyNotFoundException if the species names a compartment the model does
                // not declare.
                int compartment = _index[s.getCompartment()];
                double value = s.isSetInitialConcentration() ? s.getInitialConcentration() : s.getInitialAmount();
                // Substance-unit species are stored as amounts and all others as concentrations,
                // converting with the compartment size: in a compartment of size 2 an initial
                // amount of 10 is stored as 5, and for a substance-unit species an initial
                // concentration of 3 becomes 6.
                if (s.getHasOnlySubstanceUnits())
                {
                    amounts.Add(s.getId());
                    if (s.isSetInitialConcentration()) value *= values[compartment];
                }
                else if (!s.isSetInitialConcentration())
                {
                    value /= values[compartment];
                }
                AddSymbol(s.getId(), values, value);
                compartmentOf[s.getId()] = compartment;
                (s.getBoundaryCondition() ? _boundary : _floating).Add(s.getId());
            }
            // The array keeps this size from here on, since nothing after this point adds symbols.
            _values = values.ToArray();

            // Names set by any assignment or rate rule, so that they are left out of the
            // reaction-driven part of the state.
            var ruled = new HashSet<string>();
            for (int i = 0; i < model.getNumRules(); i++)
            {
                Rule rule = model.getRule(i);
                // Only assignment and rate rules are kept; rule math is compiled with no locals,
                // and a target that is not a model symbol throws ArgumentException.
                if (!rule.isAssignment() && !rule.isRate()) continue;
                (rule.isAssignment() ? _assignmentRules : _rateRules).Add(Tuple.Create(Symbol(rule.getVariable()), Compile(rule.getMath(), null)));
                ruled.Add(rule.getVariable());
            }
            foreach (string species in _floating)
            {
                // Floating species keep model order in the state; those set by a rule are left to
                // the rule.
                if (!ruled.Contains(species)) _state.Add(_index[species]);
            }
            // Positions from here on belong to rate rule targets, which may be species, parameters
            // or compartments; AddChange uses this bound to keep reactions off them.
            int firstRateRule = _state.Count;
            _state.AddRange(_rateRules.Select(r => r.Item1));

            for (int i = 0; i < model.getNumReactions(); i++)
            {
                libsbmlcs.Reaction r = model.getReaction(i);
                KineticLaw law = r.getKineticLaw();
                // A reaction without a kinetic law is dropped entirely, so its species get no
                // change from it.
                if (law == null) continue;
                var locals = new Dictionary<string, double>();
                // Level 3 keeps reaction-local parameters in a separate list; earlier levels keep
                // them as ordinary parameters of the law.
                bool level3 = law.getLevel() > 2;
                for (int j = 0; j < (level3 ? law.getNumLocalParameters() : law.getNumParameters()); j++)
                {
                    Parameter p = level3 ? law.getLocalParameter(j) : law.getParameter(j);
                    // Local values are copied now and become constants of the compiled rate; a
                    // local with the same id as a global hides it inside this law.
                    locals[p.getId()] = p.getValue();
                }
                var reaction = new Reaction { Rate = Compile(law.getMath(), locals) };
                for (int j = 0; j < r.getNumReactants(); j++)
                {
                    // The sign -1 for reactants and +1 for products multiplies the stoichiometry,
                    // so a species both consumed and produced gets two entries that add up in
                    // Derivatives.
                    AddChange(reaction, r.getReactant(j), -1, firstRateRule, compartmentOf, amounts);
                }
                for (int j = 0; j < r.getNumProducts(); j++)
                {
                    AddChange(reaction, r.getProduct(j), 1, firstRateRule, compartmentOf, amounts);
                }
                _reactions.Add(reaction);
            }

            // Taken after all values are set, so init(X) and reset refer to the model's start
            // values until setValue changes them.
            _initialValues = (double[])_values.Clone();
            _time = 0;
            // Time restarts at 0 and both selections return to their defaults, replacing any
            // earlier setSelectionList or setSteadyStateSelectionList.
            _selection = new ArrayList { "time" };
            _selection.AddRange(_floating);
            _steadyStateSelection = new ArrayList(_floating);
            HasModel = true;
        }

        /// <summary>
        /// Appends a symbol; a repeated id overwrites its index entry, so later lookups find the
        /// later position.
        /// </summary>
        void AddSymbol(string id, List<double> values, double value)
        {
            _index[id] = _names.Count;
            _names.Add(id);
            values.Add(value);
        }

        /// <summary>
        /// Resolves an id to its value index; because it is called while loading, a model naming an
        /// unknown symbol fails at load time, not while running.
        /// </summary>
        int Symbol(string id)
        {
            int index;
            if (!_index.TryGetValue(id, out index)) throw new ArgumentException("Unknown symbol: " + id);
            return index;
        }

        void AddChange(Reaction reaction, SpeciesReference reference, double sign, int firstRateRule,
                       Dictionary<string, int> compartmentOf, HashSet<string> amounts)
        {
            string species = reference.getSpecies();
            // boundary species and species set by a rule are not changed by reactions
            int position = _state.IndexOf(_index[species]);
            // A negative position means a boundary or assignment-ruled species; a position at or
            // past firstRateRule means a rate rule owns it.
            if (position < 0 || position >= firstRateRule) return;
            // Amount species get -1, so Derivatives adds stoichiometry times rate unscaled; the
            // others are divided by their compartment's current size.
            int compartment = amounts.Contains(species) ? -1 : compartmentOf[species];
            // For example, a reactant with stoichiometry 2 is stored with -2.
            reaction.Changes.Add(Tuple.Create(position, sign * reference.getStoichiometry(), compartment));
        }

        /// <summary>
        /// Turns a math tree into a function of the current values. Local names are looked up first.
        /// </summary>
        Func<double> Compile(ASTNode node, Dictionary<string, double> locals)
        {
            // Children are compiled first, so unsupported math anywhere in the tree throws while
            // loading; the closures built below call the compiled children on every evaluation.
            int type = node.getType();
            var c = new Func<double>[node.getNumChildren()];
            for (int i = 0; i < c.Length; i++) c[i] = Compile(node.getChild(i), locals);
            // Wraps a one-argument function around the first child.
            Func<Func<double, double>, Func<double>> f1 = fn => () => fn(c[0]());
            switch (type)
            {
                case libsbml.AST_INTEGER:
                case libsbml.AST_REAL:
                case libsbml.AST_REAL_E:
                case libsbml.AST_RATIONAL:
                    // The number is read once here and captured.
                    double number = node.getValue();
                    return () => number;
                case libsbml.AST_NAME:
                    double local;
                    // A local parameter value is captured as a constant; any other name must be a
                    // model symbol and is read from _values at call time, so setValue on it takes
                    // effect.
                    if (locals != null && locals.TryGetValue(node.getName(), out local)) return () => local;
                    int index = Symbol(node.getName());
                    return () => _values[index];
                // Reads the current model time, which Derivatives sets for each evaluation.
                case libsbml.AST_NAME_TIME: return () => _time;
                case libsbml.AST_NAME_AVOGADRO: return () => 6.02214076e23;
                case libsbml.AST_CONSTANT_E: return () => Math.E;
                case libsbml.AST_CONSTANT_PI: return () => Math.PI;
                // Booleans are 1 and 0, matching the relational and logical cases below.
                case libsbml.AST_CONSTANT_TRUE: return () => 1;
                case libsbml.AST_CONSTANT_FALSE: return () => 0;
                // A sum of no children is 0, and a product of none is 1.
                case libsbml.AST_PLUS: return () => c.Sum(x => x());
                case libsbml.AST_TIMES: return () => c.Aggregate(1.0, (p, x) => p * x());
                case libsbml.AST_MINUS:
                    // Unary minus has one child; otherwise only the first two children are used.
                    if (c.Length == 1) return () => -c[0]();
                    return () => c[0]() - c[1]();
                case libsbml.AST_DIVIDE: return () => c[0]() / c[1]();
                case libsbml.AST_POWER:
                case libsbml.AST_FUNCTION_POWER: return () => Math.Pow(c[0](), c[1]());
                case libsbml.AST_FUNCTION_ROOT:
                    // One child gives a square root; with two, the first child is the degree, so
                    // root(3, 8) gives 8^(1/3) = 2.
                    if (c.Length == 1) return f1(Math.Sqrt);
                    return () => Math.Pow(c[1](), 1 / c[0]());
                case libsbml.AST_FUNCTION_LOG:
                    // One child gives a base-10 log; with two, the first child is the base, so
                    // log(2, 8) gives 3.
                    if (c.Length == 1) return f1(Math.Log10);
                    return () => Math.Log(c[1](), c[0]());
                case libsbml.AST_FUNCTION_EXP: return f1(Math.Exp);
                case libsbml.AST_FUNCTION_LN: return f1(Math.Log);
                case libsbml.AST_FUNCTION_ABS: return f1(Math.Abs);
                case libsbml.AST_FUNCTION_FLOOR: return f1(Math.Floor);
                case libsbml.AST_FUNCTION_CEILING: return f1(Math.Ceiling);
                case libsbml.AST_FUNCTION_SIN: return f1(Math.Sin);
                case libsbml.AST_FUNCTION_COS: return f1(Math.Cos);
                case libsbml.AST_FUNCTION_TAN: return f1(Math.Tan);
                case libsbml.AST_FUNCTION_ARCSIN: return f1(Math.Asin);
                case libsbml.AST_FUNCTION_ARCCOS: return f1(Math.Acos);
                case libsbml.AST_FUNCTION_ARCTAN: return f1(Math.Atan);
                case libsbml.AST_FUNCTION_SINH: return f1(Math.Sinh);
                case libsbml.AST_FUNCTION_COSH: return f1(Math.Cosh);
                case libsbml.AST_FUNCTION_TANH: return f1(Math.Tanh);
                case libsbml.AST_FUNCTION_MAX: return () => c.Max(x => x());
                case libsbml.AST_FUNCTION_MIN: return () => c.Min(x => x());
                case libsbml.AST_RELATIONAL_EQ: return () => c[0]() == c[1]() ? 1 : 0;
                case libsbml.AST_RELATIONAL_NEQ: return () => c[0]() != c[1]() ? 1 : 0;
                case libsbml.AST_RELATIONAL_GT: return () => c[0]() > c[1]() ? 1 : 0;
                case libsbml.AST_RELATIONAL_GEQ: return () => c[0]() >= c[1]() ? 1 : 0;
                case libsbml.AST_RELATIONAL_LT: return () => c[0]() < c[1]() ? 1 : 0;
                case libsbml.AST_RELATIONAL_LEQ: return () => c[0]() <= c[1]() ? 1 : 0;
                // And and or stop at the first child that decides the result; xor gives 1 for an
                // odd count of non-zero children.
                case libsbml.AST_LOGICAL_AND: return () => c.All(x => x() != 0) ? 1 : 0;
                case libsbml.AST_LOGICAL_OR: return () => c.Any(x => x() != 0) ? 1 : 0;
                case libsbml.AST_LOGICAL_XOR: return () => c.Count(x => x() != 0) % 2;
                case libsbml.AST_LOGICAL_NOT: return () => c[0]() == 0 ? 1 : 0;
                case libsbml.AST_FUNCTION_PIECEWISE:
                    // Example: piecewise(1, x > 0, 2) has three children and gives 1 when x > 0
                    // and 2 otherwise; with no otherwise value and no true condition the result is
                    // NaN.
                    return () =>
                    {
                        // value, condition pairs, then an optional otherwise value
                        for (int i = 0; i + 1 < c.Length; i += 2)
                        {
                            if (c[i + 1]() != 0) return c[i]();
                        }
                        return c.Length % 2 == 1 ? c[c.Length - 1]() : double.NaN;
                    };
                default:
                    // Any other node, such as a call to a function definition, stops the load with
                    // NotSupportedException.
                    throw new NotSupportedException("Unsupported math in the SBML model: " + libsbml.formulaToString(node));
            }
        }

        void ApplyAssignmentRules()
        {
            // Rules run in model order, and each writes its target before the next one reads
            // values.
            foreach (var rule in _assignmentRules) _values[rule.Item1] = rule.Item2();
        }

        /// <summary>
        /// Rates of change of the state at time t.
        /// </summary>
        double[] Derivatives(double t, double[] y)
        {
            // The candidate state and time are written into the shared values before evaluating,
            // so after the call _values hold this point; Integrate and steadyState call it once
            // more at the end to leave the accepted state there.
            _time = t;
            for (int i = 0; i < y.Length; i++) _values[_state[i]] = y[i];
            // Assignment rules run before the rates so that rate laws see targets computed from
            // this state.
            ApplyAssignmentRules();
            var dy = new double[y.Length];
            foreach (Reaction reaction in _reactions)
            {
                double rate = reaction.Rate();
                foreach (var change in reaction.Changes)
                {
                    // Concentration species are divided by the current compartment size:
                    // stoichiometry 2, rate 4 and size 2 give 4 per time unit, while an amount
                    // species would take 8.
                    dy[change.Item1] += change.Item2 * rate / (change.Item3 < 0 ? 1 : _values[change.Item3]);
                }
            }
            // Rate rule targets sit at the end of the state vector, in _rateRules order.
            for (int i = 0; i < _rateRules.Count; i++) dy[y.Length - _rateRules.Count + i] = _rateRules[i].Item2();
            return dy;
        }

        /// <summary>
        /// Reads the state from the current values, in the same order as the vectors Derivatives
        /// uses.
        /// </summary>
        double[] State()
        {
            return _state.Select(i => _values[i]).ToArray();
        }

        /// <summary>
        /// Returns y + h * dy in a new array and leaves both inputs unchanged.
        /// </summary>
        static double[] Add(double[] y, double h, double[] dy)
        {
            var result = new double[y.Length];
            for (int i = 0; i < y.Length; i++) result[i] = y[i] + h * dy[i];
            return result;
        }

        /// <summary>
        /// Classic fourth-order step; each stage overwrites _values and _time through Derivatives.
        /// </summary>
        double[] RungeKutta4(double t, double[] y, double h)
        {
            double[] k1 = Derivatives(t, y);
            double[] k2 = Derivatives(t + h / 2, Add(y, h / 2, k1));
            double[] k3 = Derivatives(t + h / 2, Add(y, h / 2, k2));
            double[] k4 = Derivatives(t + h, Add(y, h, k3));
            var result = new double[y.Length];
            for (int i = 0; i < y.Length; i++) result[i] = y[i] + h / 6 * (k1[i] + 2 * k2[i] + 2 * k3[i] + k4[i]);
            return result;
        }

        /// <summary>
        /// Integrates from the current time to t1 with fourth-order Runge-Kutta steps whose size is
        /// controlled by step doubling.
        /// </summary>
        void Integrate(double t1)
        {
            // Starts from the current values and time, so successive calls continue where the last
            // one left off.
            double[] y = State();
            double t = _time;
            while (t < t1)
            {
                // Steps never pass t1; the last step is cut short to land on it.
                double h = Math.Min(_step, t1 - t);
                double[] full = RungeKutta4(t, y, h);
                // Two half steps from the same start; their difference from the full step
                // estimates the error.
                double[] half = RungeKutta4(t + h / 2, RungeKutta4(t, y, h / 2), h / 2);
                double error = 0;
                for (int i = 0; i < y.Length; i++)
                {
                    // The difference divided by 15 is the step-doubling error estimate for a
                    // fourth-order method, scaled by a tolerance of 1e-10 absolute plus 1e-8
                    // relative; 1 means exactly at tolerance, and the largest component decides.
                    error = Math.Max(error, Math.Abs(half[i] - full[i]) / 15 / (1e-10 + 1e-8 * Math.Abs(half[i])));
                }
                // Steps below 1e-12 are accepted whatever their error, so a hard point cannot
                // stall the loop.
                if (error <= 1 || h < 1e-12)
                {
                    // On acceptance the step grows by 0.9 * error^-0.2, capped at 4, with errors
                    // below 1e-4 counted as 1e-4: an error of 1e-6 gives the cap of 4, and an
                    // error of 0.5 gives about 1.03.
                    t += h;
                    // The more accurate two-half-step result is the one kept.
                    y = half;
                    // a step cut short by t1 says nothing about the next step size
                    if (h == _step) _step = h * Math.Min(4, 0.9 * Math.Pow(Math.Max(error, 1e-4), -0.2));
                }
                else
                {
                    // A rejected step is retried from the same point with a smaller step: an error
                    // of 16 gives 0.9 * 16^-0.25 = 0.45 of h, and no shrink goes below 0.1 of h.
                    _step = h * Math.Max(0.1, 0.9 * Math.Pow(error, -0.25));
                }
            }
            // Writes the final state into _values and sets _time to t1, because the last
            // Derivatives call was at an inner stage point.
            Derivatives(t1, y);
        }

        Func<double> Getter(string name)
        {
            // Each name is resolved to a closure once; an unknown name throws ArgumentException.
            if (name == "time") return () => _time;
            if (name.StartsWith("init(") && name.EndsWith(")"))
            {
                // init(X) reads the stored start value of any symbol X, not only of floating
                // species.
                int init = Symbol(name.Substring(5, name.Length - 6));
                return () => _initialValues[init];
            }
            int index = Symbol(name);
            return () => _values[index];
        }

        public double[,] simulateEx(double timeStart, double timeEnd, int numPoints)
        {
            // Columns are resolved first, so an unknown selection name throws before time or
            // values change.
            var columns = _selection.Cast<string>().Select(Getter).ToArray();
            var result = new double[numPoints, columns.Length];
            // Only time is set to timeStart and the state keeps its current values, so a run after
            // another continues from where that one ended unless reset is called.
            _time = timeStart;
            ApplyAssignmentRules();
            for (int row = 0; row < numPoints; row++)
            {
                // Row times are evenly spaced and include both ends: 0 to 10 with 5 points gives
                // 0, 2.5, 5, 7.5 and 10. Row 0 records the starting values without integrating, so
                // a single point never divides by zero.
                if (row > 0) Integrate(timeStart + (timeEnd - timeStart) * row / (numPoints - 1));
                for (int col = 0; col < columns.Length; col++) result[row, col] = columns[col]();
            }
            return result;
        }

        public double[,] simulate()
        {
            return simulateEx(_timeStart, _timeEnd, _numPoints);
        }

        double Norm(double[] v)
        {
            return Math.Sqrt(v.Sum(x => x * x));
        }

        /// <summary>
        /// Newton's method on the rates of change, with a numerical Jacobian. Where it does not
        /// converge (for example with conserved totals) the model is integrated forward instead.
        /// </summary>
        public double steadyState()
        {
            // Starts from the current values and time; time stays fixed during the Newton steps.
            double[] y = State();
            double[] f = Derivatives(_time, y);
            // Up to 100 Newton steps, stopping once the norm of the rates is at most 1e-12.
            for (int iteration = 0; iteration < 100 && Norm(f) > 1e-12; iteration++)
            {
                var jacobian = new double[y.Length, y.Length];
                for (int j = 0; j < y.Length; j++)
                {
                    // Forward-difference step scaled to the value: y = 50 gives 5e-6, and values
                    // below 1 use 1e-7.
                    double delta = 1e-7 * Math.Max(1, Math.Abs(y[j]));
                    double[] shifted = (double[])y.Clone();
                    shifted[j] += delta;
                    double[] fj = Derivatives(_time, shifted);
                    // Column j holds how each rate changes with state j.
                    for (int i = 0; i < y.Length; i++) jacobian[i, j] = (fj[i] - f[i]) / delta;
                }
                // Solve changes its arguments in place, which is why fresh arrays are passed; a
                // null result for a singular Jacobian ends Newton.
                double[] dx = Solve(jacobian, f.Select(x => -x).ToArray());
                if (dx == null) break;
                double lambda = 1;
                double[] next = Add(y, lambda, dx);
                double[] fNext = Derivatives(_time, next);
                // Backtracking: the step is halved while it fails to lower the norm, at most 14
                // times, down to about 6e-5 of the full step.
                while (Norm(fNext) >= Norm(f) && lambda > 1e-4)
                {
                    lambda /= 2;
                    next = Add(y, lambda, dx);
                    fNext = Derivatives(_time, next);
                }
                // If no halving helped, Newton stops and the integration below takes over.
                if (Norm(fNext) >= Norm(f)) break;
                y = next;
                f = fNext;
            }
            // Writes the last Newton point back into _values, since the Jacobian and line-search
            // calls left a trial point there.
            Derivatives(_time, y);
            // If the norm is still above 1e-9, the model is integrated over spans of 1, 2, 4 and
            // so on up to 8192, advancing model time by at most 16383 in total and stopping as
            // soon as the norm is small enough.
            for (double span = 1; Norm(f) > 1e-9 && span < 1e4; span *= 2)
            {
                Integrate(_time + span);
                f = Derivatives(_time, State());
            }
            // Returns the remaining norm of the rates, so callers compare it with their own
            // tolerance.
            return Norm(f);
        }

        /// <summary>
        /// Gaussian elimination with partial pivoting; null for a singular matrix.
        /// </summary>
        static double[] Solve(double[,] a, double[] b)
        {
            // Works in place on both arguments, so callers pass arrays they no longer need.
            int n = b.Length;
            for (int k = 0; k < n; k++)
            {
                int pivot = k;
                for (int i = k + 1; i < n; i++) if (Math.Abs(a[i, k]) > Math.Abs(a[pivot, k])) pivot = i;
                // A pivot below 1e-14, even after choosing the largest entry in the column, makes
                // the matrix count as singular.
                if (Math.Abs(a[pivot, k]) < 1e-14) return null;
                for (int j = 0; j < n; j++) { double swap = a[k, j]; a[k, j] = a[pivot, j]; a[pivot, j] = swap; }
                double temp = b[k]; b[k] = b[pivot]; b[pivot] = temp;
                for (int i = k + 1; i < n; i++)
                {
                    double factor = a[i, k] / a[k, k];
                    for (int j = k; j < n; j++) a[i, j] -= factor * a[k, j];
                    b[i] -= factor * b[k];
                }
            }
            var x = new double[n];
            // Back substitution on the upper-triangular system left by the elimination.
            for (int i = n - 1; i >= 0; i--)
            {
                double sum = b[i];
                for (int j = i + 1; j < n; j++) sum -= a[i, j] * x[j];
                x[i] = sum / a[i, i];
            }
            return x;
        }

        public double[] computeSteadyStateValues()
        {
            // Reads the current values without running steadyState, so callers run steadyState
            // first; each name resolves as in Getter.
            return _steadyStateSelection.Cast<string>().Select(name => Getter(name)()).ToArray();
        }

        public void reset()
        {
            _time = 0;
            // Only state symbols return to their start values; parameters and compartments keep
            // values set by setValue, and the step size is kept.
            foreach (int i in _state) _values[i] = _initialValues[i];
            // Rules are reapplied so that their targets match the restored state.
            ApplyAssignmentRules();
        }

        public double getValue(string name)
        {
            // Rules run first so a rule target reflects values changed by setValue since the last
            // evaluation.
            ApplyAssignmentRules();
            return Getter(name)();
        }

        public void setValue(string name, double value)
        {
            if (name == "time")
            {
                // Setting time changes only the clock; no values move.
                _time = value;
                return;
            }
            if (name.StartsWith("init(") && name.EndsWith(")"))
            {
                name = name.Substring(5, name.Length - 6);
                // init(X) sets both the stored start value and the current value of X, so the
                // change shows at once and, for state symbols, also after reset.
                _initialValues[Symbol(name)] = value;
            }
            // Unknown names throw ArgumentException; a value set on an assignment rule target is
            // overwritten the next time the rules run.
            _values[Symbol(name)] = value;
        }

        public ArrayList getBoundarySpeciesNames() { return new ArrayList(_boundary); }

        public ArrayList getGlobalParameterNames() { return new ArrayList(_parameters); }

        public ArrayList getFloatingSpeciesInitialConditionNames()
        {
            // Names are wrapped as init(X) so that getValue and setValue reach the start values.
            return new ArrayList(_floating.Select(s => "init(" + s + ")").ToList());
        }

        /// <summary>
        /// List getters return copies and setters copy their input, so later changes to either list
        /// do not reach the simulator.
        /// </summary>
        public ArrayList getSelectionList() { return new ArrayList(_selection); }

        public void setSelectionList(ArrayList selectionList) { _selection = new ArrayList(selectionList); }

        public ArrayList getSteadyStateSelectionList() { return new ArrayList(_steadyStateSelection); }

        public void setSteadyStateSelectionList(ArrayList selectionList) { _steadyStateSelection = new ArrayList(selectionList); }

        /// <summary>
        /// The setters only store values; simulate reads them on each call.
        /// </summary>
        public void setTimeStart(double timeStart) { _timeStart = timeStart; }

        public void setTimeEnd(double timeEnd) { _timeEnd = timeEnd; }

        public void setNumPoints(int numPoints) { _numPoints = numPoints; }
    }
}
