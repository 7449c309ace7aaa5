// Stand-in for the SysBio.uScanner library, which cannot be had: a small scanner for the
// reaction-script language read by libSbl2SBML (008), with only the members its callers use.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SysBio.uScanner
{
    /// <summary>
    /// Token kinds. The reaction parser and the expression parser name some tokens differently;
    /// those names are aliases of one value, because both read the same scanner.
    /// </summary>
    public enum code
    {
        endOfStreamToken = 0,
        errorToken,
        NAME, INTEGER, DOUBLE,
        PLUS, MINUS, TIMES, DIVIDE, POWER, UNARY_MINUS,
        LEFT_BRACKET, RIGHT_BRACKET, LEFT_SQBRACKET, RIGHT_SQBRACKET, COMMA, FULLSTOP,
        LESSTHAN, LESSTHANEQUAL, GREATERTHAN, GREATERTHANEQUAL, NOTEQUAL, EQUAL,
        TIME, TRUE_SYMBOL, FALSE_SYMBOL, INF, NAN, EULER_NUMBER_SYMBOL,
        semiColonToken, colonToken, dollarToken, assignToken,
        reversibleReactionToken, irreversibleReactionToken,

        identifierToken = NAME,
        plusToken = PLUS,
        numberToken = INTEGER,
        scalarToken = DOUBLE
    }

    public class TScanner
    {
        public Stream stream;
        public code token;
        public string tokenString = "";
        public double tokenScalar;
        public int tokenInteger;
        public int lineNumber = 1;

        string text = "";
        int pos;

        public void startScanner()
        {
            text = new StreamReader(stream, Encoding.Default).ReadToEnd();
            pos = 0;
            lineNumber = 1;
        }

        /// <summary>The token after the current one; nothing is consumed.</summary>
        public code peekToken()
        {
            int p = pos, line = lineNumber, integer = tokenInteger;
            code t = token; string s = tokenString; double scalar = tokenScalar;
            nextToken();
            var next = token;
            pos = p; lineNumber = line; tokenInteger = integer;
            token = t; tokenString = s; tokenScalar = scalar;
            return next;
        }

        char at(int i) { return i < text.Length ? text[i] : '\0'; }

        public void nextToken()
        {
            skipBlanksAndComments();
            char ch = at(pos);
            if (pos >= text.Length) { token = code.endOfStreamToken; tokenString = ""; return; }
            if (char.IsLetter(ch) || ch == '_') { readWord(); return; }
            if (char.IsDigit(ch) || (ch == '.' && char.IsDigit(at(pos + 1)))) { readNumber(); return; }

            string two = text.Substring(pos, Math.Min(2, text.Length - pos));
            switch (two)
            {
                case "->": setOperator(code.irreversibleReactionToken, 2); return;
                case "=>": setOperator(code.reversibleReactionToken, 2); return;
                case "<=": setOperator(code.LESSTHANEQUAL, 2); return;
                case ">=": setOperator(code.GREATERTHANEQUAL, 2); return;
                case "!=": setOperator(code.NOTEQUAL, 2); return;
                case "==": setOperator(code.EQUAL, 2); return;
            }
            switch (ch)
            {
                case '+': setOperator(code.PLUS, 1); return;
                case '-': setOperator(code.MINUS, 1); return;
                case '*': setOperator(code.TIMES, 1); return;
                case '/': setOperator(code.DIVIDE, 1); return;
                case '^': setOperator(code.POWER, 1); return;
                case '(': setOperator(code.LEFT_BRACKET, 1); return;
                case ')': setOperator(code.RIGHT_BRACKET, 1); return;
                case '[': setOperator(code.LEFT_SQBRACKET, 1); return;
                case ']': setOperator(code.RIGHT_SQBRACKET, 1); return;
                case ',': setOperator(code.COMMA, 1); return;
                case '.': setOperator(code.FULLSTOP, 1); return;
                case ';': setOperator(code.semiColonToken, 1); return;
                case ':': setOperator(code.colonToken, 1); return;
                case '$': setOperator(code.dollarToken, 1); return;
                case '=': setOperator(code.assignToken, 1); return;
                case '<': setOperator(code.LESSTHAN, 1); return;
                case '>': setOperator(code.GREATERTHAN, 1); return;
                default: setOperator(code.errorToken, 1); return;
            }
        }

        void setOperator(code c, int length)
        {
            token = c;
            tokenString = text.Substring(pos, length);
            pos += length;
        }

        void skipBlanksAndComments()
        {
            while (pos < text.Length)
            {
                if (text[pos] == '\n') { lineNumber++; pos++; }
                else if (char.IsWhiteSpace(text[pos])) pos++;
                else if (text[pos] == '/' && at(pos + 1) == '/')
                    while (pos < text.Length && text[pos] != '\n') pos++;
                else break;
            }
        }

        void readWord()
        {
            int start = pos;
            while (char.IsLetterOrDigit(at(pos)) || at(pos) == '_') pos++;
            tokenString = text.Substring(start, pos - start);
            switch (tokenString)
            {
                case "time": token = code.TIME; break;
                case "true": token = code.TRUE_SYMBOL; break;
                case "false": token = code.FALSE_SYMBOL; break;
                case "INF": token = code.INF; break;
                case "NaN": token = code.NAN; break;
                case "exponentiale": token = code.EULER_NUMBER_SYMBOL; break;
                default: token = code.NAME; break;
            }
        }

        void readNumber()
        {
            int start = pos;
            token = code.INTEGER;
            while (char.IsDigit(at(pos))) pos++;
            if (at(pos) == '.')
            {
                token = code.DOUBLE;
                pos++;
                while (char.IsDigit(at(pos))) pos++;
            }
            if ((at(pos) == 'e' || at(pos) == 'E') &&
                (char.IsDigit(at(pos + 1)) || ((at(pos + 1) == '+' || at(pos + 1) == '-') && char.IsDigit(at(pos + 2)))))
            {
                token = code.DOUBLE;
                pos += 2;
                while (char.IsDigit(at(pos))) pos++;
            }
            tokenString = text.Substring(start, pos - start);
            tokenScalar = double.Parse(tokenString, CultureInfo.InvariantCulture);
            if (token == code.INTEGER)
                tokenInteger = int.TryParse(tokenString, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : int.MaxValue;
        }
    }
}
