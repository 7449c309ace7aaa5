/*
 * Checks the SBML layout support against one sample file. A layout with render information becomes
 * a graphics scene whose path, group and text items carry the rendered colours, layers and
 * positions. The same file without render information gets default fills, and without layouts
 * gives an empty scene. Other tests move reaction curve points and read the written SBML back with
 * libsbml, zoom a layout view with buttons and the mouse wheel, and check three geometry helpers.
 * Small helpers read the sample, copy the scene's Java-style item list and find path items by
 * bounding box.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using com.belmevo.qt.core;
using com.belmevo.qt.gui;
using LibQtSBMLExtension;
using SBMLExtension;
using SBMLExtension.LayoutExtension;
using SBMLSupport;
using Xunit;

public class LibQtSBMLExtensionTests
{
	static string Model()
	{
		return File.ReadAllText(SimulationToolAPITests.Data("layout_render.xml"));
	}

	/// <summary>
	/// Copies the scene's items by index and keeps the scene's order, which the stacking-order
	/// assertion below relies on.
	/// </summary>
	static List<object> Items(QGraphicsScene scene)
	{
		java.util.List items = scene.items();
		return Enumerable.Range(0, items.size()).Select(items.get).ToList();
	}

	/// <summary>
	/// Single fails the test when no path, or more than one, has this bounding box, so each
	/// expected shape must be unique. The 1e-6 tolerance absorbs floating-point rounding.
	/// </summary>
	static QGraphicsPathItem PathAt(List<object> items, double x, double y, double w, double h)
	{
		return items.OfType<QGraphicsPathItem>().Single(p =>
		{
			QRectF r = p.path().boundingRect();
			return System.Math.Abs(r.x() - x) < 1e-6 && System.Math.Abs(r.y() - y) < 1e-6 && System.Math.Abs(r.width() - w) < 1e-6 && System.Math.Abs(r.height() - h) < 1e-6;
		});
	}

	/// <summary>
	/// Red, green, blue and alpha are compared together, so the colour must also be fully opaque
	/// (alpha 255).
	/// </summary>
	static void AssertColor(QColor color, int r, int g, int b)
	{
		Assert.Equal(new[] { r, g, b, 255 }, new[] { color.red(), color.green(), color.blue(), color.alpha() });
	}

	[Fact]
	public void LayoutWithRenderInformationBecomesScene()
	{
		List<object> items = Items(LayoutUtil.LoadGraphicFromLayout(Model()));

		QGraphicsPathItem compartment = PathAt(items, 10, 10, 380, 280);
		AssertColor(compartment.brush().color(), 0xff, 0xff, 0xcc);
		Assert.Equal(SBMLExtensionMethods.LAYER_COMPARTMENTS, compartment.zValue());
		QGraphicsPathItem species = PathAt(items, 280, 120, 80, 40);
		AssertColor(species.brush().color(), 0x30, 0x60, 0xc0);
		Assert.Equal(SBMLExtensionMethods.LAYER_SPECIES, species.zValue());

		QGraphicsItemGroup reaction = items.OfType<QGraphicsItemGroup>().Single();
		Assert.Equal(SBMLExtensionMethods.LAYER_CONNECTIONS, reaction.zValue());
		QGraphicsPathItem line = PathAt(items, 180, 140, 40, 0);
		AssertColor(line.pen().color(), 0x30, 0x60, 0xc0);
		Assert.Equal(2, line.pen().widthF());
		PathAt(items, 120, 140, 60, 0);
		// The product curve is picked by its left edge only. Its box is then checked to rise above
		// the straight reaction line at y 140.
		QGraphicsPathItem product = items.OfType<QGraphicsPathItem>().Single(p => p.path().boundingRect().x() == 220);
		Assert.True(product.path().boundingRect().y() < 140, "the curve bends toward its first control point");
		// The arrow head points along the curve's end, its tip on the product's end point.
		QGraphicsPathItem arrow = PathAt(items, 270, 135, 10, 10);
		AssertColor(arrow.brush().color(), 0, 0, 0);
		Assert.Equal(SBMLExtensionMethods.LAYER_ADORNERS, arrow.zValue());

		QGraphicsTextItem text = items.OfType<QGraphicsTextItem>().Single();
		Assert.Equal("Substrate", text.document().toPlainText());
		AssertColor(text.defaultTextColor(), 0xff, 0, 0);
		Assert.Equal(14, text.font().pixelSize());
		// With middle anchoring the text is centred in the species box at (40, 120), size 80 by
		// 40: x = 40 + (80 − text width) / 2, and y likewise with 40 and the text height. The last
		// argument is the decimal precision.
		Assert.Equal(40 + (80 - text.boundingRect().width()) / 2, text.pos().x(), 6);
		Assert.Equal(120 + (40 - text.boundingRect().height()) / 2, text.pos().y(), 6);

		// Topmost first: text, species, then the compartment at the bottom.
		Assert.True(items.IndexOf(text) < items.IndexOf(species) && items.IndexOf(species) < items.IndexOf(compartment));

		// With the end anchor the text is right-aligned, so its right edge sits on the box edge at
		// 40 + 80 = 120.
		string endAnchor = Model().Replace("render:text-anchor=\"middle\"", "render:text-anchor=\"end\"");
		text = Items(LayoutUtil.LoadGraphicFromLayout(endAnchor)).OfType<QGraphicsTextItem>().Single();
		Assert.Equal(40 + 80 - text.boundingRect().width(), text.pos().x(), 6);
	}

	[Fact]
	public void LayoutWithoutRenderInformationUsesDefaultStyleAndNoLayoutGivesEmptyScene()
	{
		// With the render block cut out, the shapes still get opaque default fills and the scene
		// background is white.
		string plain = Regex.Replace(Model(), "<render:listOfRenderInformation.*</render:listOfRenderInformation>", "", RegexOptions.Singleline);
		QGraphicsScene scene = LayoutUtil.LoadGraphicFromLayout(plain);
		List<object> items = Items(scene);
		Assert.True(PathAt(items, 10, 10, 380, 280).brush().isOpaque());
		Assert.True(PathAt(items, 40, 120, 80, 40).brush().isOpaque());
		Assert.True(PathAt(items, 270, 135, 10, 10).brush().isOpaque());
		Assert.Equal("Substrate", items.OfType<QGraphicsTextItem>().Single().document().toPlainText());
		AssertColor(scene.backgroundBrush().color(), 255, 255, 255);

		// With the layouts removed the scene has no items, and its background brush is not opaque.
		string noLayout = Regex.Replace(Model(), "<layout:listOfLayouts.*</layout:listOfLayouts>", "", RegexOptions.Singleline);
		scene = LayoutUtil.LoadGraphicFromLayout(noLayout);
		Assert.Empty(Items(scene));
		Assert.False(scene.backgroundBrush().isOpaque());
	}

	[Fact]
	public void MovedCurvePointsRecentreTheReactionAndAreWrittenBack()
	{
		// Loads the sample into the shared SBMLLayout instance, whose current layout the point
		// references below edit and whose writer produces the checked output.
		SBMLLayout.Instance.loadSBML(Model());
		Layout layout = SBMLLayout.Instance.CurrentLayout;
		ReactionGlyph reaction = layout.ReactionGlyphs[0];
		CurveSegment line = reaction.Curve.CurveSegments[0];
		CurveSegment product = reaction.SpeciesReferences[1].Curve.CurveSegments[0];

		// The reaction line runs from (180, 140) to (220, 140). Moving its end (index 1) to (230,
		// 150) puts the reaction's position at the midpoint of start and new end, (205, 145).
		new PointReference(line, 1, reaction, layout).MoveTo(new QPointF(230, 150));
		Assert.Equal(230, line.End.X);
		Assert.Equal(205, reaction.Bounds.Position.X);
		Assert.Equal(145, reaction.Bounds.Position.Y);

		// Moves both linked points together: the line's end and the product curve's point 2, which
		// the written file holds as base point 1, both go to (240, 160). The reaction then sits at
		// the new midpoint, (210, 150).
		new LinkedPointReferences(layout, reaction, new List<Pair<CurveSegment, int>> { new Pair<CurveSegment, int>(line, 1), new Pair<CurveSegment, int>(product, 2) })
			.MoveTo(new QPointF(240, 160));

		// Reparsing the written SBML with libsbml shows the moves reach the saved document, not
		// only the in-memory layout.
		libsbmlcs.Layout written = ((libsbmlcs.LayoutModelPlugin)libsbmlcs.libsbml.readSBMLFromString(SBMLLayout.Instance.writeSBML()).getModel().getPlugin("layout")).getLayout(0);
		libsbmlcs.ReactionGlyph glyph = written.getReactionGlyph(0);
		Assert.Equal(new[] { 240.0, 160 }, new[] { glyph.getCurve().getCurveSegment(0).getEnd().x(), glyph.getCurve().getCurveSegment(0).getEnd().y() });
		libsbmlcs.CubicBezier bezier = (libsbmlcs.CubicBezier)glyph.getSpeciesReferenceGlyph(1).getCurve().getCurveSegment(0);
		Assert.Equal(new[] { 240.0, 160 }, new[] { bezier.getBasePoint1().x(), bezier.getBasePoint1().y() });
		Assert.Equal(new[] { 210.0, 150 }, new[] { glyph.getBoundingBox().x(), glyph.getBoundingBox().y() });
	}

	static double Scale(QGraphicsView view)
	{
		// Maps a unit square through the view matrix; its width is the current horizontal scale
		// factor.
		return view.matrix().mapRect(new QRectF(0, 0, 1, 1)).width();
	}

	static void Wheel(QGraphicsView view, int delta, params Qt.KeyboardModifier[] modifiers)
	{
		// sendEvent delivers the wheel event synchronously, so the view has finished handling it
		// when this returns.
		QApplication.sendEvent(view, new QWheelEvent(delta, new Qt.KeyboardModifiers(modifiers)));
	}

	[Fact]
	public void LayoutViewZoomsInStepsWithinBoundsByButtonsAndWheel()
	{
		LayoutView view = new LayoutView(new QGraphicsScene());
		// Steps add or subtract 0.05 to the scale: in, out, out goes 1 → 1.05 → 1.00 → 0.95. Many
		// steps stop within one step of the bounds near 0 and 10.
		view.ZoomIn();
		Assert.Equal(1.05, Scale(view), 5);
		view.ZoomOut();
		view.ZoomOut();
		Assert.Equal(0.95, Scale(view), 5);
		for (int i = 0; i < 40; i++)
			view.ZoomOut();
		double smallest = Scale(view);
		Assert.InRange(smallest, 0, 0.05);
		for (int i = 0; i < 400; i++)
			view.ZoomIn();
		Assert.InRange(Scale(view), 10, 10.05 + 1e-4);

		view.resetMatrix();
		// A Control wheel-down zooms in one step. After the Meta and Shift events the scale is
		// still 1.05.
		Wheel(view, -120, Qt.KeyboardModifier.ControlModifier);
		Assert.Equal(1.05, Scale(view), 5);
		Wheel(view, -120, Qt.KeyboardModifier.MetaModifier);
		Wheel(view, 120, Qt.KeyboardModifier.ShiftModifier);
		Assert.Equal(1.05, Scale(view), 5);
		// Control with Shift, or no modifier, scrolls instead.
		Wheel(view, -120, Qt.KeyboardModifier.ControlModifier, Qt.KeyboardModifier.ShiftModifier);
		Wheel(view, -120);
		// A zero delta with Control does not change the scale either.
		Wheel(view, 0, Qt.KeyboardModifier.ControlModifier);
		Assert.Equal(1.05, Scale(view), 5);
	}

	[Fact]
	public void GeometryHelpersGiveTheDocumentedResults()
	{
		// The point (150, 25) lies right of the 100 by 50 rectangle at its middle height. The
		// result is 10 units outside the right edge at the same height, (110, 25).
		Point p = LayoutUtil.GetPointWithDistance(new Point(150, 25), new QRectF(0, 0, 100, 50), 10);
		Assert.Equal(new[] { 110.0, 25 }, new[] { p.X, p.Y });
		// The size is centred on the point: (10 − 4/2, 10 − 6/2) = (8, 7). GrowRect adds the size
		// half on each side: x 10 − 2 = 8, y 10 − 3 = 7, size 24 by 26.
		QRectF r = LayoutUtil.GetRectAroundPoint(new QPointF(10, 10), new QSizeF(4, 6));
		Assert.Equal(new[] { 8.0, 7, 4, 6 }, new[] { r.x(), r.y(), r.width(), r.height() });
		r = LayoutUtil.GrowRect(new QRectF(10, 10, 20, 20), new QSizeF(4, 6));
		Assert.Equal(new[] { 8.0, 7, 24, 26 }, new[] { r.x(), r.y(), r.width(), r.height() });
	}
}
