/*
 * Builds lists of runtime instructions and renders them as text. TRuntimeCode appends instructions
 * to codeBlock through its store methods. Each TInstruction constructor sets argType, which
 * records which field carries the argument. TRuntimeCode.ToString joins the text of every
 * instruction, one per line, and OpCodeConverter separately maps opcodes to short mnemonics.
 */
namespace libSbl2SBML
{
    public class OpCodeConverter
    {
        /// <summary>
        /// Maps each listed opcode to its mnemonic; assign is shown as "pop" and sub as "minus".
        /// Any value not listed returns "&lt;Unknown Op Code&gt;".
        /// </summary>
        public static string ToString(TOpCode op)
       {
         switch (op)
         {
           case TOpCode.unaryMinus:
             return "uminus";
           case TOpCode.add:
             return "add";
           case TOpCode.sub:
             return "minus";
           case TOpCode.mult:
             return "mult";
           case TOpCode.divide:
             return "divide";
           case TOpCode.assign:
             return "pop";
           case TOpCode.stop:
             return "stop";
           case TOpCode.push:
             return "push";
           case TOpCode.sin:
             return "sin";
           case TOpCode.cos:
             return "cos";
           case TOpCode.tan:
             return "tan";
           case TOpCode.exp:
             return "exp";
           case TOpCode.log:
             return "log";
           case TOpCode.log10:
             return "log10";
           case TOpCode.lessThan:
             return "<";
           case TOpCode.moreThan:
             return ">";
           case TOpCode.moreThanOrEqual:
             return ">=";
           case TOpCode.lessThanOrEqual:
             return "<=";
           case TOpCode.equals:
             return "=";
           case TOpCode.not:
             return "not";
           case TOpCode.and:
             return "and";
           case TOpCode.or:
             return "or";
           case TOpCode.xor:
             return "xor";
           case TOpCode.notEqual:
             return "!=";

            default:
               return "<Unknown Op Code>";
          }
       }
    }

    public class TInstruction
    {

        /// <summary>
        /// Selects which of op, operand, number or comment ToString reads; only the constructors
        /// set it.
        /// </summary>
        public TArgType argType;

        public TOpCode op;
        public symTabNode operand;

        public double number;
        string comment;

        public TInstruction(TOpCode op) 
        { 
            this.op = op;
            argType = TArgType.ctOpCode;
        }

        public TInstruction(TOpCode op, symTabNode operand)
        {
            this.op = op;
            this.operand = operand;
            argType = TArgType.ctSymbol;
        }

        public TInstruction(double value)
        {
            this.number = value;
            argType = TArgType.ctNumber;
        }

        public TInstruction(string comment)
        {
            this.comment = comment;
            argType = TArgType.ctComment;
        }

        /// <summary>
        /// Declared without override, so it hides object.ToString and runs only through a
        /// TInstruction-typed reference. The opcode is printed with the enum's own ToString rather
        /// than OpCodeConverter, and every line starts with a tab.
        /// </summary>
        public string ToString()
        {
            switch (argType)
            {
                case TArgType.ctSymbol:
                    return "\t" + op.ToString() + "\t"  + operand.ToString();
                case TArgType.ctNumber:
                    return "\t" + op.ToString() + "\t"  + number.ToString();
                case TArgType.ctOpCode:
                    return "\t" + op.ToString();
                case TArgType.ctComment:
                    return "\t//\t" + comment;
                default:
                    return "";
            }
        }

    }

    /// <summary>
    /// Typed ArrayList wrapper whose indexer casts stored elements back to TInstruction.
    /// </summary>
    public class TCodeBlock : System.Collections.ArrayList
    {
        new public TInstruction this[int index]
        {
            get
            {
                return (TInstruction)base[index];
            }
        }

        new public int Add(TInstruction item)
        {
            return base.Add(item);
        }

    }

    public class TRuntimeCode
    {

        public TCodeBlock codeBlock;

        public TRuntimeCode()
        {
            codeBlock = new TCodeBlock();
        }

        public void storeInst(TOpCode code)
        {
            codeBlock.Add(new TInstruction(code));
        }

        public void storeInst(TOpCode code, symTabNode sym)
        {
            codeBlock.Add(new TInstruction(code, sym));
        }

        public void storeNumber(double value)
        {
            codeBlock.Add(new TInstruction(value));
        }

        public void storeComment(string comment)
        {
            codeBlock.Add(new TInstruction(comment));
        }


        /// <summary>
        /// Appends each instruction's text followed by a newline, so an empty code block gives an
        /// empty string. Like TInstruction.ToString, it hides object.ToString rather than
        /// overriding it.
        /// </summary>
        public string ToString()
        {
            string str;
            
            str = "";
                
            for (int i = 0; i < codeBlock.Count; i++)
			{
                str = str + codeBlock[i].ToString() + "\n";
			}
         
            return str;
        }
    }
}
