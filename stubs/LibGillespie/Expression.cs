// Stand-in for LibGillespie (the Gillespie direct-method simulator): turns libSBML's math trees
// (kinetic laws, assignment rules) into delegates, so a propensity is evaluated without a call
// into the native library at every reaction event.
using System;
using System.Linq;
using libsbmlcs;

namespace LibGillespie
{
	internal static class Expression
	{
		/// <summary>symbol gives the value of a name (species, parameter, compartment, local
		/// parameter); time is the simulation clock.</summary>
		public static Func<double> Compile(ASTNode n, Func<string, Func<double>> symbol, Func<double> time)
		{
			Func<double>[] c = Enumerable.Range(0, (int)n.getNumChildren())
				.Select(i => Compile(n.getChild(i), symbol, time)).ToArray();
			Func<int, Func<double, double>, Func<double>> unary = (arity, f) => { Check(n, c, arity); return () => f(c[0]()); };
			switch (n.getType())
			{
				case libsbml.AST_INTEGER:
				case libsbml.AST_REAL:
				case libsbml.AST_REAL_E:
				case libsbml.AST_RATIONAL:
				{
					double v = n.getReal();
					return () => v;
				}
				case libsbml.AST_NAME: return symbol(n.getName());
				case libsbml.AST_NAME_TIME: return time;
				case libsbml.AST_NAME_AVOGADRO: return () => 6.02214076e23;
				case libsbml.AST_CONSTANT_E: return () => Math.E;
				case libsbml.AST_CONSTANT_PI: return () => Math.PI;
				case libsbml.AST_CONSTANT_TRUE: return () => 1;
				case libsbml.AST_CONSTANT_FALSE: return () => 0;
				case libsbml.AST_PLUS: return () => c.Sum(f => f());
				case libsbml.AST_TIMES: return () => c.Aggregate(1.0, (p, f) => p * f());
				case libsbml.AST_MINUS:
					if (c.Length == 1)
						return () => -c[0]();
					Check(n, c, 2);
					return () => c[0]() - c[1]();
				case libsbml.AST_DIVIDE: Check(n, c, 2); return () => c[0]() / c[1]();
				case libsbml.AST_POWER:
				case libsbml.AST_FUNCTION_POWER: Check(n, c, 2); return () => Math.Pow(c[0](), c[1]());
				case libsbml.AST_FUNCTION_ROOT:
					if (c.Length == 1)
						return () => Math.Sqrt(c[0]());
					Check(n, c, 2);
					return () => Math.Pow(c[1](), 1 / c[0]());
				case libsbml.AST_FUNCTION_LOG:
					if (c.Length == 1)
						return () => Math.Log10(c[0]());
					Check(n, c, 2);
					return () => Math.Log(c[1](), c[0]());
				case libsbml.AST_FUNCTION_EXP: return unary(1, Math.Exp);
				case libsbml.AST_FUNCTION_LN: return unary(1, Math.Log);
				case libsbml.AST_FUNCTION_ABS: return unary(1, Math.Abs);
				case libsbml.AST_FUNCTION_FLOOR: return unary(1, Math.Floor);
				case libsbml.AST_FUNCTION_CEILING: return unary(1, Math.Ceiling);
				case libsbml.AST_FUNCTION_SIN: return unary(1, Math.Sin);
				case libsbml.AST_FUNCTION_COS: return unary(1, Math.Cos);
				case libsbml.AST_FUNCTION_TAN: return unary(1, Math.Tan);
				case libsbml.AST_FUNCTION_SINH: return unary(1, Math.Sinh);
				case libsbml.AST_FUNCTION_COSH: return unary(1, Math.Cosh);
				case libsbml.AST_FUNCTION_TANH: return unary(1, Math.Tanh);
				case libsbml.AST_FUNCTION_ARCSIN: return unary(1, Math.Asin);
				case libsbml.AST_FUNCTION_ARCCOS: return unary(1, Math.Acos);
				case libsbml.AST_FUNCTION_ARCTAN: return unary(1, Math.Atan);
				case libsbml.AST_LOGICAL_NOT: return unary(1, x => x == 0 ? 1 : 0);
				case libsbml.AST_LOGICAL_AND: return () => c.All(f => f() != 0) ? 1 : 0;
				case libsbml.AST_LOGICAL_OR: return () => c.Any(f => f() != 0) ? 1 : 0;
				case libsbml.AST_LOGICAL_XOR: return () => c.Count(f => f() != 0) % 2;
				case libsbml.AST_RELATIONAL_EQ: return Relation(n, c, (a, b) => a == b);
				case libsbml.AST_RELATIONAL_NEQ: return Relation(n, c, (a, b) => a != b);
				case libsbml.AST_RELATIONAL_LT: return Relation(n, c, (a, b) => a < b);
				case libsbml.AST_RELATIONAL_LEQ: return Relation(n, c, (a, b) => a <= b);
				case libsbml.AST_RELATIONAL_GT: return Relation(n, c, (a, b) => a > b);
				case libsbml.AST_RELATIONAL_GEQ: return Relation(n, c, (a, b) => a >= b);
				case libsbml.AST_FUNCTION_MAX: return () => c.Max(f => f());
				case libsbml.AST_FUNCTION_MIN: return () => c.Min(f => f());
				case libsbml.AST_FUNCTION_PIECEWISE:
					// piece value, condition, piece value, condition, …, [otherwise]
					return () =>
					{
						for (int i = 0; i + 1 < c.Length; i += 2)
							if (c[i + 1]() != 0)
								return c[i]();
						return c.Length % 2 == 1 ? c[c.Length - 1]() : Double.NaN;
					};
				default:
					throw new NotSupportedException("math '" + libsbml.formulaToString(n) + "' is not supported by the Gillespie simulator");
			}
		}

		static Func<double> Relation(ASTNode n, Func<double>[] c, Func<double, double, bool> holds)
		{
			Check(n, c, 2);
			return () => holds(c[0](), c[1]()) ? 1 : 0;
		}

		static void Check(ASTNode n, Func<double>[] c, int arity)
		{
			if (c.Length != arity)
				throw new NotSupportedException("'" + libsbml.formulaToString(n) + "' needs " + arity + " argument(s)");
		}
	}
}
