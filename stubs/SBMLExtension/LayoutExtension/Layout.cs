// Stand-in for SBMLExtension.LayoutExtension.Layout (the SBMLExtension library cannot be had): the
// first layout of an SBML document, kept alive with its document, and one plain drawing of it
// (compartment and species boxes with their names, reaction curves with arrow heads).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using libsbmlcs;
using Image = System.Drawing.Image;

namespace SBMLExtension.LayoutExtension
{
    public partial class Layout
    {
        /// <summary>
        /// Whether text glyphs written by the layout generators refer to their model element
        /// (originOfText) rather than carry the text itself.
        /// </summary>
        public static bool WriteOriginOfTextIfPossible = true;

        public SBMLDocument Document { get; private set; }
        public Model Model { get; private set; }
        /// <summary>libSBML's layout, or null when the model holds none.</summary>
        public libsbmlcs.Layout LibLayout { get; private set; }

        public Layout(SBMLDocument document)
        {
            Document = document;
            Model = document.getModel();
            var plugin = Model == null ? null : Model.getPlugin("layout") as LayoutModelPlugin;
            if (plugin != null && plugin.getNumLayouts() > 0)
                LibLayout = plugin.getLayout(0);
        }

        public bool hasLayout()
        {
            return LibLayout != null && LibLayout.getNumSpeciesGlyphs() + LibLayout.getNumCompartmentGlyphs() + LibLayout.getNumReactionGlyphs() > 0;
        }

        /// <summary>The layout's dimensions, or the extent of its glyphs when none are given.</summary>
        public SizeF Size
        {
            get
            {
                if (LibLayout == null) return new SizeF(1, 1);
                var dimensions = LibLayout.getDimensions();
                if (dimensions.width() > 0 && dimensions.height() > 0)
                    return new SizeF((float)dimensions.width(), (float)dimensions.height());
                float right = 1, bottom = 1;
                foreach (var box in Boxes())
                {
                    right = Math.Max(right, box.Right);
                    bottom = Math.Max(bottom, box.Bottom);
                }
                return new SizeF(right, bottom);
            }
        }

        IEnumerable<RectangleF> Boxes()
        {
            for (long i = 0; i < LibLayout.getNumCompartmentGlyphs(); i++)
                yield return ToRect(LibLayout.getCompartmentGlyph(i).getBoundingBox());
            for (long i = 0; i < LibLayout.getNumSpeciesGlyphs(); i++)
                yield return ToRect(LibLayout.getSpeciesGlyph(i).getBoundingBox());
        }

        static RectangleF ToRect(libsbmlcs.BoundingBox box)
        {
            return new RectangleF((float)box.x(), (float)box.y(), (float)box.width(), (float)box.height());
        }

        public Image ToImage(float scale)
        {
            var size = Size;
            return ToImage((int)Math.Ceiling(size.Width * scale), (int)Math.Ceiling(size.Height * scale), scale, true);
        }

        /// <summary>Draws the layout at the given scale onto a white picture of width x height.</summary>
        public Image ToImage(int width, int height, float scale, bool antiAlias)
        {
            var image = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                if (antiAlias) graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.ScaleTransform(scale, scale);
                Draw(new GraphicsCanvas(graphics));
            }
            return image;
        }

        public void Draw(ILayoutCanvas canvas)
        {
            if (LibLayout == null) return;
            for (long i = 0; i < LibLayout.getNumCompartmentGlyphs(); i++)
            {
                var glyph = LibLayout.getCompartmentGlyph(i);
                var box = ToRect(glyph.getBoundingBox());
                canvas.Box(box, true);
                canvas.Label(NameOf(Model.getCompartment(glyph.getCompartmentId()), glyph), new PointF(box.X + box.Width / 2, box.Y + 12));
            }
            for (long i = 0; i < LibLayout.getNumReactionGlyphs(); i++)
            {
                var glyph = LibLayout.getReactionGlyph(i);
                if (glyph.getCurve().getNumCurveSegments() > 0)
                    canvas.Polyline(Points(glyph.getCurve()));
                else
                    canvas.Box(ToRect(glyph.getBoundingBox()), false);
                for (long j = 0; j < glyph.getNumSpeciesReferenceGlyphs(); j++)
                {
                    var reference = glyph.getSpeciesReferenceGlyph(j);
                    var points = Points(reference.getCurve());
                    if (points.Length < 2) continue;
                    canvas.Polyline(points);
                    var role = reference.getRole();
                    if (role == libsbml.SPECIES_ROLE_PRODUCT || role == libsbml.SPECIES_ROLE_SIDEPRODUCT)
                        canvas.Polygon(ArrowHead(points[points.Length - 2], points[points.Length - 1]));
                }
            }
            for (long i = 0; i < LibLayout.getNumSpeciesGlyphs(); i++)
            {
                var glyph = LibLayout.getSpeciesGlyph(i);
                var box = ToRect(glyph.getBoundingBox());
                canvas.Box(box, false);
                canvas.Label(NameOf(Model.getSpecies(glyph.getSpeciesId()), glyph), new PointF(box.X + box.Width / 2, box.Y + box.Height / 2));
            }
        }

        static string NameOf(SBase element, SBase glyph)
        {
            if (element == null) return glyph.getId();
            return element.isSetName() ? element.getName() : element.getId();
        }

        /// <summary>The curve's points; a cubic bezier is followed in ten steps.</summary>
        static PointF[] Points(libsbmlcs.Curve curve)
        {
            var points = new List<PointF>();
            for (long i = 0; i < curve.getNumCurveSegments(); i++)
            {
                var segment = curve.getCurveSegment(i);
                PointF start = ToPoint(segment.getStart()), end = ToPoint(segment.getEnd());
                if (i == 0) points.Add(start);
                var bezier = segment as CubicBezier;
                if (bezier != null)
                {
                    PointF b1 = ToPoint(bezier.getBasePoint1()), b2 = ToPoint(bezier.getBasePoint2());
                    for (var step = 1; step < 10; step++)
                    {
                        float t = step / 10f, u = 1 - t;
                        points.Add(new PointF(
                            u * u * u * start.X + 3 * u * u * t * b1.X + 3 * u * t * t * b2.X + t * t * t * end.X,
                            u * u * u * start.Y + 3 * u * u * t * b1.Y + 3 * u * t * t * b2.Y + t * t * t * end.Y));
                    }
                }
                points.Add(end);
            }
            return points.ToArray();
        }

        static PointF ToPoint(libsbmlcs.Point point)
        {
            return new PointF((float)point.x(), (float)point.y());
        }

        static PointF[] ArrowHead(PointF from, PointF tip)
        {
            float dx = tip.X - from.X, dy = tip.Y - from.Y;
            var length = (float)Math.Sqrt(dx * dx + dy * dy);
            if (length == 0) return new[] { tip, tip, tip };
            dx /= length; dy /= length;
            return new[] { tip, new PointF(tip.X - 10 * dx - 5 * dy, tip.Y - 10 * dy + 5 * dx), new PointF(tip.X - 10 * dx + 5 * dy, tip.Y - 10 * dy - 5 * dx) };
        }
    }
}
