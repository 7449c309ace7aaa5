// Stand-in for LibGillespie, the stochastic simulator used by StochasticGUI (019) and the
// Gillespie module (004): Gillespie's direct method over an SBML model read with libSBML.
// Species are molecule counts (initial amount, or initial concentration times compartment size,
// rounded); each reaction's kinetic law, evaluated with the counts, global and local parameters,
// compartment sizes and assignment rules, is its propensity; a firing changes reactants and
// products by their stoichiometry, boundary and constant species stay fixed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using libsbmlcs;

namespace LibGillespie
{
	public class TGillespie
	{
		string[] species = new string[0];
		bool[] floating = new bool[0];
		double[] initial = new double[0];
		double[] state = new double[0];
		Func<string, Func<double>> symbol;
		Func<double>[] propensities = new Func<double>[0];
		int[][] changed;
		double[][] change;
		double time;

		string[] selection;
		int xAxis;
		Random random = new Random();
		volatile bool stopRequested;

		/// <summary>Raised after each member of a population run, with its index from 0.</summary>
		public event Action<int> PopulationProgress;
		/// <summary>Raised every few hundred reaction events with the simulated time.</summary>
		public event Action<double> SimulationProgress;

		public void loadSBML(string sbml)
		{
			SBMLDocument doc = libsbml.readSBMLFromString(sbml);
			if (doc.getNumErrors(libsbml.LIBSBML_SEV_ERROR) + doc.getNumErrors(libsbml.LIBSBML_SEV_FATAL) > 0 || doc.getModel() == null)
				throw new ArgumentException("not a valid SBML model: " + (doc.getNumErrors() > 0 ? doc.getError(0).getMessage().Trim() : "no model"));
			doc.expandFunctionDefinitions();
			doc.expandInitialAssignments();
			Model model = doc.getModel();

			int n = (int)model.getNumSpecies();
			species = new string[n];
			floating = new bool[n];
			initial = new double[n];
			var index = new Dictionary<string, int>();
			for (int i = 0; i < n; i++)
			{
				Species s = model.getSpecies(i);
				species[i] = s.getId();
				index[species[i]] = i;
				floating[i] = !s.getBoundaryCondition() && !s.getConstant();
				initial[i] = Math.Round(s.isSetInitialAmount() ? s.getInitialAmount()
					: s.getInitialConcentration() * model.getCompartment(s.getCompartment()).getSize());
			}
			state = (double[])initial.Clone();

			var constants = new Dictionary<string, double>();
			for (int i = 0; i < model.getNumCompartments(); i++)
				constants[model.getCompartment(i).getId()] = model.getCompartment(i).getSize();
			for (int i = 0; i < model.getNumParameters(); i++)
				constants[model.getParameter(i).getId()] = model.getParameter(i).getValue();
			var rules = new Dictionary<string, ASTNode>();
			for (int i = 0; i < model.getNumRules(); i++)
				if (model.getRule(i).isAssignment())
					rules[model.getRule(i).getVariable()] = model.getRule(i).getMath();

			Func<double> clock = () => time;
			symbol = id =>
			{
				int k;
				ASTNode rule;
				double v;
				if (index.TryGetValue(id, out k))
					return () => state[k];
				if (rules.TryGetValue(id, out rule))
					return Expression.Compile(rule, symbol, clock);
				if (constants.TryGetValue(id, out v))
					return () => v;
				throw new ArgumentException("unknown symbol " + id);
			};

			int r = (int)model.getNumReactions();
			propensities = new Func<double>[r];
			changed = new int[r][];
			change = new double[r][];
			for (int j = 0; j < r; j++)
			{
				Reaction reaction = model.getReaction(j);
				KineticLaw law = reaction.getKineticLaw();
				if (law == null || law.getMath() == null)
					throw new ArgumentException("reaction " + reaction.getId() + " has no kinetic law");
				var locals = new Dictionary<string, double>();
				for (int i = 0; i < law.getNumParameters(); i++)
					locals[law.getParameter(i).getId()] = law.getParameter(i).getValue();
				Func<string, Func<double>> local = id => { double v; return locals.TryGetValue(id, out v) ? () => v : symbol(id); };
				propensities[j] = Expression.Compile(law.getMath(), local, clock);

				var net = new Dictionary<int, double>();
				for (int i = 0; i < reaction.getNumReactants(); i++)
					Add(net, index, reaction.getReactant(i), -1);
				for (int i = 0; i < reaction.getNumProducts(); i++)
					Add(net, index, reaction.getProduct(i), +1);
				var moved = net.Where(e => floating[e.Key] && e.Value != 0).ToArray();
				changed[j] = moved.Select(e => e.Key).ToArray();
				change[j] = moved.Select(e => e.Value).ToArray();
			}
		}

		static void Add(Dictionary<int, double> net, Dictionary<string, int> index, SpeciesReference reference, int sign)
		{
			int k;
			if (!index.TryGetValue(reference.getSpecies(), out k))
				throw new ArgumentException("unknown species " + reference.getSpecies());
			double stoichiometry = reference.getStoichiometry();
			double old;
			net.TryGetValue(k, out old);
			net[k] = old + sign * (Double.IsNaN(stoichiometry) ? 1 : stoichiometry);
		}

		/// <summary>Result columns 1..n: "time" or the ids of species, parameters, compartments.
		/// Unset, all floating species.</summary>
		public void setSelectionList(string[] names)
		{
			selection = names;
		}

		/// <summary>Column 0 of the result: 0 = time, k = the k-th floating species.</summary>
		public void setXAxisSelection(int index)
		{
			xAxis = index;
		}

		public void setSeed(int seed)
		{
			random = new Random(seed);
		}

		/// <summary>Ends a run at its next reaction event; the run returns what it has.</summary>
		public void stopRun()
		{
			stopRequested = true;
		}

		/// <summary>One row at the start, one after every samplePeriod-th reaction event, one at
		/// the end.</summary>
		public double[,] simulate(double timeStart, double timeEnd, int samplePeriod)
		{
			stopRequested = false;
			Func<double, double[]> row = Columns();
			var rows = new List<double[]>();
			Reset(timeStart);
			rows.Add(row(time));
			int events = 0;
			Run(timeEnd, t => { }, () => { if (++events % Math.Max(samplePeriod, 1) == 0) rows.Add(row(time)); });
			if (!stopRequested)
			{
				time = timeEnd;
				rows.Add(row(time));
			}
			return ToMatrix(rows);
		}

		/// <summary>Rows at timeStart, timeStart + gridStep, … up to timeEnd.</summary>
		public double[,] simulateOnGrid(double timeStart, double timeEnd, double gridStep)
		{
			stopRequested = false;
			return OnGrid(timeStart, timeEnd, gridStep, Columns());
		}

		public double[,] generateMean(double timeStart, double timeEnd, double gridStep, int populationSize)
		{
			return (double[,])generateMeanAndSD(timeStart, timeEnd, gridStep, populationSize)[0];
		}

		/// <summary>[0] the element-wise mean of populationSize grid runs, [1] their standard
		/// deviation, both double[,] of the grid run's shape.</summary>
		public ArrayList generateMeanAndSD(double timeStart, double timeEnd, double gridStep, int populationSize)
		{
			stopRequested = false;
			Func<double, double[]> row = Columns();
			double[,] sum = null, squares = null;
			int runs = 0;
			while (runs < Math.Max(populationSize, 1))
			{
				double[,] run = OnGrid(timeStart, timeEnd, gridStep, row);
				// A stopped run is cut short: it counts only when it is the first.
				if (stopRequested && runs > 0)
					break;
				if (sum == null)
				{
					sum = new double[run.GetLength(0), run.GetLength(1)];
					squares = new double[run.GetLength(0), run.GetLength(1)];
				}
				for (int i = 0; i < run.GetLength(0); i++)
					for (int j = 0; j < run.GetLength(1); j++)
					{
						sum[i, j] += run[i, j];
						squares[i, j] += run[i, j] * run[i, j];
					}
				PopulationProgress?.Invoke(runs);
				runs++;
			}
			var mean = new double[sum.GetLength(0), sum.GetLength(1)];
			var sd = new double[sum.GetLength(0), sum.GetLength(1)];
			for (int i = 0; i < sum.GetLength(0); i++)
				for (int j = 0; j < sum.GetLength(1); j++)
				{
					mean[i, j] = sum[i, j] / runs;
					sd[i, j] = runs < 2 ? 0 : Math.Sqrt(Math.Max(0, (squares[i, j] - runs * mean[i, j] * mean[i, j]) / (runs - 1)));
				}
			return new ArrayList { mean, sd };
		}

		double[,] OnGrid(double timeStart, double timeEnd, double gridStep, Func<double, double[]> row)
		{
			if (!(gridStep > 0))
				throw new ArgumentException("the grid step must be positive");
			int points = (int)Math.Floor((timeEnd - timeStart) / gridStep + 1e-9) + 1;
			var rows = new List<double[]>();
			Func<double> next = () => timeStart + rows.Count * gridStep;
			Reset(timeStart);
			// Before a reaction fires at t, the grid points before t see the state it changes.
			Run(timeEnd, t => { while (rows.Count < points && next() < t) rows.Add(row(next())); }, () => { });
			while (rows.Count < points && !stopRequested)
				rows.Add(row(next()));
			return ToMatrix(rows);
		}

		void Reset(double timeStart)
		{
			if (symbol == null)
				throw new InvalidOperationException("no model loaded: call loadSBML first");
			state = (double[])initial.Clone();
			time = timeStart;
		}

		/// <summary>The direct method: the next reaction fires after an exponential wait with rate
		/// a0 (the sum of propensities) and is chosen with probability a_j / a0.</summary>
		void Run(double timeEnd, Action<double> beforeEvent, Action afterEvent)
		{
			var a = new double[propensities.Length];
			for (int events = 1; !stopRequested; events++)
			{
				double a0 = 0;
				for (int j = 0; j < a.Length; j++)
				{
					double p = propensities[j]();
					a[j] = p > 0 ? p : 0;
					a0 += a[j];
				}
				if (a0 <= 0)
					return;
				double t = time - Math.Log(1 - random.NextDouble()) / a0;
				if (t > timeEnd)
					return;
				double pick = random.NextDouble() * a0;
				int fired = 0;
				while (fired < a.Length - 1 && (pick -= a[fired]) >= 0)
					fired++;
				beforeEvent(t);
				time = t;
				for (int k = 0; k < changed[fired].Length; k++)
					state[changed[fired][k]] += change[fired][k];
				afterEvent();
				if (events % 500 == 0)
					SimulationProgress?.Invoke(time);
			}
		}

		/// <summary>Makes the row for a time: column 0 the x-axis, then the selection list.</summary>
		Func<double, double[]> Columns()
		{
			if (symbol == null)
				throw new InvalidOperationException("no model loaded: call loadSBML first");
			string[] floatingIds = species.Where((s, i) => floating[i]).ToArray();
			if (xAxis < 0 || xAxis > floatingIds.Length)
				throw new ArgumentException("x-axis selection " + xAxis + " is neither time (0) nor a floating species (1.." + floatingIds.Length + ")");
			var names = new[] { xAxis == 0 ? "time" : floatingIds[xAxis - 1] }.Concat(selection ?? floatingIds);
			Func<double, double>[] columns = names.Select(name =>
			{
				if (String.Equals(name, "time", StringComparison.OrdinalIgnoreCase))
					return (Func<double, double>)(t => t);
				Func<double> value = symbol(name);
				return t => value();
			}).ToArray();
			return t => columns.Select(c => c(t)).ToArray();
		}

		static double[,] ToMatrix(List<double[]> rows)
		{
			int width = rows.Count == 0 ? 0 : rows[0].Length;
			var m = new double[rows.Count, width];
			for (int i = 0; i < rows.Count; i++)
				for (int j = 0; j < width; j++)
					m[i, j] = rows[i][j];
			return m;
		}
	}
}
