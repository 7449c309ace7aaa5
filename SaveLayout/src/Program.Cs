using System;
using System.IO;
using System.Collections.Specialized;
using AutoLayout;
using System.Drawing;

namespace SaveLayout
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            String file;
            String dir;
            int alias = -1;
            int width = 1280;
            int height = 1024;
            double gravityFactor = 15;
            double edgeLength = 50;
            bool magnetism = false;
            bool boundary = false;
            bool grid = false;
            bool imageOnly = false;
            bool noLayout = false;
            bool bmp = false;
            bool png = false;
            bool full = false;
            bool ps = false;
            bool svg = false;
            bool sourceSink = false;
            bool emptySet = false;
            bool removeExisting = false;
            bool emptySets = false;

            SBMLExtension.LayoutExtension.Layout.WriteOriginOfTextIfPossible = false;

            StringCollection args2 = new StringCollection();
            args2.AddRange(args);



            if (args.Length == 0)
            {
                PrintUsage();
            }
            if (args2.Contains("-f") && args2.IndexOf("-f") + 1 < args2.Count)
            {
                file = args2[args2.IndexOf("-f") + 1];
            }
            else
            {
                file = "";
                PrintUsage();
            }
            if (args2.Contains("-o") && args2.IndexOf("-o") + 1 < args2.Count)
            {
                dir = args2[args2.IndexOf("-o") + 1];
            }
            else
            {
                dir = Environment.CurrentDirectory;
            }
            if (args2.Contains("-a") && args2.IndexOf("-a") + 1 < args2.Count)
            {
                try
                {
                    alias = Convert.ToInt32(args2[args2.IndexOf("-a") + 1]);
                }
                catch (Exception)
                {
                    alias = -1;
                }
            }
            if (args2.Contains("-w") && args2.IndexOf("-w") + 1 < args2.Count)
            {
                try
                {
                    width = Convert.ToInt32(args2[args2.IndexOf("-w") + 1]);
                }
                catch (Exception)
                {
                    width = 1280;
                }
            }
            if (args2.Contains("-h") && args2.IndexOf("-h") + 1 < args2.Count)
            {
                try
                {
                    height = Convert.ToInt32(args2[args2.IndexOf("-h") + 1]);
                }
                catch (Exception)
                {
                    height = 1024;
                }
            }

            if (args2.Contains("-g") && args2.IndexOf("-g") + 1 < args2.Count)
            {
                try
                {
                    gravityFactor = Convert.ToDouble(args2[args2.IndexOf("-g") + 1]);
                }
                catch (Exception)
                {
                    gravityFactor = 15;
                }
            }

            if (args2.Contains("-l") && args2.IndexOf("-l") + 1 < args2.Count)
            {
                try
                {
                    edgeLength = Convert.ToDouble(args2[args2.IndexOf("-l") + 1]);
                }
                catch (Exception)
                {
                    edgeLength = 50;
                }
            }

            if (args2.Contains("-r") || args2.Contains("--removeExisting")) removeExisting = true;

            if (args2.Contains("--grid") || args2.Contains("-grid"))
            {
                grid = true;
            }
            if (args2.Contains("--magnetism") || args2.Contains("-magnetism"))
            {
                magnetism = true;
            }
            if (args2.Contains("--boundary") || args2.Contains("-boundary"))
            {
                boundary = true;
            }
            if (args2.Contains("-nosbml") || args2.Contains("-imageOnly"))
            {
                imageOnly = true;
            }
            if (args2.Contains("-nolayout"))
            {
                noLayout = true;
            }
            if (args2.Contains("--bmp"))
            {
                Console.WriteLine("Writing BMP ... ");
                bmp = true;
            }
            if (args2.Contains("--png"))
            {
                png = true;
            }
            if (args2.Contains("--ps"))
            {
                ps = true;
            }
            if (args2.Contains("--svg"))
            {
                svg = true;
            }
            if (args2.Contains("--fullJPG"))
            {
                full = true;
            }
            if (args2.Contains("--sourceSink") || args2.Contains("-sourceSink"))
            {
                Console.WriteLine("Generating Source /Sink ... ");

                sourceSink = true;
            }
            if (args2.Contains("--emptySet") || args2.Contains("-emptySet"))
            {
                Console.WriteLine("Generating Empty Set ... ");
                emptySet = true;
            }
            if (args2.Contains("--emptySets") || args2.Contains("-emptySets"))
            {
                Console.WriteLine("Generating Empty Sets ... ");
                emptySets = true;
    }

            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                FileInfo fi = new FileInfo(file);
                if (File.Exists(file))
                {
                    TimeSpan time;
                    long a = DateTime.Now.Ticks;
                    String sbml = File.ReadAllText(file);
                    if (noLayout)
                    {
                        SBMLExtension.SBMLLayout lay = new SBMLExtension.SBMLLayout();
                        lay.loadSBML(sbml);
                        if (!imageOnly)
                        {
                            File.WriteAllText(dir + "/" + fi.Name + "_layout.xml", lay.writeSBML());
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved SBML Layout ...");
                        }
                        if (svg)
                        {
                            String svgText = lay.getSVG();
                            File.WriteAllText(dir + "/" + fi.Name + "_layout.svg", svgText);
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved SVG ...");
                        }
                        if (full)
                        {
                            File.WriteAllBytes(dir + "/" + fi.Name + "_layout.jpg", lay.getImage());
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved Full JPG ...");

                        }
                        if (bmp)
                        {
                            using (Image image = Image.FromStream(new MemoryStream(lay.getImage()))) image.Save(dir + "/" + fi.Name + "_layout.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved Full bmp ...");
                        }
                        if (png)
                        {
                            using (Image image = Image.FromStream(new MemoryStream(lay.getImage()))) image.Save(dir + "/" + fi.Name + "_layout.png", System.Drawing.Imaging.ImageFormat.Png);
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved Full PNG ...");
                        }


                        return;
                    }
                    else
                    {
                        sbml = SBMLSupport.NOM.getSBOCapableSBML(sbml);

                        //add empty set node if needed
                        if (emptySets)
                        {
                            sbml = SBMLSupport.NOM.addEmptySetNodes(sbml);
                        }
                        else if (emptySet)
                        {
                            sbml = SBMLSupport.NOM.addEmptySetNode(sbml);
                        }
                        else if (sourceSink)
                        {
                            sbml = SBMLSupport.NOM.addSourceSinkNodes(sbml);
                        }

                        a = DateTime.Now.Ticks;
                        Network n = new Network();

                        if (removeExisting)
                        {
                            sbml = SBMLSupport.NOM.RemoveLayoutInformation(sbml);
                            n.LoadFromString(sbml);
                        }
                        else
                            n.LoadFromString(sbml);


                        time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                        a = DateTime.Now.Ticks;
                        Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Loaded '" + fi.Name + "' ...");

                        if (alias != -1)
                        {
                            int nodes = 0;
                            int createdNodes = 0;
                            a = DateTime.Now.Ticks;
                            n.CreateAlias(alias, ref nodes, ref createdNodes);
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Created Aliases for nodes with degree >=" + alias + ".\r\n\t     " + "Aliased " + nodes + " nodes, Created " + createdNodes + " new nodes...");
                        }

                        n.DoLayout(gravityFactor, edgeLength, magnetism, boundary, grid, sourceSink, emptySet, emptySets);
                        time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                        a = DateTime.Now.Ticks;
                        Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Generated Layout ...");

                        n.CalculateOffset(50);
                        Size s = n.LayoutDimensions;


                        float red = (1f);
                        float red_width = width * red / s.Width;
                        float red_height = height * red / s.Height;
                        float zoomFactor = Math.Min(red_width, red_height);
                        n.Scale = zoomFactor * 0.9f;



                        if (!imageOnly || svg || full)
                        {
                            String sbmlLayout = n.GetSBML();
                            SBMLExtension.SBMLLayout layAll = new SBMLExtension.SBMLLayout();
                            layAll.loadSBML(sbmlLayout);
                            if (!imageOnly)
                            {
                                File.WriteAllText(dir + "/" + fi.Name + "_layout.xml", layAll.writeSBML());
                                time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                                a = DateTime.Now.Ticks;
                                Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved SBML Layout ...");
                            }
                            if (svg)
                            {
                                String svgText = layAll.getSVG();
                                File.WriteAllText(dir + "/" + fi.Name + "_layout.svg", svgText);
                                time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                                a = DateTime.Now.Ticks;
                                Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved SVG ...");
                            }
                            if (full)
                            {
                                File.WriteAllBytes(dir + "/" + fi.Name + "_layout.jpg", layAll.getImage());
                                time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                                a = DateTime.Now.Ticks;
                                Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved Full JPG ...");
                            }
                        }
                        if (png)
                        {
                            n.SaveImage(dir + "/" + fi.Name + "_layout.png", width, height, true, (zoomFactor * 0.9f));
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved PNG ...");
                        }
                        if (bmp)
                        {
                            n.SaveImage(dir + "/" + fi.Name + "_layout.bmp", width, height, true, (zoomFactor * 0.9f));
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved BMP ...");
                        }
                        if (ps)
                        {
                            n.SavePostScript(dir + "/" + fi.Name + "_layout.ps", s.Width, s.Height);
                            time = TimeSpan.FromTicks(DateTime.Now.Ticks - a);
                            a = DateTime.Now.Ticks;
                            Console.WriteLine(time.Hours.ToString("d2") + ":" + time.Minutes.ToString("d2") + ":" + time.Seconds.ToString("d2") + ":" + time.Milliseconds.ToString("d3") + " Saved PS ...");
                        }

                        Console.WriteLine("done ..");
                    }
                }
                else
                {
                    Console.Error.WriteLine("File '" + file + "' could not be found");
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Could not convert file.");
                PrintError(Console.Error, e);
            }
            Environment.Exit(0);
        }

        private static void PrintError(TextWriter writer, Exception e)
        {
            writer.WriteLine("Message: " + e.Message);
            writer.WriteLine(e.StackTrace);

            if (e.InnerException != null)
            {
                PrintError(writer, e.InnerException);
            }
        }
        private static void PrintUsage()
        {
            Console.WriteLine("SaveLayout");
            Console.WriteLine("==========");
            Console.WriteLine("Generates / Layout for SBML models, and generates images for it");
            Console.WriteLine("");
            Console.WriteLine("usage: SaveLayout -f <file to convert>");
            Console.WriteLine("                 [-o <directory to save to>         ]");
            Console.WriteLine("                 [-a <degree for auto aliasing>     ]");
            Console.WriteLine("                 [-w <width\tof the image to create>]");
            Console.WriteLine("                 [-h <height of the image to create>]");
            Console.WriteLine("                 [-g <double value of gravity factor>]");
            Console.WriteLine("                 [-l <double value of edge length>]");
            Console.WriteLine("                 [-nosbml]");
            Console.WriteLine("                 [-nolayout]");
            Console.WriteLine("                 [-grid]");
            Console.WriteLine("                 [-magnetism]");
            Console.WriteLine("                 [-boundary]");
            Console.WriteLine("                 [-emptySet]");
            Console.WriteLine("                 [-emptySets]");
            Console.WriteLine("                 [-r || --removeExisting]");
            Console.WriteLine("                 [-sourceSink]");
            Console.WriteLine("                 [--bmp]");
            Console.WriteLine("                 [--png]");
            Console.WriteLine("                 [--fullJPG]");
            Console.WriteLine("                 [--ps]");
            Console.WriteLine("                 [--svg]");
            Environment.Exit(-1);
        }
    }
}
