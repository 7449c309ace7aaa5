using System;
using System.Collections.Generic;
using com.belmevo.qt.core;
using com.belmevo.qt.gui;
using com.belmevo.qt.svg;
using SBMLExtension;
using SBMLExtension.LayoutExtension;
using SBMLExtension.EmlRenderExtension;
using System.Drawing;
using Point = SBMLExtension.LayoutExtension.Point;
using EmlRenderExtension = SBMLExtension.EmlRenderExtension;


namespace LibQtSBMLExtension
{
    /// <summary>
    /// Static class containing a number of utility methods for working with qt objects and SBML layout objects.
    /// </summary>
    public static class LayoutUtil
    {

        /// <summary>
        /// Gets a point a certain distance away from the rectangle in the direction of the current point.
        /// </summary>
        /// <param name="currentPoint"></param>
        /// <param name="bounds"></param>
        /// <returns></returns>
        public static Point GetPointWithDistance(Point currentPoint, QRectF bounds, float distance)
        {
            QPointF center = bounds.center();
            QLineF vector = new QLineF(center, SBMLExtensionMethods.ToPointQt(currentPoint));
            QLineF unitVector = vector.unitVector();
            // The offset is the distance plus half the rectangle's size along the unit direction,
            // with x and y scaled separately. For bounds (0,0,100,50) the centre is (50,25); with
            // a point at (150,25) and distance 10 the result is (50 + 60·1, 25 + 35·0) = (110,25).
            QPointF newCenter = new QPointF(center.x() + (distance + bounds.width() / 2) * unitVector.dx(), center.y() + (distance + bounds.height() / 2) * unitVector.dy());
            return new Point(newCenter.x(), newCenter.y());
        }

        /// <summary>
        /// Create a new rectangle around a point with a certain size
        /// </summary>
        /// <param name="point">point that the rectangle is centered around</param>
        /// <param name="size">size of the retangle to create.</param>
        /// <returns></returns>
        public static QRectF GetRectAroundPoint(QPointF point, QSizeF size)
        {
            // Top-left is the point minus half the size. For point (10,10) and size 4×6 the
            // rectangle is (8,7,4,6).
            return new QRectF(point.x() - (size.width() / 2),
                point.y() - (size.height() / 2),
                size.width(),
                size.height());
        }


        #region Render Layout Methods

        /// <summary>
        /// Loads the current layout and the associated images from the current layout in the SBMLSupport layout module.
        /// </summary>
        /// <returns>QGraphicsScene w/ layout. If no layout is loaded, then this has no visible objects</returns>
        public static QGraphicsScene LoadGraphicFromLayout()
        {
            // Uses the layout currently held by the SBMLLayout singleton.
            return LoadGraphicFromLayout(SBMLLayout.Instance.CurrentLayout);
        }

        /// <summary>
        /// Loads the current layout and the associated images from the current layout.
        /// </summary>
        /// <param name="sbmlContent">sbml document containing layout and render packages</param>
        /// <returns>QGraphicsScene w/ layout. If no layout is loaded, then this has no visible objects</returns>
        public static QGraphicsScene LoadGraphicFromLayout(String sbmlContent)
        {
            // Parses the SBML text into a layout and draws it without interactivity.
            Layout currentLayout = Util.readLayout(sbmlContent);
            return LoadGraphicFromLayout(currentLayout);
        }

        /// <summary>
        /// Loads the current layout and the associated images from the Layout
        /// </summary>
        /// <param name="layout">layout to load.</param>
        /// <returns></returns>
        public static QGraphicsScene LoadGraphicFromLayout(Layout layout)
        {
            return LoadGraphicFromLayout(layout, false);
        }

        /// <summary>
        /// Loads the current layout and the associated images from the Layout
        /// </summary>
        /// <param name="layout">layout to load</param>
        /// <param name="interactive">are the items to be rendered mouse interactive?</param>
        /// <returns></returns>
        public static QGraphicsScene LoadGraphicFromLayout(Layout layout, bool interactive)
        {
            QGraphicsScene scene = new QGraphicsScene();

            // A layout without layout data yields an empty scene with no background brush.
            if (!layout.hasLayout())
                return scene;

            // Any exception stops the remaining loops and the background step, but the scene built
            // so far is still returned.
            try
            {
                // Glyph kinds are added in a fixed order: compartments, reactions, species, text,
                // then additional objects. Items with equal z values stack in insertion order.
                foreach (CompartmentGlyph cg in layout.CompartmentGlyphs)
                {
                    // Compartments with empty bounds are skipped so they add no zero-size items.
                    if (cg.Bounds.IsEmpty)
                        continue;
                    AddGraphicalObjectToScene(scene, cg, layout, interactive);
                }

                foreach (ReactionGlyph rxn in layout.ReactionGlyphs)
                {
                    AddGraphicalObjectToScene(scene, rxn, layout, interactive);
                }

                foreach (SpeciesGlyph sg in layout.SpeciesGlyphs)
                {
                    AddGraphicalObjectToScene(scene, sg, layout, interactive);
                }

                foreach (TextGlyph tg in layout.TextGlyphs)
                {
                    AddGraphicalObjectToScene(scene, tg, layout, interactive);
                }

                foreach (GraphicalObject tg in layout.AdditionalGraphicalObjects)
                {
                    AddGraphicalObjectToScene(scene, tg, layout, interactive);
                }

                // The background comes from the start colour of the layout's default fill style.
                // It is set after all items, so a failure here leaves the items in place.
                Color color = layout.DefaultStyle.FillStyle.StartColor;
                scene.setBackgroundBrush(new QBrush(SBMLExtensionMethods.ConvertColor(color)));
            }
            catch (Exception)
            {
            }

            return scene;
        }

        private static void AddGraphicalObjectToScene(QGraphicsScene scene, GraphicalObject graphical, Layout layout)
        {
            AddGraphicalObjectToScene(scene, graphical, layout, false);
        }

        private static void AddGraphicalObjectToScene(QGraphicsScene scene, GraphicalObject graphical, Layout layout, bool interactive)
        {
            // A failure on one object drops only that object; the other objects are still added.
            try
            {
                QGraphicsItemInterface item = GetItemForObject(graphical, layout);

                // A null item means the object has no drawable representation and is left out.
                if (item != null)
                {
                    // Movable, selectable and focusable are set only for interactive scenes.
                    if (interactive)
                        item.setFlags(new QGraphicsItem.GraphicsItemFlags(QGraphicsItem.GraphicsItemFlag.ItemIsMovable, QGraphicsItem.GraphicsItemFlag.ItemIsSelectable, QGraphicsItem.GraphicsItemFlag.ItemIsFocusable));

                    scene.addItem(item);
                }

            }
            catch (Exception)
            {
            }

        }


        /// <summary>
        /// Gets a qt graphics item representing the Graphical Object. In the case of a ReactionGlyph,
        /// the item is a QGraphicsItemGroup with items representing the individual species references. Otherwise,
        /// this method falls back on the render information for the object.
        /// </summary>
        /// <param name="graphical">object to obtain the representation for</param>
        /// <param name="layout">associated layout for the object</param>
        /// <returns>qt graphics item representing the graphical object.</returns>
        public static QGraphicsItemInterface GetItemForObject(GraphicalObject graphical, Layout layout)
        {
            // When there is no EML render information, the default style is converted first and
            // then read again.
            EmlRenderExtension.RenderInformation renderInfo = layout.EmlDefault;
            if (renderInfo == null)
            {
                layout.ConvertDefaultStyleToEml();
                renderInfo = layout.EmlDefault;
            }

            // The render information resolves the style for this object; null means no style
            // applies.
            EmlRenderExtension.Style style = renderInfo.GetStyleForObject(graphical);

            // The style is used only when its group has at least one child element. Otherwise the
            // text and reaction fallbacks below are used.
            if (style != null && style.Group.Children.Count > 0)
            {
                // return the value from the render information
                QGraphicsItemInterface item = style.ToQt(graphical, renderInfo, null, layout);

                // adding species references to the item
                if (graphical is ReactionGlyph)
                {
                    // Reactions need special treatment since they have the species reference in as well.
                    // The species reference should have its own renderInformation which will allow us to do this in a better way
                    // right now, we are going to do something very hacky to deal with the need for the base point for the curve to
                    // be the base point for the bezier.
                    style = layout.EmlDefault.GetStyleForObject(graphical);
                    // The style is looked up again from the layout's default render information
                    // before species references are added.
                    if (style != null && style.Group.Children.Count > 0)
                    {
                        ReactionGlyph reactionGlyph = (ReactionGlyph)graphical;
                        QGraphicsItemGroup newGroup = new QGraphicsItemGroup();
                        if (item != null)
                            newGroup.addToGroup(item);

                        // Each species reference uses its own styled item when one exists.
                        // Otherwise a plain path with line endings is built into the group.
                        foreach (SpeciesReference sr in reactionGlyph.SpeciesReferences)
                        {
                            QGraphicsItemInterface pair_item = GetItemForObject(sr, layout);
                            if (pair_item != null)
                                newGroup.addToGroup(pair_item);
                            else
                                GetItemForSpeciesReference(sr, newGroup, layout.EmlDefault, layout);
                        }
                        // only return the object if it has been added to the scene
                        if (newGroup.childItems().size() > (item == null ? 0 : 1))
                            return newGroup;
                        else
                            return item;
                    }
                }
                return item;

            }
            else if (graphical is TextGlyph)
            {
                return GetItemForTextGlyph(graphical as TextGlyph, layout);
            }

            // Fallback for reactions w/o eml
            else if (graphical is ReactionGlyph)
            {
                return GetItemForReactionGlyph(graphical as ReactionGlyph, layout);
            }

            // Objects with no usable style that are neither text nor reactions produce nothing.
            return null;
        }

        /// <summary>
        /// gets the qt value for a species reference w/o style information
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="group"></param>
        /// <param name="oInfo"></param>
        /// <param name="layout"></param>
        public static void GetItemForSpeciesReference(SpeciesReference reference, QGraphicsItemGroup group, EmlRenderExtension.RenderInformation oInfo, Layout layout)
        {
            QGraphicsPathItem pathItem = new QGraphicsPathItem();
            QPainterPath path = new QPainterPath();
            // Line endings are added to the group during this call, so they remain in the group
            // even when the path turns out empty below.
            GetItemForSpeciesReference(reference, group, path, oInfo, layout);

            // A reference without curve segments adds no line item.
            if (path.isEmpty())
                return;

            pathItem.setPath(path);
            EmlRenderExtension.Style sRefStyle = oInfo.GetStyleForObject(reference);
            // Without a style the path keeps the default pen of QGraphicsPathItem.
            if(sRefStyle != null)
                pathItem.setPen(new QPen(SBMLExtensionMethods.ConvertColor(sRefStyle.GetLineColor(oInfo)), sRefStyle.GetThickness()));
            group.addToGroup(pathItem);

        }

        /// <summary>
        /// Gets the qt drawing for a reaction glyph without render information.
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="group"></param>
        public static void GetItemForReactionGlyph(ReactionGlyph reference, QGraphicsItemGroup group, QPainterPath path, EmlRenderExtension.RenderInformation oInfo, Layout layout)
        {
            // Null or empty segment lists draw nothing.
            if (reference.Curve.CurveSegments == null || reference.Curve.CurveSegments.Count == 0)
                return;

            // The path starts at the first segment's start. Later segments contribute only their
            // end and control points, so their start points are ignored and the segments are
            // treated as contiguous.
            path.moveTo(SBMLExtensionMethods.ToPointQt(reference.Curve.CurveSegments[0].Start));
            for (int ix = 0; ix < reference.Curve.CurveSegments.Count; ix++)
            {
                AddSegment(path, reference.Curve.CurveSegments[ix]);
                // The line ending is drawn only on the last segment.
                if (ix == reference.Curve.CurveSegments.Count - 1)
                {
                    EmlRenderExtension.Style style = oInfo.GetStyleForObjectRole(reference);
                    DrawLineEnding(group, style, oInfo, reference.ObjectRole, reference.Curve.CurveSegments[ix], layout);
                }
            }
        }

        /// <summary>
        /// Gets the qt drawing for a species reference without render information.
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="group"></param>
        public static void GetItemForSpeciesReference(SpeciesReference reference, QGraphicsItemGroup group, QPainterPath path, EmlRenderExtension.RenderInformation oInfo, Layout layout)
        {
            // Null or empty segment lists draw nothing.
            if (reference.Curve.CurveSegments == null || reference.Curve.CurveSegments.Count == 0)
                return;

            // Only the first segment's start point is used; later segments are joined end to end.
            path.moveTo(SBMLExtensionMethods.ToPointQt(reference.Curve.CurveSegments[0].Start));
            for (int ix = 0; ix < reference.Curve.CurveSegments.Count; ix++)
            {
                AddSegment(path, reference.Curve.CurveSegments[ix]);
                // Only the last segment gets a line ending.
                if (ix == reference.Curve.CurveSegments.Count - 1)
                {
                    EmlRenderExtension.Style style = oInfo.GetStyleForObjectRole(reference);
                   DrawLineEnding(group, style, oInfo, reference.ObjectRole, reference.Curve.CurveSegments[ix], layout);
                }
            }
        }

        /// <summary>
        /// Gets a qt object representation for the ReactionGlyph.
        /// </summary>
        /// <param name="reactionGlyph"></param>
        /// <param name="layout"></param>
        /// <returns></returns>
        private static QGraphicsItemInterface GetItemForReactionGlyph(ReactionGlyph reactionGlyph, Layout layout)
        {
            QGraphicsItemGroup newGroup = new QGraphicsItemGroup();
            QGraphicsPathItem newReactionLine = new QGraphicsPathItem();
            QPainterPath path = new QPainterPath();
            EmlRenderExtension.RenderInformation oInfoDefault = layout.EmlDefault;
            EmlRenderExtension.Style style = oInfoDefault.GetStyleForObject(reactionGlyph);
            // With no segments the reaction line stays an empty path, but species references are
            // still drawn.
            if (reactionGlyph.Curve.CurveSegments.Count > 0)
            {
                path.moveTo(SBMLExtensionMethods.ToPointQt(reactionGlyph.Curve.CurveSegments[0].Start));
                for (int ix = 0; ix < reactionGlyph.Curve.CurveSegments.Count; ix++)
                {
                    AddSegment(path, reactionGlyph.Curve.CurveSegments[ix]);
                    if (ix == reactionGlyph.Curve.CurveSegments.Count - 1)
                    {
                        DrawLineEnding(newGroup, style, oInfoDefault, reactionGlyph.ObjectRole, reactionGlyph.Curve.CurveSegments[ix], layout);
                    }
                }
            }

            foreach (SpeciesReference sr in reactionGlyph.SpeciesReferences)
            {
                // References without segments are skipped here.
                if (sr.Curve.CurveSegments.Count == 0)
                    continue;

                GetItemForSpeciesReference(sr, newGroup, oInfoDefault, layout);
            }
            
            newReactionLine.setPath(path);

            if(style != null)
                newReactionLine.setPen(new QPen(SBMLExtensionMethods.ConvertColor(style.GetLineColor(oInfoDefault)), style.GetThickness()));
            newGroup.addToGroup(newReactionLine);
            // The whole group is placed on the connections layer, so reactions stack relative to
            // other layers by that z value.
            newGroup.setZValue(SBMLExtensionMethods.LAYER_CONNECTIONS);
            return newGroup;
        }

        internal static void DrawLineEnding(QGraphicsItemGroup group, EmlRenderExtension.Style reactionStyle, EmlRenderExtension.RenderInformation oInfo, string objectRole, CurveSegment segment, Layout layout)
        {
            // A line ending is drawn only when the object has a role, render information exists,
            // and a style is given.
            if (String.IsNullOrEmpty(objectRole)) return;

            if (oInfo == null) return;

            if (reactionStyle == null) return;

            // The start head sits at the segment start and points away from the next point along
            // the curve.
            if (!String.IsNullOrEmpty(reactionStyle.Group.StartHead))
            {

                QPointF firstPoint = SBMLExtensionMethods.ToPointQt(segment.Start);
                QPointF secondPoint = SBMLExtensionMethods.ToPointQt(segment.End);

                // For any type other than "LineSegment", the first control point gives the
                // direction. A Bézier curve leaves its start toward BasePoint1, so the head
                // follows the curve's tangent instead of the chord.
                if (segment.Type != "LineSegment")
                {
                    secondPoint = SBMLExtensionMethods.ToPointQt(segment.BasePoint1);
                }

                EmlRenderExtension.LineEnding ending = oInfo.GetLineEnding(reactionStyle.Group.StartHead);
                MapLineEnding(ending, firstPoint, secondPoint, reactionStyle, group, layout);
            }


            if (!String.IsNullOrEmpty(reactionStyle.Group.EndHead))
            {

                // The end head sits at the segment end. Its direction comes from the start point,
                // or from BasePoint2 for curved segments, since that is the tangent direction at
                // the end.
                QPointF firstPoint = SBMLExtensionMethods.ToPointQt(segment.End);
                QPointF secondPoint = SBMLExtensionMethods.ToPointQt(segment.Start);

                if (segment.Type != "LineSegment")
                {
                    secondPoint = SBMLExtensionMethods.ToPointQt(segment.BasePoint2);
                }

                EmlRenderExtension.LineEnding ending = oInfo.GetLineEnding(reactionStyle.Group.EndHead);
                MapLineEnding(ending, firstPoint, secondPoint, reactionStyle, group, layout);
            }
        }


        internal static void MapLineEnding(EmlRenderExtension.LineEnding ending, QPointF firstPoint, QPointF secondPoint, EmlRenderExtension.Style reactionStyle, QGraphicsItemGroup group, Layout layout)
        {
            QRectF rect = ending.BoundingBox.toRect();


            QPainterPath filled = new QPainterPath();
            QPainterPath outline = new QPainterPath();

            // Builds the ending's shapes in its own local coordinates within its bounding box.
            SBMLExtensionMethods.GeneratePainterPath(ending.Group, ref filled, ref outline, rect);

            // Rotation happens before translation so it turns the shape about its local origin.
            // The translation then places that origin on the curve's endpoint.
            RotationalMapping(firstPoint, secondPoint, ending, ref filled, ref outline);

            TranslateGraphicsPath(firstPoint.x(), firstPoint.y(), ref filled, ref outline);

            
            // Only the filled geometry becomes a scene item; an ending with an empty fill adds
            // nothing.
            if (!filled.isEmpty())
            {
                QGraphicsPathItem item = new QGraphicsPathItem();
                item.setPath(filled);
                QBrush brush = SBMLExtensionMethods.GetBrushQt(ending, layout.EmlDefault, ending.BoundingBox.toRect(), ending.Group);
                QPen pen = SBMLExtensionMethods.GetPenQt(reactionStyle.Group, layout.EmlDefault, ending.BoundingBox.toRect(), ending.Group);
                item.setPen(pen);
                item.setBrush(brush);
                group.addToGroup(item);
                // Endings go on the adorners layer so they stack by that z value relative to the
                // connection lines.
                item.setZValue(SBMLExtensionMethods.LAYER_ADORNERS);
            }
        }

        private static void TranslateGraphicsPath(double deltaX, double deltaY, ref QPainterPath filled, ref QPainterPath outline)
        {
            // Narrows to float and delegates to the float overload.
            TranslateGraphicsPath((float)deltaX, (float)deltaY, ref filled, ref outline);
        }

        private static void TranslateGraphicsPath(float deltaX, float deltaY, ref QPainterPath filled, ref QPainterPath outline)
        {
            QTransform translator = new QTransform();
            // Null paths are left untouched; each non-null path is replaced by a translated copy.
            translator.translate(deltaX, deltaY);
            if (filled != null)
                filled = translator.map(filled);
            if (outline != null)
                outline = translator.map(outline);
        }


        /// <summary>
        /// Normalizes a vector from a point to a point.
        /// </summary>
        /// <param name="vector"></param>
        private static QPointF NormalizePoint(QPointF vector)
        {
            float mag = (float)Math.Sqrt(vector.x() * vector.x() + vector.y() * vector.y());
            // A zero vector gets magnitude 1 so it returns (0,0) instead of dividing by zero.
            if (mag == 0) mag = 1;
            return new QPointF(vector.x() / mag, vector.y() / mag);
        }

        /// <summary>
        /// Maps the line ending to a second point from a central point. Currently this is a rotation about
        /// the starting point.
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="ending"></param>
        /// <param name="filled"></param>
        /// <param name="outline"></param>
        private static void RotationalMapping(QPointF firstPoint, QPointF secondPoint, EmlRenderExtension.LineEnding ending, ref QPainterPath filled, ref QPainterPath outline)
        {
            if (ending.EnableRotationalMapping)
            {
                // The direction runs from the second point toward the first, pointing out past the
                // end of the curve.
                QPointF endPoint = new QPointF(firstPoint.x() - secondPoint.x(), firstPoint.y() - secondPoint.y());
                endPoint = NormalizePoint(endPoint);
                // Coincident points give no direction, so the ending is left unrotated.
                if (endPoint.x() == 0 && endPoint.y() == 0)
                    return;
                QPointF mapped;
                // A vertical direction (0,y) maps to the second axis (y,0).
                if (endPoint.x() == 0)
                {
                    mapped = new QPointF(endPoint.y(), 0);
                }
                else
                {
                    // For a unit vector, 1 − y² equals x², so this is x·(−y, x), a perpendicular.
                    // For direction (0.6,0.8) it gives (−0.48,0.36), which normalises to
                    // (−0.8,0.6).
                    mapped = new QPointF(-endPoint.y() * endPoint.x(), 1 - endPoint.y() * endPoint.y());
                }

                mapped = NormalizePoint(mapped);

                // The local x axis is mapped onto the direction and the local y axis onto the
                // perpendicular. Direction (1,0) gives the identity.
                QTransform matrix = new QTransform(endPoint.x(), endPoint.y(), mapped.x(), mapped.y(), 0, 0);
                if (filled != null)
                    filled = matrix.map(filled);
                if (outline != null)
                    outline = matrix.map(outline);
            }
        }

        /// <summary>
        /// Adds a curve segment to a qt path.
        /// </summary>
        /// <param name="path">path to add a segment to</param>
        /// <param name="segment">segment to add to the path</param>
        public static void AddSegment(QPainterPath path, CurveSegment segment)
        {
            // Only the exact type "CubicBezier" produces a curve; every other type is drawn as a
            // straight line to End.
            if (segment.Type == "CubicBezier")
            {
                path.cubicTo(SBMLExtensionMethods.ToPointQt(segment.BasePoint1), SBMLExtensionMethods.ToPointQt(segment.BasePoint2), SBMLExtensionMethods.ToPointQt(segment.End));
            }
            else
            {
                path.lineTo(SBMLExtensionMethods.ToPointQt(segment.End));
            }
        }

        /// <summary>
        /// Gets the graphics item for text glyph.
        /// </summary>
        /// <param name="textGlyph"></param>
        /// <returns></returns>
        private static QGraphicsItemInterface GetItemForTextGlyph(TextGlyph textGlyph, Layout layout)
        {
            // Set the text line
            QGraphicsTextItem textLine = new QGraphicsTextItem(textGlyph.GetTextToDraw());
            EmlRenderExtension.RenderInformation oInfoDefault = layout.EmlDefault;
            EmlRenderExtension.Style style = oInfoDefault.GetStyleForObject(textGlyph);

            if (style != null)
            {
                textLine.setDefaultTextColor(SBMLExtensionMethods.ConvertColor(style.GetLineColor(oInfoDefault)));
                QFont font = new QFont(style.GetFontFamily(oInfoDefault));
                // The font size is truncated to whole pixels.
                font.setPixelSize((int)style.GetFontSize(oInfoDefault));
                textLine.setFont(font);
            }
            textLine.textWidth();
            textLine.setZValue(SBMLExtensionMethods.LAYER_TEXT);

            QPointF position = new QPointF(textGlyph.Bounds.Position.X, textGlyph.Bounds.Position.Y);
            // The measured size of the rendered text drives the alignment below.
            QSizeF dimension = new QSizeF(textLine.boundingRect().width(), textLine.boundingRect().height());

            if (style != null && !String.IsNullOrEmpty(style.Group.TextAnchor))
            {
                // Enum.Parse is case-sensitive and throws on an unknown anchor name. The exception
                // drops this text item in AddGraphicalObjectToScene.
                switch ((EmlRenderExtension.Text.TextAnchors)Enum.Parse(typeof(EmlRenderExtension.Text.TextAnchors), style.Group.TextAnchor))
                {
                    case EmlRenderExtension.Text.TextAnchors.middle:
                        // Centres the text within the glyph width. Bounds width 100 and text width
                        // 40 shift x by 30.
                        position.setX(position.x() + ((textGlyph.Bounds.Dimension.Width - dimension.width()) / 2));
                        break;
                    case EmlRenderExtension.Text.TextAnchors.end:
                        // Right-aligns the text within the glyph width, so it ends at the glyph's
                        // right edge.
                        position.setX(position.x() + textGlyph.Bounds.Dimension.Width - dimension.width());
                        break;
                    default:
                        break;
                }
            }

            // Vertical centring is always applied, whatever the anchor. Bounds height 20 and text
            // height 14 shift y by 3.
            position.setY(position.y() + ((textGlyph.Bounds.Dimension.Height - dimension.height()) / 2));
            textLine.setPos(position);
            return textLine;
        }

        /// <summary>
        /// Fill a scene up with the layout image.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="currentLayout"></param>
        /// <param name="imageDimensions"></param>
        private static void FillSceneWithLayoutImage(QGraphicsScene scene, SBMLLayout currentLayout, QSize imageDimensions)
        {
            double[] dims = currentLayout.getDimensions();
            // The scale is never below 1. A 200×100 layout in a 400×400 image gives min(400/200,
            // 400/100) = 2. A layout larger than the image gives 1.
            double scale = Math.Max(Math.Min(imageDimensions.width() / Math.Min(dims[0], imageDimensions.width()), imageDimensions.height() / Math.Min(dims[1], imageDimensions.height())), 1);
            // The pixmap starts at the unscaled layout size; the loaded PNG then replaces its
            // contents.
            QPixmap map = new QPixmap(new QSize((int)dims[0], (int)dims[1]));
            System.Drawing.Image b = currentLayout.CurrentLayout.ToImage((float)scale);
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            // The System.Drawing image is passed to Qt as PNG bytes through a memory stream.
            b.Save(mem, System.Drawing.Imaging.ImageFormat.Png);
            map.loadFromData(mem.ToArray(), "PNG");


            scene.addPixmap(map);
        }

        #endregion

        #region Qt Utility Methods

        /// <summary>
        /// Grows a rectangle around its center by sizeToAdd
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="sizeToAdd"></param>
        /// <returns></returns>
        public static QRectF GrowRect(QRectF rect, QSizeF sizeToAdd)
        {
            return GrowRect(rect, sizeToAdd.width(), sizeToAdd.height());
        }

        /// <summary>
        /// Grows a rectangle around its center by the amount
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="sizeToAdd"></param>
        /// <returns></returns>
        public static QRectF GrowRect(QRectF rect, double widthToAdd, double heightToAdd)
        {
            // Half the added size goes to each side, so the centre stays fixed. (10,10,20,20)
            // grown by 4×6 becomes (8,7,24,26).
            return new QRectF(rect.x() - widthToAdd / 2, rect.y() - heightToAdd / 2, rect.width() + widthToAdd, rect.height() + heightToAdd);
        }




        /// <summary>
        /// Draw the given qt item. This method supports calls that are not supported by the base paint method.
        /// </summary>
        /// <param name="item">item to be drawn</param>
        /// <param name="qp">painter to be drawn into</param>
        /// <param name="qsogi">style parameters for the item</param>
        /// <param name="qw">widget being painted on</param>
        public static void DrawItem(com.belmevo.qt.gui.QGraphicsItemInterface item, QPainter qp, QStyleOptionGraphicsItem qsogi, QWidget qw)
        {
            // The item's transform is combined with the painter's current one, so nested groups
            // accumulate their transforms. The old transform is restored at the end.
            QTransform oldTransform = qp.transform();
            qp.setTransform(item.transform(), true);
            // Groups are drawn by recursing into each child in child-list order.
            if (item is QGraphicsItemGroup)
            {
                QGraphicsItemGroup group = (QGraphicsItemGroup)item;
                java.util.List childItems = group.childItems();
                for (int ix = 0; ix < childItems.size(); ix++)
                {
                    LayoutUtil.DrawItem((QGraphicsItemInterface)childItems.get(ix), qp, qsogi, qw);
                }
            }
            else if (item is QGraphicsEllipseItem)
            {
                QGraphicsEllipseItem ellipse = (QGraphicsEllipseItem)item;
                qp.setBrush(ellipse.brush());
                qp.setPen(ellipse.pen());
                ellipse.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsLineItem)
            {
                QGraphicsLineItem line = (QGraphicsLineItem)item;
                qp.setPen(line.pen());
                line.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPathItem)
            {
                QGraphicsPathItem path = (QGraphicsPathItem)item;
                qp.setBrush(path.brush());
                qp.setPen(path.pen());
                path.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPixmapItem)
            {
                QGraphicsPixmapItem pixmap = (QGraphicsPixmapItem)item;
                pixmap.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPolygonItem)
            {
                QGraphicsPolygonItem polygon = (QGraphicsPolygonItem)item;
                qp.setBrush(polygon.brush());
                qp.setPen(polygon.pen());
                polygon.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsRectItem)
            {
                QGraphicsRectItem rect = (QGraphicsRectItem)item;
                qp.setBrush(rect.brush());
                qp.setPen(rect.pen());
                rect.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsTextItem)
            {
                QGraphicsTextItem text = (QGraphicsTextItem)item;
                qp.setBrush(new QBrush(text.defaultTextColor()));
                // The black pen applies to the plain-text drawText call; the item's own paint
                // follows.
                qp.setPen(new QPen(new QColor("black")));
                qp.setFont(text.font());
                qp.drawText(text.pos(), text.document().toPlainText());
                text.paint(qp, qsogi, qw);
            }
            // Restoring the transform keeps sibling items from inheriting this item's transform.
            qp.setTransform(oldTransform);
        }

        /// <summary>
        /// Draws the items that are paths onto the given painter.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="qp"></param>
        /// <param name="qsogi"></param>
        /// <param name="qw"></param>
        public static void DrawPathItem(QGraphicsItemInterface item, QPainter qp, QStyleOptionGraphicsItem qsogi, QWidget qw)
        {
            // Only groups, lines and paths are drawn here. Other item types are skipped, and item
            // transforms are not applied.
            if (item is QGraphicsItemGroup)
            {
                QGraphicsItemGroup group = (QGraphicsItemGroup)item;
                java.util.List childItems = group.childItems();
                for (int ix = 0; ix < childItems.size(); ix++)
                {
                    DrawPathItem((QGraphicsItemInterface)childItems.get(ix), qp, qsogi, qw);
                }
            }
            else if (item is QGraphicsLineItem)
            {
                QGraphicsLineItem line = (QGraphicsLineItem)item;
                qp.setPen(line.pen());
                line.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPathItem)
            {
                QGraphicsPathItem path = (QGraphicsPathItem)item;
                qp.setBrush(path.brush());
                qp.setPen(path.pen());
                path.paint(qp, qsogi, qw);
            }
        }
        /// <summary>
        /// Draws the items that are not paths. Currently discarded paths with QBrush(0) as fill.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="qp"></param>
        /// <param name="qsogi"></param>
        /// <param name="qw"></param>
        public static void DrawNonPathItem(QGraphicsItemInterface item, QPainter qp, QStyleOptionGraphicsItem qsogi, QWidget qw)
        {
            // Draws every supported type except paths that lack an opaque brush. Item transforms
            // are not applied.
            if (item is QGraphicsItemGroup)
            {
                QGraphicsItemGroup group = (QGraphicsItemGroup)item;
                java.util.List childItems = group.childItems();
                for (int ix = 0; ix < childItems.size(); ix++)
                {
                    DrawNonPathItem((QGraphicsItemInterface)childItems.get(ix), qp, qsogi, qw);
                }
            }
            else if (item is QGraphicsEllipseItem)
            {
                QGraphicsEllipseItem ellipse = (QGraphicsEllipseItem)item;
                qp.setBrush(ellipse.brush());
                qp.setPen(ellipse.pen());
                ellipse.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPixmapItem)
            {
                QGraphicsPixmapItem pixmap = (QGraphicsPixmapItem)item;
                pixmap.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPolygonItem)
            {
                QGraphicsPolygonItem polygon = (QGraphicsPolygonItem)item;
                qp.setBrush(polygon.brush());
                qp.setPen(polygon.pen());
                polygon.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsRectItem)
            {
                QGraphicsRectItem rect = (QGraphicsRectItem)item;
                qp.setBrush(rect.brush());
                qp.setPen(rect.pen());
                rect.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsLineItem)
            {
                QGraphicsLineItem line = (QGraphicsLineItem)item;
                qp.setPen(line.pen());
                line.paint(qp, qsogi, qw);
            }
            else if (item is QGraphicsPathItem)
            {
                QGraphicsPathItem path = (QGraphicsPathItem)item;
                //this is done due to the fact that adding a QBrush(0) onto every path ends up causing everything to have a default fill brush
                //and creating all sorts of ugly shapes.
                if (path.brush().isOpaque())
                {
                    qp.setBrush(path.brush());
                    qp.setPen(path.pen());
                    path.paint(qp, qsogi, qw);
                }
            }
            else if (item is QGraphicsTextItem)
            {
                QGraphicsTextItem text = (QGraphicsTextItem)item;
                // Sets the font before the text item paints itself.
                qp.setFont(text.font());
                text.paint(qp, qsogi, qw);
            }
        }
        
        #endregion
    }
}
