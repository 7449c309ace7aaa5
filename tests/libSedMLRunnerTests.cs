using System;
using System.Collections.Generic;
using libSedMLRunner;
using Xunit;

public class libSedMLRunnerTests
{
    [Fact]
    public void ReportResultKeepsUniqueHeadersCountsShortestColumnAndConvertsToNuml()
    {
        var report = new ReportResult();
        report.AddColumn("time", new[] { 0.0, 1.0, 2.0 });
        report.AddColumn("S1", new[] { 5.0, 4.0 });

        Assert.Throws<ArgumentException>(() => report.AddColumn("S1", new[] { 9.0 }));
        Assert.Equal(new List<string> { "time", "S1" }, report.Headers);
        Assert.Equal(2, report.NumColumns);
        Assert.Equal(2, report.NumRows);
        Assert.Equal(new[] { 1.0, 4.0 }, report.GetNthRow(1));

        var component = Assert.Single(report.ToNuml().ResultComponents);
        Assert.Equal(report.Headers, component.ColumnNames);
        var data = Assert.Single(component.Dimensions);
        Assert.Equal(new double[,] { { 0, 5 }, { 1, 4 } }, data);

        Assert.Equal(0, new ReportResult().NumRows);
    }
}
