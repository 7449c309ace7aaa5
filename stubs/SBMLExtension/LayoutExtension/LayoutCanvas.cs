// Part of the SBMLExtension stand-in: the three targets one layout drawing goes to (a System.Drawing
// picture, SVG text and PostScript text).
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Text;

namespace SBMLExtension.LayoutExtension
{
    public interface ILayoutCanvas
    {
        /// <summary>A compartment box (outline) or a species box (filled).</summary>
        void Box(RectangleF box, bool compartment);
        void Label(string text, PointF center);
        void Polyline(PointF[] points);
        void Polygon(PointF[] points);
    }

    public class GraphicsCanvas : ILayoutCanvas
    {
        readonly Graphics graphics;
        readonly Font font = new Font(FontFamily.GenericSansSerif, 9f);
        readonly StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public GraphicsCanvas(Graphics graphics)
        {
            this.graphics = graphics;
        }

        public void Box(RectangleF box, bool compartment)
        {
            if (!compartment)
                graphics.FillRectangle(Brushes.LightYellow, box);
            graphics.DrawRectangle(compartment ? Pens.Gray : Pens.Black, box.X, box.Y, box.Width, box.Height);
        }

        public void Label(string text, PointF center)
        {
            graphics.DrawString(text, font, Brushes.Black, center, centered);
        }

        public void Polyline(PointF[] points)
        {
            graphics.DrawLines(Pens.Black, points);
        }

        public void Polygon(PointF[] points)
        {
            graphics.FillPolygon(Brushes.Black, points);
        }
    }

    public class SvgCanvas : ILayoutCanvas
    {
        readonly StringBuilder svg = new StringBuilder();

        public SvgCanvas(float width, float height)
        {
            svg.AppendLine(Format("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"{1}\" viewBox=\"0 0 {0} {1}\">", width, height));
            svg.AppendLine(Format("<rect x=\"0\" y=\"0\" width=\"{0}\" height=\"{1}\" fill=\"white\"/>", width, height));
        }

        static string Format(string format, params object[] values)
        {
            return string.Format(CultureInfo.InvariantCulture, format, values);
        }

        static string Points(PointF[] points)
        {
            var text = new StringBuilder();
            foreach (var point in points)
                text.Append(Format("{0},{1} ", point.X, point.Y));
            return text.ToString().Trim();
        }

        public void Box(RectangleF box, bool compartment)
        {
            svg.AppendLine(Format("<rect x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" fill=\"{4}\" stroke=\"{5}\"/>",
                box.X, box.Y, box.Width, box.Height, compartment ? "none" : "lightyellow", compartment ? "gray" : "black"));
        }

        public void Label(string text, PointF center)
        {
            svg.AppendLine(Format("<text x=\"{0}\" y=\"{1}\" text-anchor=\"middle\" dominant-baseline=\"middle\" font-family=\"sans-serif\" font-size=\"12\">{2}</text>",
                center.X, center.Y, SecurityElement.Escape(text)));
        }

        public void Polyline(PointF[] points)
        {
            svg.AppendLine("<polyline points=\"" + Points(points) + "\" fill=\"none\" stroke=\"black\"/>");
        }

        public void Polygon(PointF[] points)
        {
            svg.AppendLine("<polygon points=\"" + Points(points) + "\" fill=\"black\"/>");
        }

        public override string ToString()
        {
            return svg + "</svg>\n";
        }
    }

    /// <summary>Encapsulated PostScript; its y axis points up, so every y is flipped.</summary>
    public class PostScriptCanvas : ILayoutCanvas
    {
        readonly StringBuilder ps = new StringBuilder();
        readonly float height;

        public PostScriptCanvas(int width, int height)
        {
            this.height = height;
            ps.AppendLine("%!PS-Adobe-3.0 EPSF-3.0");
            ps.AppendLine(Format("%%BoundingBox: 0 0 {0} {1}", width, height));
            ps.AppendLine("/Helvetica findfont 9 scalefont setfont 0.5 setlinewidth");
        }

        static string Format(string format, params object[] values)
        {
            return string.Format(CultureInfo.InvariantCulture, format, values);
        }

        string Path(PointF[] points)
        {
            var text = new StringBuilder("newpath");
            for (var i = 0; i < points.Length; i++)
                text.Append(Format(" {0} {1} {2}", points[i].X, height - points[i].Y, i == 0 ? "moveto" : "lineto"));
            return text.ToString();
        }

        public void Box(RectangleF box, bool compartment)
        {
            var rect = Format("{0} {1} {2} {3}", box.X, height - box.Bottom, box.Width, box.Height);
            if (!compartment)
                ps.AppendLine("1 1 0.88 setrgbcolor " + rect + " rectfill");
            ps.AppendLine((compartment ? "0.5 setgray " : "0 setgray ") + rect + " rectstroke");
        }

        public void Label(string text, PointF center)
        {
            var escaped = text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            ps.AppendLine(Format("0 setgray ({0}) dup stringwidth pop 2 div {1} exch sub {2} moveto show", escaped, center.X, height - center.Y - 3));
        }

        public void Polyline(PointF[] points)
        {
            ps.AppendLine("0 setgray " + Path(points) + " stroke");
        }

        public void Polygon(PointF[] points)
        {
            ps.AppendLine("0 setgray " + Path(points) + " closepath fill");
        }

        public override string ToString()
        {
            return ps + "showpage\n%%EOF\n";
        }
    }
}
