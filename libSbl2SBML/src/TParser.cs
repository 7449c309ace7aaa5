using SysBio.uScanner;

namespace libSbl2SBML
{
    public static class TParser
    {
        /// <summary>The token after the current one, not consumed.</summary>
        public static code Peek(TScanner sc)
        {
            return sc.peekToken();
        }

        /// <summary>
        /// Reads an optional "name:" prefix. Without it nothing is consumed and the default
        /// identifier is returned.
        /// </summary>
        public static string GetIdentifier(code lookAheadToken, string defaultIdentifier, string identifierType, TScanner sc)
        {
            if (sc.token != code.NAME || lookAheadToken != code.colonToken)
                return defaultIdentifier;
            var name = sc.tokenString;
            sc.nextToken();
            sc.nextToken();
            return name;
        }
    }

    public static class support
    {
        public static void expect(TScanner sc, code expected)
        {
            if (sc.token != expected)
                throw new SBLException("Expecting " + expected + " [" + sc.tokenString + "] at line number: [" + sc.lineNumber + "]", sc.lineNumber);
            sc.nextToken();
        }
    }
}
