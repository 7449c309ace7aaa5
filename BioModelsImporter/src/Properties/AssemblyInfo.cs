using System.Runtime.CompilerServices;

// The tests save SBML through the main window as its Save button does.
[assembly: InternalsVisibleTo("Tests")]
