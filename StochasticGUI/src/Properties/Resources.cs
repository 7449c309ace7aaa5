using System.Drawing;

namespace StochasticGUI.Properties
{
    /// <summary>
    /// The plugin's icon: a blank placeholder image.
    /// </summary>
    internal static class Resources
    {
        internal static Image myFirstIcon
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
