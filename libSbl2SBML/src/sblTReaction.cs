/*
 * Parses reaction scheme text into TReaction objects and records what they introduce in a TModel.
 * reactionClass reads tokens from a TScanner. getReactionList picks a name and reads the two sides
 * through processOneSide and parseSpecies. It then reads the rate expression and converts it to
 * MathML, and only then registers the reaction and its rate symbol. While reading species,
 * parseSpecies adds new names to the model's variable and external symbol tables. After parsing,
 * buildStoichiometryMatrix fills a species-by-reaction matrix, and writeRuntimeCode derives one
 * rate-of-change symbol per variable from it. ParseReaction runs the same path on a single scheme
 * string held in memory, using a throwaway model.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using SysBio.uScanner;

namespace libSbl2SBML
{
    /// <summary>
    /// A rule pairs the symbol being defined with its right-hand expression, which is kept as
    /// unparsed text.
    /// </summary>
    public class TRule
    {
        public symTabNode leftHandSide;
        public string rightHandSide;

        public TRule() { }
    }

    /// <summary>
    /// Typed ArrayList wrapper: the new indexer and Add hide the base members, so they apply only
    /// through a TRulesList reference, and the indexer casts each stored element back to TRule.
    /// </summary>
    public class TRulesList : ArrayList
    {
        /// <summary>
        /// Owning model, set once by the constructor.
        /// </summary>
        public TModel model;

        public TRulesList(TModel model)
        {
            this.model = model;
        }
        new public TRule this[int index]
        {
            get
            {
                return (TRule)base[index];
            }
        }


        new public int Add(TRule item)
        {
            return base.Add(item);
        }

    }

    /// <summary>
    /// One participant in a reaction. stoich is signed by parseSpecies: negative for the left side
    /// and positive for the right side. boundaryCondition marks a species that is not a system
    /// variable.
    /// </summary>
    public class TSpecies
    {
        public string name;
        public double stoich;
        public bool boundaryCondition;
        public TSpecies() { }
    }


    /// <summary>
    /// Same typed-wrapper pattern as TRulesList, applied to TSpecies.
    /// </summary>
    public class TReactionSpeciesList : ArrayList
    {
        new public TSpecies this[int index]
        {
            get
            {
                return (TSpecies)base[index];
            }
        }

        new public int Add(TSpecies item)
        {
            return base.Add(item);
        }
    }

    public class TReaction
    {
        public string reactionName;
        /// <summary>
        /// Holds both sides together in the order they were read; the sign of each stoich tells
        /// which side a species came from.
        /// </summary>
        public TReactionSpeciesList reactionSpecies;
        public TRateLawType rateLaw;
        /// <summary>
        /// MathML text of the rate law, with the XML declaration already removed by
        /// getReactionList.
        /// </summary>
        public string MathML;
        public bool IsReversible;
        public string annotation;
        public string notes;
        public int SBOTerm;
        public string metaId;

        public bool HasNotes { get { return !string.IsNullOrEmpty(notes); } }
        public bool HasAnnotation { get { return !string.IsNullOrEmpty(annotation); } }

        public TReaction()
        {
            reactionSpecies = new TReactionSpeciesList();
            // Reactions start out reversible, and parseReactionScheme overwrites this from the
            // divider token it reads.
            this.IsReversible = true;
        }

        /// <summary>
        /// Return the list of species that are 'substrates' in the ODE for this reaction.
        /// </summary>
        public List<TSpecies> Substrates
        {
            get
            {
                var species = new List<TSpecies>();

                // A new list is built on each call, so callers can change it without touching
                // reactionSpecies. A species with stoich exactly zero appears in neither
                // Substrates nor Products.
                foreach (TSpecies sp in reactionSpecies)
                {
                    if ( sp.stoich < 0 )
                    {
                        species.Add( sp );
                    }
                }

                return species;
            }
        }

        /// <summary>
        /// Return the list of species that are 'products' in the ODE for this reaction.
        /// </summary>
        public List<TSpecies> Products
        {
            get
            {
                var species = new List<TSpecies>();

                foreach (TSpecies sp in reactionSpecies)
                {
                    if ( sp.stoich > 0 )
                    {
                        species.Add( sp );
                    }
                }

                return species;
            }
        }

        /// <summary>
        /// Return the list of all species taking part in this reaction.
        /// </summary>
        public List<TSpecies> Species
        {
            get
            {
                var species = new List<TSpecies>();

                // The list is new, but the TSpecies objects are the same ones the reaction holds,
                // so edits to them change the reaction.
                foreach (TSpecies sp in reactionSpecies)
                {
                    species.Add( sp );
                }

                return species;
            }
        }

        /// <summary>
        /// Runs the full reaction parser over an in-memory scheme with its own TModel, so symbols
        /// it creates stay out of any other model. Returns null unless exactly one reaction was
        /// produced. Parse errors propagate to ParseReaction.
        /// </summary>
        static TReaction GetReactionForScheme(string newScheme)
        {
            var Scanner = new SysBio.uScanner.TScanner();

            Scanner.stream = new MemoryStream(Encoding.Default.GetBytes(newScheme));
            // The scanner has to be started and moved to its first token before TParser.Peek can
            // inspect it.
            Scanner.startScanner();
            Scanner.nextToken();

            var LocalModel = new TModel(Scanner);
            // The peeked token is the look-ahead that getReactionList passes to
            // TParser.GetIdentifier, along with a generated default name.
            var Token = TParser.Peek(Scanner);
            LocalModel.reactionObj.getReactionList(Token);
            if (LocalModel.reactionObj.reactionList.Count != 1)
            {
                return null;
            }
            else
            {
                return LocalModel.reactionObj.reactionList[0];
            }
        }

        /// <summary>
        /// Accepts a scheme with or without a rate law and pads it so the parser always sees
        /// "scheme; rate;". With no ';' it appends ";0;", and with exactly one ';' it appends "0;", or ";"
        /// when a rate follows it.
        /// For example, "A -&gt; B" becomes "A -&gt; B;0;" and "A -&gt; B;" becomes "A -&gt; B;0;".
        /// Any other failure returns null rather than throwing.
        /// </summary>
        public static TReaction ParseReaction( string reactionScheme )
        {
            var safeReactionScheme = reactionScheme;

            // Null is treated like an empty scheme so IndexOf cannot throw. An empty scheme is
            // padded to ";0;", and if parsing then fails the fallback is skipped because no ';'
            // was found, so null is returned.
            if (string.IsNullOrEmpty(safeReactionScheme))
            {
                safeReactionScheme = "";
            }
            // p1 and p2 come from the text before padding, so the catch block still sees the
            // caller's own semicolon layout.
            var p1 = safeReactionScheme.IndexOf(";");
            var p2 = safeReactionScheme.LastIndexOf(";");
            try
            {
                // Only schemes with zero or one ';' are padded; with two or more the text goes to
                // the parser unchanged.
                if (p1 == -1 || p1 == p2)
                {
                    if (p1 != -1)
                    {
                        // A single ';' means the rate law is missing, so a zero rate is supplied;
                        // a rate with no closing ';', as in "A -> B; k", only gets its ';'.
                        safeReactionScheme += safeReactionScheme.Substring(p1 + 1).Trim().Length == 0 ? "0;" : ";";
                    }
                    else
                    {
                        safeReactionScheme += ";0;";
                    }
                }
                return GetReactionForScheme(safeReactionScheme);
            }
            catch (Exception)
            {
                try
                {
                  // Fallback for input that had at least two ';': the text before the first ';' is
                  // reparsed alone and receives a zero rate. For example, "A -> B; bad(;" fails,
                  // then retries as "A -> B", which becomes "A -> B;0;".
                  if (p1 != -1 && p1 != p2) {
                    return ParseReaction( safeReactionScheme.Substring(0, p1 )  );
                  }
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds scheme text from the stored species, putting each coefficient before the name
        /// and '$' before boundary species. For example, with name J1, species A(-1), B(-2,
        /// boundary) and C(+1), reversible, and rate k*A, the result is "J1: A + 2 $B =&gt; C;
        /// k*A;". reactionName and rateLaw must be set.
        /// </summary>
        public override string ToString()
        {
            var re = this;
            var sb = new StringBuilder();
            if (!re.reactionName.StartsWith( "_" ))  // Don't show auto-generated names.
            {
                sb.Append( re.reactionName + ": " );
            }
            // The first loop prints the first substrate without a leading " + " and records where
            // to resume. If there is no substrate, i stays 0 and the second loop finds none
            // either.
            var i = 0;
            for (var j = 0; j < re.reactionSpecies.Count; j++)
            {
                if (re.reactionSpecies[ j ].stoich < 0)
                {
                    // A coefficient of 1 is implied and not printed; the magnitude is used because
                    // the side already carries the sign.
                    if (Math.Abs( re.reactionSpecies[ j ].stoich ) != 1)
                    {
                        sb.Append( Math.Abs( re.reactionSpecies[ j ].stoich ).ToString() + " " );
                    }
                    if (re.reactionSpecies[ j ].boundaryCondition)
                    {
                        sb.Append( "$" );
                    }
                    sb.Append( re.reactionSpecies[ j ].name );
                    i = j + 1;
                    break;
                }
            }
            for (var j = i; j < re.reactionSpecies.Count; j++)
            {
                if (re.reactionSpecies[ j ].stoich < 0)
                {
                    sb.Append( " + " );
                    if (Math.Abs( re.reactionSpecies[ j ].stoich ) != 1)
                    {
                        sb.Append( Math.Abs( re.reactionSpecies[ j ].stoich ).ToString() + " " );
                    }
                    if (re.reactionSpecies[ j ].boundaryCondition)
                    {
                        sb.Append( "$" );
                    }
                    sb.Append( re.reactionSpecies[ j ].name );
                }
            }
            sb.Append( " " + (re.IsReversible ? '=' : '-').ToString() + "> " );
            var k = 0;
            // The product side repeats the same two-pass pattern, selecting positive stoich.
            for (var j = 0; j < re.reactionSpecies.Count; j++)
            {
                if (re.reactionSpecies[ j ].stoich > 0)
                {
                    if (Math.Abs( re.reactionSpecies[ j ].stoich ) != 1)
                    {
                        sb.Append( Math.Abs( re.reactionSpecies[ j ].stoich ).ToString() + " " );
                    }
                    if (re.reactionSpecies[ j ].boundaryCondition)
                    {
                        sb.Append( "$" );
                    }
                    sb.Append( re.reactionSpecies[ j ].name );
                    k = j + 1;
                    break;
                }
            }
            for (var j = k; j < re.reactionSpecies.Count; j++)
            {
                if (re.reactionSpecies[ j ].stoich > 0)
                {
                    sb.Append( " + " );
                    if (Math.Abs( re.reactionSpecies[ j ].stoich ) != 1)
                    {
                        sb.Append( Math.Abs( re.reactionSpecies[ j ].stoich ).ToString() + " " );
                    }
                    if (re.reactionSpecies[ j ].boundaryCondition)
                    {
                        sb.Append( "$" );
                    }
                    sb.Append( re.reactionSpecies[ j ].name );
                }
            }
            sb.Append( "; " );
            sb.Append( re.rateLaw.expression + ";" );

            return sb.ToString();
        }

    }

    public class TReactionList : ArrayList
    {
        new public TReaction this[int index]
        {
            get
            {
                return (TReaction)base[index];
            }
        }

        new public int Add(TReaction item)
        {
            return base.Add(item);
        }

        /// <summary>
        /// Returns names in list order, including any generated names.
        /// </summary>
        public string[] getArrayOfNames()
        {
            string[] res;
            res = new string[ Count ];
            for (var j = 0; j < this.Count; j++)
            {
                res[ j ] = this[ j ].reactionName;
            }
            return res;
        }
    }

    /// <summary>
    /// Reaction parser for one model. It reads from the scanner sc, and currentReaction is the
    /// reaction being built by getReactionList and its helpers.
    /// </summary>
    public class reactionClass
    {
        SysBio.uScanner.TScanner sc;
        TModel model;
        TReaction currentReaction;

        public TReactionList reactionList;
        /// <summary>
        /// Indexed [variable row, reaction column], matching the order of model.variableRoot and
        /// reactionList. It is not allocated here and must be sized before buildStoichiometryMatrix
        /// runs.
        /// </summary>
        public double[,] stoichiometryMatrix;

        public reactionClass(SysBio.uScanner.TScanner sc, TModel model)
        {
            this.sc = sc;
            this.model = model;
            reactionList = new TReactionList();
        }

        /// <summary>
        /// Needs buildStoichiometryMatrix first. For each variable row it writes a signed sum of
        /// the reaction names with nonzero entries: a row with -1 for J0 and 2 for J1 gives
        /// "-J0+2*J1", and an all-zero row gives an empty string. The text is parsed with this
        /// model, and a symbol named "d" plus the variable name is added to ratesOfChangeRoot.
        /// </summary>
        public void writeRuntimeCode()
        {
            string rateOfChangeExpr;

            // Write rate of changes
            string str;
            expressionType newExp;
            double dum;

            for (var row = 0; row < model.variableRoot.Count; row++)
            {
                rateOfChangeExpr = "";
                for (var col = 0; col < reactionList.Count; col++)
                {
                    if (stoichiometryMatrix[ row, col ] != 0.0)
                    {
                        if (stoichiometryMatrix[ row, col ] < 0.0)
                            rateOfChangeExpr = rateOfChangeExpr + "-";
                        else
                            rateOfChangeExpr = rateOfChangeExpr + "+";
                        if (Math.Abs( stoichiometryMatrix[ row, col ] ) != 1)
                            rateOfChangeExpr = rateOfChangeExpr + Math.Abs( stoichiometryMatrix[ row, col ] ).ToString() + "*";
                        rateOfChangeExpr = rateOfChangeExpr + reactionList[ col ].reactionName;
                    }
                }
                dum = 0;

                // A separate scanner is built for the generated text, leaving sc and its position
                // untouched.
                var rateScanner = new SysBio.uScanner.TScanner();
                rateScanner.stream = new MemoryStream(Encoding.Default.GetBytes(rateOfChangeExpr));
                rateScanner.startScanner();
                rateScanner.nextToken();
                newExp = new expressionType(rateScanner, model);
                newExp.getExpression(out str, out dum);

                model.ratesOfChangeRoot.Add(new symTabNode(
                    "d" + model.variableRoot[ row ].name,
                    TStatusType.ASSIGNED_AT_RUNTIME,
                    TSymbolType.rateOfChangeVariable));
            }
        }

        /// <summary>
        /// Reads an optional coefficient, an optional '$' and the species name, and leaves the
        /// scanner on the name; callers must advance past it.
        /// </summary>
        TSpecies parseSpecies(reactionSideType reactionSide)
        {
            bool boundaryConditionFound;
            TSpecies tmpSpecies;

            boundaryConditionFound = false;

            tmpSpecies = new TSpecies();
            if ((sc.token == code.numberToken) || (sc.token == code.scalarToken))
            {
                double temp = sc.tokenScalar;
                // Left-side coefficients are negated, so "2 A" becomes -2 as a substrate and +2 as
                // a product. Without a number the default is -1 on the left or +1 on the right.
                if (reactionSide == reactionSideType.leftSide)
                    temp = -temp;
                tmpSpecies.stoich = temp;
                sc.nextToken();
            }
            else
            {
                if (reactionSide == reactionSideType.leftSide)
                    tmpSpecies.stoich = -1;
                else
                    tmpSpecies.stoich = 1;

            }

            if (sc.token == code.dollarToken)
            {
                boundaryConditionFound = true;
                sc.nextToken();
            }

            if (sc.token != code.identifierToken)
            {
                throw (new SBLException("Species identifier expected [" + sc.tokenString + "] at line number: [" + sc.lineNumber + "]", sc.lineNumber));
            }

            // Resolution order: an existing variable wins even if '$' was written. Otherwise '$'
            // makes the name a boundary species and registers it as an external if it is new.
            // Otherwise an unknown name becomes a new system variable. A name that is already
            // external stays a boundary species even without '$'.
            if (model.variableRoot.getNode( sc.tokenString ) != null)
            {
                tmpSpecies.boundaryCondition = false;
                tmpSpecies.name = sc.tokenString;
            }
            else if (boundaryConditionFound)
            {
                tmpSpecies.boundaryCondition = true;
                tmpSpecies.name = sc.tokenString;

                if (!model.externalRoot.find( sc.tokenString ))
                {
                    model.externalRoot.Add(new symTabNode(
                       sc.tokenString,
                       TStatusType.UNDEFINED_VALUE,
                       TSymbolType.externalSpeciesParameter));
                }
            }
            else if (model.externalRoot.getNode( sc.tokenString ) == null)
            {
                model.variableRoot.Add(new symTabNode(
                    sc.tokenString,
                    TStatusType.UNDEFINED_VALUE,
                    TSymbolType.systemVariable));

                tmpSpecies.boundaryCondition = false;
                tmpSpecies.name = sc.tokenString;
            }
            else
            {
                tmpSpecies.boundaryCondition = true;
                tmpSpecies.name = sc.tokenString;
            }

            return tmpSpecies;
        }

        void processOneSide(reactionSideType reactionSide)
        {
            if ((sc.token != code.identifierToken) &&
                (sc.token != code.numberToken) &&
                (sc.token != code.dollarToken) &&
                (sc.token != code.scalarToken))
            {
                throw (new SBLException("Identifier, number or dollar expected in reaction scheme [" + sc.tokenString + "] at line number: [" + sc.lineNumber + "]", sc.lineNumber));
            }

            // parseSpecies leaves the identifier as the current token, so nextToken moves on to
            // the following '+' or divider.
            currentReaction.reactionSpecies.Add(parseSpecies(reactionSide));
            sc.nextToken();

            // Each '+' introduces another species on the same side. The loop stops at the first
            // token that is not '+', and the caller checks that token.
            while (sc.token == code.plusToken)
            {
                sc.nextToken();
                currentReaction.reactionSpecies.Add(parseSpecies( reactionSide ));
                sc.nextToken();
            }
        }

        void parseReactionScheme()
        {
            processOneSide(reactionSideType.leftSide);

            if ((sc.token != code.reversibleReactionToken) && (sc.token != code.irreversibleReactionToken))
            {
                throw (new SBLException("Reaction divider expected [" + sc.tokenString + "] at line number: [" + sc.lineNumber + "]", sc.lineNumber));
            }
            currentReaction.IsReversible = sc.token == code.reversibleReactionToken;
            sc.nextToken();
            processOneSide(reactionSideType.rightSide);
        }

        /// <summary>
        /// Adds each non-boundary species' stoich into its variable's row, in the column of its
        /// reaction. Entries accumulate, so a species on both sides nets out: in "A -&gt; 2 A", A
        /// gets -1 + 2 = 1. Because it adds rather than assigns, the matrix must start at zero and
        /// this should run once per allocation.
        /// </summary>
        public void buildStoichiometryMatrix()
        {
            int tmpInt = 0;
            for (var j = 0; j < reactionList.Count; j++)
            {
                for (var i = 0; i < reactionList[ j ].reactionSpecies.Count; i++)
                {
                    if (!reactionList[ j ].reactionSpecies[ i ].boundaryCondition)
                    {
                        // find writes the row index of the named variable into tmpInt.
                        model.variableRoot.find( reactionList[ j ].reactionSpecies[ i ].name, ref tmpInt );
                        stoichiometryMatrix[ tmpInt, j ] = stoichiometryMatrix[ tmpInt, j ] + reactionList[ j ].reactionSpecies[ i ].stoich;
                    }
                }
            }
        }

        /// <summary>
        /// Rejects a name already used by any reaction in the model's list. It then copies
        /// annotation, notes, SBO term and meta id from SBMLSupport.NOM. If a lookup throws, that
        /// field and the ones after it keep their defaults.
        /// </summary>
        void InitializeReactionName(string reactionName)
        {
            for (var k = 0; k <= model.reactionObj.reactionList.Count - 1; k++)
            {
                if (reactionName == model.reactionObj.reactionList[ k ].reactionName)
                {
                    throw (new SBLException(string.Format("Flux name already in use [{0}] at line number: [{1}]", reactionName, sc.lineNumber), sc.lineNumber));
                }
            }
            currentReaction.reactionName = reactionName;
            try
            {
                currentReaction.annotation = SBMLSupport.NOM.getAnnotation( reactionName );
                currentReaction.notes = SBMLSupport.NOM.getNotes( reactionName );
                currentReaction.SBOTerm = SBMLSupport.NOM.getSBOTerm( reactionName );
                currentReaction.metaId = SBMLSupport.NOM.getMetaId(reactionName);
            }
            catch (Exception) {}
        }

        string GetIdentifier(code lookAheadToken, string defaultIdentifier, string identifierType)
        {
            return TParser.GetIdentifier( lookAheadToken, defaultIdentifier, identifierType, sc );
        }

        /// <summary>
        /// Parses one complete reaction from the current token: scheme, ';', rate expression, ';'.
        /// The reaction and its rate symbol are registered only after parsing and MathML conversion
        /// succeed. Species met in the scheme, however, are already in the symbol tables by then.
        /// </summary>
        public void getReactionList(string reactionName)
        {
            currentReaction = new TReaction();

            InitializeReactionName( reactionName );

            parseReactionScheme();
            support.expect( sc, code.semiColonToken );
            double dummy = 0;
            string rateExpr = "";
            expressionType newExp = new expressionType( sc, model );
            newExp.getExpression( out rateExpr, out dummy );

            // parse the rate expression into MathML
            support.expect( sc, code.semiColonToken );
            try
            {
                currentReaction.MathML = SBMLSupport.NOM.convertStringToMathML( rateExpr );
                // Removes the XML declaration from the converted text, leaving only the MathML
                // markup.
                currentReaction.MathML = currentReaction.MathML.Replace( "<?xml version=\"1.0\" encoding=\"UTF-8\"?>", "" );
            }
            catch
            {
                // Any conversion failure is reported as an SBLException carrying the rate text and
                // the current line.
                throw (new SBLException(string.Format(" Invalid RateExpression [ '{0}' ]  at line: [{1}]", rateExpr, sc.lineNumber), sc.lineNumber));
            }

            currentReaction.rateLaw = new TRateLawType();
            currentReaction.rateLaw.expression = rateExpr;
            model.reactionObj.reactionList.Add( this.currentReaction );

            model.ratesRoot.Add(new symTabNode(
                currentReaction.reactionName,
                TStatusType.ASSIGNED_AT_RUNTIME,
                TSymbolType.rateVariable));
        }

        public void getReactionList(code lookAheadToken)
        {
            // NextReactionId is the default name offered to TParser.GetIdentifier with the
            // look-ahead token, and "Flux" is passed as the identifier type.
            var useName = model.NextReactionId;
            var reactionName = GetIdentifier(lookAheadToken, useName, "Flux");
            getReactionList(reactionName);
        }
    }
}
