// Stand-in for the render part (EML) of the SBMLExtension library, which cannot be had: thin wrappers
// over libSBML's render package (libsbmlcs) that pick the style of a glyph, find line endings and
// resolve colours. The wrappers keep their Layout, and so the document, alive.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using SBMLExtension.LayoutExtension;

namespace SBMLExtension.EmlRenderExtension
{
	public class RenderInformation
	{
		internal readonly libsbmlcs.RenderInformationBase Info;
		private readonly Layout owner;

		internal RenderInformation(libsbmlcs.RenderInformationBase info, Layout owner)
		{
			Info = info;
			this.owner = owner;
		}

		private IEnumerable<libsbmlcs.Style> Styles
		{
			get
			{
				libsbmlcs.LocalRenderInformation local = Info as libsbmlcs.LocalRenderInformation;
				libsbmlcs.GlobalRenderInformation global = Info as libsbmlcs.GlobalRenderInformation;
				long count = local != null ? local.getNumStyles() : global.getNumStyles();
				for (long i = 0; i < count; i++)
					yield return local != null ? (libsbmlcs.Style)local.getStyle(i) : global.getStyle(i);
			}
		}

		/// <summary>
		/// The style for the object: the first that lists its id, else its role, else its type (or ANY);
		/// null when none does.
		/// </summary>
		public Style GetStyleForObject(GraphicalObject graphical)
		{
			libsbmlcs.Style style = Styles.FirstOrDefault(s => s is libsbmlcs.LocalStyle && ((libsbmlcs.LocalStyle)s).isInIdList(graphical.Id));
			if (style == null)
				return GetStyleForObjectRole(graphical) ?? Wrap(Styles.FirstOrDefault(s => s.isInTypeList(graphical.TypeName) || s.isInTypeList("ANY")));
			return Wrap(style);
		}

		/// <summary>The first style that lists the object's role; null for an object without role.</summary>
		public Style GetStyleForObjectRole(GraphicalObject graphical)
		{
			string role = graphical.ObjectRole;
			return String.IsNullOrEmpty(role) ? null : Wrap(Styles.FirstOrDefault(s => s.isInRoleList(role)));
		}

		public LineEnding GetLineEnding(string id)
		{
			libsbmlcs.LineEnding ending = Info.getLineEnding(id);
			return ending == null ? null : new LineEnding(ending, owner);
		}

		/// <summary>
		/// The colour of a colour definition's or gradient's id (a gradient gives its first stop) or of
		/// "#rrggbb[aa]"; Color.Empty for none.
		/// </summary>
		public Color GetColor(string value)
		{
			if (String.IsNullOrEmpty(value) || value == "none")
				return Color.Empty;
			libsbmlcs.ColorDefinition definition = Info.getColorDefinition(value);
			if (definition != null)
				return Color.FromArgb(definition.getAlpha(), definition.getRed(), definition.getGreen(), definition.getBlue());
			libsbmlcs.GradientBase gradient = Info.getGradientDefinition(value);
			if (gradient != null)
				return gradient.getNumGradientStops() > 0 ? GetColor(gradient.getGradientStop(0).getStopColor()) : Color.Empty;
			if (!value.StartsWith("#") || (value.Length != 7 && value.Length != 9))
				return Color.Empty;
			int rgba = int.Parse(value.Substring(1, 6), NumberStyles.HexNumber);
			int alpha = value.Length == 9 ? int.Parse(value.Substring(7, 2), NumberStyles.HexNumber) : 255;
			return Color.FromArgb(alpha, (rgba >> 16) & 0xff, (rgba >> 8) & 0xff, rgba & 0xff);
		}

		private Style Wrap(libsbmlcs.Style style)
		{
			return style == null ? null : new Style(style, owner);
		}

		/// <summary>
		/// The default style: outlined boxes for compartments and species, black lines for reactions with an
		/// arrow head on products, and black text.
		/// </summary>
		internal static RenderInformation CreateDefault(Layout owner)
		{
			libsbmlcs.RenderPkgNamespaces ns = new libsbmlcs.RenderPkgNamespaces(3, 1, 1);
			libsbmlcs.LocalRenderInformation info = new libsbmlcs.LocalRenderInformation(ns, "defaultStyle");
			info.setBackgroundColor("#ffffff");
			libsbmlcs.LineEnding arrow = info.createLineEnding();
			arrow.setId("arrow");
			arrow.setEnableRotationalMapping(true);
			arrow.setBoundingBox(new libsbmlcs.BoundingBox(new libsbmlcs.LayoutPkgNamespaces(3, 1, 1), "arrowBox", -10, -5, 10, 10));
			libsbmlcs.Polygon head = arrow.getGroup().createPolygon();
			head.setFill("#000000");
			foreach (double[] p in new[] { new[] { 0.0, 0 }, new[] { 10.0, 5 }, new[] { 0.0, 10 } })
				head.createPoint().setCoordinates(new libsbmlcs.RelAbsVector(p[0], 0), new libsbmlcs.RelAbsVector(p[1], 0));
			AddBoxStyle(info, "COMPARTMENTGLYPH", "#f0f0f0", 10);
			AddBoxStyle(info, "SPECIESGLYPH", "#c0e0ff", 5);
			libsbmlcs.LocalStyle lines = info.createStyle("lines");
			lines.addType("REACTIONGLYPH");
			lines.addType("SPECIESREFERENCEGLYPH");
			lines.getGroup().setStroke("#000000");
			lines.getGroup().setStrokeWidth(1);
			libsbmlcs.LocalStyle products = info.createStyle("products");
			products.addRole("product");
			products.addRole("sideproduct");
			products.getGroup().setStroke("#000000");
			products.getGroup().setEndHead("arrow");
			libsbmlcs.LocalStyle text = info.createStyle("text");
			text.addType("TEXTGLYPH");
			text.getGroup().setStroke("#000000");
			text.getGroup().setFontSize(new libsbmlcs.RelAbsVector(12, 0));
			text.getGroup().setTextAnchor("middle");
			return new RenderInformation(info, owner);
		}

		private static void AddBoxStyle(libsbmlcs.LocalRenderInformation info, string type, string fill, double radius)
		{
			libsbmlcs.LocalStyle style = info.createStyle(type.ToLowerInvariant());
			style.addType(type);
			style.getGroup().setStroke("#000000");
			style.getGroup().setFill(fill);
			libsbmlcs.Rectangle box = style.getGroup().createRectangle();
			box.setCoordinatesAndSize(new libsbmlcs.RelAbsVector(0, 0), new libsbmlcs.RelAbsVector(0, 0), new libsbmlcs.RelAbsVector(0, 0),
				new libsbmlcs.RelAbsVector(0, 100), new libsbmlcs.RelAbsVector(0, 100));
			box.setRadii(new libsbmlcs.RelAbsVector(radius, 0), new libsbmlcs.RelAbsVector(radius, 0));
		}
	}

	public class Style
	{
		private readonly libsbmlcs.Style style;
		private readonly Layout owner;

		internal Style(libsbmlcs.Style style, Layout owner)
		{
			this.style = style;
			this.owner = owner;
		}

		public Group Group
		{
			get { return new Group(style.getGroup(), owner); }
		}

		/// <summary>The stroke colour, black when unset.</summary>
		public Color GetLineColor(RenderInformation info)
		{
			Color color = info.GetColor(Group.Stroke);
			return color.IsEmpty ? Color.Black : color;
		}

		/// <summary>The stroke width, 1 when unset.</summary>
		public double GetThickness()
		{
			return Group.StrokeWidth > 0 ? Group.StrokeWidth : 1;
		}

		public string GetFontFamily(RenderInformation info)
		{
			return Group.FontFamily ?? "Sans";
		}

		/// <summary>The font size in pixels, 12 when unset.</summary>
		public double GetFontSize(RenderInformation info)
		{
			return Group.FontSize > 0 ? Group.FontSize : 12;
		}
	}

	/// <summary>A render group: drawing attributes and the primitives (libsbmlcs objects, nested groups wrapped).</summary>
	public class Group
	{
		private readonly libsbmlcs.RenderGroup group;
		private readonly Layout owner;

		internal Group(libsbmlcs.RenderGroup group, Layout owner)
		{
			this.group = group;
			this.owner = owner;
		}

		public List<object> Children
		{
			get
			{
				List<object> children = new List<object>();
				for (long i = 0; i < group.getNumElements(); i++)
				{
					libsbmlcs.Transformation2D element = group.getElement(i);
					children.Add(element is libsbmlcs.RenderGroup ? new Group((libsbmlcs.RenderGroup)element, owner) : (object)element);
				}
				return children;
			}
		}

		public string StartHead
		{
			get { return group.isSetStartHead() ? group.getStartHead() : null; }
		}

		public string EndHead
		{
			get { return group.isSetEndHead() ? group.getEndHead() : null; }
		}

		/// <summary>"start", "middle" or "end"; null when unset.</summary>
		public string TextAnchor
		{
			get { return group.isSetTextAnchor() ? group.getTextAnchorAsString() : null; }
		}

		public string Fill
		{
			get { return group.isSetFill() ? group.getFill() : null; }
		}

		public string Stroke
		{
			get { return group.isSetStroke() ? group.getStroke() : null; }
		}

		/// <summary>0 when unset.</summary>
		public double StrokeWidth
		{
			get { return group.isSetStrokeWidth() ? group.getStrokeWidth() : 0; }
		}

		public string FontFamily
		{
			get { return group.isSetFontFamily() ? group.getFontFamily() : null; }
		}

		/// <summary>The absolute font size; 0 when unset.</summary>
		public double FontSize
		{
			get { return group.isSetFontSize() ? group.getFontSize().getAbsoluteValue() : 0; }
		}
	}

	public class LineEnding
	{
		private readonly libsbmlcs.LineEnding ending;
		private readonly Layout owner;

		internal LineEnding(libsbmlcs.LineEnding ending, Layout owner)
		{
			this.ending = ending;
			this.owner = owner;
		}

		/// <summary>The ending's frame; the curve's end point is its origin.</summary>
		public BoundingBox BoundingBox
		{
			get { return new BoundingBox(ending.getBoundingBox()); }
		}

		public Group Group
		{
			get { return new Group(ending.getGroup(), owner); }
		}

		/// <summary>Whether the ending turns with the direction of the curve.</summary>
		public bool EnableRotationalMapping
		{
			get { return ending.getIsEnabledRotationalMapping(); }
		}
	}

	public class Text
	{
		public enum TextAnchors { start, middle, end }
	}
}
