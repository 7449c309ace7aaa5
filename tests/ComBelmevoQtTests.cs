/*
 * Checks that the three-part dotted QtInfo.versionString packs into QtInfo.version() as major<<16
 * | minor<<8 | patch.
 */
using com.belmevo.qt;
using Xunit;

public class ComBelmevoQtTests
{
	[Fact]
	public void VersionStringAndPackedVersionAgree()
	{
		string[] parts = QtInfo.versionString().Split('.');
		Assert.Equal(3, parts.Length);
		Assert.Equal(int.Parse(parts[0]) << 16 | int.Parse(parts[1]) << 8 | int.Parse(parts[2]), QtInfo.version());
	}
}
