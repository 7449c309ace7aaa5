/*
 * Recursive-descent parser that reads tokens from a TScanner and builds an expressionNodeType
 * tree, while also rebuilding the text in algebraicExpression. getExpression starts it. From there
 * expression handles an optional relational operator over simpleExpression, simpleExpression
 * handles signs and + and -, term handles * and /, superTerm handles ^, and factor handles
 * operands and recurses back into expression. The scanner's current token is the shared state:
 * each level starts on its first token and leaves the scanner on the first token after its part.
 * Failures travel up as a SyntaxError in ifail with a null tree, though some errors throw
 * SBLException directly.
 */
using System;
using SysBio.uScanner;

namespace libSbl2SBML
{
	public class expressionType
	{
		//Algebraic string version of expression returned to caller
		public string		algebraicExpression;

		/// <summary>
		/// Every parse method reads sc.token and advances with nextToken, so each must consume
		/// exactly its own tokens or the next level starts in the wrong place.
		/// </summary>
		private TScanner	sc;
		/// <summary>
		/// Used for lookups, and also changed during parsing: unknown names are added to
		/// parameterRoot and called built-in functions are recorded in UsedFunctions.
		/// </summary>
		private TModel		model;

		public expressionType(TScanner sc, TModel model)
		{
			this.sc = sc;
			this.model = model;
		}

		/// <summary>
		/// Writes the text for one punctuation or operator code. Any other code throws, including
		/// UNARY_MINUS, so callers pass only the codes listed. EQUAL is written as a single '='.
		/// </summary>
		private void addToken(code	aCode)
		{
			switch (aCode)
			{
				case code.PLUS: algebraicExpression += "+"; break;
				case code.MINUS: algebraicExpression += "-"; break;
				case code.LEFT_BRACKET: algebraicExpression += "("; break;
				case code.RIGHT_BRACKET: algebraicExpression += ")"; break;
				case code.LEFT_SQBRACKET: algebraicExpression += "["; break;
				case code.RIGHT_SQBRACKET: algebraicExpression += "]"; break;
				case code.COMMA:   algebraicExpression += ","; break;
				case code.TIMES:   algebraicExpression += "*"; break;
				case code.DIVIDE:  algebraicExpression += "/"; break;
				case code.POWER:   algebraicExpression += "^"; break;
				case code.LESSTHAN: algebraicExpression += "<"; break;
				case code.LESSTHANEQUAL: algebraicExpression += "<="; break;
				case code.GREATERTHAN: algebraicExpression += ">"; break;
				case code.GREATERTHANEQUAL: algebraicExpression += ">="; break;
				case code.NOTEQUAL:  algebraicExpression += "!="; break;
				case code.EQUAL:   algebraicExpression += "="; break;

				default: throw (new SBLException("Internal Error: Unknown token to 'add' to expression (in addToken) at line numner [" + sc.lineNumber.ToString() + "]", sc.lineNumber));
			}
		}

		/// <summary>
		/// Parses one operand and leaves the scanner on the token after it. The operand can be a
		/// number, a bracketed flux reference, a built-in function call, a plain or dotted name, a
		/// named constant or a bracketed expression. ifail is set to OK at entry, so branches that
		/// return without touching it report success.
		/// </summary>
		private expressionNodeType factor (out errorCode ifail)
		{
			int		fluxNumber;
			int		ifcn;
			expressionNodeType	eFactor = null;
			expressionNodeType[]	factors;

			ifail = errorCode.OK;
			switch (sc.token)
			{
				//Number?
				case code.INTEGER:
				case code.DOUBLE:
					if (sc.token == code.INTEGER || sc.token == code.DOUBLE)
						eFactor = expressionTree.createNumberNode(sc.tokenScalar);
					// The text is rebuilt from the parsed value rather than the source spelling,
					// so for example a trailing zero as in 1.50 does not survive.
					algebraicExpression += sc.tokenScalar.ToString();
					sc.nextToken();
					ifail = errorCode.OK;
					return eFactor;

				//Flux number?
				case code.LEFT_SQBRACKET:
					addToken(code.LEFT_SQBRACKET);
					sc.nextToken();
					// A flux reference is given either as an index or as a reaction name, which is
					// resolved to its index.
					if (sc.token == code.INTEGER)
					{
						fluxNumber = sc.tokenInteger;
					}
					else if (sc.token == code.NAME)
					{
						if (symTab.searchForFluxName(model, sc.tokenString, out fluxNumber) == errorCode.SyntaxError)
						{
							errorCodes.displayErrorMsg(errorCode.SyntaxError, "Unknown reaction name in expression", sc.lineNumber);
							ifail = errorCode.SyntaxError;
							return null;
						}
					}
					else
					{
						errorCodes.displayErrorMsg(errorCode.SyntaxError, "Expecting flux number or name in expression", sc.lineNumber);
						ifail = errorCode.SyntaxError;
						return null;
					}
					sc.nextToken();
					if (sc.token != code.RIGHT_SQBRACKET)
					{
						ifail = errorCode.SyntaxError;
						return null;
					}
					// The index must lie in 0..Count-1; with three reactions, [3] fails here.
					if (fluxNumber < 0 || fluxNumber >= model.reactionObj.reactionList.Count)
					{
						ifail = errorCode.SyntaxError;
						return null;
					}
					// The reaction's rate is known only at run time, so like a rate name it has no symbol.
					eFactor = expressionTree.createIdentiferNode(model.reactionObj.reactionList[fluxNumber].reactionName);
					// The index is written even when a name was given, so a name resolving to
					// reaction 0 appears in the text as [0].
					algebraicExpression += fluxNumber.ToString();
					addToken(code.RIGHT_SQBRACKET);
					sc.nextToken();
					ifail = errorCode.OK;
					return eFactor;

				//Built in function?
				case code.NAME:
					// identifyFunction gives -1 for names that are not built-in functions, which
					// sends them to the name branch below.
					if ((ifcn = globals.builtInFunctions.identifyFunction(sc.tokenString)) != -1)
					{
						TBuiltInFunction	func = globals.builtInFunctions [ifcn];
						algebraicExpression += globals.builtInFunctions [ifcn].name;
						sc.nextToken();
						if (sc.token == code.LEFT_BRACKET)
						{
							addToken(code.LEFT_BRACKET);
							sc.nextToken();
							// Empty brackets are accepted only for functions declared with zero
							// arguments; for any other function this throws instead of reporting
							// through ifail.
							if (sc.token == code.RIGHT_BRACKET) //No arguments
							{
								if (globals.builtInFunctions [ifcn].numberOfArguments != 0)
								{
									throw new SBLException("Too few arguments in function [" + globals.builtInFunctions[ifcn].name + "], expecting " + globals.builtInFunctions[ifcn].numberOfArguments.ToString() + "arguments", sc.lineNumber);
								}
							}
							int argN = 0;
							int n = globals.builtInFunctions [ifcn].numberOfArguments;
							// factors has one slot per declared argument; n counts the free slots
							// and argN is the next slot to fill.
							factors = new expressionNodeType [n];
							if (sc.token != code.RIGHT_BRACKET)	//Has some arguments
							{
								if (n == 0)
								{
									errorCodes.displayErrorMsg(errorCode.SyntaxError, "Too many arguments in the function [" + globals.builtInFunctions [ifcn].name + "]", sc.lineNumber);
									ifail = errorCode.SyntaxError;
									return null;
								}

								//Get an argument
								eFactor = expression(out ifail);
								if (eFactor == null)
								{
									return null;
								}

								factors [argN] = eFactor;
								n--;
								argN++;
								while (sc.token == code.COMMA)
								{
									addToken(code.COMMA);
									sc.nextToken();
									// Example for a function declared with two arguments: after
									// the first argument n is 1, after the second it is 0, and a
									// third comma arrives with n at 0 and fails.
									if (n == 0)
									{
										errorCodes.displayErrorMsg(errorCode.SyntaxError, "Too many arguments in the function [" + ((TBuiltInFunction)globals.builtInFunctions.functionList[ifcn]).name + "]", sc.lineNumber);
										ifail = errorCode.SyntaxError;
										return null;
									}

									//Get an argument
									eFactor = expression(out ifail);
									if (eFactor == null)
									{
										return null;
									}

									factors [argN] = eFactor;
									n--;
									argN++;
								}
							}
							// Missing arguments are an error only for functions declared with at
							// most ten; with more, fewer are accepted and the trailing slots of
							// factors stay null.
							if (n > 0)
								if (globals.builtInFunctions [ifcn].numberOfArguments <= 10)
								{
									errorCodes.displayErrorMsg(errorCode.SyntaxError, "Too few arguments in the function [" + ((TBuiltInFunction)globals.builtInFunctions.functionList[ifcn]).name + "]", sc.lineNumber);
									ifail = errorCode.SyntaxError;
									return null;
								}

							if (sc.token == code.RIGHT_BRACKET)
							{
								addToken(code.RIGHT_BRACKET);
								sc.nextToken();
								ifail = errorCode.OK;
								//Remember which functions the model makes use of
								if (!model.UsedFunctions.Contains(func.name))
								{
									model.UsedFunctions.Add(func.name);
								}

								//Return function Node for  expression tree
								return expressionTree.createFunctionNode(func, factors);
							}
							else
							{
								errorCodes.displayErrorMsg(errorCode.SyntaxError, "Closing right bracket expected in functon [" + ((TBuiltInFunction)globals.builtInFunctions.functionList[ifcn]).name + "]", sc.lineNumber);
								ifail = errorCode.SyntaxError;
								return null;
							}
						}
						else
						{
							errorCodes.displayErrorMsg(errorCode.SyntaxError, "Opening left bracket expected in functon [" + ((TBuiltInFunction)globals.builtInFunctions.functionList[ifcn]).name + "]", sc.lineNumber);
							ifail = errorCode.SyntaxError;
							return null;
						}
					}
					else
					//Not a built in function
					{
						symTabNode tempSymbol = null;
						int index = -1;
						string name = sc.tokenString;
						sc.nextToken();
						// A dot makes the first name a model name looked up in mainSymTab. The
						// field after the dot is searched in that model's tables rather than the
						// current one, and the node keeps the whole "name.field" string.
						if (sc.token == code.FULLSTOP)
						{
							sc.nextToken();	//Now get the field
							//Get the model we are talking about from mainSymTab
							if (mainSymTab.symbolList.find(name, ref index))
							{
								if (symTab.searchAllTables(mainSymTab.symbolList[index].model, sc.tokenString, ref tempSymbol) == TSymbolType.notApplicable)
								{
									throw new SBLException(string.Format("Unrecognized symbol in expression: {0}", sc.tokenString), sc.lineNumber);
								}
								algebraicExpression += name + "." + sc.tokenString;
								eFactor = expressionTree.createIdentiferNode(name + "." + sc.tokenString);
								eFactor.symbol = tempSymbol;
								sc.nextToken();
							}
							else
							{
								throw new SBLException("Variable " + name + " undeclared", sc.lineNumber);
							}
						}
						else
						{
							eFactor = expressionTree.createIdentiferNode(name);
							algebraicExpression += name;

							// Only system variables, external species, kinetic parameters and
							// volume parameters get their symbol attached, so only these evaluate
							// to a stored value.
							switch (symTab.searchAllTables(model, name, ref tempSymbol))
							{
								case TSymbolType.systemVariable:
									eFactor.symbol = tempSymbol;
									break;
								case TSymbolType.externalSpeciesParameter:
									eFactor.symbol = tempSymbol;
									break;
								case TSymbolType.kineticParameter:
									eFactor.symbol = tempSymbol;
									break;
								case TSymbolType.volumeParameter:
									eFactor.symbol = tempSymbol;
									break;
								// Time, rate and rate-of-change names get no symbol, so
								// expressionTree.evaluate gives 0 for them.
								case TSymbolType.timeParameter:
									break;
								case TSymbolType.rateVariable:
									break;
								case TSymbolType.rateOfChangeVariable:
									break;
								default:
									//Assumed to be a kinetic symbol
									index = model.parameterRoot.Add(new symTabNode(name, TStatusType.UNDEFINED_VALUE, TSymbolType.kineticParameter));
									eFactor.symbol = model.parameterRoot[index];
									break;
							}
						}

						ifail = errorCode.OK;
						return eFactor;
					}

				//Symbol time?
				case code.TIME:
					// This and the named constants below become identifier nodes without a symbol,
					// so evaluate gives 0 for each of them, including true, INF and exponentiale.
					eFactor = expressionTree.createIdentiferNode("time");
					algebraicExpression += "time";
					sc.nextToken();
					return eFactor;

				//Symbol True?
				case code.TRUE_SYMBOL:
					eFactor = expressionTree.createIdentiferNode("true");
					algebraicExpression += "true";
					sc.nextToken();
					return eFactor;

				//Symbol False?
				case code.FALSE_SYMBOL:
					eFactor = expressionTree.createIdentiferNode("false");
					algebraicExpression += "false";
					sc.nextToken();
					return eFactor;

				case code.INF:
					eFactor = expressionTree.createIdentiferNode("INF");
					algebraicExpression += "INF";
					sc.nextToken();
					return eFactor;

				case code.NAN:
					eFactor = expressionTree.createIdentiferNode("NaN");
					algebraicExpression += "NaN";
					sc.nextToken();
					return eFactor;

				case code.EULER_NUMBER_SYMBOL:
					eFactor = expressionTree.createIdentiferNode("exponentiale");
					algebraicExpression += "exponentiale";
					sc.nextToken();
					return eFactor;

				//Left bracket. Get expression
				case code.LEFT_BRACKET:
					addToken(code.LEFT_BRACKET);
					sc.nextToken();
					// The inner tree is returned unchanged; the brackets only decide how it was
					// grouped and appear in the text.
					eFactor = expression (out ifail);
					if (ifail == errorCode.SyntaxError)
						return null;
					if (sc.token == code.RIGHT_BRACKET)
					{
						addToken(code.RIGHT_BRACKET);
						sc.nextToken();
					}
					else
					{
						errorCodes.displayErrorMsg(errorCode.SyntaxError, "Closing right bracket expected in expression", sc.lineNumber);
						ifail = errorCode.SyntaxError;
						return null;
					}
					ifail = errorCode.OK;
					return eFactor;

				default:
					errorCodes.displayErrorMsg(errorCode.SyntaxError, "Name, number of function name expected in expression", sc.lineNumber);
					ifail = errorCode.SyntaxError;
					return null;
			}
		}

		/// <summary>
		/// Repeated ^ is grouped from the left: 2^3^2 builds POWER(POWER(2,3),2), which evaluates
		/// to 64, not 512.
		/// </summary>
		private expressionNodeType superTerm (out errorCode ifail)
		{
			code			op = 0;
			expressionNodeType	term1 = null;
			expressionNodeType	term2 = null;
			expressionNodeType	res = null;

			term1 = factor(out ifail);
			if (ifail == errorCode.SyntaxError)
				return null;
			while (sc.token == code.POWER)
			{
				addToken(sc.token);
				op = sc.token;
				sc.nextToken();
				term2 = factor(out ifail);
				if (ifail == errorCode.SyntaxError)
					return null;
				res = expressionTree.createOpNode(op);
				res.left = term1;
				res.right = term2;
				term1 = res;
			}
			ifail = errorCode.OK;
			if (term2 == null)
				return term1;
			else
				return res;
		}

		/// <summary>
		/// Grouping is from the left: 8/4/2 builds DIVIDE(DIVIDE(8,4),2), giving 1.
		/// </summary>
		private expressionNodeType term (out errorCode ifail)
		{
			code			op = 0;
			expressionNodeType	term1 = null;
			expressionNodeType	term2 = null;
			expressionNodeType	res = null;

			term1 = superTerm(out ifail);
			if (ifail == errorCode.SyntaxError)
				return null;
			while (sc.token == code.TIMES || sc.token == code.DIVIDE)
			{
				addToken(sc.token);
				op = sc.token;
				sc.nextToken();
				term2 = superTerm(out ifail);
				if (ifail == errorCode.SyntaxError)
					return null;
				res = expressionTree.createOpNode(op);
				res.left = term1;
				res.right = term2;
				term1 = res;
			}
			if (sc.token == code.TIMES || sc.token == code.DIVIDE || sc.token == code.POWER)
			{
				errorCodes.displayErrorMsg(errorCode.SyntaxError, "Incomplete expression, missing * or / ?", sc.lineNumber);
				ifail = errorCode.SyntaxError;
				return null;
			}
			ifail = errorCode.OK;
			return term1;
		}

		/// <summary>
		/// Parses terms joined by + and -, grouped from the left, with one optional leading sign.
		/// </summary>
		private expressionNodeType simpleExpression (out errorCode ifail)
		{
			code			op = 0;
			expressionNodeType	term1 = null;
			expressionNodeType	term2 = null;
			expressionNodeType	res = null;

			if (sc.token == code.PLUS || sc.token == code.MINUS)
			{
				addToken(sc.token);
				op = sc.token;
				sc.nextToken();
			}
			term1 = term(out ifail);
			if (ifail == errorCode.SyntaxError)
				return null;

			// The unary minus wraps the whole first term, so -a*b gives UNARY_MINUS(a*b) and -2^2
			// gives -4. A leading + leaves the tree unchanged and appears only in the text.
			if (op == code.MINUS)
			{
                //Unary minus
                expressionNodeType res1 = expressionTree.createOpNode(code.UNARY_MINUS);
				res1.left = term1;
				res1.right = null;
				term1 = res1;
			}
			while (sc.token == code.PLUS || sc.token == code.MINUS)
			{
				code temp = sc.token;
				sc.nextToken();
				if (sc.token == code.MINUS || sc.token == code.PLUS)
				{
					// A second sign is combined with the first: a - -b is a + b, a + -b is a - b.
					if (sc.token == code.MINUS)
						temp = (temp == code.MINUS) ? code.PLUS : code.MINUS;
					sc.nextToken();
				}
				// The combined sign, not the two typed ones, goes into the text, so a--b is
				// written as a+b.
				addToken(temp);
				term2 = term(out ifail);
				if (ifail == errorCode.SyntaxError)
					return null;

				res = expressionTree.createOpNode(temp);
				res.left = term1;
				res.right = term2;
				term1 = res;
			}
			ifail = errorCode.OK;
			if (term2 == null)
				return term1;
			else
				return res;
		}

		/// <summary>
		/// At most one relational operator is read: in a&lt;b&lt;c the second &lt; is left unread
		/// for the caller. The two sides are parsed as simple expressions, so a relational operator
		/// binds more loosely than + and -.
		/// </summary>
		private expressionNodeType expression (out errorCode ifail)
		{
			code			relationalOp;
			expressionNodeType	eNode;
			expressionNodeType	eTerm;
			expressionNodeType	eSimpleExp;

			eSimpleExp = simpleExpression(out ifail);
			if (ifail == errorCode.SyntaxError)
				return null;

			//Relational operators: <, <=, >, >=, !=, ==
			if (sc.token == code.LESSTHAN || sc.token == code.LESSTHANEQUAL || sc.token == code.GREATERTHAN
				|| sc.token == code.GREATERTHANEQUAL || sc.token == code.NOTEQUAL
				|| sc.token == code.EQUAL)
			{
				relationalOp = sc.token;
				addToken(sc.token);
				sc.nextToken();
				eTerm = simpleExpression (out ifail);
				if (ifail == errorCode.SyntaxError)
					return null;
				// The node carries the relational code in op. evaluateOp has no case for it, so
				// evaluating the node gives 0, and translateOp throws for it.
				eNode = expressionTree.createOpNode (relationalOp);
				eNode.left = eSimpleExp;
				eNode.right = eTerm;
				ifail = errorCode.OK;
				return eNode;
			}
			else
			{
				ifail = errorCode.OK;
				return eSimpleExp;
			}
		}

		public expressionNodeType getExpression (out string aExpression, out double value)
		{
			// Reset here because every parse method only appends, so text from an earlier call
			// would otherwise remain.
			algebraicExpression = "";
			errorCode	ifail;

			expressionNodeType eNode = expression (out ifail);
			// Any failure reported through ifail at any level becomes a single SBLException here.
			if (ifail != 0)
				throw (new SBLException("Error while parsing expression [" + sc.lineNumber + "]", sc.lineNumber));
			try
			{
				// Any exception during evaluation, such as one thrown by a built-in function's
				// fcn, gives value 0, and the tree and text are still returned.
				value = expressionTree.evaluate (eNode);
			}
			catch(Exception)
			{
				value = 0;
			}
			aExpression = algebraicExpression;
			return eNode;
		}
	}
}
