// Part of the libSedML stand-in (outside library that cannot be had); the libCellMLSimCS stand-in
// compiles this same file too. Evaluates MathML read into an AST by libSBML's readMathMLFromString.
using System;
using System.Linq;
using libsbmlcs;

#if CELLML
namespace libCellMLSimCS
#else
namespace libSedML
#endif
{
    internal static class MathML
    {
        /// <summary>Reads a MathML element (with or without its &lt;math&gt; wrapper) into an AST.</summary>
        public static ASTNode Read(string mathml)
        {
            if (!mathml.TrimStart().StartsWith("<math"))
                mathml = "<math xmlns=\"http://www.w3.org/1998/Math/MathML\">" + mathml + "</math>";
            ASTNode node = libsbml.readMathMLFromString(mathml);
            if (node == null)
                throw new FormatException("invalid MathML: " + mathml);
            return node;
        }

        /// <summary>Value of the AST, where names take their value from lookup.</summary>
        public static double Evaluate(ASTNode node, Func<string, double> lookup)
        {
            int n = (int)node.getNumChildren();
            double[] a = Enumerable.Range(0, node.getType() == libsbml.AST_FUNCTION_PIECEWISE ? 0 : n)
                .Select(i => Evaluate(node.getChild(i), lookup)).ToArray();
            switch (node.getType())
            {
                case libsbml.AST_INTEGER: return node.getInteger();
                case libsbml.AST_REAL:
                case libsbml.AST_REAL_E:
                case libsbml.AST_RATIONAL: return node.getReal();
                case libsbml.AST_NAME:
                case libsbml.AST_NAME_TIME: return lookup(node.getName());
                case libsbml.AST_CONSTANT_E: return Math.E;
                case libsbml.AST_CONSTANT_PI: return Math.PI;
                case libsbml.AST_CONSTANT_TRUE: return 1;
                case libsbml.AST_CONSTANT_FALSE: return 0;
                case libsbml.AST_PLUS: return a.Sum();
                case libsbml.AST_MINUS: return n == 1 ? -a[0] : a[0] - a[1];
                case libsbml.AST_TIMES: return a.Aggregate(1.0, (x, y) => x * y);
                case libsbml.AST_DIVIDE: return a[0] / a[1];
                case libsbml.AST_POWER:
                case libsbml.AST_FUNCTION_POWER: return Math.Pow(a[0], a[1]);
                case libsbml.AST_FUNCTION_ROOT: return n == 1 ? Math.Sqrt(a[0]) : Math.Pow(a[1], 1 / a[0]);
                case libsbml.AST_FUNCTION_EXP: return Math.Exp(a[0]);
                case libsbml.AST_FUNCTION_LN: return Math.Log(a[0]);
                case libsbml.AST_FUNCTION_LOG: return n == 1 ? Math.Log10(a[0]) : Math.Log(a[1], a[0]);
                case libsbml.AST_FUNCTION_ABS: return Math.Abs(a[0]);
                case libsbml.AST_FUNCTION_FLOOR: return Math.Floor(a[0]);
                case libsbml.AST_FUNCTION_CEILING: return Math.Ceiling(a[0]);
                case libsbml.AST_FUNCTION_SIN: return Math.Sin(a[0]);
                case libsbml.AST_FUNCTION_COS: return Math.Cos(a[0]);
                case libsbml.AST_FUNCTION_TAN: return Math.Tan(a[0]);
                case libsbml.AST_RELATIONAL_EQ: return a[0] == a[1] ? 1 : 0;
                case libsbml.AST_RELATIONAL_NEQ: return a[0] != a[1] ? 1 : 0;
                case libsbml.AST_RELATIONAL_GT: return a[0] > a[1] ? 1 : 0;
                case libsbml.AST_RELATIONAL_GEQ: return a[0] >= a[1] ? 1 : 0;
                case libsbml.AST_RELATIONAL_LT: return a[0] < a[1] ? 1 : 0;
                case libsbml.AST_RELATIONAL_LEQ: return a[0] <= a[1] ? 1 : 0;
                case libsbml.AST_LOGICAL_AND: return a.All(x => x != 0) ? 1 : 0;
                case libsbml.AST_LOGICAL_OR: return a.Any(x => x != 0) ? 1 : 0;
                case libsbml.AST_LOGICAL_NOT: return a[0] == 0 ? 1 : 0;
                case libsbml.AST_FUNCTION_PIECEWISE:
                    // children: value, condition, value, condition, ..., [otherwise]
                    for (int i = 0; i + 1 < n; i += 2)
                        if (Evaluate(node.getChild(i + 1), lookup) != 0)
                            return Evaluate(node.getChild(i), lookup);
                    return n % 2 == 1 ? Evaluate(node.getChild(n - 1), lookup) : double.NaN;
            }
            throw new NotSupportedException("MathML element not supported: " + libsbml.formulaToString(node));
        }
    }
}
