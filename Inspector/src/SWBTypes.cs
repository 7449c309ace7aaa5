/*
 * Declares a delegate taking one int and a set of type tags numbered upward from Void at 0.
 */
namespace Inspector
{
using System;
using System.Windows.Forms;
using SBW;
 
delegate void IntArgDelegate(int nArg);

internal enum SWBTypes {
    Void = 0,
    Byte,
    Int,
    Double,
    String,
    Array1D,
    Array2D,
    Complex,
    Boolean,
    List,
}

}
