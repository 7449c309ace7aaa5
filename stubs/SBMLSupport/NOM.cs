// Stand-in for SBMLSupport.NOM (the SBML model helpers of the SBMLSupport library, which cannot be
// had): only the members its callers use, done with libSBML's C# binding (libsbmlcs).
using System;
using libsbmlcs;

namespace SBMLSupport
{
    public static class NOM
    {
        static SBMLDocument _oDoc;

        /// <summary>Makes this model the current one that the element look-ups read.</summary>
        public static void loadSBML(string sbml)
        {
            _oDoc = libsbml.readSBMLFromString(sbml);
        }

        static SBase getElement(string id)
        {
            if (_oDoc == null || _oDoc.getModel() == null) return null;
            return _oDoc.getModel().getElementBySId(id);
        }

        public static string getAnnotation(string id)
        {
            var element = getElement(id);
            return element == null || !element.isSetAnnotation() ? "" : element.getAnnotationString();
        }

        public static string getNotes(string id)
        {
            var element = getElement(id);
            return element == null || !element.isSetNotes() ? "" : element.getNotesString();
        }

        public static int getSBOTerm(string id)
        {
            var element = getElement(id);
            return element == null ? -1 : element.getSBOTerm();
        }

        public static string getMetaId(string id)
        {
            var element = getElement(id);
            return element == null ? "" : element.getMetaId();
        }

        /// <summary>
        /// Infix formula to MathML; log(x) is read as the natural log. Throws when the formula
        /// cannot be parsed.
        /// </summary>
        public static string convertStringToMathML(string formula)
        {
            var settings = new L3ParserSettings();
            settings.setParseLog(libsbml.L3P_PARSE_LOG_AS_LN);
            ASTNode math = libsbml.parseL3FormulaWithSettings(formula, settings);
            if (math == null)
                throw new Exception("Could not parse formula '" + formula + "': " + libsbml.getLastParseL3Error());
            return libsbml.writeMathMLToString(math);
        }
    }
}
