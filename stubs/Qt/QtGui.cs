// Stand-in for the painting and graphics-scene classes of the Qt GUI toolkit (Qt Jambi, namespace
// com.belmevo.qt.gui), whose native library cannot be had. Values compute as Qt does; items and the
// scene hold what is set on them; QPainter draws onto System.Drawing. Compiled into 012's assembly;
// see stubs/Qt in the README.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using com.belmevo.qt.core;

namespace com.belmevo.qt.svg
{
	/// <summary>Placeholder of the SVG module; nothing of it is used.</summary>
	public class QSvgGenerator { }
}

namespace com.belmevo.qt.gui
{
	public class QColor
	{
		private readonly Color c;
		/// <summary>A colour name ("black") or "#rrggbb".</summary>
		public QColor(string name) { c = ColorTranslator.FromHtml(name); }
		public QColor(int r, int g, int b, int a) { c = Color.FromArgb(a, r, g, b); }
		public int red() { return c.R; }
		public int green() { return c.G; }
		public int blue() { return c.B; }
		public int alpha() { return c.A; }
		internal Color ToColor() { return c; }
	}

	public class QBrush
	{
		private readonly QColor c;
		/// <summary>No brush: nothing is filled.</summary>
		public QBrush() { }
		public QBrush(QColor color) { c = color; }
		public QColor color() { return c ?? new QColor(0, 0, 0, 255); }
		/// <summary>True for a solid brush without transparency.</summary>
		public bool isOpaque() { return c != null && c.alpha() == 255; }
		internal Brush ToBrush() { return c == null ? null : new SolidBrush(c.ToColor()); }
	}

	public class QPen
	{
		private readonly QColor c;
		private readonly double w;
		public QPen(QColor color) : this(color, 1) { }
		public QPen(QColor color, double width) { c = color; w = width; }
		public QColor color() { return c; }
		public double widthF() { return w; }
		/// <summary>
		/// Widths below 1 are drawn 1 wide and scale with the transform, while Qt draws a width of
		/// 0 as a cosmetic pen, one pixel wide at any scale.
		/// </summary>
		internal Pen ToPen() { return new Pen(c.ToColor(), (float)Math.Max(w, 1)); }
	}

	public class QFont
	{
		private readonly string name;
		/// <summary>
		/// A new font reports 16 here, where Qt's pixelSize gives -1 for a font whose size was not
		/// set in pixels.
		/// </summary>
		private int pixels = 16;
		public QFont(string family) { name = family; }
		public string family() { return name; }
		public int pixelSize() { return pixels; }
		public void setPixelSize(int size) { pixels = size; }
		internal Font ToFont() { return new Font(name, Math.Max(pixels, 1), GraphicsUnit.Pixel); }
	}

	/// <summary>An affine transform, x' = m11·x + m21·y + dx and y' = m12·x + m22·y + dy.</summary>
	public class QTransform
	{
		private double a, b, c, d, tx, ty;
		public QTransform() : this(1, 0, 0, 1, 0, 0) { }
		public QTransform(double m11, double m12, double m21, double m22, double dx, double dy)
		{
			a = m11; b = m12; c = m21; d = m22; tx = dx; ty = dy;
		}
		public double m11() { return a; }
		public double m12() { return b; }
		public double m21() { return c; }
		public double m22() { return d; }
		public double dx() { return tx; }
		public double dy() { return ty; }

		/// <summary>Moves the coordinate system, as if the translation were applied first.</summary>
		public QTransform translate(double x, double y)
		{
			tx += x * a + y * c;
			ty += x * b + y * d;
			return this;
		}

		public QTransform scale(double sx, double sy)
		{
			a *= sx; b *= sx; c *= sy; d *= sy;
			return this;
		}

		public QPointF map(QPointF p)
		{
			return new QPointF(a * p.x() + c * p.y() + tx, b * p.x() + d * p.y() + ty);
		}

		/// <summary>A new path with every point mapped.</summary>
		public QPainterPath map(QPainterPath path)
		{
			QPainterPath mapped = new QPainterPath();
			foreach (QPainterPath.Element e in path.elements)
				mapped.elements.Add(new QPainterPath.Element(e.Kind, e.Points.Select(map).ToArray()));
			return mapped;
		}

		/// <summary>The bounding rectangle of the mapped rectangle.</summary>
		public QRectF mapRect(QRectF r)
		{
			QPainterPath path = new QPainterPath();
			path.addRect(r);
			return map(path).boundingRect();
		}

		/// <summary>This transform followed by other.</summary>
		internal QTransform Then(QTransform o)
		{
			return new QTransform(a * o.a + b * o.c, a * o.b + b * o.d, c * o.a + d * o.c, c * o.b + d * o.d,
				tx * o.a + ty * o.c + o.tx, tx * o.b + ty * o.d + o.ty);
		}

		internal Matrix ToMatrix() { return new Matrix((float)a, (float)b, (float)c, (float)d, (float)tx, (float)ty); }
	}

	public class QPainterPath
	{
		internal enum Kind { Move, Line, Cubic, Close }
		internal sealed class Element
		{
			public Element(Kind kind, params QPointF[] points) { Kind = kind; Points = points; }
			public Kind Kind;
			public QPointF[] Points;
		}
		internal readonly List<Element> elements = new List<Element>();

		public void moveTo(QPointF p) { elements.Add(new Element(Kind.Move, p)); }
		public void lineTo(QPointF p) { elements.Add(new Element(Kind.Line, p)); }
		public void cubicTo(QPointF c1, QPointF c2, QPointF end) { elements.Add(new Element(Kind.Cubic, c1, c2, end)); }
		public void closeSubpath() { elements.Add(new Element(Kind.Close)); }

		public void addRect(QRectF r)
		{
			moveTo(new QPointF(r.x(), r.y()));
			lineTo(new QPointF(r.x() + r.width(), r.y()));
			lineTo(new QPointF(r.x() + r.width(), r.y() + r.height()));
			lineTo(new QPointF(r.x(), r.y() + r.height()));
			closeSubpath();
		}

		/// <summary>An ellipse in the rectangle, made of four cubic curves as Qt does.</summary>
		public void addEllipse(QRectF r)
		{
			const double k = 0.5522847498;
			double cx = r.center().x(), cy = r.center().y(), rx = r.width() / 2, ry = r.height() / 2;
			moveTo(new QPointF(cx + rx, cy));
			cubicTo(new QPointF(cx + rx, cy + k * ry), new QPointF(cx + k * rx, cy + ry), new QPointF(cx, cy + ry));
			cubicTo(new QPointF(cx - k * rx, cy + ry), new QPointF(cx - rx, cy + k * ry), new QPointF(cx - rx, cy));
			cubicTo(new QPointF(cx - rx, cy - k * ry), new QPointF(cx - k * rx, cy - ry), new QPointF(cx, cy - ry));
			cubicTo(new QPointF(cx + k * rx, cy - ry), new QPointF(cx + rx, cy - k * ry), new QPointF(cx + rx, cy));
			closeSubpath();
		}

		/// <summary>True when there are no elements, or only one move.</summary>
		public bool isEmpty()
		{
			return elements.Count == 0 || (elements.Count == 1 && elements[0].Kind == Kind.Move);
		}

		/// <summary>The bounds of the path, curves at their true extent rather than their control points.</summary>
		public QRectF boundingRect()
		{
			List<double> xs = new List<double>(), ys = new List<double>();
			QPointF current = null;
			foreach (Element e in elements)
			{
				if (e.Kind == Kind.Close) continue;
				QPointF end = e.Points[e.Points.Length - 1];
				if (e.Kind == Kind.Cubic && current != null)
				{
					CubicExtremes(current.x(), e.Points[0].x(), e.Points[1].x(), end.x(), xs);
					CubicExtremes(current.y(), e.Points[0].y(), e.Points[1].y(), end.y(), ys);
				}
				xs.Add(end.x());
				ys.Add(end.y());
				current = end;
			}
			if (xs.Count == 0) return new QRectF(0, 0, 0, 0);
			return new QRectF(xs.Min(), ys.Min(), xs.Max() - xs.Min(), ys.Max() - ys.Min());
		}

		// Adds the values of a cubic at the roots of its derivative in (0,1).
		private static void CubicExtremes(double p0, double p1, double p2, double p3, List<double> values)
		{
			double a = -p0 + 3 * p1 - 3 * p2 + p3, b = 2 * (p0 - 2 * p1 + p2), c = p1 - p0;
			List<double> roots = new List<double>();
			if (Math.Abs(a) < 1e-12) { if (Math.Abs(b) > 1e-12) roots.Add(-c / b); }
			else
			{
				double disc = b * b - 4 * a * c;
				if (disc >= 0) { roots.Add((-b + Math.Sqrt(disc)) / (2 * a)); roots.Add((-b - Math.Sqrt(disc)) / (2 * a)); }
			}
			foreach (double t in roots.Where(t => t > 0 && t < 1))
			{
				double u = 1 - t;
				values.Add(u * u * u * p0 + 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t * p3);
			}
		}

		internal GraphicsPath ToGraphicsPath()
		{
			GraphicsPath g = new GraphicsPath();
			PointF current = PointF.Empty;
			foreach (Element e in elements)
			{
				PointF[] p = e.Points.Select(q => new PointF((float)q.x(), (float)q.y())).ToArray();
				switch (e.Kind)
				{
					case Kind.Move: g.StartFigure(); current = p[0]; break;
					case Kind.Line: g.AddLine(current, p[0]); current = p[0]; break;
					case Kind.Cubic: g.AddBezier(current, p[0], p[1], p[2]); current = p[2]; break;
					case Kind.Close: g.CloseFigure(); break;
				}
			}
			return g;
		}
	}

	/// <summary>Paints onto a System.Drawing surface.</summary>
	public class QPainter
	{
		private readonly Graphics g;
		private QTransform current = new QTransform();
		private QBrush brushValue = new QBrush();
		private QPen penValue = new QPen(new QColor("black"));
		private QFont fontValue = new QFont("Sans");

		internal QPainter(Graphics graphics)
		{
			g = graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
		}

		public QTransform transform() { return current; }
		public void setTransform(QTransform t) { setTransform(t, false); }

		/// <summary>With combine, t is applied before the current transform.</summary>
		public void setTransform(QTransform t, bool combine)
		{
			current = combine ? t.Then(current) : t;
			g.Transform = current.ToMatrix();
		}

		public void setBrush(QBrush brush) { brushValue = brush; }
		public void setPen(QPen pen) { penValue = pen; }
		public void setFont(QFont font) { fontValue = font; }

		public void drawPath(QPainterPath path)
		{
			using (GraphicsPath gp = path.ToGraphicsPath())
			{
				Brush fill = brushValue.ToBrush();
				if (fill != null) g.FillPath(fill, gp);
				g.DrawPath(penValue.ToPen(), gp);
			}
		}

		/// <summary>Draws text with its top-left corner at p, in the pen's colour.</summary>
		public void drawText(QPointF p, string text)
		{
			// The point is the text's top-left corner here, while Qt's drawText takes it as the
			// left end of the baseline, so text lands lower than in Qt by about the font's ascent.
			g.DrawString(text, fontValue.ToFont(), new SolidBrush(penValue.color().ToColor()), (float)p.x(), (float)p.y());
		}

		public void drawPixmap(QPointF p, QPixmap pixmap)
		{
			if (pixmap.Bitmap != null) g.DrawImage(pixmap.Bitmap, (float)p.x(), (float)p.y());
		}
	}

	public class QImage
	{
		/// <summary>A null image.</summary>
		public QImage() { }
		internal QImage(Bitmap bitmap) { Bitmap = bitmap; }
		internal Bitmap Bitmap { get; }

		public static QImage fromData(QByteArray data)
		{
			// Data that is not an image makes Image.FromStream throw, where Qt's fromData returns
			// a null image; loadFromData below catches that.
			using (MemoryStream ms = new MemoryStream(data.Data))
			using (Image decoded = Image.FromStream(ms))
				return new QImage(new Bitmap(decoded));
		}

		public bool isNull() { return Bitmap == null; }
		public int width() { return Bitmap == null ? 0 : Bitmap.Width; }
		public int height() { return Bitmap == null ? 0 : Bitmap.Height; }
	}

	public class QPixmap
	{
		internal Bitmap Bitmap;
		public QPixmap(QSize size)
		{
			if (size.width() > 0 && size.height() > 0) Bitmap = new Bitmap(size.width(), size.height());
		}

		/// <summary>Replaces the contents with the decoded image; false if the data is no image.</summary>
		public bool loadFromData(byte[] data, string format)
		{
			// The format argument is ignored and the decoder works from the bytes alone, where Qt
			// reads the data with the named format.
			try
			{
				Bitmap = QImage.fromData(new QByteArray(data)).Bitmap;
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		public static QPixmap fromImage(QImage image)
		{
			QPixmap pixmap = new QPixmap(new QSize(0, 0));
			if (!image.isNull()) pixmap.Bitmap = new Bitmap(image.Bitmap);
			return pixmap;
		}
	}

	public class QTextDocument
	{
		private readonly string text;
		internal QTextDocument(string text) { this.text = text; }
		public string toPlainText() { return text; }
	}

	public class QStyleOptionGraphicsItem { }

	public interface QGraphicsItemInterface
	{
		void setFlags(QGraphicsItem.GraphicsItemFlags flags);
		QTransform transform();
		double zValue();
		void setZValue(double z);
		QPointF pos();
		void paint(QPainter painter, QStyleOptionGraphicsItem option, QWidget widget);
	}

	public abstract class QGraphicsItem : QGraphicsItemInterface
	{
		public enum GraphicsItemFlag { ItemIsMovable = 0x1, ItemIsSelectable = 0x2, ItemIsFocusable = 0x4 }

		public sealed class GraphicsItemFlags
		{
			private readonly int bits;
			public GraphicsItemFlags(params GraphicsItemFlag[] flags)
			{
				foreach (GraphicsItemFlag f in flags) bits |= (int)f;
			}
			public int value() { return bits; }
		}

		private GraphicsItemFlags flagsValue = new GraphicsItemFlags();
		private double z;
		private QPointF position = new QPointF(0, 0);
		internal QGraphicsItemGroup group;
		internal QGraphicsScene scene;

		/// <summary>Takes the item out of the group or scene that holds it.</summary>
		internal static void Detach(QGraphicsItemInterface i)
		{
			QGraphicsItem item = (QGraphicsItem)i;
			if (item.group != null) item.group.children.Remove(item);
			if (item.scene != null) item.scene.Remove(item);
			item.group = null;
			item.scene = null;
		}

		/// <summary>
		/// Flags are stored but nothing reads them, so movable or selectable items cannot be
		/// dragged or selected as they can in Qt.
		/// </summary>
		public void setFlags(GraphicsItemFlags flags) { flagsValue = flags; }
		public QTransform transform() { return new QTransform(); }
		public double zValue() { return z; }
		public void setZValue(double value) { z = value; }
		public QPointF pos() { return position; }
		public void setPos(QPointF p) { position = p; }

		/// <summary>Draws the item in its own coordinates.</summary>
		public virtual void paint(QPainter painter, QStyleOptionGraphicsItem option, QWidget widget) { }

		/// <summary>Paints the item at its position, then its children in stacking order.</summary>
		internal static void Render(QGraphicsItemInterface item, QPainter painter)
		{
			QTransform old = painter.transform();
			painter.setTransform(new QTransform().translate(item.pos().x(), item.pos().y()), true);
			painter.setTransform(item.transform(), true);
			item.paint(painter, new QStyleOptionGraphicsItem(), null);
			if (item is QGraphicsItemGroup)
				foreach (QGraphicsItemInterface child in QGraphicsScene.Stacked(((QGraphicsItemGroup)item).children))
					Render(child, painter);
			painter.setTransform(old);
		}
	}

	public abstract class QAbstractGraphicsShapeItem : QGraphicsItem
	{
		private QBrush brushValue = new QBrush();
		private QPen penValue = new QPen(new QColor("black"));
		public QBrush brush() { return brushValue; }
		public void setBrush(QBrush brush) { brushValue = brush; }
		public QPen pen() { return penValue; }
		public void setPen(QPen pen) { penValue = pen; }
	}

	public class QGraphicsPathItem : QAbstractGraphicsShapeItem
	{
		private QPainterPath pathValue = new QPainterPath();
		public QPainterPath path() { return pathValue; }
		public void setPath(QPainterPath path) { pathValue = path; }

		public override void paint(QPainter painter, QStyleOptionGraphicsItem option, QWidget widget)
		{
			painter.setBrush(brush());
			painter.setPen(pen());
			painter.drawPath(pathValue);
		}
	}

	/// <summary>
	/// These shape items keep only a brush and a pen: they have no geometry and paint nothing,
	/// unlike Qt, which draws their ellipse, rectangle or polygon.
	/// </summary>
	public class QGraphicsEllipseItem : QAbstractGraphicsShapeItem { }
	public class QGraphicsRectItem : QAbstractGraphicsShapeItem { }
	public class QGraphicsPolygonItem : QAbstractGraphicsShapeItem { }

	public class QGraphicsLineItem : QGraphicsItem
	{
		/// <summary>
		/// Each call gives a new black pen and the item paints nothing, whereas Qt returns the pen
		/// set on the line and draws the line.
		/// </summary>
		public QPen pen() { return new QPen(new QColor("black")); }
	}

	public class QGraphicsPixmapItem : QGraphicsItem
	{
		private readonly QPixmap pixmap;
		public QGraphicsPixmapItem(QPixmap pixmap) { this.pixmap = pixmap; }

		public override void paint(QPainter painter, QStyleOptionGraphicsItem option, QWidget widget)
		{
			painter.drawPixmap(new QPointF(0, 0), pixmap);
		}
	}

	public class QGraphicsTextItem : QGraphicsItem
	{
		private readonly string text;
		private QColor color = new QColor("black");
		private QFont fontValue = new QFont("Sans");

		public QGraphicsTextItem(string text) { this.text = text; }
		public void setDefaultTextColor(QColor c) { color = c; }
		public QColor defaultTextColor() { return color; }
		public void setFont(QFont font) { fontValue = font; }
		public QFont font() { return fontValue; }
		public QTextDocument document() { return new QTextDocument(text); }

		/// <summary>-1: the text is not wrapped to a width.</summary>
		public double textWidth() { return -1; }

		/// <summary>The measured size of the text in the item's font.</summary>
		public QRectF boundingRect()
		{
			using (Bitmap b = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(b))
			{
				SizeF size = g.MeasureString(text ?? "", fontValue.ToFont());
				return new QRectF(0, 0, size.Width, size.Height);
			}
		}

		public override void paint(QPainter painter, QStyleOptionGraphicsItem option, QWidget widget)
		{
			painter.setPen(new QPen(color));
			painter.setFont(fontValue);
			painter.drawText(new QPointF(0, 0), text);
		}
	}

	public class QGraphicsItemGroup : QGraphicsItem
	{
		internal readonly List<QGraphicsItemInterface> children = new List<QGraphicsItemInterface>();

		/// <summary>Moves the item into this group, out of any group or scene it was in.</summary>
		public void addToGroup(QGraphicsItemInterface item)
		{
			// The item's pos is kept as it was, so it is now taken relative to the group; Qt
			// instead adjusts the item so that its place in the scene stays the same.
			QGraphicsItem.Detach(item);
			((QGraphicsItem)item).group = this;
			children.Add(item);
		}

		public java.util.List childItems() { return new java.util.ArrayList(children); }
	}

	public class QGraphicsScene : QObject
	{
		private readonly List<QGraphicsItemInterface> topLevel = new List<QGraphicsItemInterface>();
		private QBrush background = new QBrush();

		public void setBackgroundBrush(QBrush brush) { background = brush; }
		public QBrush backgroundBrush() { return background; }

		/// <summary>Adds the item at the top level, taking it out of any group it was in.</summary>
		public void addItem(QGraphicsItemInterface item)
		{
			QGraphicsItem.Detach(item);
			((QGraphicsItem)item).scene = this;
			topLevel.Add(item);
		}

		public QGraphicsPixmapItem addPixmap(QPixmap pixmap)
		{
			QGraphicsPixmapItem item = new QGraphicsPixmapItem(pixmap);
			addItem(item);
			return item;
		}

		/// <summary>All items, groups' children included, topmost first.</summary>
		public java.util.List items()
		{
			List<QGraphicsItemInterface> all = new List<QGraphicsItemInterface>();
			Flatten(topLevel, all);
			all.Reverse();
			return new java.util.ArrayList(all);
		}

		private static void Flatten(IEnumerable<QGraphicsItemInterface> items, List<QGraphicsItemInterface> into)
		{
			foreach (QGraphicsItemInterface item in Stacked(items))
			{
				into.Add(item);
				if (item is QGraphicsItemGroup) Flatten(((QGraphicsItemGroup)item).children, into);
			}
		}

		/// <summary>Sorted by z; equal z keeps insertion order.</summary>
		internal static IEnumerable<QGraphicsItemInterface> Stacked(IEnumerable<QGraphicsItemInterface> items)
		{
			return items.OrderBy(i => i.zValue()).ToList();
		}

		/// <summary>Paints the items bottom to top.</summary>
		public void render(QPainter painter)
		{
			// Items are painted in scene coordinates under the painter's current transform, while
			// Qt's render scales the scene rectangle to fill the paint device.
			foreach (QGraphicsItemInterface item in Stacked(topLevel))
				QGraphicsItem.Render(item, painter);
		}

		internal void Remove(QGraphicsItemInterface item) { topLevel.Remove(item); }
	}
}
