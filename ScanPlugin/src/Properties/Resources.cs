using System.Drawing;

namespace ScanPlugin.Properties
{
    /// <summary>
    /// The plugin's icons: blank placeholder images of the list's two sizes.
    /// </summary>
    internal static class Resources
    {
        internal static Image ParameterScan16
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image ParameterScan32
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
