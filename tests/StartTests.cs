using Xunit;

public class StartTests
{
	[Fact]
	public void Builds()
	{
		Assert.Equal(0, Program.Main(new string[0]));
	}
}
