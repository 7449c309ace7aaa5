/*
 * Declares internal delegate types for void callbacks taking no argument, a double array, or a
 * string.
 */
#region Using

using System.Windows.Forms;

#endregion

namespace SimDriverNET
{
    internal delegate void voidDelegate();
    internal delegate void voidDelegateDoubleArray(double[] oValues);
    internal delegate void voidDelegateString(string sModel);
}
