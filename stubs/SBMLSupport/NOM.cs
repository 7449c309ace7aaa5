// Stand-in for SBMLSupport.NOM (the SBML model helpers of the SBMLSupport library, which cannot be
// had): only the members its callers (008 and 014) use, done with libSBML's C# binding (libsbmlcs).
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

        static SBMLDocument readDocument(string sbml)
        {
            var document = libsbml.readSBMLFromString(sbml);
            if (document.getModel() == null)
                throw new Exception(document.getNumErrors() > 0 ? document.getError(0).getMessage() : "The text holds no SBML model.");
            return document;
        }

        /// <summary>Raises level 1 and level 2 version 1-2 models to level 2 version 4, where every element takes an SBO term.</summary>
        public static string getSBOCapableSBML(string sbml)
        {
            var document = readDocument(sbml);
            if (document.getLevel() == 1 || (document.getLevel() == 2 && document.getVersion() < 3))
                document.setLevelAndVersion(2, 4, false);
            return libsbml.writeSBMLToString(document);
        }

        /// <summary>One empty-set species for every reaction side that has none.</summary>
        public static string addEmptySetNodes(string sbml)
        {
            return addEmptySets(sbml, (reaction, source) => "emptySet_" + reaction + (source ? "_reactants" : "_products"));
        }

        /// <summary>One empty-set species shared by all reaction sides that have none.</summary>
        public static string addEmptySetNode(string sbml)
        {
            return addEmptySets(sbml, (reaction, source) => "emptySet");
        }

        /// <summary>A source for each reaction without reactants, a sink for each one without products.</summary>
        public static string addSourceSinkNodes(string sbml)
        {
            return addEmptySets(sbml, (reaction, source) => (source ? "source_" : "sink_") + reaction);
        }

        static string addEmptySets(string sbml, Func<string, bool, string> speciesId)
        {
            var document = readDocument(sbml);
            var model = document.getModel();
            for (long i = 0; i < model.getNumReactions(); i++)
            {
                var reaction = model.getReaction(i);
                if (reaction.getNumReactants() == 0)
                    addEmptySet(model, reaction.createReactant(), speciesId(reaction.getId(), true));
                if (reaction.getNumProducts() == 0)
                    addEmptySet(model, reaction.createProduct(), speciesId(reaction.getId(), false));
            }
            return libsbml.writeSBMLToString(document);
        }

        /// <summary>The empty-set species (SBO:0000291), made when missing, becomes the reference's species.</summary>
        static void addEmptySet(Model model, SpeciesReference reference, string id)
        {
            if (model.getSpecies(id) == null)
            {
                var species = model.createSpecies();
                species.setId(id);
                species.setCompartment(model.getCompartment(0).getId());
                species.setInitialConcentration(0);
                species.setBoundaryCondition(true);
                species.setConstant(true);
                species.setHasOnlySubstanceUnits(false);
                species.setSBOTerm(291);
            }
            reference.setSpecies(id);
            if (model.getLevel() > 2) reference.setConstant(true);
        }

        /// <summary>Drops every layout, so that one is made afresh.</summary>
        public static string RemoveLayoutInformation(string sbml)
        {
            var document = readDocument(sbml);
            var plugin = document.getModel().getPlugin("layout") as LayoutModelPlugin;
            while (plugin != null && plugin.getNumLayouts() > 0)
                plugin.removeLayout(0);
            return libsbml.writeSBMLToString(document);
        }
    }
}
