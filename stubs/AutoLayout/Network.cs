// Stand-in for AutoLayout.Network (the AutoLayout library cannot be had): the reaction network of an
// SBML model, laid out by a force-directed method and written back as an SBML layout or drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using libsbmlcs;
using SBMLExtension.LayoutExtension;

namespace AutoLayout
{
    public class Network
    {
        class Node
        {
            public string GlyphId, ModelId, Name;
            public bool IsReaction, IsEmptySet, HasPosition;
            public double X, Y, Width, Height, DX, DY;
        }

        class Edge
        {
            public Node Reaction, Species;
            public string Role, SpeciesReferenceId;
        }

        const int Iterations = 300;
        const int EmptySetSBOTerm = 291;

        readonly List<Node> nodes = new List<Node>();
        readonly List<Edge> edges = new List<Edge>();
        string sbml;
        string layoutId = "layout";
        double margin;

        /// <summary>The zoom the pictures are drawn at.</summary>
        public float Scale = 1f;

        /// <summary>
        /// Species and reaction nodes with their reactant, product and modifier edges. Species
        /// glyphs of a layout the model holds give their glyph ids and start positions.
        /// </summary>
        public void LoadFromString(string sbml)
        {
            var document = libsbml.readSBMLFromString(sbml);
            var model = document.getModel();
            if (model == null)
                throw new Exception(document.getNumErrors() > 0 ? document.getError(0).getMessage() : "The text holds no SBML model.");
            this.sbml = sbml;
            nodes.Clear();
            edges.Clear();
            var old = new SBMLExtension.LayoutExtension.Layout(document).LibLayout;
            if (old != null) layoutId = old.getId();

            var species = new Dictionary<string, Node>();
            for (long i = 0; i < model.getNumSpecies(); i++)
            {
                var s = model.getSpecies(i);
                var node = new Node { ModelId = s.getId(), GlyphId = "sGlyph_" + s.getId(), Name = s.isSetName() ? s.getName() : s.getId() };
                node.IsEmptySet = s.getSBOTerm() == EmptySetSBOTerm;
                node.Width = node.IsEmptySet ? 20 : Math.Max(50, 7 * node.Name.Length + 16);
                node.Height = node.IsEmptySet ? 20 : 30;
                for (long j = 0; old != null && j < old.getNumSpeciesGlyphs(); j++)
                {
                    var glyph = old.getSpeciesGlyph(j);
                    if (glyph.getSpeciesId() != node.ModelId) continue;
                    var box = glyph.getBoundingBox();
                    node.GlyphId = glyph.getId();
                    node.X = box.x() + box.width() / 2;
                    node.Y = box.y() + box.height() / 2;
                    node.HasPosition = true;
                    break;
                }
                species[node.ModelId] = node;
                nodes.Add(node);
            }
            for (long i = 0; i < model.getNumReactions(); i++)
            {
                var r = model.getReaction(i);
                var node = new Node { ModelId = r.getId(), GlyphId = "rGlyph_" + r.getId(), Name = r.getId(), IsReaction = true, Width = 10, Height = 10 };
                nodes.Add(node);
                addEdges(node, species, r.getListOfReactants(), "substrate");
                addEdges(node, species, r.getListOfProducts(), "product");
                addEdges(node, species, r.getListOfModifiers(), "modifier");
            }
        }

        void addEdges(Node reaction, Dictionary<string, Node> species, ListOf references, string role)
        {
            for (long i = 0; i < references.size(); i++)
            {
                var reference = (SimpleSpeciesReference)references.get(i);
                Node node;
                if (species.TryGetValue(reference.getSpecies(), out node))
                    edges.Add(new Edge { Reaction = reaction, Species = node, Role = role, SpeciesReferenceId = reference.getId() });
            }
        }

        /// <summary>
        /// Splits every species node with at least minDegree edges (and more than one) into one
        /// node per edge.
        /// </summary>
        public void CreateAlias(int minDegree, ref int aliasedNodes, ref int createdNodes)
        {
            foreach (var node in nodes.Where(n => !n.IsReaction).ToList())
            {
                var own = edges.Where(e => e.Species == node).ToList();
                if (own.Count < Math.Max(minDegree, 2)) continue;
                aliasedNodes++;
                for (var k = 1; k < own.Count; k++)
                {
                    var alias = new Node { ModelId = node.ModelId, GlyphId = node.GlyphId + "_alias" + k, Name = node.Name, IsEmptySet = node.IsEmptySet, Width = node.Width, Height = node.Height };
                    nodes.Add(alias);
                    own[k].Species = alias;
                    createdNodes++;
                }
            }
        }

        /// <summary>
        /// Force-directed layout: nodes closer than three edge lengths repel each other, edges pull towards edgeLength, gravity
        /// pulls towards the centre. Magnetism turns edges towards the axes, boundary keeps the
        /// nodes in a square, grid snaps them to a grid of half the edge length. With any of the
        /// last three options, the empty-set nodes they added sit at half the edge length.
        /// </summary>
        public void DoLayout(double gravityFactor, double edgeLength, bool magnetism, bool boundary, bool grid, bool sourceSink, bool emptySet, bool emptySets)
        {
            if (nodes.Count == 0) return;
            edgeLength = Math.Max(edgeLength, 1);
            var startNodes = nodes.Where(n => !n.HasPosition && !n.IsReaction).ToList();
            var radius = edgeLength * (startNodes.Count + 1) / (2 * Math.PI) + edgeLength;
            for (var i = 0; i < startNodes.Count; i++)
            {
                startNodes[i].X = radius * Math.Cos(2 * Math.PI * i / startNodes.Count);
                startNodes[i].Y = radius * Math.Sin(2 * Math.PI * i / startNodes.Count);
            }
            var reactions = nodes.Where(n => n.IsReaction).ToList();
            for (var i = 0; i < reactions.Count; i++)
            {
                var own = edges.Where(e => e.Reaction == reactions[i]).ToList();
                reactions[i].X = (own.Count == 0 ? 0 : own.Average(e => e.Species.X)) + i % 7;
                reactions[i].Y = (own.Count == 0 ? 0 : own.Average(e => e.Species.Y)) + i % 5;
            }

            var emptySetsSpecial = sourceSink || emptySet || emptySets;
            var half = edgeLength * (Math.Sqrt(nodes.Count) + 1) / 2;
            double centreX = nodes.Average(n => n.X), centreY = nodes.Average(n => n.Y);
            var temperature = edgeLength * 2;
            for (var iteration = 0; iteration < Iterations; iteration++)
            {
                foreach (var node in nodes) node.DX = node.DY = 0;
                for (var i = 0; i < nodes.Count; i++)
                    for (var j = i + 1; j < nodes.Count; j++)
                    {
                        double dx = nodes[i].X - nodes[j].X, dy = nodes[i].Y - nodes[j].Y;
                        var distance = Math.Max(Math.Sqrt(dx * dx + dy * dy), 0.01);
                        if (distance > 3 * edgeLength) continue;
                        var force = edgeLength * edgeLength / distance / distance;
                        nodes[i].DX += dx * force; nodes[i].DY += dy * force;
                        nodes[j].DX -= dx * force; nodes[j].DY -= dy * force;
                    }
                foreach (var edge in edges)
                {
                    var length = emptySetsSpecial && edge.Species.IsEmptySet ? edgeLength / 2 : edgeLength;
                    double dx = edge.Species.X - edge.Reaction.X, dy = edge.Species.Y - edge.Reaction.Y;
                    var force = Math.Sqrt(dx * dx + dy * dy) / length;
                    edge.Reaction.DX += dx * force; edge.Reaction.DY += dy * force;
                    edge.Species.DX -= dx * force; edge.Species.DY -= dy * force;
                    if (magnetism)
                    {
                        // pull the smaller difference towards zero
                        if (Math.Abs(dx) > Math.Abs(dy)) { edge.Species.DY -= dy; edge.Reaction.DY += dy; }
                        else { edge.Species.DX -= dx; edge.Reaction.DX += dx; }
                    }
                }
                centreX = nodes.Average(n => n.X);
                centreY = nodes.Average(n => n.Y);
                foreach (var node in nodes)
                {
                    node.DX += (centreX - node.X) * gravityFactor / 100;
                    node.DY += (centreY - node.Y) * gravityFactor / 100;
                    var move = Math.Sqrt(node.DX * node.DX + node.DY * node.DY);
                    if (move > temperature) { node.DX *= temperature / move; node.DY *= temperature / move; }
                    node.X += node.DX;
                    node.Y += node.DY;
                    if (boundary)
                    {
                        node.X = Math.Max(-half, Math.Min(half, node.X));
                        node.Y = Math.Max(-half, Math.Min(half, node.Y));
                    }
                }
                temperature = Math.Max(temperature * 0.98, 0.5);
            }
            if (grid)
            {
                var size = edgeLength / 2;
                foreach (var node in nodes)
                {
                    node.X = Math.Round(node.X / size) * size;
                    node.Y = Math.Round(node.Y / size) * size;
                }
            }
        }

        /// <summary>Moves the nodes so that their bounding box starts at (margin, margin).</summary>
        public void CalculateOffset(int margin)
        {
            this.margin = margin;
            if (nodes.Count == 0) return;
            var left = nodes.Min(n => n.X - n.Width / 2);
            var top = nodes.Min(n => n.Y - n.Height / 2);
            foreach (var node in nodes)
            {
                node.X += margin - left;
                node.Y += margin - top;
            }
        }

        /// <summary>The extent of the nodes with the margin on all sides.</summary>
        public Size LayoutDimensions
        {
            get
            {
                var right = nodes.Count == 0 ? 0 : nodes.Max(n => n.X + n.Width / 2);
                var bottom = nodes.Count == 0 ? 0 : nodes.Max(n => n.Y + n.Height / 2);
                return new Size((int)Math.Ceiling(right + margin), (int)Math.Ceiling(bottom + margin));
            }
        }

        /// <summary>The model with the computed layout in place of the ones it held.</summary>
        public string GetSBML()
        {
            var document = libsbml.readSBMLFromString(sbml);
            if (document.getLevel() < 3)
                document.enablePackage(LayoutExtension.getXmlnsL2(), "layout", true);
            else
            {
                document.enablePackage(LayoutExtension.getXmlnsL3V1V1(), "layout", true);
                document.setPackageRequired("layout", false);
            }
            var plugin = (LayoutModelPlugin)document.getModel().getPlugin("layout");
            while (plugin.getNumLayouts() > 0)
                plugin.removeLayout(0);
            var layout = plugin.createLayout();
            layout.setId(layoutId);
            var size = LayoutDimensions;
            layout.getDimensions().setWidth(size.Width);
            layout.getDimensions().setHeight(size.Height);

            foreach (var node in nodes.Where(n => !n.IsReaction))
            {
                var glyph = layout.createSpeciesGlyph();
                glyph.setId(node.GlyphId);
                glyph.setSpeciesId(node.ModelId);
                setBox(glyph.getBoundingBox(), node);
                var text = layout.createTextGlyph();
                text.setId("tGlyph_" + node.GlyphId);
                text.setGraphicalObjectId(node.GlyphId);
                setBox(text.getBoundingBox(), node);
                if (SBMLExtension.LayoutExtension.Layout.WriteOriginOfTextIfPossible)
                    text.setOriginOfTextId(node.ModelId);
                else
                    text.setText(node.Name);
            }
            var count = 0;
            foreach (var node in nodes.Where(n => n.IsReaction))
            {
                var glyph = layout.createReactionGlyph();
                glyph.setId(node.GlyphId);
                glyph.setReactionId(node.ModelId);
                setBox(glyph.getBoundingBox(), node);
                var own = edges.Where(e => e.Reaction == node).ToList();
                // the reaction's own short curve points from its substrates to its products
                double dx = 1, dy = 0;
                if (own.Any(e => e.Role == "substrate") && own.Any(e => e.Role == "product"))
                {
                    dx = own.Where(e => e.Role == "product").Average(e => e.Species.X) - own.Where(e => e.Role == "substrate").Average(e => e.Species.X);
                    dy = own.Where(e => e.Role == "product").Average(e => e.Species.Y) - own.Where(e => e.Role == "substrate").Average(e => e.Species.Y);
                }
                var length = Math.Max(Math.Sqrt(dx * dx + dy * dy), 0.01);
                PointF start = new PointF((float)(node.X - dx / length * node.Width / 2), (float)(node.Y - dy / length * node.Width / 2));
                PointF end = new PointF((float)(node.X + dx / length * node.Width / 2), (float)(node.Y + dy / length * node.Width / 2));
                var segment = glyph.getCurve().createLineSegment();
                segment.setStart(start.X, start.Y);
                segment.setEnd(end.X, end.Y);
                foreach (var edge in own)
                {
                    var reference = glyph.createSpeciesReferenceGlyph();
                    reference.setId("srGlyph_" + count++);
                    reference.setSpeciesGlyphId(edge.Species.GlyphId);
                    if (!string.IsNullOrEmpty(edge.SpeciesReferenceId))
                        reference.setSpeciesReferenceId(edge.SpeciesReferenceId);
                    reference.setRole(edge.Role);
                    var line = reference.getCurve().createLineSegment();
                    var from = edge.Role == "product" ? end : edge.Role == "substrate" ? start : new PointF((float)node.X, (float)node.Y);
                    var border = borderPoint(edge.Species, from);
                    if (edge.Role == "product") { line.setStart(from.X, from.Y); line.setEnd(border.X, border.Y); }
                    else { line.setStart(border.X, border.Y); line.setEnd(from.X, from.Y); }
                }
            }
            return libsbml.writeSBMLToString(document);
        }

        static void setBox(libsbmlcs.BoundingBox box, Node node)
        {
            box.setX(node.X - node.Width / 2);
            box.setY(node.Y - node.Height / 2);
            box.setWidth(node.Width);
            box.setHeight(node.Height);
        }

        /// <summary>Where the line from the node's centre towards the point leaves its box.</summary>
        static PointF borderPoint(Node node, PointF towards)
        {
            double dx = towards.X - node.X, dy = towards.Y - node.Y;
            if (dx == 0 && dy == 0) return towards;
            var t = Math.Min(dx == 0 ? double.MaxValue : node.Width / 2 / Math.Abs(dx), dy == 0 ? double.MaxValue : node.Height / 2 / Math.Abs(dy));
            t = Math.Min(t, 1);
            return new PointF((float)(node.X + dx * t), (float)(node.Y + dy * t));
        }

        SBMLExtension.LayoutExtension.Layout computedLayout()
        {
            return new SBMLExtension.LayoutExtension.Layout(libsbml.readSBMLFromString(GetSBML()));
        }

        /// <summary>A width x height picture at the given scale, in the format of the file's extension.</summary>
        public void SaveImage(string fileName, int width, int height, bool antiAlias, float scale)
        {
            var formats = new Dictionary<string, ImageFormat> { { ".bmp", ImageFormat.Bmp }, { ".jpg", ImageFormat.Jpeg }, { ".jpeg", ImageFormat.Jpeg }, { ".gif", ImageFormat.Gif } };
            ImageFormat format;
            if (!formats.TryGetValue(Path.GetExtension(fileName).ToLowerInvariant(), out format))
                format = ImageFormat.Png;
            using (var image = computedLayout().ToImage(width, height, scale, antiAlias))
                image.Save(fileName, format);
        }

        public void SavePostScript(string fileName, int width, int height)
        {
            var canvas = new PostScriptCanvas(width, height);
            computedLayout().Draw(canvas);
            File.WriteAllText(fileName, canvas.ToString());
        }
    }
}
