/*
 * Shared enums and small types of the SBL translator: kinds of operators, arguments, statuses and
 * symbols, an error code with a helper that reports it, a holder for a rate-law expression, and an
 * exception that carries a source line number.
 */
using System;

namespace libSbl2SBML
{
    public enum TOpType { OperatorType, ValueType, SymbolType, FunctionType }

    public enum TOpCode
    {
        unaryMinus, add, sub, mult, divide, assign, stop, push, sin, cos, tan, exp, log, log10,
        lessThan, moreThan, moreThanOrEqual, lessThanOrEqual, equals, not, and, or, xor, notEqual
    }

    public enum TArgType { ctOpCode, ctSymbol, ctNumber, ctComment }

    public enum TStatusType { UNDEFINED_VALUE, ASSIGNED_AT_RUNTIME }

    public enum TSymbolType
    {
        systemVariable, externalSpeciesParameter, kineticParameter, volumeParameter, timeParameter,
        rateVariable, rateOfChangeVariable, notApplicable
    }

    public enum reactionSideType { leftSide, rightSide }

    /// <summary>
    /// OK is 0 and SyntaxError is the only failure value, so any result other than OK means a
    /// syntax error.
    /// </summary>
    public enum errorCode { OK = 0, SyntaxError }

    public class TRateLawType
    {
        public string expression;

        public TRateLawType() { }
    }

    public class SBLException : Exception
    {
        public int LineNumber;

        /// <summary>
        /// This constructor leaves LineNumber at 0.
        /// </summary>
        public SBLException(string message) : base(message) { }

        public SBLException(string message, int lineNumber) : base(message)
        {
            LineNumber = lineNumber;
        }
    }

    public static class errorCodes
    {
        /// <summary>Reports only; the caller sets its failure code and carries on.</summary>
        public static void displayErrorMsg(errorCode code, string message, int lineNumber)
        {
            // Writes to standard error; for example, SyntaxError, "x" and 3 give "SyntaxError: x
            // at line number: [3]".
            Console.Error.WriteLine("{0}: {1} at line number: [{2}]", code, message, lineNumber);
        }
    }
}
