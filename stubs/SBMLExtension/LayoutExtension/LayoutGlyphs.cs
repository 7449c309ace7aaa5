// Stand-in for the layout model of the SBMLExtension library (see LayoutModel.cs): the Layout's glyph
// lists, its render information and the reaction centre, over libSBML's layout and render packages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SBMLExtension.EmlRenderExtension;

namespace SBMLExtension.LayoutExtension
{
	public partial class Layout
	{
		private RenderInformation converted;

		public List<CompartmentGlyph> CompartmentGlyphs
		{
			get { return Wrap<CompartmentGlyph>(LibLayout == null ? null : LibLayout.getListOfCompartmentGlyphs()); }
		}

		public List<SpeciesGlyph> SpeciesGlyphs
		{
			get { return Wrap<SpeciesGlyph>(LibLayout == null ? null : LibLayout.getListOfSpeciesGlyphs()); }
		}

		public List<ReactionGlyph> ReactionGlyphs
		{
			get { return Wrap<ReactionGlyph>(LibLayout == null ? null : LibLayout.getListOfReactionGlyphs()); }
		}

		public List<TextGlyph> TextGlyphs
		{
			get { return Wrap<TextGlyph>(LibLayout == null ? null : LibLayout.getListOfTextGlyphs()); }
		}

		public List<GraphicalObject> AdditionalGraphicalObjects
		{
			get { return Wrap<GraphicalObject>(LibLayout == null ? null : LibLayout.getListOfAdditionalGraphicalObjects()); }
		}

		private List<T> Wrap<T>(libsbmlcs.ListOf list) where T : GraphicalObject
		{
			List<T> glyphs = new List<T>();
			for (long i = 0; list != null && i < list.size(); i++)
				glyphs.Add((T)GraphicalObject.Wrap((libsbmlcs.GraphicalObject)list.get(i), this));
			return glyphs;
		}

		/// <summary>
		/// The layout's render information: its own (local), else the first global one of the model;
		/// after ConvertDefaultStyleToEml the default style. Null when there is none.
		/// </summary>
		public RenderInformation EmlDefault
		{
			get
			{
				if (LibLayout == null)
					return converted;
				libsbmlcs.RenderLayoutPlugin local = LibLayout.getPlugin("render") as libsbmlcs.RenderLayoutPlugin;
				if (local != null && local.getNumLocalRenderInformationObjects() > 0)
					return new RenderInformation(local.getRenderInformation(0), this);
				libsbmlcs.ListOfLayouts layouts = LibLayout.getParentSBMLObject() as libsbmlcs.ListOfLayouts;
				libsbmlcs.RenderListOfLayoutsPlugin global = layouts == null ? null : layouts.getPlugin("render") as libsbmlcs.RenderListOfLayoutsPlugin;
				if (global != null && global.getNumGlobalRenderInformationObjects() > 0)
					return new RenderInformation(global.getRenderInformation(0), this);
				return converted;
			}
		}

		/// <summary>The background: the render information's background colour, else white.</summary>
		public DefaultStyle DefaultStyle
		{
			get
			{
				RenderInformation info = EmlDefault;
				Color background = info == null ? Color.Empty : info.GetColor(info.Info.getBackgroundColor());
				return new DefaultStyle { FillStyle = new FillStyle { StartColor = background.IsEmpty ? Color.White : background } };
			}
		}

		/// <summary>Makes the default style the render information when the layout has none.</summary>
		public void ConvertDefaultStyleToEml()
		{
			converted = RenderInformation.CreateDefault(this);
		}

		/// <summary>
		/// Recentres the reaction glyph's box on its curve's middle (or, without a curve, on the mean of its
		/// species references' start points). With moveReferences, species reference curves that started
		/// at the old centre start at the new one.
		/// </summary>
		public void SetupReactionCenter(ReactionGlyph reaction, bool moveReferences)
		{
			List<CurveSegment> segments = reaction.Curve.CurveSegments;
			List<Point> ends = segments.Count > 0
				? new List<Point> { segments[0].Start, segments[segments.Count - 1].End }
				: reaction.SpeciesReferences.Where(r => r.Curve.CurveSegments.Count > 0).Select(r => r.Curve.CurveSegments[0].Start).ToList();
			if (ends.Count == 0)
				return;
			Point center = new Point(ends.Average(p => p.X), ends.Average(p => p.Y));
			BoundingBox bounds = reaction.Bounds;
			Point oldCenter = new Point(bounds.Position.X + bounds.Dimension.Width / 2, bounds.Position.Y + bounds.Dimension.Height / 2);
			// Set as a new box, so the box counts as set and is written with the layout.
			libsbmlcs.BoundingBox moved = new libsbmlcs.BoundingBox(reaction.Glyph.getBoundingBox());
			moved.setX(center.X - bounds.Dimension.Width / 2);
			moved.setY(center.Y - bounds.Dimension.Height / 2);
			reaction.Glyph.setBoundingBox(moved);
			if (!moveReferences)
				return;
			foreach (SpeciesReference reference in reaction.SpeciesReferences)
			{
				List<CurveSegment> curve = reference.Curve.CurveSegments;
				if (curve.Count > 0 && curve[0].Start.X == oldCenter.X && curve[0].Start.Y == oldCenter.Y)
					curve[0].Start = center;
			}
		}
	}
}
