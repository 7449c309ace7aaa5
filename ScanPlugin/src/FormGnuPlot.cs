namespace ScanPlugin
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;

  /// <summary>
  /// Shows scans of more than one parameter (3 and 4 dimensions). With gnuplot installed the
  /// result is drawn as surfaces; the tables themselves are always listed below. Closing the
  /// window only hides it, so it can show the next result.
  /// </summary>
  public class FormGnuPlot : Form
  {
    private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
    private readonly TextBox txtTables = new TextBox
      { Dock = DockStyle.Bottom, Height = 200, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9) };
    private ScanResult _result;

    public FormGnuPlot()
    {
      Text = "Scan Result";
      Size = new Size(640, 600);
      Controls.Add(picture);
      Controls.Add(txtTables);
      GnuPlotPath = "gnuplot";
    }

    /// <summary>
    /// The gnuplot program, "gnuplot" (found on the PATH) unless a setting names another.
    /// </summary>
    public string GnuPlotPath { get; set; }

    public void ReadSettings()
    {
      Microsoft.Win32.RegistryKey key = Application.UserAppDataRegistry;
      if (key == null) return;
      GnuPlotPath = (string)key.GetValue("gnuplot_path", GnuPlotPath);
    }

    public ScanResult CurrentResult
    {
      get { return _result; }
      set
      {
        _result = value;
        txtTables.Text = ToText(value);
        picture.Image = Plot(value);
        picture.Visible = picture.Image != null;
        txtTables.Dock = picture.Visible ? DockStyle.Bottom : DockStyle.Fill;
      }
    }

    /// <summary>
    /// The tables of a result: in 4 dimensions the tables of every cube in turn.
    /// </summary>
    private static List<List<double[]>> Tables(ScanResult result)
    {
      if (result.Dimensions == 4) return result.Data4D.SelectMany(cube => cube).ToList();
      if (result.Dimensions == 3) return result.Data3D;
      return new List<List<double[]>> { result.Data2D };
    }

    private static string Rows(List<double[]> table, string separator)
    {
      return string.Join(Environment.NewLine, table.Select(row => string.Join(separator, row.Select(v => v.ToString(CultureInfo.InvariantCulture)))));
    }

    /// <summary>
    /// Tab-separated tables, each under the header line, with a blank line between tables.
    /// </summary>
    private static string ToText(ScanResult result)
    {
      string header = string.Join("\t", result.CombinedHeaders) + Environment.NewLine;
      return string.Join(Environment.NewLine + Environment.NewLine, Tables(result).Select(table => header + Rows(table, "\t")));
    }

    /// <summary>
    /// One surface per output over the first two columns (3 dimensions), or over time and the
    /// second parameter (4 dimensions). Null when gnuplot cannot be run.
    /// </summary>
    private Image Plot(ScanResult result)
    {
      string folder = Path.Combine(Path.GetTempPath(), "scan-gnuplot-" + Guid.NewGuid());
      Directory.CreateDirectory(folder);
      try
      {
        string data = Path.Combine(folder, "scan.dat");
        string image = Path.Combine(folder, "scan.png");
        File.WriteAllText(data, string.Join("\n\n", Tables(result).Select(table => Rows(table, " "))));
        List<string> headers = result.CombinedHeaders;
        int y = result.Dimensions == 4 ? 3 : 2;
        int first = result.Dimensions;
        var plots = Enumerable.Range(first, headers.Count - first + 1)
          .Select(k => string.Format("'{0}' using 1:{1}:{2} with lines title '{3}'", data, y, k, headers[k - 1]));
        string script = string.Format("set terminal png size 800,600\nset output '{0}'\nset xlabel '{1}'\nset ylabel '{2}'\nsplot {3}\n",
          image, headers[0], headers[y - 1], string.Join(", ", plots));
        File.WriteAllText(Path.Combine(folder, "scan.gp"), script);
        var start = new ProcessStartInfo(GnuPlotPath, "scan.gp") { WorkingDirectory = folder, UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
        using (Process gnuplot = Process.Start(start))
        {
          gnuplot.StandardError.ReadToEnd();
          gnuplot.WaitForExit();
        }
        if (!File.Exists(image)) return null;
        // a copy, since a bitmap needs the stream it was read from
        using (var stream = new MemoryStream(File.ReadAllBytes(image)))
        using (var loaded = new Bitmap(stream))
        {
          return new Bitmap(loaded);
        }
      }
      catch (Exception)
      {
        return null;
      }
      finally
      {
        Directory.Delete(folder, true);
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        e.Cancel = true;
        Hide();
      }
      base.OnFormClosing(e);
    }
  }
}
