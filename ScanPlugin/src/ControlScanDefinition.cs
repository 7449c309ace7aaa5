namespace ScanPlugin
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using SimulationToolAPI.Utils;

  /// <summary>
  /// Defines the range of one scanned parameter: which parameter, from Min to Max in NumSteps
  /// steps, linear or logarithmic.
  /// </summary>
  public class ControlScanDefinition : UserControl
  {
    private readonly ComboBox cmbParameter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
    private readonly TextBox txtMin = new TextBox { Dock = DockStyle.Fill };
    private readonly TextBox txtMax = new TextBox { Dock = DockStyle.Fill };
    /// <summary>
    /// Minimum 1 keeps the step count above zero. Setting NumSteps outside 1 to 100000 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private readonly NumericUpDown numSteps = new NumericUpDown { Minimum = 1, Maximum = 100000, Dock = DockStyle.Fill };
    private readonly CheckBox chkLogarithmic = new CheckBox { Text = "Logarithmic", AutoSize = true };

    public ControlScanDefinition()
    {
      var table = new TableLayoutPanel { ColumnCount = 3, RowCount = 4, Dock = DockStyle.Fill };
      table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      table.Controls.Add(new Label { Text = "Parameter:", AutoSize = true }, 0, 0);
      table.Controls.Add(cmbParameter, 1, 0);
      table.Controls.Add(new Label { Text = "Min:", AutoSize = true }, 0, 1);
      table.Controls.Add(txtMin, 1, 1);
      table.Controls.Add(new Label { Text = "Max:", AutoSize = true }, 0, 2);
      table.Controls.Add(txtMax, 1, 2);
      table.Controls.Add(new Label { Text = "Steps:", AutoSize = true }, 0, 3);
      table.Controls.Add(numSteps, 1, 3);
      table.Controls.Add(chkLogarithmic, 2, 3);
      // These rows span both right-hand columns; only the steps row uses the third column, for the
      // check box.
      foreach (Control wide in new Control[] { cmbParameter, txtMin, txtMax }) table.SetColumnSpan(wide, 2);
      Controls.Add(table);
    }

    /// <summary>
    /// The names offered; the list is copied, so two controls may be given the same one.
    /// </summary>
    public List<string> Parameters
    {
      // Returns a copy, so changing the returned list does not change the choices.
      get { return cmbParameter.Items.Cast<string>().ToList(); }
      set
      {
        cmbParameter.Items.Clear();
        // Clearing also clears the selection. Null leaves no choices.
        if (value != null) cmbParameter.Items.AddRange(value.ToArray());
      }
    }

    public string SelectedParameter
    {
      get { return cmbParameter.SelectedItem as string; }
      set { cmbParameter.SelectedItem = value; }
    }

    public double Min
    {
      get { return Util.SafeToDouble(txtMin.Text); }
      // Written in the current culture's format, so 0.5 may appear as "0,5".
      set { txtMin.Text = value.ToString(); }
    }

    public double Max
    {
      get { return Util.SafeToDouble(txtMax.Text); }
      set { txtMax.Text = value.ToString(); }
    }

    public int NumSteps
    {
      get { return (int)numSteps.Value; }
      set { numSteps.Value = value; }
    }

    public bool Logarithmic
    {
      get { return chkLogarithmic.Checked; }
      set { chkLogarithmic.Checked = value; }
    }

    /// <summary>
    /// The values to scan, NumSteps + 1 of them from Min to Max.
    /// </summary>
    public List<double> Values
    {
      // Recomputed from the current texts on every read.
      get { return ScanControlPlugin.GetValues(Min, Max, NumSteps, Logarithmic); }
    }
  }
}
