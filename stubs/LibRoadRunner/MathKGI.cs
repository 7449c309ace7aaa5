// Stand-in for LibRoadRunner's MathKGI (the math functions of the LibRoadRunner simulation
// library): only the functions ExtendedPulsePlugin's CustomFunctionPulse calls, each computed for real.
using System;
using System.Linq;

namespace LibRoadRunner
{
    public static class MathKGI
    {
        public static double Acosh(double x) { return Math.Log(x + Math.Sqrt(x * x - 1)); }
        public static double Acot(double x) { return Math.Atan(1 / x); }
        public static double Acoth(double x) { return 0.5 * Math.Log((x + 1) / (x - 1)); }
        public static double Acsc(double x) { return Math.Asin(1 / x); }
        public static double Acsch(double x) { return Asinh(1 / x); }
        public static double Asec(double x) { return Math.Acos(1 / x); }
        public static double Asech(double x) { return Acosh(1 / x); }
        public static double Asinh(double x) { return Math.Log(x + Math.Sqrt(x * x + 1)); }
        public static double Atanh(double x) { return 0.5 * Math.Log((1 + x) / (1 - x)); }
        public static double Cot(double x) { return 1 / Math.Tan(x); }
        public static double Coth(double x) { return 1 / Math.Tanh(x); }
        public static double Csc(double x) { return 1 / Math.Sin(x); }
        public static double Csch(double x) { return 1 / Math.Sinh(x); }
        public static double Sec(double x) { return 1 / Math.Cos(x); }
        public static double Sech(double x) { return 1 / Math.Cosh(x); }

        /// <summary>No history is kept here, so the delayed value is the current one.</summary>
        public static double Delay(double value, double delay) { return value; }

        public static double Factorial(double x)
        {
            double result = 1;
            for (int i = 2; i <= (int)Math.Floor(x); i++) result *= i;
            return result;
        }

        /// <summary>x to the power 1/degree; sqrt(x) comes here with degree 2.</summary>
        public static double Root(double degree, double x) { return Math.Pow(x, 1 / degree); }

        /// <summary>Arguments are value, condition pairs, optionally followed by an otherwise value.</summary>
        public static double Piecewise(params double[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i + 1] != 0) return args[i];
            return args.Length % 2 == 1 ? args[args.Length - 1] : double.NaN;
        }

        public static double And(params double[] args) { return args.All(a => a != 0) ? 1 : 0; }
        public static double Or(params double[] args) { return args.Any(a => a != 0) ? 1 : 0; }
        public static double Xor(params double[] args) { return args.Count(a => a != 0) % 2 == 1 ? 1 : 0; }
        public static double Not(double x) { return x == 0 ? 1 : 0; }

        public static double Eq(double a, double b) { return a == b ? 1 : 0; }
        public static double Geq(double a, double b) { return a >= b ? 1 : 0; }
        public static double Gt(double a, double b) { return a > b ? 1 : 0; }
        public static double Leq(double a, double b) { return a <= b ? 1 : 0; }
        public static double Lt(double a, double b) { return a < b ? 1 : 0; }
        public static double Neq(double a, double b) { return a != b ? 1 : 0; }
    }
}
