// Stand-in for LibGillespie's SBW service object (service "gillespie" of the Gillespie module,
// 004): the simulator's methods, with results as jagged arrays (double[][]), which SBW carries.
using System;
using System.Collections;

namespace LibGillespie
{
	public class GillespieModule
	{
		readonly TGillespie gillespie = new TGillespie();

		public void loadSBML(string sbml) { gillespie.loadSBML(sbml); }
		public void setSelectionList(string[] names) { gillespie.setSelectionList(names); }
		public void setXAxisSelection(int index) { gillespie.setXAxisSelection(index); }
		public void setSeed(int seed) { gillespie.setSeed(seed); }
		public void stopRun() { gillespie.stopRun(); }

		public double[][] simulate(double timeStart, double timeEnd, int samplePeriod)
		{
			return Jagged(gillespie.simulate(timeStart, timeEnd, samplePeriod));
		}

		public double[][] simulateOnGrid(double timeStart, double timeEnd, double gridStep)
		{
			return Jagged(gillespie.simulateOnGrid(timeStart, timeEnd, gridStep));
		}

		public double[][] generateMean(double timeStart, double timeEnd, double gridStep, int populationSize)
		{
			return Jagged(gillespie.generateMean(timeStart, timeEnd, gridStep, populationSize));
		}

		/// <summary>{mean, standard deviation}, each double[][].</summary>
		public ArrayList generateMeanAndSD(double timeStart, double timeEnd, double gridStep, int populationSize)
		{
			ArrayList both = gillespie.generateMeanAndSD(timeStart, timeEnd, gridStep, populationSize);
			return new ArrayList { Jagged((double[,])both[0]), Jagged((double[,])both[1]) };
		}

		static double[][] Jagged(double[,] m)
		{
			var rows = new double[m.GetLength(0)][];
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = new double[m.GetLength(1)];
				for (int j = 0; j < rows[i].Length; j++)
					rows[i][j] = m[i, j];
			}
			return rows;
		}
	}
}
