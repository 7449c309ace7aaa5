/*
 * Holds one event assignment as three strings, Variable, MathML and Expression. They are passed
 * together to the constructor or set one at a time through the matching properties, and nothing is
 * parsed, checked or kept in step between them.
 */
namespace libSbl2SBML
{

    public class TEventAssignment
    {
        string _Expression;
        string _MathML;
        string _Variable;

        public TEventAssignment(string variable, string mathML, string expression)
        {
            _Variable = variable;
            _MathML = mathML;
            _Expression = expression;
        }

        /// <summary>
        /// Leaves all three strings null until the properties are assigned.
        /// </summary>
        public TEventAssignment()
        {
        }

        public string Variable
        {
            get
            {
                return _Variable;
            }
            set
            {
                _Variable = value;
            }
        }

        public string MathML
        {
            get
            {
                return _MathML;
            }
            set
            {
                _MathML = value;
            }
        }

        public string Expression
        {
            get
            {
                return _Expression;
            }
            set
            {
                _Expression = value;
            }
        }
    }
}
