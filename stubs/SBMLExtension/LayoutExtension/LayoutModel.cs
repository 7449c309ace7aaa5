// Stand-in for the layout model of the SBMLExtension library, which cannot be had: thin wrappers over
// libSBML's layout package (libsbmlcs) with the names its callers use. Every wrapper keeps its Layout,
// and the Layout keeps the SBMLDocument, alive, so the native objects stay valid; setters write through
// to the document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace SBMLExtension.LayoutExtension
{
	public class Point
	{
		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }
	}

	public class Dimensions
	{
		public double Width { get; set; }
		public double Height { get; set; }
	}

	public class BoundingBox
	{
		private readonly libsbmlcs.BoundingBox box;

		internal BoundingBox(libsbmlcs.BoundingBox box)
		{
			this.box = box;
		}

		public Point Position
		{
			get { return new Point(box.x(), box.y()); }
		}

		public Dimensions Dimension
		{
			get { return new Dimensions { Width = box.width(), Height = box.height() }; }
		}

		/// <summary>True for a box without area.</summary>
		public bool IsEmpty
		{
			get { return box.width() <= 0 || box.height() <= 0; }
		}
	}

	public class GraphicalObject
	{
		internal readonly libsbmlcs.GraphicalObject Glyph;
		internal readonly Layout Owner;

		internal GraphicalObject(libsbmlcs.GraphicalObject glyph, Layout owner)
		{
			Glyph = glyph;
			Owner = owner;
		}

		public string Id
		{
			get { return Glyph.getId(); }
		}

		public BoundingBox Bounds
		{
			get { return new BoundingBox(Glyph.getBoundingBox()); }
		}

		/// <summary>The render package's object role, or for a species reference its role.</summary>
		public virtual string ObjectRole
		{
			get
			{
				libsbmlcs.RenderGraphicalObjectPlugin plugin = Glyph.getPlugin("render") as libsbmlcs.RenderGraphicalObjectPlugin;
				return plugin != null && plugin.isSetObjectRole() ? plugin.getObjectRole() : null;
			}
		}

		/// <summary>The type name that render styles list, such as SPECIESGLYPH.</summary>
		internal string TypeName
		{
			get { return GetType() == typeof(GraphicalObject) ? "GRAPHICALOBJECT" : Glyph.getElementName().ToUpperInvariant(); }
		}

		internal static GraphicalObject Wrap(libsbmlcs.GraphicalObject glyph, Layout owner)
		{
			if (glyph is libsbmlcs.CompartmentGlyph) return new CompartmentGlyph(glyph, owner);
			if (glyph is libsbmlcs.SpeciesGlyph) return new SpeciesGlyph(glyph, owner);
			if (glyph is libsbmlcs.ReactionGlyph) return new ReactionGlyph(glyph, owner);
			if (glyph is libsbmlcs.SpeciesReferenceGlyph) return new SpeciesReference(glyph, owner);
			if (glyph is libsbmlcs.TextGlyph) return new TextGlyph(glyph, owner);
			return new GraphicalObject(glyph, owner);
		}
	}

	public class CompartmentGlyph : GraphicalObject
	{
		internal CompartmentGlyph(libsbmlcs.GraphicalObject glyph, Layout owner) : base(glyph, owner) { }
	}

	public class SpeciesGlyph : GraphicalObject
	{
		internal SpeciesGlyph(libsbmlcs.GraphicalObject glyph, Layout owner) : base(glyph, owner) { }
	}

	public class TextGlyph : GraphicalObject
	{
		internal TextGlyph(libsbmlcs.GraphicalObject glyph, Layout owner) : base(glyph, owner) { }

		/// <summary>The glyph's own text, else the name (or id) of the model element it shows.</summary>
		public string GetTextToDraw()
		{
			libsbmlcs.TextGlyph text = (libsbmlcs.TextGlyph)Glyph;
			if (text.isSetText())
				return text.getText();
			libsbmlcs.Model model = Owner.Document.getModel();
			libsbmlcs.SBase origin = model == null ? null : model.getElementBySId(text.getOriginOfTextId());
			if (origin == null)
				return "";
			return origin.isSetName() ? origin.getName() : origin.getId();
		}
	}

	public class ReactionGlyph : GraphicalObject
	{
		internal ReactionGlyph(libsbmlcs.GraphicalObject glyph, Layout owner) : base(glyph, owner) { }

		public Curve Curve
		{
			get { return new Curve(((libsbmlcs.ReactionGlyph)Glyph).getCurve(), Owner); }
		}

		public List<SpeciesReference> SpeciesReferences
		{
			get
			{
				libsbmlcs.ReactionGlyph reaction = (libsbmlcs.ReactionGlyph)Glyph;
				List<SpeciesReference> references = new List<SpeciesReference>();
				for (long i = 0; i < reaction.getNumSpeciesReferenceGlyphs(); i++)
					references.Add(new SpeciesReference(reaction.getSpeciesReferenceGlyph(i), Owner));
				return references;
			}
		}
	}

	/// <summary>A species reference glyph: the curve from a reaction to one of its species.</summary>
	public class SpeciesReference : GraphicalObject
	{
		internal SpeciesReference(libsbmlcs.GraphicalObject glyph, Layout owner) : base(glyph, owner) { }

		public Curve Curve
		{
			get { return new Curve(((libsbmlcs.SpeciesReferenceGlyph)Glyph).getCurve(), Owner); }
		}

		public override string ObjectRole
		{
			get { return base.ObjectRole ?? ((libsbmlcs.SpeciesReferenceGlyph)Glyph).getRoleString(); }
		}
	}

	public class Curve
	{
		private readonly libsbmlcs.Curve curve;
		private readonly Layout owner;

		internal Curve(libsbmlcs.Curve curve, Layout owner)
		{
			this.curve = curve;
			this.owner = owner;
		}

		public List<CurveSegment> CurveSegments
		{
			get
			{
				List<CurveSegment> segments = new List<CurveSegment>();
				for (long i = 0; i < curve.getNumCurveSegments(); i++)
					segments.Add(new CurveSegment(curve.getCurveSegment(i), owner));
				return segments;
			}
		}
	}

	public class CurveSegment
	{
		private readonly libsbmlcs.LineSegment segment;
		private readonly Layout owner;

		internal CurveSegment(libsbmlcs.LineSegment segment, Layout owner)
		{
			this.segment = segment;
			this.owner = owner;
		}

		/// <summary>"CubicBezier" or "LineSegment".</summary>
		public string Type
		{
			get { return segment is libsbmlcs.CubicBezier ? "CubicBezier" : "LineSegment"; }
		}

		public Point Start
		{
			get { return Read(segment.getStart()); }
			set { Write(segment.getStart(), value); }
		}

		public Point End
		{
			get { return Read(segment.getEnd()); }
			set { Write(segment.getEnd(), value); }
		}

		/// <summary>The first control point of a cubic Bézier; null for a line.</summary>
		public Point BasePoint1
		{
			get { return Bezier == null ? null : Read(Bezier.getBasePoint1()); }
			set { if (Bezier != null) Write(Bezier.getBasePoint1(), value); }
		}

		public Point BasePoint2
		{
			get { return Bezier == null ? null : Read(Bezier.getBasePoint2()); }
			set { if (Bezier != null) Write(Bezier.getBasePoint2(), value); }
		}

		private libsbmlcs.CubicBezier Bezier
		{
			get { return segment as libsbmlcs.CubicBezier; }
		}

		private static Point Read(libsbmlcs.Point point)
		{
			return new Point(point.x(), point.y());
		}

		private static void Write(libsbmlcs.Point point, Point value)
		{
			point.setX(value.X);
			point.setY(value.Y);
		}
	}

	public class FillStyle
	{
		public Color StartColor { get; set; }
	}

	public class DefaultStyle
	{
		public FillStyle FillStyle { get; set; }
	}
}
