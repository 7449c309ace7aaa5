/*
 * Tests the SBL script translator. Single reaction lines are parsed into reaction objects with
 * substrates, stoichiometry, rate law and MathML. A whole script is converted to an SBML string
 * that libsbml reads without errors. Syntax errors are reported with their line, and the
 * expression parser handles precedence, sign folding, relational operators, flux references and
 * the stoichiometry matrix. Two helpers build a scanner over a string and run the expression
 * parser on it, against either a given model or a fresh one sharing that scanner.
 */
using System.IO;
using System.Text;
using libSbl2SBML;
using libsbmlcs;
using SysBio.uScanner;
using Xunit;

public class LibSbl2SBMLTests
{
    /// <summary>
    /// Reads the text in the platform default encoding. It starts the scanner and loads the first
    /// token, so a parser built on it begins at that token.
    /// </summary>
    static TScanner Scanner(string text)
    {
        var sc = new TScanner();
        sc.stream = new MemoryStream(Encoding.Default.GetBytes(text));
        sc.startScanner();
        sc.nextToken();
        return sc;
    }

    static expressionNodeType Expression(string text, TModel model, out string algebraic, out double value)
    {
        var sc = Scanner(text);
        // With no model given, a new TModel is built on the same scanner the expression reads
        // from.
        return new expressionType(sc, model ?? new TModel(sc)).getExpression(out algebraic, out value);
    }

    [Fact]
    public void ParseReactionReadsAndPrintsSingleReactions()
    {
        // The $ prefix marks X0 as a boundary species. The printed form reproduces the input line
        // exactly, and the MathML comes without an XML declaration.
        var r = TReaction.ParseReaction("J1: $X0 -> S1; k1*X0;");
        Assert.Equal("J1", r.reactionName);
        Assert.False(r.IsReversible);
        Assert.Equal(new[] { "X0" }, r.Substrates.ConvertAll(s => s.name));
        Assert.True(r.Substrates[0].boundaryCondition);
        Assert.Equal(1, r.Products[0].stoich);
        Assert.Equal("k1*X0", r.rateLaw.expression);
        Assert.Contains("<times/>", r.MathML);
        Assert.DoesNotContain("<?xml", r.MathML);
        Assert.Equal("J1: $X0 -> S1; k1*X0;", r.ToString());
        Assert.Equal("k2*A", TReaction.ParseReaction("A -> B; k2*A").rateLaw.expression);
        Assert.Equal("<divide/>", expressionTree.translateOp((int)code.DIVIDE));

        // The => arrow makes the reaction reversible. A reaction with no name gets one starting
        // with an underscore, reactants keep negative stoichiometry in reactionSpecies, and a
        // missing rate prints as 0.
        var noRate = TReaction.ParseReaction("A + 2 B => C");
        Assert.True(noRate.IsReversible);
        Assert.StartsWith("_", noRate.reactionName);
        Assert.Equal(-2, noRate.reactionSpecies[1].stoich);
        Assert.Equal("A + 2 B => C; 0;", noRate.ToString());
    }

    [Fact]
    public void ScriptConvertsToSBMLDocument()
    {
        // The unnamed third reaction is stored as _J2, the name the kinetic-law lookup below uses.
        // k3 = 2*k1 is written evaluated as 0.2. Km becomes a parameter while the modifier E does
        // not, and log is written as ln.
        var sbml = TModel.ConvertToSBML(
            "// a small pathway\n" +
            "J1: $X0 -> S1; k1*X0;\n" +
            "J2: S1 => S2; Vm*S1/(Km + S1)*E;\n" +
            "S2 -> $X1; k3*exp(-S2)*sin(k1) + log(S2);\n" +
            "k1 = 0.1; k3 = 2*k1; Vm = 5;\n" +
            "X0 = 10; S1 = 1; compartment = 2;\n" +
            "J4: E => E; 0;");
        var doc = libsbml.readSBMLFromString(sbml);
        // checkConsistency fills the document's error log, which getNumErrors then counts at error
        // severity.
        doc.checkConsistency();
        Assert.Equal(0L, doc.getNumErrors(libsbml.LIBSBML_SEV_ERROR));
        var m = doc.getModel();
        Assert.Equal(2, m.getCompartment("compartment").getSize());
        Assert.True(m.getSpecies("X0").getBoundaryCondition());
        Assert.True(m.getSpecies("X1").getBoundaryCondition());
        Assert.False(m.getSpecies("S1").getBoundaryCondition());
        Assert.Equal(10, m.getSpecies("X0").getInitialConcentration());
        Assert.Equal(0.2, m.getParameter("k3").getValue(), 10);
        Assert.NotNull(m.getParameter("Km"));
        Assert.Null(m.getParameter("E"));
        Assert.Equal(4L, m.getNumReactions());
        Assert.False(m.getReaction("J1").getReversible());
        Assert.True(m.getReaction("J2").getReversible());
        Assert.Equal("E", m.getReaction("J2").getModifier(0).getSpecies());
        Assert.Equal("S1", m.getReaction("J2").getReactant(0).getSpecies());
        Assert.Equal("S2", m.getReaction("J2").getProduct(0).getSpecies());
        var law = libsbml.formulaToL3String(m.getReaction("_J2").getKineticLaw().getMath());
        Assert.Equal("k3 * exp(-S2) * sin(k1) + ln(S2)", law);
    }

    [Theory]
    [InlineData("J1: A -> B; k;\nJ2: A B; k;", 2, "divider")]
    [InlineData("// first\nJ1: A -> B; k;\nJ1: C -> D; k;", 3, "[J1]")]
    [InlineData("J1: A -> B; m.k*A;", 1, "Variable m undeclared")]
    [InlineData("J1: A -> B; sin();", 1, "Too few arguments")]
    [InlineData("J1: A -> B;\n pow(A);", 2, "parsing expression")]
    [InlineData("J1: A -> B;\n\n sin(A, B);", 3, "parsing expression")]
    [InlineData("k = ();", 1, "parsing expression")]
    public void ScriptErrorsRaiseSBLExceptionWithLine(string script, int line, string message)
    {
        var e = Assert.Throws<SBLException>(() => TModel.ConvertToSBML(script));
        Assert.Equal(line, e.LineNumber);
        Assert.Contains(message, e.Message);
    }

    [Fact]
    public void ParseReactionReturnsNullOnSchemeErrors()
    {
        // Unlike the script converter, ParseReaction reports a scheme error, such as a missing
        // arrow or a missing product, by returning null instead of throwing.
        Assert.Null(TReaction.ParseReaction("J1: A B; k;"));
        Assert.Null(TReaction.ParseReaction("J1: A -> ; k;"));
    }

    /// <summary>
    /// The algebraic text keeps the input unless two signs meet; these are folded, so 5 - -2 prints
    /// as 5+2 and 5 + -2 as 5-2. The values show left grouping for ^, / and -: 2^3^2 = (2^3)^2 =
    /// 64. Unary minus applies after the power: -2^2 = -4.
    /// </summary>
    [Theory]
    [InlineData("2^3^2", "2^3^2", 64)]
    [InlineData("8/4/2", "8/4/2", 1)]
    [InlineData("-2^2", "-2^2", -4)]
    [InlineData("10-4-3", "10-4-3", 3)]
    [InlineData("5 - -2", "5+2", 7)]
    [InlineData("5 + -2", "5-2", 3)]
    [InlineData("2*sqrt(16)+pow(2,3)", "2*sqrt(16)+pow(2,3)", 16)]
    public void ExpressionRulesOfPrecedenceAndSigns(string text, string algebraic, double value)
    {
        Expression(text, null, out var result, out var v);
        Assert.Equal(algebraic, result);
        Assert.Equal(value, v);
    }

    [Fact]
    public void RelationalOperatorsTakeOneComparison()
    {
        // Only one comparison is parsed. After a>=b the parser stops with the scanner on the <
        // token, and c is left unread.
        var sc = Scanner("a >= b < c");
        var tree = new expressionType(sc, new TModel(sc)).getExpression(out var text, out var v);
        Assert.Equal("a>=b", text);
        Assert.Equal(code.GREATERTHANEQUAL, tree.op);
        Assert.Equal(code.LESSTHAN, sc.token);
        Assert.Contains("<geq/>", TReaction.ParseReaction("A -> B; k*(A>=B);").MathML);
    }

    [Fact]
    public void FluxReferencesAndStoichiometryMatrix()
    {
        var sc = Scanner("J1: A + A -> B; k; J2: B -> $C; k;");
        var model = new TModel(sc);
        // The two getReactionList calls read J1 and J2 into the model, so both exist when the flux
        // references below are parsed.
        model.reactionObj.getReactionList(TParser.Peek(sc));
        model.reactionObj.getReactionList(TParser.Peek(sc));

        // A bracketed reaction name parses to a node holding that name, and its text is the
        // reaction's 0-based index: [1] for J2. An unknown name throws, and so does index 2 with
        // only two reactions.
        Assert.Equal("J2", Expression("[J2]", model, out var text, out var v).str);
        Assert.Equal("[1]", text);
        Assert.Throws<SBLException>(() => Expression("[J9]", model, out text, out v));
        Assert.Throws<SBLException>(() => Expression("[2]", model, out text, out v));

        var reactions = model.reactionObj;
        // The matrix is allocated here, variables by reactions, before buildStoichiometryMatrix
        // fills it. A + A counts twice, giving −2, and the boundary species C gets no row, so the
        // matrix is 2 by 2.
        reactions.stoichiometryMatrix = new double[model.variableRoot.Count, reactions.reactionList.Count];
        reactions.buildStoichiometryMatrix();
        Assert.Equal(new double[,] { { -2, 0 }, { 1, -1 } }, reactions.stoichiometryMatrix);
    }
}
