/*
 * Declares a callback that returns SBML content as a string.
 */
namespace LibQtHelper
{
	public delegate string GetSBMLDelegate();
}
