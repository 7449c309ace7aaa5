/*
 * Pairs an integer id and a screen point with a control, and defines an exception that carries
 * only a message.
 */
namespace Inspector
{
using SBW;
using System;
using System.Windows.Forms;
using System.Drawing;


internal class ControlAttr
{
    public ControlAttr(int id, Point location, Control args)
    {
        Id = id;
        Location = location;
        Args = args;
    }

    public int Id;
    public Point Location;
    public Control Args;
}

/// <summary>
/// Code inside namespace Inspector that names ArgumentException gets this class, not
/// System.ArgumentException.
/// </summary>
internal class ArgumentException : Exception
{
    public ArgumentException(string s) : base(s)
    {

    }
}

}
