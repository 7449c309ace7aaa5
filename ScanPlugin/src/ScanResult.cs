namespace ScanPlugin
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;

  /// <summary>
  /// Holds a scan result as 2D rows, 3D tables of rows or 4D cubes of tables. Only one of Data2D,
  /// Data3D or Data4D is set by the sized constructor, and Dimensions picks the first non-null one.
  /// </summary>
  public class ScanResult
  {
    public ScanArguments Operation
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the method name this result is from.
    /// </summary>
    /// <value>The name of the method.</value>
    public string MethodName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the method's description
    /// </summary>
    /// <value>The description.</value>
    public string Description
    {
      get;
      set;
    }

    /// <summary>
    /// Row and columns headers
    /// </summary>
    public List<List<string>> Headers
    {
      get;
      set;
    }

    /// <summary>
    /// Concatenates every header list in order. Throws if Headers is null, as after the
    /// parameterless constructor.
    /// </summary>
    public List<string> CombinedHeaders
    {
      get
      {
        List<string> combinedHeaders = new List<string>();
        foreach (List<string> header in Headers)
        {
          combinedHeaders.AddRange(header);
        }

        return combinedHeaders;
      }
    }

    /// <summary>
    /// Gets or sets the 2D data.
    /// </summary>
    /// <value>The 2D data.</value>
    public List<double[]> Data2D
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the 3D data.
    /// </summary>
    /// <value>The 3D data.</value>
    public List<List<double[]>> Data3D
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the 4D data.
    /// </summary>
    /// <value>The 4D data.</value>
    public List<List<List<double[]>>> Data4D
    {
      get;
      set;
    }

    /// <summary>
    /// Copies a rectangular array into one double[] per first-index row, e.g. a 3x2 table gives
    /// three arrays of length 2.
    /// </summary>
    public static List<double[]> ConvertData(double[,] table)
    {
      List<double[]> rows = new List<double[]>();
      for (int i = 0; i < table.GetLength(0); i++)
      {
        double[] row = new double[table.GetLength(1)];
        for (int j = 0; j < table.GetLength(1); j++)
        {
          row[j] = table[i, j];
        }

        rows.Add(row);
      }

      return rows;
    }

    public void AddCube()
    {
      Data4D.Add(new List<List<double[]>>());
    }

    public void AddTable()
    {
      Data3D.Add(new List<double[]>());
    }

    /// <summary>
    /// Adds a row to this 2D scan result, or to the last table in 3D+
    /// </summary>
    /// <param name="row">A row.</param>
    public void AddRow(double[] row)
    {
      // A row added before any AddTable or AddCube call is silently dropped in 3D and 4D.
      if (Dimensions == 2)
      {
        Data2D.Add(row);
      }
      else if (Dimensions == 3)
      {
        int index = Data3D.Count - 1;
        if (index >= 0)
        {
          Data3D[index].Add(row);
        }
      }
      else if (Dimensions == 4)
      {
        int cubeIndex = Data4D.Count - 1;
        if (cubeIndex >= 0)
        {
          int tableIndex = Data4D[cubeIndex].Count - 1;
          if (tableIndex >= 0)
          {
            Data4D[cubeIndex][tableIndex].Add(row);
          }
        }
      }
    }

    public void AddTable(double[,] table)
    {
      if (Dimensions == 2)
      {
        // In 2D this replaces all existing rows rather than appending.
        Data2D = ConvertData(table);
      }
      else if (Dimensions == 3)
      {
        Data3D.Add(ConvertData(table));
      }
      else if (Dimensions == 4)
      {
        int cubeIndex = Data4D.Count - 1;
        if (cubeIndex >= 0)
        {
          Data4D[cubeIndex].Add(ConvertData(table));
        }
      }
    }

    /// <summary>
    /// Lays the tables side by side: row j holds row j of every table, one table after another.
    /// The sizes come from table 0 and its first row, e.g. 3 tables of 4 values gives 12 columns.
    /// Larger later tables overflow the array bounds.
    /// </summary>
    public double[,] ConvertData(List<List<double[]>> data)
    {
      // Returns an empty 0x0 array for null, empty or a first table with no rows.
      if (data == null || data.Count == 0 || data[0].Count == 0)
      {
        return new double[0, 0];
      }

      double[,] table = new double[data[0].Count, data.Count * data[0][0].Length];
      for (int i = 0; i < data.Count; i++)
      {
        for (int j = 0; j < data[i].Count; j++)
        {
          for (int k = 0; k < data[i][j].Length; k++)
          {
            table[j, (i * (data[0][0].Length)) + k] = data[i][j][k];
          }
        }
      }

      return table;
    }

    public double[,] ConvertData(List<double[]> data)
    {
      if (data == null || data.Count == 0)
      {
        return new double[0, 0];
      }

      // Width comes from the first row; a longer later row throws IndexOutOfRangeException.
      double[,] table = new double[data.Count, data[0].Length];
      for (int i = 0; i < data.Count; i++)
      {
        for (int j = 0; j < data[i].Length; j++)
        {
          table[i, j] = data[i][j];
        }
      }

      return table;
    }

    /// <summary>
    /// Returns null with empty headers for 4D data.
    /// </summary>
    public double[,] ToArray(out List<string> headers)
    {
      headers = new List<string>();
      if (Data2D != null)
      {
        headers = CombinedHeaders;
        return ConvertData(Data2D);
      }
      else if (Data3D != null)
      {
        // Each header set is repeated once per table with a "_i" suffix, matching the side-by-side
        // layout of ConvertData.
        for (int i = 0; i < Data3D.Count; i++)
        {
          foreach (string header in CombinedHeaders)
          {
            headers.Add($"{header}_{i}");
          }
        }

        return this.ConvertData(Data3D);
      }

      return null;
    }

    public virtual void ExportTo(string formatKey, TextWriter writer)
    {
    }

    /// <summary>
    /// Gets the dimensions of the results (2, 3 or 4)
    /// </summary>
    /// <value>The dimensions.</value>
    public virtual int Dimensions
    {
      // With all three data sets null this still reports 4.
      get
      {
        if (Data2D != null)
        {
          return 2;
        }
        else if (Data3D != null)
        {
          return 3;
        }
        else
        {
          return 4;
        }
      }
    }

    /// <summary>
    /// Returns the stored row at this index, not a column built across rows.
    /// </summary>
    public virtual double[] GetColumn(int index)
    {
      if (Data2D == null)
      {
        return null;
      }

      return Data2D[index];
    }

    public virtual List<double[]> GetTable(int index)
    {
      // Falls back to the 2D data, ignoring index.
      if (Data3D == null)
      {
        return Data2D;
      }

      return Data3D[index];
    }

    public virtual List<List<double[]>> GetCube(int index)
    {
      // Falls back to the whole 3D data, ignoring index.
      if (Data4D == null)
      {
        return Data3D;
      }

      return Data4D[index];
    }

    /// <summary>
    /// Gets or sets the error message.
    /// </summary>
    /// <value>The error message.</value>
    public string ErrorMessage
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the last error.
    /// </summary>
    /// <value>The last error.</value>
    public Exception LastError
    {
      get;
      set;
    }

    /// <summary>
    /// Gets a value indicating whether this instance has an error.
    /// </summary>
    /// <value><c>true</c> if this instance has error; otherwise, <c>false</c>.</value>
    public bool HasError
    {
      get
      {
        // Either a non-empty message or a stored exception counts as an error.
        return !string.IsNullOrEmpty(ErrorMessage) || LastError != null;
      }
    }

    public ScanResult()
    {
      ErrorMessage = string.Empty;
      LastError = null;
    }

    public ScanResult(int dimension) : this()
    {
      // Any other value leaves all data and Headers null, so Dimensions reports 4 and AddCube
      // throws.
      switch (dimension)
      {
        case 2:
          Data2D = new List<double[]>();
          Headers = new List<List<string>>();
          Headers.Add(new List<string>());
          Headers.Add(new List<string>());
          break;

        case 3:
          Data3D = new List<List<double[]>>();
          Headers = new List<List<string>>();
          Headers.Add(new List<string>());
          Headers.Add(new List<string>());
          Headers.Add(new List<string>());
          break;

        case 4:
          Data4D = new List<List<List<double[]>>>();
          Headers = new List<List<string>>();
          Headers.Add(new List<string>());
          Headers.Add(new List<string>());
          Headers.Add(new List<string>());
          Headers.Add(new List<string>());
          break;
      }
    }

    /// <summary>
    /// Only the exact lowercase key "csv" is accepted.
    /// </summary>
    public virtual bool SupportsFormat(string formatKey)
    {
      if (formatKey == "csv")
      {
        return true;
      }

      return false;
    }
  }
}
