using System;
using System.Collections.Generic;
using System.Drawing;
using com.belmevo.qt.core;
using com.belmevo.qt.gui;
using SBMLExtension.LayoutExtension;
using Point = SBMLExtension.LayoutExtension.Point;
using EmlRenderExtension = SBMLExtension.EmlRenderExtension;

namespace LibQtSBMLExtension
{
	/// <summary>
	/// Extension methods that turn the layout and render objects of SBMLExtension into qt values and items.
	/// </summary>
	public static class SBMLExtensionMethods
	{
		// z values of the scene layers: compartments at the bottom, then the connection lines, the
		// species, the line endings on top of the lines they end, and text above everything.
		public const double LAYER_COMPARTMENTS = 0;
		public const double LAYER_CONNECTIONS = 1;
		public const double LAYER_SPECIES = 2;
		public const double LAYER_ADORNERS = 3;
		public const double LAYER_TEXT = 4;

		public static QPointF ToPointQt(Point point)
		{
			return new QPointF(point.X, point.Y);
		}

		public static QColor ConvertColor(Color color)
		{
			return new QColor(color.R, color.G, color.B, color.A);
		}

		public static QRectF toRect(this BoundingBox box)
		{
			return new QRectF(box.Position.X, box.Position.Y, box.Dimension.Width, box.Dimension.Height);
		}

		/// <summary>
		/// Adds the shapes of the group's primitives, placed in bounds, to the outline path; closed shapes
		/// (rectangles, ellipses, polygons) also go to the filled path.
		/// </summary>
		public static void GeneratePainterPath(EmlRenderExtension.Group group, ref QPainterPath filled, ref QPainterPath outline, QRectF bounds)
		{
			foreach (object child in group.Children)
			{
				if (child is EmlRenderExtension.Group)
					GeneratePainterPath((EmlRenderExtension.Group)child, ref filled, ref outline, bounds);
				else if (AddShape(child, bounds, outline))
					AddShape(child, bounds, filled);
			}
		}

		/// <summary>
		/// The brush of a line ending: the fill of its group, or of the first primitive that has one.
		/// </summary>
		public static QBrush GetBrushQt(EmlRenderExtension.LineEnding ending, EmlRenderExtension.RenderInformation info, QRectF bounds, EmlRenderExtension.Group group)
		{
			return Brush(info, group.Fill ?? First(group, p => p is libsbmlcs.GraphicalPrimitive2D && ((libsbmlcs.GraphicalPrimitive2D)p).isSetFill() ? ((libsbmlcs.GraphicalPrimitive2D)p).getFill() : null));
		}

		/// <summary>
		/// The pen of a line ending: the stroke of the ending's group (or its first stroked primitive),
		/// else that of the style it ends.
		/// </summary>
		public static QPen GetPenQt(EmlRenderExtension.Group styleGroup, EmlRenderExtension.RenderInformation info, QRectF bounds, EmlRenderExtension.Group endingGroup)
		{
			string stroke = endingGroup.Stroke ?? First(endingGroup, p => p.isSetStroke() ? p.getStroke() : null) ?? styleGroup.Stroke;
			double width = endingGroup.StrokeWidth > 0 ? endingGroup.StrokeWidth : styleGroup.StrokeWidth;
			return Pen(info, stroke, width);
		}

		/// <summary>
		/// Turns the primitives of the style into items placed in the object's bounds, on the layer of the
		/// object's kind: one item, a group of several, or null when the style draws nothing.
		/// </summary>
		public static QGraphicsItemInterface ToQt(this EmlRenderExtension.Style style, GraphicalObject graphical, EmlRenderExtension.RenderInformation info, QGraphicsItemGroup parent, Layout layout)
		{
			List<QGraphicsItemInterface> items = new List<QGraphicsItemInterface>();
			AddItems(style.Group, style.Group.Fill, style.Group.Stroke, style.Group.StrokeWidth, graphical, info, graphical.Bounds.toRect(), items);
			QGraphicsItemInterface result = null;
			if (items.Count == 1)
				result = items[0];
			else if (items.Count > 1)
			{
				QGraphicsItemGroup group = new QGraphicsItemGroup();
				items.ForEach(group.addToGroup);
				result = group;
			}
			if (result == null)
				return null;
			result.setZValue(graphical is CompartmentGlyph ? LAYER_COMPARTMENTS : graphical is SpeciesGlyph ? LAYER_SPECIES : graphical is TextGlyph ? LAYER_TEXT : LAYER_CONNECTIONS);
			if (parent != null)
				parent.addToGroup(result);
			return result;
		}

		// Primitives take fill, stroke and width from the enclosing groups unless they set their own.
		private static void AddItems(EmlRenderExtension.Group group, string fill, string stroke, double width, GraphicalObject graphical, EmlRenderExtension.RenderInformation info, QRectF bounds, List<QGraphicsItemInterface> items)
		{
			fill = group.Fill ?? fill;
			stroke = group.Stroke ?? stroke;
			width = group.StrokeWidth > 0 ? group.StrokeWidth : width;
			foreach (object child in group.Children)
			{
				if (child is EmlRenderExtension.Group)
				{
					AddItems((EmlRenderExtension.Group)child, fill, stroke, width, graphical, info, bounds, items);
					continue;
				}
				libsbmlcs.GraphicalPrimitive1D primitive = (libsbmlcs.GraphicalPrimitive1D)child;
				string ownStroke = primitive.isSetStroke() ? primitive.getStroke() : stroke;
				double ownWidth = primitive.isSetStrokeWidth() ? primitive.getStrokeWidth() : width;
				if (child is libsbmlcs.Text)
				{
					items.Add(TextItem((libsbmlcs.Text)child, ownStroke, group, graphical, info, bounds));
					continue;
				}
				QPainterPath path = new QPainterPath();
				bool closed = AddShape(child, bounds, path);
				if (path.isEmpty())
					continue;
				QGraphicsPathItem item = new QGraphicsPathItem();
				item.setPath(path);
				item.setPen(Pen(info, ownStroke, ownWidth));
				libsbmlcs.GraphicalPrimitive2D shape = child as libsbmlcs.GraphicalPrimitive2D;
				if (closed)
					item.setBrush(Brush(info, shape != null && shape.isSetFill() ? shape.getFill() : fill));
				items.Add(item);
			}
		}

		private static QGraphicsTextItem TextItem(libsbmlcs.Text text, string stroke, EmlRenderExtension.Group group, GraphicalObject graphical, EmlRenderExtension.RenderInformation info, QRectF bounds)
		{
			string content = text.getText();
			if (String.IsNullOrEmpty(content) && graphical is TextGlyph)
				content = ((TextGlyph)graphical).GetTextToDraw();
			QGraphicsTextItem item = new QGraphicsTextItem(content ?? "");
			Color color = info.GetColor(stroke);
			item.setDefaultTextColor(ConvertColor(color.IsEmpty ? Color.Black : color));
			QFont font = new QFont(text.isSetFontFamily() ? text.getFontFamily() : group.FontFamily ?? "Sans");
			double size = text.isSetFontSize() ? Resolve(text.getFontSize(), 0, bounds.height()) : group.FontSize;
			if (size > 0)
				font.setPixelSize((int)size);
			item.setFont(font);
			double x = Resolve(text.getX(), bounds.x(), bounds.width());
			string anchor = text.isSetTextAnchor() ? text.getTextAnchorAsString() : group.TextAnchor;
			// The anchor names where the text's x falls: its start, middle or end.
			if (anchor == "middle")
				x -= item.boundingRect().width() / 2;
			else if (anchor == "end")
				x -= item.boundingRect().width();
			item.setPos(new QPointF(x, Resolve(text.getY(), bounds.y(), bounds.height()) - item.boundingRect().height() / 2));
			return item;
		}

		/// <summary>
		/// Adds the primitive's shape to the path; true when it is a closed shape that can be filled.
		/// </summary>
		private static bool AddShape(object primitive, QRectF bounds, QPainterPath path)
		{
			if (primitive is libsbmlcs.Rectangle)
			{
				libsbmlcs.Rectangle r = (libsbmlcs.Rectangle)primitive;
				path.addRect(new QRectF(Resolve(r.getX(), bounds.x(), bounds.width()), Resolve(r.getY(), bounds.y(), bounds.height()),
					Resolve(r.getWidth(), 0, bounds.width()), Resolve(r.getHeight(), 0, bounds.height())));
				return true;
			}
			if (primitive is libsbmlcs.Ellipse)
			{
				libsbmlcs.Ellipse e = (libsbmlcs.Ellipse)primitive;
				double rx = Resolve(e.getRX(), 0, bounds.width());
				double ry = e.isSetRY() ? Resolve(e.getRY(), 0, bounds.height()) : rx;
				path.addEllipse(new QRectF(Resolve(e.getCX(), bounds.x(), bounds.width()) - rx, Resolve(e.getCY(), bounds.y(), bounds.height()) - ry, 2 * rx, 2 * ry));
				return true;
			}
			if (primitive is libsbmlcs.Polygon)
			{
				libsbmlcs.Polygon polygon = (libsbmlcs.Polygon)primitive;
				for (long i = 0; i < polygon.getNumElements(); i++)
					AddCurveElement(polygon.getElement(i), i == 0, bounds, path);
				path.closeSubpath();
				return true;
			}
			if (primitive is libsbmlcs.RenderCurve)
			{
				libsbmlcs.RenderCurve curve = (libsbmlcs.RenderCurve)primitive;
				for (long i = 0; i < curve.getNumElements(); i++)
					AddCurveElement(curve.getElement(i), i == 0, bounds, path);
			}
			return false;
		}

		private static void AddCurveElement(libsbmlcs.RenderPoint point, bool first, QRectF bounds, QPainterPath path)
		{
			QPointF end = new QPointF(Resolve(point.x(), bounds.x(), bounds.width()), Resolve(point.y(), bounds.y(), bounds.height()));
			if (first)
				path.moveTo(end);
			else if (point is libsbmlcs.RenderCubicBezier)
			{
				libsbmlcs.RenderCubicBezier bezier = (libsbmlcs.RenderCubicBezier)point;
				path.cubicTo(new QPointF(Resolve(bezier.basePoint1_X(), bounds.x(), bounds.width()), Resolve(bezier.basePoint1_Y(), bounds.y(), bounds.height())),
					new QPointF(Resolve(bezier.basePoint2_X(), bounds.x(), bounds.width()), Resolve(bezier.basePoint2_Y(), bounds.y(), bounds.height())), end);
			}
			else
				path.lineTo(end);
		}

		// A render coordinate is an absolute value plus a percentage of the size, from the origin.
		private static double Resolve(libsbmlcs.RelAbsVector value, double origin, double size)
		{
			return origin + value.getAbsoluteValue() + value.getRelativeValue() * size / 100;
		}

		private static string First(EmlRenderExtension.Group group, Func<libsbmlcs.GraphicalPrimitive1D, string> attribute)
		{
			foreach (object child in group.Children)
			{
				string value = child is libsbmlcs.GraphicalPrimitive1D ? attribute((libsbmlcs.GraphicalPrimitive1D)child) : null;
				if (value != null)
					return value;
			}
			return null;
		}

		private static QBrush Brush(EmlRenderExtension.RenderInformation info, string fill)
		{
			Color color = info.GetColor(fill);
			return color.IsEmpty ? new QBrush() : new QBrush(ConvertColor(color));
		}

		private static QPen Pen(EmlRenderExtension.RenderInformation info, string stroke, double width)
		{
			Color color = info.GetColor(stroke);
			return new QPen(ConvertColor(color.IsEmpty ? Color.Black : color), width > 0 ? width : 1);
		}
	}
}
