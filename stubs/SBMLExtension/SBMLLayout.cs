// Stand-in for SBMLExtension.SBMLLayout (the SBMLExtension library cannot be had): holds an SBML
// model with its layout, writes it back and draws it as SVG or as a JPEG picture.
using System;
using System.Drawing.Imaging;
using System.IO;
using libsbmlcs;

namespace SBMLExtension
{
    public partial class SBMLLayout
    {
        public LayoutExtension.Layout CurrentLayout { get; private set; }

        public SBMLLayout()
        {
        }

        /// <summary>Reads the model and keeps its first layout as the current one.</summary>
        public void loadSBML(string sbml)
        {
            var document = libsbml.readSBMLFromString(sbml);
            if (document.getModel() == null)
                throw new Exception(document.getNumErrors() > 0 ? document.getError(0).getMessage() : "The text holds no SBML model.");
            CurrentLayout = new LayoutExtension.Layout(document);
        }

        public string writeSBML()
        {
            return libsbml.writeSBMLToString(CurrentLayout.Document);
        }

        public string getSVG()
        {
            var size = CurrentLayout.Size;
            var canvas = new LayoutExtension.SvgCanvas(size.Width, size.Height);
            CurrentLayout.Draw(canvas);
            return canvas.ToString();
        }

        /// <summary>The current layout as a JPEG picture.</summary>
        public byte[] getImage()
        {
            using (var image = CurrentLayout.ToImage(1f))
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }
    }
}
