/*
 * Runs the SaveLayout command-line tool on a copy of a test model in a fresh temporary folder,
 * then checks the SBML layout and the pictures it writes. The constructor copies the model in and
 * Dispose deletes the whole folder, so each test starts clean. Run starts the tool under mono with
 * that folder as its working directory. Layout builds the -f and -o arguments, reads back the
 * written layout file and asserts it has no error-level issues. GlyphSpecies, Centres and Width
 * reduce a layout to values the tests compare between option sets.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml;
using libsbmlcs;
using Xunit;
using Image = System.Drawing.Image;

public class SaveLayoutTests : IDisposable
{

    /// <summary>
    /// Each test instance gets its own folder, named with a GUID, so runs never share output files.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "SaveLayoutTests_" + Guid.NewGuid().ToString("N"));
    readonly string model;
    readonly System.Collections.Generic.List<SBMLDocument> kept = new System.Collections.Generic.List<SBMLDocument>();   // keeps the layouts' documents alive

    public SaveLayoutTests()
    {
        Directory.CreateDirectory(dir);
        model = Path.Combine(dir, "model.xml");
        // Data resolves the name inside the data folder next to the test assembly; the tool reads
        // this copy as model.xml, so every output name starts with model.xml_layout.
        File.Copy(SimulationToolAPITests.Data("branched.xml"), model);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    int Run(string arguments, out string output, out string error)
    {
        // The tool's executable is expected next to the test assembly.
        var exe = Path.Combine(Path.GetDirectoryName(typeof(SaveLayoutTests).Assembly.Location), "SaveLayout.exe");
        var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir
        };
        using (var process = Process.Start(start))
        {
            // Standard error is drained asynchronously while standard output is read to the end,
            // so neither redirected pipe can fill up and stall the tool while the other is being
            // read.
            var stderr = process.StandardError.ReadToEndAsync();
            output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // The error text is taken only after the process has exited.
            error = stderr.Result;
            return process.ExitCode;
        }
    }

    /// <summary>Runs on the given model file and returns the layout written to out/.</summary>
    libsbmlcs.Layout Layout(string arguments, string file = null, string outDir = "out")
    {
        file = file ?? model;
        // Relative output folders resolve against dir, the tool's working directory. The exit code
        // is not checked here, so a failure shows up as a missing or erroneous file.
        Run("-f \"" + file + "\" -o " + outDir + " " + arguments, out var output, out var error);
        // The tool names its output after the input file plus _layout.xml; for example, model.xml
        // gives out/model.xml_layout.xml.
        var document = libsbml.readSBMLFromFile(Path.Combine(dir, outDir, Path.GetFileName(file) + "_layout.xml"));
        Assert.Equal(0L, document.getNumErrors(libsbml.LIBSBML_SEV_ERROR));
        kept.Add(document);
        // Only the first layout of the model's layout plugin is returned.
        return ((LayoutModelPlugin)document.getModel().getPlugin("layout")).getLayout(0);
    }

    static string[] GlyphSpecies(libsbmlcs.Layout layout)
    {
        // Lists the species id of each species glyph in glyph order, which the tests compare as
        // arrays.
        return Enumerable.Range(0, (int)layout.getNumSpeciesGlyphs()).Select(i => layout.getSpeciesGlyph(i).getSpeciesId()).ToArray();
    }

    static PointF[] Centres(libsbmlcs.Layout layout)
    {
        // Each centre is the bounding box's corner plus half its size; for example, x 10 and width
        // 50 give 35.
        return Enumerable.Range(0, (int)layout.getNumSpeciesGlyphs()).Select(i => layout.getSpeciesGlyph(i).getBoundingBox())
            .Select(b => new PointF((float)(b.x() + b.width() / 2), (float)(b.y() + b.height() / 2))).ToArray();
    }

    static double Width(libsbmlcs.Layout layout)
    {
        return layout.getDimensions().width();
    }

    [Fact]
    public void WritesLayoutAndPictures()
    {
        // All five picture formats are requested at 400 by 300 from a single run.
        var layout = Layout("--png --svg --ps --bmp --fullJPG -w 400 -h 300");
        // branched.xml yields six species glyphs and five reaction glyphs, and the second reaction
        // has three species references.
        Assert.Equal(new[] { "A", "B", "C", "X", "P", "Q" }, GlyphSpecies(layout));
        Assert.Equal(5L, layout.getNumReactionGlyphs());
        Assert.Equal(3L, layout.getReactionGlyph(1).getNumSpeciesReferenceGlyphs());
        // Only the first six text glyphs are searched for the label Beta.
        Assert.Contains("Beta", Enumerable.Range(0, 6).Select(i => layout.getTextGlyph(i).getText()));

        // Every picture shares this prefix; only the extension differs.
        var output = Path.Combine(dir, "out", "model.xml_layout.");
        foreach (var (extension, format) in new[] { ("png", ImageFormat.Png), ("bmp", ImageFormat.Bmp) })
            using (var image = new Bitmap(output + extension))
            {
                Assert.Equal(format.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(400, 300), image.Size);
                // Counts the pixels with brightness below 0.3 over the whole 400 by 300 image;
                // more than 200 shows that something was drawn beyond the background.
                var dark = Enumerable.Range(0, 400).SelectMany(x => Enumerable.Range(0, 300).Select(y => image.GetPixel(x, y)))
                    .Count(c => c.GetBrightness() < 0.3);
                Assert.True(dark > 200);
            }
        using (var image = Image.FromFile(output + "jpg"))
            Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
        var svg = new XmlDocument();
        svg.Load(output + "svg");
        Assert.Equal(7, svg.GetElementsByTagName("rect").Count);   // background and six species
        Assert.Contains("Beta", svg.DocumentElement.InnerText);
        var ps = File.ReadAllText(output + "ps");
        // The PostScript output must be encapsulated, contain the label as a PostScript string and
        // end with the EOF comment and a newline.
        Assert.StartsWith("%!PS-Adobe-3.0 EPSF-3.0", ps);
        Assert.Contains("(Beta)", ps);
        Assert.EndsWith("%%EOF\n", ps);
    }

    [Fact]
    public void AliasesExtraNodesAndExistingLayouts()
    {
        // -a 2 aliases nodes; for this model the tool's summary line on standard output reports 3
        // aliased and 4 new nodes.
        Assert.Equal(0, Run("-f model.xml -o alias -a 2", out var output, out var error));
        Assert.Contains("Aliased 3 nodes, Created 4 new nodes", output);
        var aliased = libsbml.readSBMLFromFile(Path.Combine(dir, "alias", "model.xml_layout.xml"));
        // Aliasing shows up as species A having three glyphs.
        Assert.Equal(3, GlyphSpecies(((LayoutModelPlugin)aliased.getModel().getPlugin("layout")).getLayout(0)).Count(s => s == "A"));

        // Each empty-set option adds glyphs under its own id scheme, and one id from each run is
        // checked.
        Assert.Contains("emptySet_J4_reactants", GlyphSpecies(Layout("-emptySets")));
        Assert.Contains("emptySet", GlyphSpecies(Layout("-emptySet")));
        Assert.Contains("source_J4", GlyphSpecies(Layout("-sourceSink")));

        var existing = Path.Combine(dir, "existing.xml");
        // Renames the layout and one glyph in an earlier output, so the next runs can tell whether
        // the tool kept the file's own layout or built a new one.
        File.WriteAllText(existing, File.ReadAllText(Path.Combine(dir, "out", "model.xml_layout.xml"))
            .Replace("sGlyph_A", "oldGlyph_A").Replace("layout:id=\"layout\"", "layout:id=\"old\""));
        var updated = Layout("", existing);
        // Without -r the existing layout and its ids are kept; with -r they are replaced by a
        // freshly built layout with the default ids.
        Assert.Equal("old", updated.getId());
        Assert.Equal("oldGlyph_A", updated.getSpeciesGlyph(0).getId());
        var fresh = Layout("-r", existing);
        Assert.Equal("layout", fresh.getId());
        Assert.Equal("sGlyph_A", fresh.getSpeciesGlyph(0).getId());
    }

    [Fact]
    public void LayoutOptionsShapeTheLayout()
    {
        var plain = Layout("", outDir: "plain");
        // Widths compare the layout's overall dimensions; for example, -l 150 must make it more
        // than half again as wide as the defaults.
        Assert.True(Width(Layout("-l 150", outDir: "long")) > Width(plain) * 1.5);
        var loose = Layout("-g 0", outDir: "loose");
        Assert.True(Width(Layout("-g 100", outDir: "tight")) < Width(loose));
        // Both a larger -g value and -boundary with -g 0 must give a narrower layout than -g 0
        // alone.
        Assert.True(Width(Layout("-g 0 -boundary", outDir: "bounded")) < Width(loose));

        var grid = Centres(Layout("-grid", outDir: "grid"));
        // IEEERemainder returns the signed distance to the nearest multiple of 25, so each
        // centre's x offset from the first centre must be a multiple of 25 to three places.
        Assert.All(grid, c => Assert.Equal(0, Math.Abs(Math.IEEERemainder(c.X - grid[0].X, 25)), 3));

        // For each reaction's species reference, takes the first segment of its curve and sums the
        // smaller of its horizontal and vertical extents. An axis-parallel segment adds zero, so a
        // smaller sum means more of the links run straight across or straight down.
        Func<libsbmlcs.Layout, double> offAxis = layout => Enumerable.Range(0, (int)layout.getNumReactionGlyphs())
            .SelectMany(i => Enumerable.Range(0, (int)layout.getReactionGlyph(i).getNumSpeciesReferenceGlyphs())
                .Select(j => layout.getReactionGlyph(i).getSpeciesReferenceGlyph(j).getCurve().getCurveSegment(0)))
            .Sum(s => Math.Min(Math.Abs(s.getEnd().x() - s.getStart().x()), Math.Abs(s.getEnd().y() - s.getStart().y())));
        // -magnetism must cut that sum by at least a quarter compared with the default layout.
        Assert.True(offAxis(Layout("-magnetism", outDir: "magnetism")) < offAxis(plain) * 0.75);
    }

    [Fact]
    public void NoLayoutWritesTheModelsLayoutBackAndDrawsIt()
    {
        var original = Layout("");
        var withLayout = Path.Combine(dir, "out", "model.xml_layout.xml");
        // Feeds the tool's own output back in with -nolayout and a separate output folder, so the
        // earlier file is not overwritten.
        var again = Layout("-nolayout --svg --png", withLayout, "again");
        for (long i = 0; i < original.getNumSpeciesGlyphs(); i++)
            Assert.Equal(original.getSpeciesGlyph(i).getBoundingBox().x(), again.getSpeciesGlyph(i).getBoundingBox().x());
        var svg = new XmlDocument();
        // The input file already ends in _layout.xml, so the suffix appears twice in the picture's
        // name.
        svg.Load(Path.Combine(dir, "again", "model.xml_layout.xml_layout.svg"));
        // Index 1 skips the background rectangle and leaves the first species' box; its x is
        // parsed with the invariant culture to match the SVG's decimal point.
        var rect = (XmlElement)svg.GetElementsByTagName("rect")[1];
        Assert.Equal(original.getSpeciesGlyph(0).getBoundingBox().x(), double.Parse(rect.GetAttribute("x"), System.Globalization.CultureInfo.InvariantCulture), 3);
        using (var image = Image.FromFile(Path.Combine(dir, "again", "model.xml_layout.xml_layout.png")))
            Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
    }

    [Fact]
    public void UsageMissingFileAndNotSBML()
    {
        // With no arguments, the tool prints usage on standard output and exits with 255.
        Assert.Equal(255, Run("", out var output, out var error));
        Assert.Contains("usage: SaveLayout -f <file to convert>", output);

        // A missing input and a non-SBML file are both reported on standard error; exit codes are
        // not checked for these cases.
        Run("-f missing.xml", out output, out error);
        Assert.Contains("File 'missing.xml' could not be found", error);

        File.WriteAllText(Path.Combine(dir, "text.xml"), "<notes>no model</notes>");
        Run("-f text.xml", out output, out error);
        Assert.Contains("Could not convert file.", error);
        Assert.Contains("Message: ", error);
    }

    [Fact]
    public void BadNumbersFallBackToDefaultsAndOutputFolderIsCreated()
    {
        var plain = Layout("", outDir: "plain");
        // Each numeric option gets an unparsable value. The result must match the default run in
        // width and glyphs, and the nested output folder must be created.
        var fallback = Layout("-g x -l 1e -w wide -h high -a many", outDir: "new/folder");
        Assert.Equal(Width(plain), Width(fallback));
        Assert.Equal(GlyphSpecies(plain), GlyphSpecies(fallback));
    }
}
