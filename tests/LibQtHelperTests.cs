/*
 * Tests the chart widget and the exception printer. A data table whose first column is the x axis
 * becomes one curve per remaining column, an added line extends that list, rendering gives an
 * image the widget's size, and clearing drops every pane until the next line adds one back. The
 * printer test captures standard error and restores the old writer afterwards.
 */
using System;
using System.IO;
using LibQtHelper.Controls;
using Xunit;

public class LibQtHelperTests
{
	[Fact]
	public void GraphWidgetPlotsEveryColumnButTheXColumnAtItsOwnSize()
	{
		QZedGraphWidget widget = new QZedGraphWidget(null);
		// Each row is one x value followed by one y per series, so curve S2's second point comes
		// from row {1, 2, 20} and is (1, 20).
		double[,] data = { { 0, 1, 10 }, { 1, 2, 20 }, { 2, 4, 30 } };
		widget.SetGraph(data, new[] { "time", "S1", "S2" });
		Assert.Equal(new[] { "S1", "S2" }, widget.FirstPane.CurveList.ConvertAll(c => c.Label.Text));
		Assert.Equal(20, widget.FirstPane.CurveList[1].Points[1].Y);
		Assert.Equal(1, widget.FirstPane.CurveList[1].Points[1].X);
		Assert.NotEqual(widget.FirstPane.CurveList[0].Color, widget.FirstPane.CurveList[1].Color);

		widget.addLine("S3", new double[] { 0, 1 }, new double[] { 5, 6 });
		Assert.Equal(3, widget.FirstPane.CurveList.Count);
		widget.UpdateImage();
		Assert.Equal(widget.width(), widget.CurrentImage.width());
		Assert.Equal(widget.height(), widget.CurrentImage.height());

		widget.clear();
		Assert.Empty(widget.Control.PaneList);
		// A pane is added again on demand, so lines can follow a clear.
		widget.addLine("S4", new double[] { 0 }, new double[] { 1 });
		Assert.Single(widget.FirstPane.CurveList);
	}

	[Fact]
	public void PrintExceptionWritesInnerExceptions()
	{
		TextWriter old = Console.Error;
		StringWriter err = new StringWriter();
		Console.SetError(err);
		// Restoring the writer in finally keeps later tests writing to the real error stream even
		// if PrintException throws.
		try { LibQtHelper.Util.PrintException(new InvalidOperationException("outer", new ArgumentException("inner"))); }
		finally { Console.SetError(old); }
		Assert.Contains("outer", err.ToString());
		Assert.Contains("System.ArgumentException: inner", err.ToString());
	}
}
