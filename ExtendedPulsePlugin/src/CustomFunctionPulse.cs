/*
 * Turns a formula the user types in one variable into a pulse. Inside the time window, the pulse's
 * value is the initial value plus the formula's result. Setting Function parses the text with
 * libsbml into ASTNode. For a time inside the window, GetValueForTime binds the fraction of the
 * window elapsed to VariableName and has EvaluateSingle walk the tree recursively. Outside the
 * window the initial value passes through unchanged. The formula and the variable name move
 * through the parameter dictionary, ChangeValue and the customFunction XML element, next to the
 * timing attributes the base class handles.
 */
using libsbmlcs;
using System;
using System.Collections.Generic;
using System.Linq;
using LibRoadRunner;
using System.Xml;


namespace ExtendedPulsePlugin
{
    /// <summary>
    /// With the default abs(x) and a fraction that runs from 0 to 1, a fresh instance rises
    /// linearly from the initial value to the initial value plus 1 across its window.
    /// </summary>
    public class CustomFunctionPulse : Pulse
    {

        private const string _DefaultFunction = "abs(x)";
        private const string _DefaultVariable = "x";

        /// <summary>
        /// The field is assigned directly rather than through the Function setter, so ASTNode stays
        /// null until that setter runs or GetValueForTime parses this text.
        /// </summary>
        private string _Function = _DefaultFunction;

        /// <summary>
        /// The base constructor supplies an empty parameter and a window from 0.1 to 1. Only the
        /// variable name is set here.
        /// </summary>
        public CustomFunctionPulse()
        {
            this.VariableName = _DefaultVariable;
        }

        public override string Type
        {
            get
            {
                return "CustomFunction";
            }
        }

        /// <summary>
        /// Same string as Type and as the case GetPulseForName uses to build this class.
        /// </summary>
        public static string Name
        {
            get
            {
                return "CustomFunction";
            }
        }

        /// <summary>
        /// Binds VariableName as the only variable. It holds a one-element array, so EvaluateSingle
        /// reads it at index 0. With no tree, the input comes back as it is, which makes the pulse
        /// follow the window fraction directly.
        /// </summary>
        private double EvaluateFunction(double value)
        {
            if (ASTNode == null)
            {
                return value;
            }
            return EvaluateSingle(ASTNode, 0, new List<string>{VariableName}, new List<double[]> {new double[]{value}});
        }

        public override bool IsAmbiDirectional
        {
            get
            {
                return true;
            }
        }

        public override double Height
        {
            get
            {
                return 1f;
            }
        }

        /// <summary>
        /// Evaluates a libsbml tree to a double. sVariableIds and oVariableData are parallel lists:
        /// the name at position k reads oVariableData[k][index]. Numbers return directly, and
        /// operators and functions evaluate their children first. Any node that nothing below
        /// matches, including an unbound name, yields 0 instead of throwing.
        /// </summary>
        static double EvaluateSingle(ASTNode node, int index, List<string> sVariableIds, List<double[]> oVariableData)
        {
            if (node.isReal())
            {
                return node.getReal();
            }
            if (node.isInteger())
            {
                return node.getInteger();
            }
            // Only the five arithmetic operators are handled here; any other operator type
            // falls through to the function switch and then to 0.
            if (node.isOperator())
            {
                switch (node.getType())
                {
                    // Double division does not throw on a zero divisor. It yields infinity or NaN,
                    // and that value flows on through the rest of the tree.
                    case libsbml.AST_DIVIDE:
                        return EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData)
                            / EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData);
                    case libsbml.AST_MINUS:
                        // A single child is a unary minus such as -x.
                        if (node.getNumChildren() == 1)
                        {
                            return -EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData);
                        }
                        return EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData)
                            - EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData);
                    case libsbml.AST_PLUS:
                        return EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData)
                            + EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData);
                    case libsbml.AST_TIMES:
                        return EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData)
                            * EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData);
                    case libsbml.AST_POWER:
                        // This is the infix ^ form. For x^2 at x = 0.5 it returns 0.25. The
                        // function-call form is handled separately under AST_FUNCTION_POWER.
                        return Math.Pow(
                            EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData),
                            EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                }
            }

            // A bound name reads the sample at the current index. If the list held the same name
            // twice, IndexOf would pick the first.
            if (node.isName() && sVariableIds.Contains(node.getName()))
            {
                var iIndex = sVariableIds.IndexOf(node.getName());
                return oVariableData[iIndex][index];
            }

            // Functions with one argument read only the left child. Two-argument ones such as
            // delay, root and the comparisons read left then right. The remaining cases pass the
            // results to Math or MathKGI.
            switch (node.getType())
            {
                case libsbml.AST_FUNCTION_ABS:
                    return Math.Abs(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCCOS:
                    return Math.Acos(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCCOSH:
                    return MathKGI.Acosh(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCCOT:
                    return MathKGI.Acot(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCCOTH:
                    return MathKGI.Acoth(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCCSC:
                    return MathKGI.Acsc(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCCSCH:
                    return MathKGI.Acsch(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCSEC:
                    return MathKGI.Asec(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCSECH:
                    return MathKGI.Asech(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCSIN:
                    return Math.Asin(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCSINH:
                    return MathKGI.Asinh(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCTAN:
                    return Math.Atan(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ARCTANH:
                    return MathKGI.Atanh(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_CEILING:
                    return Math.Ceiling(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_COS:
                    return Math.Cos(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_COSH:
                    return Math.Cosh(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_COT:
                    return MathKGI.Cot(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_COTH:
                    return MathKGI.Coth(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_CSC:
                    return MathKGI.Csc(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_CSCH:
                    return MathKGI.Csch(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_DELAY:
                    return MathKGI.Delay(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_EXP:
                    return Math.Exp(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_FACTORIAL:
                    return MathKGI.Factorial(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_FLOOR:
                    return Math.Floor(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_LN:
                    // Math.Log with base Math.E is the natural logarithm. For an argument of
                    // Math.E it returns 1.
                    return Math.Log(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), Math.E);
                case libsbml.AST_FUNCTION_LOG:
                    // The children are the base and then the argument, so log10(x) gives [10, x].
                    return Math.Log(EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData),
                        EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                // Every child, conditions and values alike, is evaluated before MathKGI.Piecewise
                // receives the flat array. Branches are not skipped, so each one costs its
                // evaluation even when it is not chosen.
                case libsbml.AST_FUNCTION_PIECEWISE:

                    var iChildrenCountP = (int)node.getNumChildren();
                    var oChildrenP = new double[iChildrenCountP];
                    for (var i = 0; i < iChildrenCountP; i++)
                    {
                        oChildrenP[i] = EvaluateSingle(node.getChild(i), index, sVariableIds, oVariableData);
                    }

                    return MathKGI.Piecewise(oChildrenP);
                case libsbml.AST_FUNCTION_POWER:
                    return Math.Pow(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_ROOT:
                    return MathKGI.Root(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_SEC:
                    return MathKGI.Sec(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_SECH:
                    return MathKGI.Sech(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_SIN:
                    return Math.Sin(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_SINH:
                    return Math.Sinh(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_TAN:
                    return Math.Tan(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_FUNCTION_TANH:
                    return Math.Tanh(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                // All children are evaluated into an array first, with no short-circuit. Truth
                // values travel as doubles, which lets the result nest inside arithmetic.
                case libsbml.AST_LOGICAL_AND:

                    var iChildrenCount = (int)node.getNumChildren();
                    var oChildren = new double[iChildrenCount];
                    for (var i = 0; i < iChildrenCount; i++)
                    {
                        oChildren[i] = EvaluateSingle(node.getChild(i), index, sVariableIds, oVariableData);
                    }

                    return MathKGI.And(oChildren);
                // NOT takes a single operand, so only the left child is read.
                case libsbml.AST_LOGICAL_NOT:
                    return MathKGI.Not(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData));
                // Built like AND: every child is evaluated, and MathKGI.Or receives the array.
                case libsbml.AST_LOGICAL_OR:

                    var iChildrenCountO = (int)node.getNumChildren();
                    var oChildrenO = new double[iChildrenCountO];
                    for (var i = 0; i < iChildrenCountO; i++)
                    {
                        oChildrenO[i] = EvaluateSingle(node.getChild(i), index, sVariableIds, oVariableData);
                    }

                    return MathKGI.Or(oChildrenO);
                // Same gathering of all children as AND and OR, passed to MathKGI.Xor.
                case libsbml.AST_LOGICAL_XOR:

                    var iChildrenCountX = (int)node.getNumChildren();
                    var oChildrenX = new double[iChildrenCountX];
                    for (var i = 0; i < iChildrenCountX; i++)
                    {
                        oChildrenX[i] = EvaluateSingle(node.getChild(i), index, sVariableIds, oVariableData);
                    }

                    return MathKGI.Xor(oChildrenX);
                // Comparisons also return doubles from MathKGI, so a term such as (x > 0.5) * 2
                // stays numeric.
                case libsbml.AST_RELATIONAL_EQ:
                    return MathKGI.Eq(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_RELATIONAL_GEQ:
                    return MathKGI.Geq(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_RELATIONAL_GT:
                    return MathKGI.Gt(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_RELATIONAL_LEQ:
                    return MathKGI.Leq(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_RELATIONAL_LT:
                    return MathKGI.Lt(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
                case libsbml.AST_RELATIONAL_NEQ:
                    return MathKGI.Neq(EvaluateSingle(node.getLeftChild(), index, sVariableIds, oVariableData), EvaluateSingle(node.getRightChild(), index, sVariableIds, oVariableData));
            }
            // Reached by unbound names, operator types other than the five above, and unlisted
            // functions or constants.
            return 0;
        }

        /// <summary>
        /// Both window ends count as inside. stepSize is not used by this pulse. With the default
        /// abs(x), an initial value of 2 and time 0.55 in the default window, the fraction 0.5
        /// gives 2.5.
        /// </summary>
        public override double GetValueForTime(double time, double stepSize, double initialValue)
        {
            if (!AppliesForTime(time))
            {
                return initialValue;
            }
            // Covers an instance whose default formula never went through the Function setter.
            if (ASTNode == null)
            {
                ASTNode = libsbml.parseFormula(_Function);
            }
            // The variable is the fraction of the window elapsed: with StartTime 0.1, EndTime 1 and
            // time 0.55 it is 0.5.
            return initialValue + EvaluateFunction(WindowFraction(time));
        }

        /// <summary>
        /// The defaults are appended in the same order as the names in GetParameterNames, so the
        /// two lists pair up by position after the base entries.
        /// </summary>
        public override List<string> GetDefaultValues()
        {
            var values = base.GetDefaultValues();
            values.Add(_DefaultFunction);
            values.Add(_DefaultVariable);
            return values;
        }

        /// <summary>
        /// The base adds no names, so Function and VariableName sit at positions 0 and 1, matching
        /// GetDefaultValues.
        /// </summary>
        public override List<string> GetParameterNames()
        {
            var list = base.GetParameterNames();
            list.Add("Function");
            list.Add("VariableName");
            return list;
        }

        /// <summary>
        /// Assigning a new formula reparses it at once. The tree then always reflects the current
        /// text, and evaluation never sees stale parsing.
        /// </summary>
        public string Function
        {
            get
            {
                return _Function;
            }
            set
            {
                _Function = value;
                ASTNode = libsbml.parseFormula(_Function);
            }
        }

        /// <summary>
        /// The tree evaluated by EvaluateFunction. It can also be assigned directly, in which case
        /// it no longer matches Function.
        /// </summary>
        public ASTNode ASTNode { get; set; }

        public string VariableName { get; set; }

        /// <summary>
        /// Only these two names are recognised. Any other name, including StartTime and EndTime, is
        /// ignored without error.
        /// </summary>
        public override void ChangeValue(string parameterName, string value)
        {
            switch (parameterName)
            {
                case "Function":
                    Function = value;
                    break;
                case "VariableName":
                    VariableName = value;
                    break;
            }
        }

        /// <summary>
        /// The base applies StartTime and EndTime first. A missing key leaves the current formula
        /// or variable name unchanged.
        /// </summary>
        public override void InitializeFrom(Dictionary<string, string> dictionary)
        {
            base.InitializeFrom(dictionary);
            if (dictionary.ContainsKey("Function"))
            {
                Function = dictionary["Function"];
            }
            if (dictionary.ContainsKey("VariableName"))
            {
                VariableName = dictionary["VariableName"];
            }
        }

        /// <summary>
        /// Adds the two entries to the base's StartTime and EndTime, so the dictionary can be fed
        /// back into InitializeFrom.
        /// </summary>
        public override Dictionary<string, string> GetCurrentValues()
        {
            var dict = base.GetCurrentValues();
            dict["VariableName"] = VariableName;
            dict["Function"] = Function;
            return dict;
        }

        /// <summary>
        /// The base string ends in "with ", and this format embeds it before listing the formula
        /// and variable.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Function {0} Function: {1}, VariableName: {2}", base.ToString(), Function, VariableName);
        }

        /// <summary>
        /// The base attributes are read first. Both attributes here are then assigned whether or
        /// not they exist, and setting Function reparses the formula.
        /// </summary>
        public override void ReadFrom(XmlElement element)
        {
            base.ReadFrom(element);
            Function = element.GetAttribute("function");
            VariableName = element.GetAttribute("variableName");
        }

        /// <summary>
        /// The base attributes must be written after WriteStartElement and before any other
        /// content, so they land on this element.
        /// </summary>
        public override void WriteTo(XmlWriter writer)
        {
            writer.WriteStartElement("customFunction");
            WriteBaseAttributes(writer);
            writer.WriteAttributeString("function", Function);
            writer.WriteAttributeString("variableName", VariableName);
            writer.WriteEndElement();
        }
    }
}
