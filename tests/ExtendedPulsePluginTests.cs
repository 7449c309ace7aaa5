using System;
using System.Linq;
using ExtendedPulsePlugin;
using Xunit;

public class ExtendedPulsePluginTests
{
    static double[] Values(Pulse pulse, params double[] times)
    {
        return times.Select(time => Math.Round(pulse.GetValueForTime(time, 0.1, 10), 6)).ToArray();
    }

    // Window 1..3 on a value of 10: before the window, at its start, inside, at its end, after it.
    [Fact]
    public void EachPulseKindChangesTheValueOnlyInsideItsWindowEdgesIncluded()
    {
        Assert.Equal(new double[] { 10, 12, 12, 12, 10 }, Values(new SinglePulse("k", 1, 3, 2), 0.5, 1, 2, 3, 3.5));
        Assert.Equal(new double[] { 10, 10, 11, 12, 10 }, Values(new RampPulse("k", 1, 3, 2), 0.5, 1, 2, 3, 3.5));
        Assert.Equal(new double[] { 10, 10, 12, 10, 10 }, Values(new SinePulse("k", 1, 3, 2, Math.PI, 0), 0.5, 1, 2, 3, 3.5));
        Assert.Equal(new double[] { 10, 10, 12, 8, 10 }, Values(new SquarePulse("k", 1, 3, 2, 2 * Math.PI, 0), 0.5, 1, 1.5, 2.5, 3.5));
        var custom = new CustomFunctionPulse { StartTime = 1, EndTime = 3, Function = "2*x" };
        Assert.Equal(new double[] { 10, 10, 11, 12, 10 }, Values(custom, 0.5, 1, 2, 3, 3.5));
    }

    [Fact]
    public void CustomFunctionTakesTheArgumentOfLog10AndAcceptsAUnaryMinus()
    {
        var log = new CustomFunctionPulse { StartTime = 0, EndTime = 1, Function = "log10(x)" };
        Assert.Equal(10 + Math.Log10(0.5), log.GetValueForTime(0.5, 0.1, 10), 9);
        var minus = new CustomFunctionPulse { StartTime = 0, EndTime = 1, Function = "-x" };
        Assert.Equal(9.5, minus.GetValueForTime(0.5, 0.1, 10), 9);
    }
}
