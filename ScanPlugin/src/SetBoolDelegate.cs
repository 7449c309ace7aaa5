/*
 * Declares a callback type that takes one bool and returns nothing.
 */
namespace ScanPlugin
{
  public delegate void SetBoolDelegate(bool value);
}
