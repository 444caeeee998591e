using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashOpensTheMenuAfterTwoSeconds()
	{
		Assert.DoesNotContain("scene mainmenu", start("wait 1.9"));
		Assert.Contains("scene mainmenu", run("wait 0.1"));
	}
}
