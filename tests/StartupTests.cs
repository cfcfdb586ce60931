using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

namespace Lorvolin.Bus.AdminConsole.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartUpLoadsDatabaseAndWords()
        {
            MainModel model = TestEnvironment.StartMainModel();
            Assert.True(model.IsAuthenticate());
            Assert.NotEmpty(model.GetWord(WordId._11130050));
        }
    }
}
