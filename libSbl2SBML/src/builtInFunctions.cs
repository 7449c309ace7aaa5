/*
 * Holds the table of built-in math functions that an expression can call, each with a name, an
 * argument count and a delegate. globals.builtInFunctions builds the table during type
 * initialization, identifyFunction turns a name into an index into it, and each call receives the
 * unevaluated argument nodes, which it evaluates itself through expressionTree.evaluate.
 */
using System;
using System.Collections;

namespace libSbl2SBML
{
    /// <summary>Gets the argument nodes unevaluated.</summary>
    public delegate double TFunctionCall(expressionNodeType[] args);

    public class TBuiltInFunction
    {
        public string name;
        public int numberOfArguments;
        public TFunctionCall fcn;

        public TBuiltInFunction(string name, int numberOfArguments, TFunctionCall fcn)
        {
            this.name = name;
            this.numberOfArguments = numberOfArguments;
            this.fcn = fcn;
        }
    }

    public class TBuiltInFunctionList
    {
        public ArrayList functionList = new ArrayList();

        public TBuiltInFunction this[int index]
        {
            get
            {
                return (TBuiltInFunction)functionList[index];
            }
        }

        /// <summary>
        /// Wraps a one-argument double function so that the call evaluates its single argument node
        /// and then applies f; the argument count is fixed at 1.
        /// </summary>
        public void Add(string name, Func<double, double> f)
        {
            functionList.Add(new TBuiltInFunction(name, 1, args => f(expressionTree.evaluate(args[0]))));
        }

        /// <summary>The index of the built-in function of this name, or -1.</summary>
        public int identifyFunction(string name)
        {
            // This is a linear search in insertion order, so if a name were added twice, the first
            // entry would win.
            for (var i = 0; i < functionList.Count; i++)
            {
                if (this[i].name == name)
                    return i;
            }
            return -1;
        }
    }

    public static class globals
    {
        public static TBuiltInFunctionList builtInFunctions = createBuiltInFunctions();

        static TBuiltInFunctionList createBuiltInFunctions()
        {
            var list = new TBuiltInFunctionList();
            list.Add("sin", Math.Sin);
            list.Add("cos", Math.Cos);
            list.Add("tan", Math.Tan);
            list.Add("asin", Math.Asin);
            list.Add("acos", Math.Acos);
            list.Add("atan", Math.Atan);
            list.Add("sinh", Math.Sinh);
            list.Add("cosh", Math.Cosh);
            list.Add("tanh", Math.Tanh);
            list.Add("exp", Math.Exp);
            // ln and log both map to Math.Log, the natural logarithm; log10 is the base-ten
            // logarithm.
            list.Add("ln", Math.Log);
            list.Add("log", Math.Log);
            list.Add("log10", Math.Log10);
            list.Add("sqrt", Math.Sqrt);
            list.Add("abs", Math.Abs);
            list.Add("floor", Math.Floor);
            list.Add("ceil", Math.Ceiling);
            // pow needs two arguments, so it goes straight into functionList, because Add only
            // builds one-argument entries; Math.Pow takes the first evaluated argument as the base
            // and the second as the exponent.
            list.functionList.Add(new TBuiltInFunction("pow", 2,
                args => Math.Pow(expressionTree.evaluate(args[0]), expressionTree.evaluate(args[1]))));
            return list;
        }
    }
}
