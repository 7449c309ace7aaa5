/*
 * Defines the expression tree node and static helpers that build, classify, render and evaluate
 * it. Each node is tagged by opType: number nodes hold value, and identifier nodes hold str and
 * may hold a symbol. Operator nodes hold op with their children in left and right, and function
 * nodes hold a TBuiltInFunction with its argument nodes. evaluate walks the tree recursively and
 * hands operator nodes to evaluateOp, which calls evaluate again for each child.
 */
using System;

namespace libSbl2SBML
{
	/// <summary>
	///Abstract syntax tree - binary tree - used to describe expressions
	///on the right hand side of reactions and rules.
	/// </summary>
	public class expressionNodeType
	{
		/// <summary>
		/// Set only on identifier nodes, where it is the name as written, for example "m.x" for a
		/// dotted reference; the other create methods set it to null.
		/// </summary>
		public string					str;
		public double					value;
		public TOpType					opType;
		/// <summary>
		/// Read only when opType is OperatorType; for unary minus only left is used and right stays
		/// null.
		/// </summary>
		public SysBio.uScanner.code     op;
		public TBuiltInFunction			function;		//Pointer to built in function
		/// <summary>
		/// The parser attaches this only for some names; a SymbolType node without it evaluates to
		/// 0.
		/// </summary>
		public symTabNode				symbol;			//Pointer to reference in symbol table
		public expressionNodeType	    left, right;
		/// <summary>
		/// Argument nodes in declared order, read only for FunctionType nodes, whose left and right
		/// stay null.
		/// </summary>
		public expressionNodeType[]		functionLeaves;	//When nodeType = kFunctionId
	
		public expressionNodeType()  
		{
		}	  
	}

	public class expressionTree
	{
	    public expressionTree()
		{
		}

		public static bool isOp(expressionNodeType node)
        {
            return node.opType == TOpType.OperatorType;
        }
	
		/// <summary>
		/// Function nodes also count as leaves here, even though their arguments sit in
		/// functionLeaves.
		/// </summary>
		public static bool isLeaf(expressionNodeType node)
		{
			return !(node.opType == TOpType.OperatorType);
		}
	
        /// <summary>
        /// Maps only the five binary arithmetic codes to MathML operator elements. UNARY_MINUS and
        /// the relational codes the parser can put in op nodes reach the default case and throw.
        /// </summary>
        public static string translateOp(int op)
        {
            switch ((SysBio.uScanner.code)op)
            {
                case SysBio.uScanner.code.PLUS:
                    return "<plus/>";
                case SysBio.uScanner.code.MINUS:
                    return "<minus/>";
                case SysBio.uScanner.code.TIMES:
                    return "<times/>";
                case SysBio.uScanner.code.DIVIDE:
                    return "<divide/>";
                case SysBio.uScanner.code.POWER:
                    return "<power/>";
                default:
                    throw (new SBLException("Error in translateOp: Unknown operator [" + op.ToString() + "]"));
            }
        }

        public static expressionNodeType createOpNode(SysBio.uScanner.code op)
        {
            // The function and symbol fields keep their defaults, and the caller fills left and
            // right after creation.
            expressionNodeType e = new expressionNodeType();
            e.opType = TOpType.OperatorType;
            e.op = op;
            e.left = null;
            e.right = null;
            e.str = null;
            e.value = 0;
            return e;
        }

		public static expressionNodeType createNumberNode(double value)
		{
			expressionNodeType eNode = new expressionNodeType();
			eNode.opType = TOpType.ValueType;
			eNode.left = null;
			eNode.right = null;
			eNode.str = null;
			eNode.value = value;
			return eNode;
		}
	
		public static expressionNodeType createIdentiferNode(string str)
		{
			expressionNodeType eNode = new expressionNodeType();
			eNode.opType = TOpType.SymbolType;
			eNode.left = null;
			eNode.right = null;
			eNode.str = str;
			eNode.value = 0;
			return eNode;
		}
	
        public static expressionNodeType createFunctionNode(TBuiltInFunction fcn, expressionNodeType[] leaves)
        {
            expressionNodeType eNode = new expressionNodeType();
            eNode.opType = TOpType.FunctionType;
            eNode.left = null;
            eNode.right = null;
            eNode.str = null;
            eNode.function = fcn;
            eNode.functionLeaves = leaves;
            return eNode;
        }

		/// <summary>
		/// Each case evaluates the children first and then combines them, so 2^3 gives Math.Pow(2,
		/// 3) = 8. Codes without a case, including the relational ones, give 0 instead of an error.
		/// Division uses doubles, so dividing by zero gives infinity or NaN rather than an
		/// exception.
		/// </summary>
		public static double evaluateOp(int op, expressionNodeType node)
		{            double value;
			switch((SysBio.uScanner.code)op)
			{
				case SysBio.uScanner.code.PLUS:
					value = evaluate(node.left) + evaluate(node.right); break;
				case SysBio.uScanner.code.MINUS:
					value = evaluate(node.left) - evaluate(node.right); break;
				case SysBio.uScanner.code.TIMES:
					value = evaluate(node.left) * evaluate(node.right); break;
				case SysBio.uScanner.code.DIVIDE:
					value = evaluate(node.left) / evaluate(node.right); break;
				case SysBio.uScanner.code.POWER:
					value = Math.Pow(evaluate(node.left), evaluate(node.right)); break;
                case SysBio.uScanner.code.UNARY_MINUS:
					value = -evaluate(node.left); break;
				default:
					value = 0; break;
			}
			return value;
		}

		public static double evaluateFunction(TBuiltInFunction function, expressionNodeType[] arguments)
		{
			return function.fcn(arguments);
		}
	
		/// <summary>
		/// Any opType without a case gives 0. A symbol's value is read at call time, so evaluating
		/// the same tree again after symbol values change gives a new result.
		/// </summary>
		public static double evaluate(expressionNodeType node)
		{
			double value = 0;

			switch(node.opType)
			{
				case TOpType.ValueType:
					value = node.value; break;
				case TOpType.SymbolType:
					if (node.symbol == null) return value;
					value = node.symbol.value; break;
				case TOpType.OperatorType:
                    value = evaluateOp((int)node.op, node); break;
				case TOpType.FunctionType:
					// fcn receives the argument nodes unevaluated and must evaluate them itself.
					value = node.function.fcn(node.functionLeaves); break;
			}
			return value;
		}
	}
}
