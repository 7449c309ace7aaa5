/*
 * Declares a callback type that takes no arguments and returns a bool.
 */
namespace ScanPlugin
{
  public delegate bool GetBoolDelegate();
}
