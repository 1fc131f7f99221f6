using Xunit;
namespace TELTATRO.CatapultGettingStartedKit.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
