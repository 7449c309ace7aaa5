using System.Collections.Generic;

namespace OntologyStorage
{
    /// <summary>
    /// Receives the terms an asynchronous search found.
    /// </summary>
    public delegate void TermListDelegate(List<OntologyTerm> terms);

    /// <summary>
    /// Receives the term an asynchronous look-up found.
    /// </summary>
    public delegate void TermDelegate(OntologyTerm term);
}
