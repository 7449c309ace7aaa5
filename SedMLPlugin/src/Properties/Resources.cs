using System.Drawing;

namespace SedMLPlugin.Properties
{
    /// <summary>The plug-in's icons: plain placeholder images.</summary>
    internal static class Resources
    {
        /// <summary>
        /// A new bitmap is made on every read; the caller owns it.
        /// </summary>
        internal static Bitmap sedml16 { get { return Icon(16); } }

        internal static Bitmap sedml32 { get { return Icon(32); } }

        static Bitmap Icon(int size)
        {
            var bitmap = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(Color.SteelBlue);
            return bitmap;
        }
    }
}
