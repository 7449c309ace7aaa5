using Xunit;

public class SmokeTests
{
    [Fact]
    public void LibSbmlLoads()
    {
        var doc = libsbmlcs.libsbml.readSBMLFromString("<sbml xmlns='http://www.sbml.org/sbml/level2/version4' level='2' version='4'><model id='m'/></sbml>");
        Assert.Equal("m", doc.getModel().getId());
    }
}
