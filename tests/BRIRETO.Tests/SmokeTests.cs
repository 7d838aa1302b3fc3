using Xunit;
namespace BRIRETO.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void Loads() { Assert.NotNull(typeof(BRIRETO.Program)); }
	}
}
