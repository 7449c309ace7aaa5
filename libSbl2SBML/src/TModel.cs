/*
 * Turns a text script of reactions and value assignments into an SBML level 2 version 4 string.
 * ConvertToSBML feeds the script to a scanner, and parseStatements reads it one statement at a
 * time: assignments are set aside as expression trees, and every other statement goes to
 * reactionObj. After the whole script is read, the assignments are evaluated into symbol table
 * entries. createSBMLDocument then builds one compartment and the species, parameters and
 * reactions from the symbol lists and reactionObj.reactionList.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using libsbmlcs;
using SysBio.uScanner;

namespace libSbl2SBML
{
    public class TModel
    {
        /// <summary>
        /// Id of the single compartment that holds every species.
        /// </summary>
        public const string CompartmentName = "compartment";

        public TSymbolList variableRoot = new TSymbolList();        // floating species
        public TSymbolList externalRoot = new TSymbolList();        // boundary species
        public TSymbolList parameterRoot = new TSymbolList();       // kinetic parameters
        public TSymbolList volumeRoot = new TSymbolList();          // compartments
        public TSymbolList ratesRoot = new TSymbolList();           // reaction rates
        public TSymbolList ratesOfChangeRoot = new TSymbolList();   // d<species>
        public reactionClass reactionObj;
        public List<string> UsedFunctions = new List<string>();

        TScanner sc;
        /// <summary>
        /// Counter behind NextReactionId, counted separately for each model.
        /// </summary>
        int reactionCount;

        public TModel(TScanner sc)
        {
            this.sc = sc;
            reactionObj = new reactionClass(sc, this);
            // Default compartment entry with size 1; createSBMLDocument reads the first volume
            // entry as the compartment size.
            volumeRoot.Add(new symTabNode(CompartmentName, TStatusType.UNDEFINED_VALUE, TSymbolType.volumeParameter) { value = 1 });
        }

        /// <summary>A new id for an unnamed reaction; ToString hides names starting with '_'.</summary>
        public string NextReactionId
        {
            // The post-increment gives _J0 first, then _J1, and so on.
            get { return "_J" + reactionCount++; }
        }

        /// <summary>
        /// Converts a whole script to SBML (level 2 version 4): reactions ("J1: $X0 -> S1; k1*X0;"),
        /// initial values ("k1 = 0.1;", "S1 = 10;", "compartment = 2;") and "//" comments. The
        /// initial values are set after all reactions are read, so they may come first. Throws
        /// SBLException with the line number on errors.
        /// </summary>
        public static string ConvertToSBML(string script)
        {
            var sc = new TScanner();
            sc.stream = new MemoryStream(Encoding.Default.GetBytes(script));
            // The scanner is started and the first token is read before parsing, because
            // parseStatements checks the current token first.
            sc.startScanner();
            sc.nextToken();
            var model = new TModel(sc);
            model.parseStatements();
            return libsbml.writeSBMLToString(model.createSBMLDocument());
        }

        void parseStatements()
        {
            var initialValues = new List<KeyValuePair<string, expressionNodeType>>();
            // Each pass handles one statement until the end of the stream.
            while (sc.token != code.endOfStreamToken)
            {
                var lookAhead = TParser.Peek(sc);
                if (sc.token == code.NAME && lookAhead == code.assignToken)
                {
                    var name = sc.tokenString;
                    // Two tokens are skipped, the name and the assign token, to reach the
                    // expression.
                    sc.nextToken();
                    sc.nextToken();
                    string text;
                    double value;
                    var tree = new expressionType(sc, this).getExpression(out text, out value);
                    support.expect(sc, code.semiColonToken);
                    // The tree is stored rather than evaluated, and is evaluated only once the
                    // whole script has been read.
                    initialValues.Add(new KeyValuePair<string, expressionNodeType>(name, tree));
                }
                else
                    reactionObj.getReactionList(lookAhead);
            }
            foreach (var initialValue in initialValues)
            {
                symTabNode node = null;
                // A name found in no table becomes a new kinetic parameter.
                if (symTab.searchAllTables(this, initialValue.Key, ref node) == TSymbolType.notApplicable)
                {
                    node = new symTabNode(initialValue.Key, TStatusType.UNDEFINED_VALUE, TSymbolType.kineticParameter);
                    parameterRoot.Add(node);
                }
                // Assignments are applied in script order, so with k1 = 0.1 followed by k1 = 0.2
                // the later value wins.
                node.value = expressionTree.evaluate(initialValue.Value);
            }
        }

        SBMLDocument createSBMLDocument()
        {
            // Level 2 version 4 document with a single model whose id is always "model".
            var doc = new SBMLDocument(2, 4);
            var model = doc.createModel();
            model.setId("model");
            var compartment = model.createCompartment();
            compartment.setId(CompartmentName);
            // The first volume entry is the default compartment added by the constructor.
            compartment.setSize(volumeRoot[0].value);
            foreach (symTabNode node in variableRoot)
                createSpecies(model, node, false);
            foreach (symTabNode node in externalRoot)
                createSpecies(model, node, true);
            foreach (symTabNode node in parameterRoot)
            {
                // A name first read in a rate law and only later used as a species is a species.
                if (model.getSpecies(node.name) != null) continue;
                var parameter = model.createParameter();
                parameter.setId(node.name);
                parameter.setValue(node.value);
            }
            foreach (TReaction reaction in reactionObj.reactionList)
            {
                var r = model.createReaction();
                r.setId(reaction.reactionName);
                r.setReversible(reaction.IsReversible);
                if (reaction.HasAnnotation) r.setAnnotation(reaction.annotation);
                if (reaction.HasNotes) r.setNotes(reaction.notes);
                if (reaction.SBOTerm > 0) r.setSBOTerm(reaction.SBOTerm);
                if (!string.IsNullOrEmpty(reaction.metaId)) r.setMetaId(reaction.metaId);
                foreach (TSpecies species in reaction.reactionSpecies)
                {
                    // Zero net stoichiometry produces no reference; a negative value makes a
                    // reactant and a positive one a product, with the magnitude as stoichiometry,
                    // so -2 becomes a reactant with 2.
                    if (species.stoich == 0) continue;
                    var reference = species.stoich < 0 ? r.createReactant() : r.createProduct();
                    reference.setSpecies(species.name);
                    reference.setStoichiometry(System.Math.Abs(species.stoich));
                }
                // The kinetic law math is parsed from the reaction's MathML and then scanned for
                // modifiers, so modifiers are added after the reactants and products.
                var math = libsbml.readMathMLFromString(reaction.MathML);
                r.createKineticLaw().setMath(math);
                addModifiers(model, r, math);
            }
            return doc;
        }

        static void createSpecies(Model model, symTabNode node, bool boundaryCondition)
        {
            var species = model.createSpecies();
            species.setId(node.name);
            species.setCompartment(CompartmentName);
            // Every species gets its symbol value as initial concentration in the single
            // compartment.
            species.setInitialConcentration(node.value);
            species.setBoundaryCondition(boundaryCondition);
        }

        /// <summary>Species read by the rate law that are neither reactants nor products.</summary>
        static void addModifiers(Model model, Reaction r, ASTNode math)
        {
            // A name counts only if it is a species of the model and not yet a reactant, product
            // or modifier, so each species is added at most once; for S1 -> S3 with rate k1*S2, S2
            // becomes a modifier and k1 is skipped.
            if (math.isName() && model.getSpecies(math.getName()) != null &&
                r.getReactant(math.getName()) == null && r.getProduct(math.getName()) == null &&
                r.getModifier(math.getName()) == null)
                r.createModifier().setSpecies(math.getName());
            // Recursing over all children finds names nested at any depth.
            for (long i = 0; i < math.getNumChildren(); i++)
                addModifiers(model, r, math.getChild(i));
        }
    }
}
