/*
 * Declares a public parameterless void delegate type that code outside this assembly can use.
 */
namespace SimDriverNET.SimControl
{
    public delegate void VoidDelegate();
}
